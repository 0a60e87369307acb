namespace GalmeVio.Common.TKs
{

    using Enumerations;

    /// <summary>
    /// Status set for a price row; AbMenge is the quantity from which it applies, net and gross
    /// tracked separately.
    /// </summary>
    public interface NiTkArtikelPreis : NiTk
    {
        #region "Properties"
        /// <summary>
        /// liefert oder setzt die PreisGruppe
        /// </summary>
        NeToMemberStatus PreisGruppe { get; set; }

        /// <summary>
        /// liefert oder setzt die Menge ab dieser Preis gelten soll
        /// </summary>
        NeToMemberStatus AbMenge { get; set; }

        /// <summary>
        /// liefert oder setzt den Nettopreis
        /// </summary>
        NeToMemberStatus Nettopreis { get; set; }

        /// <summary>
        /// liefert oder setzt den Bruttopreis
        /// </summary>
        NeToMemberStatus Bruttopreis { get; set; }
        #endregion
    }
}
