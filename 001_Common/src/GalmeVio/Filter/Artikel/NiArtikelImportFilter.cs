/*
 * Article import filter: ArtikelImportieren takes and returns article lists, and ArtikelVorhanden
 * answers with a bool for an article number and EAN.
 */
using System.Collections.Generic;
using GalmeVio.Common.TOs;

namespace GalmeVio.Filter.Artikel
{
    public interface NiArtikelImportFilter : NiImportFilterItem, NiFilterItem
    {
        #region Methods
        List<NiToArtikel> ArtikelImportieren(List<NiToArtikel> pArtikelTos);
        bool ArtikelVorhanden(string pArtikelNr, string pEAN);
        #endregion
    }
}
