/*
 * SQL provider for webshops that also creates NiDomain objects from name, PHP file, test
 * statement, type and factory.
 */
namespace InterfaceManager
{
    using GalmeVio;
    using GalmeVio.Interface;
    using ModulManager;

    public interface IWebshopInterface : NiSQLAnbieter
    {
        NiDomain CreateDomain(string domainName, string phpFile, string testStatement, string type, IInterfaceFactory factory);
    }
}
