namespace GalmeVio.Common.TKs
{

    using Enumerations;

    /// <summary>
    /// Status set for a fee. Gross surcharge, net surcharge and tax rate each carry their own
    /// NeToMemberStatus, so one can be marked without the others.
    /// </summary>
    public interface NiTkGebuehr : NiTk
    {
        #region "Properties"
        /// <summary>
        /// liefert oder setzt den Name der Gebühr
        /// </summary>       
        NeToMemberStatus Name { get; set; }

        /// <summary>
        /// liefert oder setzt die Gebührenbezeichnung
        /// </summary> 
        NeToMemberStatus Bezeichnung { get; set; }

        /// <summary>
        /// liefert oder setzt die Beschreibung der Gebühr
        /// </summary>
        NeToMemberStatus Beschreibung { get; set; }

        /// <summary>
        /// liefert oder setzt den Bruttoaufschlag
        /// </summary>
        NeToMemberStatus GebuehrBrutto { get; set; }

        /// <summary>
        /// liefert oder setzt den Nettoaufschlag
        /// </summary>
        NeToMemberStatus GebuehrNetto { get; set; }

        /// <summary>
        /// liefert oder setzt den Steuersatz der Gebühr
        /// </summary>
        NeToMemberStatus Steuersatz { get; set; }

        #endregion
    }
}
