namespace GalmeVio.Common.TKs
{

    using Enumerations;

    /// <summary>
    /// Status set for a price group: one NeToMemberStatus each for name, label and description.
    /// </summary>
    public interface NiTkPreisGruppe : NiTk
    {
        #region "Properties"
        /// <summary>
        /// liefert oder setzt den Name der PreisGruppe
        /// </summary>
        NeToMemberStatus Name { get; set; }

        /// <summary>
        /// liefert oder setzt die Kurzbezeichnung der PreisGruppe
        /// </summary>
        NeToMemberStatus Bezeichnung { get; set; }

        /// <summary>
        /// liefert oder setzt die Beschreibung der PreisGruppe
        /// </summary>
        NeToMemberStatus Beschreibung { get; set; }
        #endregion
    }
}
