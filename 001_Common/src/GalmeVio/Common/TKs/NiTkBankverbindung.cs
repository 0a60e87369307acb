namespace GalmeVio.Common.TKs
{
    using Enumerations;

    /// <summary>
    /// Status set for bank details. Account number and bank code as well as IBAN and BIC are all
    /// present, each with its own NeToMemberStatus, beside bank name and holder.
    /// </summary>
    public interface NiTkBankverbindung : NiTk
    {
        /// <summary>
        /// liefert oder setzt den Namen der Bank
        /// </summary>        
        NeToMemberStatus Bank { get; set; }
        /// <summary>
        /// liefert oder setzt die BIC-Nummer
        /// </summary>        
        NeToMemberStatus BIC { get; set; }
        /// <summary>
        /// liefert oder setzt die Bankleitzahl
        /// </summary>        
        NeToMemberStatus BLZ { get; set; }
        /// <summary>
        /// liefert oder setzt die IBAN-Nummer
        /// </summary>        
        NeToMemberStatus IBAN { get; set; }
        /// <summary>
        /// liefert oder setzt den Inhaber der Bankverbindung
        /// </summary>        
        NeToMemberStatus Inhaber { get; set; }
        /// <summary>
        /// liefert oder setzt die Kontonummer
        /// </summary>        
        NeToMemberStatus KontoNr { get; set; }
    }
}
