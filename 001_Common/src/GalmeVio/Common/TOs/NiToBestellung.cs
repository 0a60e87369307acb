/*
 * Describes an order as a transfer object that bundles customer and address data, order date,
 * article lines, shipping and payment details, fee and credit lists, seller and a free-text
 * status.
 */
using System;
using System.Collections.Generic;
using GalmeVio.Common.Enumerations;

namespace GalmeVio.Common.TOs
{
    public interface NiToBestellung : NiTo
    {
        #region Properties
        long ID { get; }
        string BestellNr { get; set; }
        string BestellNrExtern { get; set; }
        string Kommentar { get; set; }
        NiToKunde Kunde { get; set; }
        NiToAdresse Lieferadresse { get; set; }
        NiToAdresse Rechnungsadresse { get; set; }
        DateTime BestellDatum { get; set; }
        List<NiToArtikel> Positionen { get; set; }
        NiToVersandInformation VersandInformation { get; set; }
        NiToZahlungsInformation ZahlungsInformation { get; set; }
        List<NiToGebuehr> Gebuehren { get; set; }
        List<NiToGutschrift> Gutschriften { get; set; }
        GalmeVio.Common.TKs.NiTkBestellung Tk { get; set; }
        string Verkaeufer { get; set; }
        string Status { get; set; }
        /// <summary>
        /// No setters are declared for these totals, so callers cannot assign them through this
        /// interface.
        /// </summary>
        double BestellwertNetto { get; }
        double BestellwertBrutto { get; }
        #endregion
    }
}
