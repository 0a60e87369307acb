/*
 * Two minimize modes, each with a NaFeldInformation label; TrayIconMode is an alias of Traybar, so
 * the two compare equal.
 */
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Framework.Einstellungen
{
    public enum NeProgrammMinimierungsArten
    {
        [NaFeldInformation("Taskleiste")]
        Taskbar,
        [NaFeldInformation("Traybar")]
        Traybar,
        TrayIconMode = Traybar
    }
}
