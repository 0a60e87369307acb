/*
 * Builds interfaces and files from a type string, reloads the shops of an NiDomain, and raises
 * events carrying created NiShop and NiDatei instances.
 */
namespace ModulManager
{
    using GalmeVio.Interface;

    public delegate void DateiCreatedEventHandler(NiDatei instance);

    public delegate void ShopCreatedEventHandler(NiShop instance);

    public interface IInterfaceFactory
    {
        void CreateInterfaceFromType(string type);

        void CreateFilesFromType(string type);

        bool ReloadShops(NiDomain domain);

        event ShopCreatedEventHandler ShopCreatedEvent;

        event DateiCreatedEventHandler DateiCreatedEvent;
    }
}
