namespace GalmeVio.Manager
{
    /// <summary>
    /// Manager der Schnittstellen (lädt die interface.*.dll)
    /// </summary>
    public interface NiInterfaceManager
    {
    }
}
