/*
 * Customer import filter: KundenImportieren returns nothing, and KundeVorhanden answers with a
 * bool for one customer record.
 */
using System.Collections.Generic;
using GalmeVio.Common.TOs;

namespace GalmeVio.Filter.Kunden
{
    public interface NiKundenImportFilter : NiImportFilterItem, NiFilterItem
    {
        #region Methods
        void KundenImportieren(List<NiToKunde> pKundenTos);
        bool KundeVorhanden(NiToKunde pToKunde);
        #endregion
    }
}
