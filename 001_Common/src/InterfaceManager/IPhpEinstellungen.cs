/*
 * PHP settings with help text and type, raising assignment-updated and reload-shops events.
 */
namespace InterfaceManager
{
    using System;
    using System.Windows.Forms;

    public interface IPhpEinstellungen
    {
        event EventHandler ZuweisungenAktuallisiert;
        event ReloadShopsEventHandler ReloadShopsEvent;
        string Hilfestellung { get; set; }
        string Type { get; set; }
    }
}
