/*
 * Customer update filter with the import filter's two methods plus a KundeVorhanden overload that
 * takes only a customer number string.
 */
using System.Collections.Generic;
using GalmeVio.Common.TOs;

namespace GalmeVio.Filter.Kunden.Update
{
    public interface NiKundenImportUpdateFilter : NiImportFilterItem, NiFilterItem
    {
        #region Methods
        bool KundeVorhanden(string KundenNr);
        void KundenImportieren(List<NiToKunde> pKundenTos);
        bool KundeVorhanden(NiToKunde pToKunde);
        #endregion
    }
}
