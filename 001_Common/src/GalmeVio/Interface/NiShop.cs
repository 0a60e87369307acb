/*
 * An interface item that is a shop, identified by id and name and bound to an NiDomain.
 */
using GalmeVio.Framework.Filter.Export.Artikel;
using GalmeVio.Framework.Filter.Export.Bestellungen;
using GalmeVio.Framework.Filter.Export.Kunden;
using GalmeVio.Filter;

namespace GalmeVio.Interface
{
    public interface NiShop : NiInterfaceItem
    {
        string ShopId { get; }
        string ShopName { get; }
        NiDomain Domain { get; }
    }
}
