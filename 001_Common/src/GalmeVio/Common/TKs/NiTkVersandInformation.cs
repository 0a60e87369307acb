namespace GalmeVio.Common.TKs
{

    using Enumerations;

    /// <summary>
    /// Status set for shipping information. The shipping fee is tracked gross and net together with
    /// its tax rate. Same layout as NiTkZahlungsInformation, which adds ZahlungsKondition.
    /// </summary>
    public interface NiTkVersandInformation : NiTk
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
        /// liefert oder setzt den Brutto-Versandgebühr des Verkaufslandes
        /// </summary>        
        NeToMemberStatus VersandgebuehrenBrutto { get; set; }

        /// <summary>
        /// liefert oder setzt den Netto-Versandgebühr das Verkaufslandes
        /// </summary>        
        NeToMemberStatus VersandgebuehrenNetto { get; set; }
        /// <summary>
        /// liefert oder setzt den Steuersatz der Versandgebühr
        /// </summary>
        NeToMemberStatus Steuersatz { get; set; }
        #endregion
    }
}
