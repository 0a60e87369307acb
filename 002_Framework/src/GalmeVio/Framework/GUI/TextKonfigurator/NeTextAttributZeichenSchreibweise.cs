namespace GalmeVio.Framework.GUI.TextKonfigurator
{
    /// <summary>
    /// Schreibweisen
    /// </summary>
    public enum NeTextAttributZeichenSchreibweise
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0,
        /// <summary>
        /// Gross
        /// </summary>
        Gross = 1,
        /// <summary>
        /// Klein
        /// </summary>
        Klein = 2
    }
}
