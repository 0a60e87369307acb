/*
 * Wraps an arbitrary configuration object and derives a display name and a description from it by
 * testing its runtime type against four known interface and filter types, falling back to the
 * object's own ToString. ToString returns the description, so anything that formats the container
 * as a string shows that text.
 */
using GalmeVio.Interface;
using GalmeVio.Filter;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Konfiguration
{
    [NcErrorTrace]
    internal class NcItemContainer
    {
        /// <summary>
        /// If this is null, every type test fails and the fallback Item.ToString() throws a
        /// NullReferenceException.
        /// </summary>
        private object item;

        public object Item
        {
            get
            {
                return item;
            }
            set
            {
                item = value;
            }
        }


        public string Name
        {
            get
            {
                return GetName();
            }
        }

        public string Bezeichnung
        {
            get
            {
                return GetBezeichnung();
            }
        }


        public NcItemContainer(object pItem)
        {
            Item = pItem;
        }

        private string GetName()
        {
            // The first matching type test wins, so an object implementing several of these types
            // gets the earliest branch's value.
            if (Item is NiInterfaceItemGroup)
            {
                return (Item as NiInterfaceItemGroup).InterfaceItemGroupName;
            }

            if (Item is NiInterface)
            {
                return (Item as NiInterface).InterfaceName;
            }

            if (Item is NiInterfaceItem)
            {
                return (Item as NiInterfaceItem).Name;
            }

            if (Item is NiExportFilterItem)
            {
                return (Item as NiExportFilterItem).VorgangsArt.ToString();
            }


            return Item.ToString();
        }

        private string GetBezeichnung()
        {
            if (Item is NiInterfaceItemGroup)
            {
                return (Item as NiInterfaceItemGroup).InterfaceItemGroupBezeichnung;
            }

            if (Item is NiInterface)
            {
                return (Item as NiInterface).InterfaceBezeichnung;
            }

            if (Item is NiInterfaceItem)
            {
                // Interface items and export filter items yield the same text here as in GetName.
                return (Item as NiInterfaceItem).Name;
            }

            if (Item is NiExportFilterItem)
            {
                return (Item as NiExportFilterItem).VorgangsArt.ToString();
            }


            return Item.ToString();
        }


        public override string ToString()
        {
            return GetBezeichnung();
        }
    }
}
