/*
 * Web endpoint: a domain name, protocol, URL, script file and path, a full URL, and login
 * credentials.
 */
using GalmeVio.Common.Enumerations;

namespace GalmeVio.Interface
{
    public interface NiDomain
    {
        string DomainName { get; }
        NeHttpProtokolle Protokoll { get; set; }
        string Url { get; }
        string ScriptDatei { get; }
        string ScriptDateiPfad { get; set; }
        string KompletteUrl { get; }
        string Benutzername { get; set; }
        string Passwort { get; set; }
    }
}
