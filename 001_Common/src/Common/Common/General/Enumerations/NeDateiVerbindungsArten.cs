namespace GalmeVio.Common.Enumerations
{
    public enum NeDateiVerbindungsArten
    {
        Lokal = 10, FTP = 20
    }
}
