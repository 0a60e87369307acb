/*
 * Order import filter with calls to import an order list, complete orders in place, and test
 * whether one order exists.
 */
using System.Collections.Generic;
using GalmeVio.Common.TOs;

namespace GalmeVio.Filter.Bestellungen
{
    public interface NiBestellungenImportFilter : NiImportFilterItem, NiFilterItem
    {
        #region Methods
        List<NiToBestellung> BestellungenImportieren(List<NiToBestellung> pTosBestellungen, bool pNurKomplettImportieren);
        /// <summary>
        /// Passed by ref, so the caller's list variable itself may be replaced.
        /// </summary>
        void BestellungenVervollstaendigen(ref List<NiToBestellung> pTosBestellungen, bool pKundenMuessenVorhandenSein, bool pArtikelMuessenVorhandenSein);
        bool BestellungVorhanden(NiToBestellung pToBestellung);
        #endregion
    }
}
