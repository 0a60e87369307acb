/*
 * Order update filter: BestellungenAktuallisieren takes and returns order lists, and
 * BestellungVorhanden answers with a bool for one order.
 */
using System.Collections.Generic;
using GalmeVio.Common.TOs;

namespace GalmeVio.Filter.Bestellungen
{
    public interface NiBestellungenImportUpdateFilter : NiImportFilterItem, NiFilterItem
    {
        #region Methods
        List<NiToBestellung> BestellungenAktuallisieren(List<NiToBestellung> pImportierteBestellungen);
        bool BestellungVorhanden(NiToBestellung pBestellung);
        #endregion
    }
}
