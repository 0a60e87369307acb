namespace GalmeVio.Manager
{
    using GalmeVio.Framework.GUI.Designs;

    /// <summary>
    /// Manager der Benutzeroberfläche (Hauptfenster und Design)
    /// </summary>
    public interface NiMMIManager
    {
        /// <summary>
        /// Read-only here; this interface offers no way to replace the design.
        /// </summary>
        NiDesign Design { get; }
    }
}
