namespace GalmeVio.Common.TKs
{

    using Enumerations;

    /// <summary>
    /// Status set for a customer group, shaped like NiTkPreisGruppe: name, label, description.
    /// </summary>
    public interface NiTkKundenGruppe : NiTk
    {
        #region "Properties"
        /// <summary>
        /// liefert oder setzt den Name der KundeGruppe
        /// </summary>
        NeToMemberStatus Name { get; set; }

        /// <summary>
        /// liefert oder setzt die Kurzbezeichnung der KundeGruppe
        /// </summary>
        NeToMemberStatus Bezeichnung { get; set; }

        /// <summary>
        /// liefert oder setzt die Beschreibung der KundeGruppe
        /// </summary>
        NeToMemberStatus Beschreibung { get; set; }

        #endregion
    }
}
