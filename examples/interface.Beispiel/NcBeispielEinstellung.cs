namespace GalmeVio.Beispiel
{
    /// <summary>
    /// Modul, unter dem dieses Plug-in seine Einstellungen in den AppSettings hält.
    /// </summary>
    public partial class NcBeispielEinstellung
    {
        private const string Modul = "Beispiel";
    }
}
