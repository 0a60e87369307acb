/*
 * Keeps one flat list of the interface item groups from every interface in NcEnvironment.Interface
 * and updates it as interfaces or their groups are added and removed. The constructor subscribes
 * to the interface collection's add and remove events. It then passes each existing interface to
 * the add handler, which subscribes to that interface's group events and copies its current groups
 * in. Removing an interface unsubscribes it and takes its groups out again.
 */
using System.Collections.Generic;
using Framework.General;
using GalmeVio.Framework.General;
using GalmeVio.Interface;

namespace GalmeVio.Framework.Konfiguration
{
    class NcKonfigurationenModel
    {
        private NiEventList<NiInterfaceItemGroup> mInterfaceItemGroup;
        internal NiEventList<NiInterfaceItemGroup> InterfaceItemGroups
        {
            get
            {
                return mInterfaceItemGroup;
            }
        }

        public NcKonfigurationenModel()
        {
            mInterfaceItemGroup = new NcEventList<NiInterfaceItemGroup>();

            NcEnvironment.Interface.ItemAddedEvent += Interface_ItemAddedEventHandler;
            NcEnvironment.Interface.ItemRemovedEvent += Interface_ItemRemovedEventHandler;

            // Die vorhandenen Interfaces ins Model aufnehmen
            foreach (NiInterface LInterface in NcEnvironment.Interface) {
                // Using the add handler here gives existing interfaces the same subscriptions and
                // group copying as interfaces added later.
                Interface_ItemAddedEventHandler(LInterface);
            }
        }

        private void Interface_ItemAddedEventHandler(NiInterface pItem)
        {
            pItem.InterfaceItemGroups.ItemAddedEvent += InterfaceItemGroupItemAddedEventHandler;
            pItem.InterfaceItemGroups.ItemRemovedEvent += InterfaceItemGroupItemRemovedEventHandler;

            // Die bereits vorhandenen Interface-Item-Gruppen abarbeiten
            foreach (NiInterfaceItemGroup LInterfaceItemGroup in pItem.InterfaceItemGroups) {
                InterfaceItemGroups.Add(LInterfaceItemGroup);
            }
        }

        private void Interface_ItemRemovedEventHandler(NiInterface pItem)
        {
            // Unsubscribing stops later group changes on a removed interface from reaching the
            // shared list.
            pItem.InterfaceItemGroups.ItemAddedEvent -= InterfaceItemGroupItemAddedEventHandler;
            pItem.InterfaceItemGroups.ItemRemovedEvent -= InterfaceItemGroupItemRemovedEventHandler;

            // Die bereits vorhandenen Interface-Item-Gruppen abarbeiten
            foreach (NiInterfaceItemGroup LInterfaceItemGroup in pItem.InterfaceItemGroups) {
                InterfaceItemGroups.Remove(LInterfaceItemGroup);
            }
        }

        private void InterfaceItemGroupItemAddedEventHandler(NiInterfaceItemGroup pItem)
        {
            InterfaceItemGroups.Add(pItem);
        }

        private void InterfaceItemGroupItemRemovedEventHandler(NiInterfaceItemGroup pItem)
        {
            InterfaceItemGroups.Remove(pItem);
        }
    }
}
