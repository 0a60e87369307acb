/*
 * Article update filter: ArtikelUpdaten takes and returns article lists, with the same
 * ArtikelVorhanden query by article number and EAN.
 */
using System.Collections.Generic;
using GalmeVio.Common.TOs;

namespace GalmeVio.Filter.Artikel
{
    public interface NiArtikelImportUpdateFilter : NiImportFilterItem, NiFilterItem
    {
        #region Methods
        List<NiToArtikel> ArtikelUpdaten(List<NiToArtikel> pArtikelTos);
        bool ArtikelVorhanden(string pArtikelNr, string pEAN);
        #endregion
    }
}
