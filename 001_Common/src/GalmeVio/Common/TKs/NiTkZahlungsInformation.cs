namespace GalmeVio.Common.TKs
{

    using Enumerations;

    /// <summary>
    /// Status set for payment information. Matches NiTkVersandInformation member for member, with
    /// payment fees in place of shipping fees, and adds ZahlungsKondition for the payment terms;
    /// each member has its own NeToMemberStatus.
    /// </summary>
    public interface NiTkZahlungsInformation : NiTk
    {
        #region "Properties"
        /// <summary>
        /// liefert oder setzt den Name des Verkaufslandes
        /// </summary>        
        NeToMemberStatus Name { get; set; }

        /// <summary>
        /// liefert oder setzt die Bezeichnung des Verkaufslandes
        /// </summary>        
        NeToMemberStatus Bezeichnung { get; set; }

        /// <summary>
        /// liefert oder setzt die Beschreibung des Verkaufslandes
        /// </summary>        
        NeToMemberStatus Beschreibung { get; set; }
        /// <summary>
        /// liefert oder setzt den Brutto-Zahlungsgebühr des Verkaufslandes
        /// </summary>        
        NeToMemberStatus ZahlungsgebuehrenBrutto { get; set; }

        /// <summary>
        /// liefert oder setzt den Netto-Zahlungsgebühr des Verkaufslandes
        /// </summary>        
        NeToMemberStatus ZahlungsgebuehrenNetto { get; set; }
        /// <summary>
        /// liefert oder setzt den Steuersatz der Zahlungsgebühr
        /// </summary>
        NeToMemberStatus Steuersatz { get; set; }
        /// <summary>
        /// liefert oder setzt die Konditionen der Zahlung
        /// </summary>
        NeToMemberStatus ZahlungsKondition { get; set; }
        #endregion
    }
}
