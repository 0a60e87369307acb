namespace GalmeVio.Common.TKs
{

    using Enumerations;

    /// <summary>
    /// Status set for a credit note, shaped like NiTkGebuehr: name, label, description, gross and
    /// net amount and tax rate.
    /// </summary>
    public interface NiTkGutschrift : NiTk
    {
        #region "Properties"
        /// <summary>
        /// liefert oder setzt den Name der Gutschrift
        /// </summary>       
        NeToMemberStatus Name { get; set; }

        /// <summary>
        /// liefert oder setzt die Bezeichnung der Gutschrift
        /// </summary> 
        NeToMemberStatus Bezeichnung { get; set; }

        /// <summary>
        /// liefert oder setzt die Beschreibung der Gutschrift
        /// </summary>
        NeToMemberStatus Beschreibung { get; set; }

        /// <summary>
        /// liefert oder setzt den Bruttobetrag
        /// </summary>
        NeToMemberStatus GutschriftBrutto { get; set; }

        /// <summary>
        /// liefert oder setzt den Nettobetrag
        /// </summary>
        NeToMemberStatus GutschriftNetto { get; set; }

        /// <summary>
        /// liefert oder setzt den Steuersatz der Gutschrift
        /// </summary>
        NeToMemberStatus Steuersatz { get; set; }
        #endregion
    }
}
