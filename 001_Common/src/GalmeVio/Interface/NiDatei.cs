namespace GalmeVio.Interface
{
    /// <summary>
    /// Eine Datei als Ziel oder Quelle einer Schnittstelle
    /// (Geschwister von NiShop und NiFirma).
    /// </summary>
    public interface NiDatei : NiInterfaceItem
    {
    }
}
