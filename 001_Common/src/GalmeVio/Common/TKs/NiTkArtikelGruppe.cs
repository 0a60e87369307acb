namespace GalmeVio.Common.TKs
{

    using Enumerations;

    /// <summary>
    /// Status set for an article group: one NeToMemberStatus each for name, label and description.
    /// </summary>
    public interface NiTkArtikelGruppe : NiTk
    {
        #region "Properties"
        /// <summary>
        /// liefert oder setzt den Name der Gruppe
        /// </summary>
        NeToMemberStatus Name { get; set; }
              
        /// <summary>
        /// liefert oder setzt die Bezeichnung der Gruppe
        /// </summary>
        NeToMemberStatus Bezeichnung { get; set; }
              
        /// <summary>
        /// liefert oder setzt die Beschreibung der Gruppe
        /// </summary>
        NeToMemberStatus Beschreibung { get; set; }

        #endregion
    }
}
