namespace GalmeVio.Common.TKs
{
    using Enumerations;

    /// <summary>
    /// Status set for a customer. KundenAdresse, Adressen and StandardAdressen are three members,
    /// so the main address, all addresses and the defaults are marked independently; bank and card
    /// data are one member each.
    /// </summary>
    public interface NiTkKunde : NiTk
    {        
        /// <summary>
        /// liefert oder setzt die Kundennummer
        /// </summary>
        NeToMemberStatus KundenNr { get; set; }
        /// <summary>
        /// liefert oder setzt die UStId des Kunden
        /// </summary>
        NeToMemberStatus UstId { get; set; }
        /// <summary>
        /// liefert oder setzt die Kundenadresse
        /// </summary>
        NeToMemberStatus KundenAdresse { get; set; }
        /// <summary>
        /// liefert oder setzt die Adressen des Kunden
        /// </summary>
        NeToMemberStatus Adressen { get; set; }
        /// <summary>
        /// liefert oder setzt die Standardadressen des Kunden
        /// </summary>
        NeToMemberStatus StandardAdressen { get; set; }
        /// <summary>
        /// liefert oder setzt die KundenGruppe
        /// </summary>
        NeToMemberStatus KundenGruppe { get; set; }
        /// <summary>
        /// liefert oder setzt die Bankverbindung des Kunden
        /// </summary>
        NeToMemberStatus Bankverbindung { get; set; }
        /// <summary>
        /// liefert oder setzt die Kreditkartendaten
        /// </summary>
        NeToMemberStatus Kreditkarte { get; set; }
    }
}
