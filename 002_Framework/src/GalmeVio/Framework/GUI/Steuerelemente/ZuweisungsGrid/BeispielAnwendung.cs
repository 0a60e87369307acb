namespace GalmeVio.Framework.GUI.Steuerelemente.ZuweisungsGrid
{
    /// <summary>
    /// Eine kleine Erklärung der Verwendung
    /// </summary>
    class BeispielAnwendung
    {
        /// <summary>
        /// Einfache Beispielanwendung
        /// </summary>
        public BeispielAnwendung()
        {
        }
    } // BeispielAnwendung
} // GalmeVio.Framework.GUI.Steuerelemente.ZuweisungsGrid
