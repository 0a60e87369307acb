/*
 * Stock import filter whose single method, BestaendeImportieren, takes and returns a list of
 * article records.
 */
using System.Collections.Generic;
using GalmeVio.Common.TOs;

namespace GalmeVio.Filter.Bestaende
{
    public interface NiBestaendeImportFilter : NiImportFilterItem, NiFilterItem
    {
        #region Methods
        List<NiToArtikel> BestaendeImportieren(List<NiToArtikel> pArtikelTos);
        #endregion
    }
}
