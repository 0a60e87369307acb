/*
 * Holds the HTTP proxy address, port, credentials and an on/off flag, builds a WebProxy from them,
 * and can show and save these settings.
 */
using System.Net;

namespace GalmeVio.Framework.General
{
    public interface NiProxy
    {
        string HTTPAdresse { get; set; }
        int HTTPPort { get; set; }
        string HTTPBenutzername { get; set; }
        string HTTPPasswort { get; set; }
        bool HTTPProxyVerwenden { get; set; }
        WebProxy GetHTTPWebProxy();        
        void ProxyEinstellungenAnzeigen();
        void EinstellungenSpeichern();
    }
}
