namespace GalmeVio.Common.TKs
{
    using Enumerations;

    /// <summary>
    /// Status set for an order; every member carries one NeToMemberStatus, whether it stands for a
    /// single value or a collection. The "Felder" region begins with the members documented as
    /// lists (positions, shipping, payment, fees, credits), followed by seller, status and the net
    /// and gross order totals. Delivery and billing address are separate members, so each is marked
    /// on its own.
    /// </summary>
    public interface NiTkBestellung : NiTk
    {
        
        /// <summary>
        /// liefert oder setzt die Bestellnummer
        /// </summary>
        NeToMemberStatus BestellNr { get; set; }
        /// <summary>
        /// liefert oder setzt die externe Bestellnummer
        /// </summary>
        NeToMemberStatus BestellNrExtern { get; set; }
        /// <summary>
        /// liefert oder setzt Kommentar der Bestellung
        /// </summary>
        NeToMemberStatus Kommentar { get; set; }
        /// <summary>
        /// liefert oder setzt die Kunde dieser Bestellung
        /// </summary>
        NeToMemberStatus Kunde { get; set; }
        /// <summary>
        /// liefert oder setzt Bestellzeit
        /// </summary>
        NeToMemberStatus BestellDatum { get; set; }
        /// <summary>
        /// liefert oder setzt die Lieferadresse
        /// </summary>
        NeToMemberStatus Lieferadresse { get; set; }
        /// <summary>
        /// liefert oder setzt die Rechnungsadresse
        /// </summary>
        NeToMemberStatus Rechnungsadresse { get; set; }


        #region "Felder"

        /// <summary>
        /// liefert oder setzt die Auflistung der Postionen als Liste
        /// </summary>
        NeToMemberStatus Positionen { get; set; }
        /// <summary>
        /// liefert oder setzt die Auflistung der Versandinformationen als Liste
        /// </summary>
        NeToMemberStatus VersandInformation { get; set; }
        /// <summary>
        /// liefert oder setzt die Auflistung der Zahlungsinformationen als Liste
        /// </summary>
        NeToMemberStatus ZahlungsInformation { get; set; }
        /// <summary>
        /// liefert oder setzt die Auflistung der Gebühren als Liste
        /// </summary>        
        NeToMemberStatus Gebuehren { get; set; }
        /// <summary>
        /// liefert oder setzt die Auflistung der Gutschriften als Liste
        /// </summary>
        NeToMemberStatus Gutschriften { get; set; }
        /// <summary>
        /// liefert oder setzt den Verkäufer dieser Bestellung
        /// </summary>        
        NeToMemberStatus Verkaeufer { get; set; }
        /// <summary>
        /// liefert oder setzt den Status dieser Bestellung
        /// </summary>        
        NeToMemberStatus Status { get; set; }
        /// <summary>
        /// liefert oder setzt den Bestellwert dieser Bestellung (netto)
        /// </summary>        
        NeToMemberStatus BestellwertNetto { get; set; }
        /// <summary>
        /// liefert oder setzt den Bestellwert dieser Bestellung (brutto)
        /// </summary>        
        NeToMemberStatus BestellwertBrutto { get; set; }
        #endregion
    }
}
