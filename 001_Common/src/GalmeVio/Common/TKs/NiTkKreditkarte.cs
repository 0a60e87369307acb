namespace GalmeVio.Common.TKs
{
    using Enumerations;

    /// <summary>
    /// Status set for credit card data: card kind, number, check digit and expiry each carry a
    /// separate NeToMemberStatus.
    /// </summary>
    public interface NiTkKreditkarte : NiTk
    {
        /// <summary>
        /// liefert oder setzt die Art der Kreditkarte
        /// </summary>        
        NeToMemberStatus Kartenart { get; set; }
        /// <summary>
        /// liefert oder setzt die Kartennummer
        /// </summary>        
        NeToMemberStatus KartenNr { get; set; }
        /// <summary>
        /// liefert oder setzt die Prüfziffer der Kreditkarte
        /// </summary>
        NeToMemberStatus Pruefziffer { get; set; }
        /// <summary>
        /// liefert oder setzt das Ablaufdatum der Gültigkeit der Kreditkarte
        /// </summary>
        NeToMemberStatus GueltigBis { get; set; }
        
    }
}
