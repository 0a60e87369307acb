namespace GalmeVio.Common.Filter
{
    /// <summary>
    /// Adds a display name and an automation flag to the filter item.
    /// </summary>
    public interface NiArtikelExportUpdateFilter : GalmeVio.Filter.NiFilterItem
    {

        #region "Properties"
        /// <summary>
        /// liefert den Anzeigenamen für den Filter
        /// </summary>
        string Name { get; }

        /// <summary>
        /// zum automatisierten Abarbeiten von Vorgängen
        /// </summary>
        bool Automatisiert { get; }

        #endregion
    }
}
