/*
 * File connection kinds, local disk or FTP; the extra names are aliases sharing these values.
 */
namespace GalmeVio.Common.Enumerations
{
    public enum NeDateiVerbindungsArten
    {
        Lokal = 10, FTP = 20,

        // lokale Festplatte
        Datei = Lokal, LOKAL = Lokal, LokalesDateiSystem = Lokal,

        // keine Verbindung
        kein = 0, ohne_Verbindungsart = kein
    }
}
