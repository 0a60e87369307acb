/*
 * Kinds of data source; members take implicit values 0, 1 and 2.
 */
namespace GalmeVio.Common.Enumerations
{
    public enum DatenQuellArt
    {
        Webshop, Datei, Firma
    }
}
