/*
 * Abstract base for a named group of interface items that belongs to one NiInterface. The
 * constructor creates the group's own event list and subscribes to its add and remove events. From
 * then on, the group's members are mirrored into the environment-wide
 * NcEnvironment.InterfaceItems. The group also holds a string-keyed dictionary of
 * NdInterfaceItemGroupEinstellungErzeugen entries and a wizard bound to itself.
 */
using System;
using System.Collections.Generic;
using GalmeVio.Interface;
using Framework.General;
using GalmeVio.Framework.General;
using GalmeVio.Common.Interface;
using GalmeVio.Framework.GUI.WizardNeu;
using GalmeVio.Framework.Interface.Wizard;


namespace GalmeVio.Framework.Interface
{
    public abstract class NcInterfaceItemGroup : NiInterfaceItemGroup
    {
        #region Private Variablen

        private Dictionary<string, NdInterfaceItemGroupEinstellungErzeugen> mInterfaceItemGroupEinstellungen;
        NcInterfaceItemGroupWizardController mWizard;

        #endregion

        #region Properties

        public NiInterface Interface { get; private set; }
        public string InterfaceItemGroupName { get; private set; }
        public string InterfaceItemGroupBezeichnung { get; private set; }
        public NiEventList<NiInterfaceItem> InterfaceItems { get; private set; }
        /// <summary>
        /// Returns the live dictionary, not a copy, so callers register entries by adding to it
        /// directly.
        /// </summary>
        public Dictionary<string, NdInterfaceItemGroupEinstellungErzeugen> InterfaceItemGroupEinstellungen { get { return mInterfaceItemGroupEinstellungen; } }
        /// <summary>
        /// The controller is built on first read and the same instance is returned afterwards.
        /// </summary>
        public NiWizard Wizard { get { if (this.mWizard == null) { mWizard = new NcInterfaceItemGroupWizardController(this); } return mWizard; } }
        #endregion
        #region Konstruktoren

        public NcInterfaceItemGroup(string pInterfaceItemGroupName, string pInterfaceItemGroupBezeichnung, NiInterface pInterface)
        {
            this.mInterfaceItemGroupEinstellungen = new Dictionary<string, NdInterfaceItemGroupEinstellungErzeugen>();

            this.InterfaceItemGroupName = pInterfaceItemGroupName;
            this.InterfaceItemGroupBezeichnung = pInterfaceItemGroupBezeichnung;
            this.Interface = pInterface;

            this.InterfaceItems = new NcEventList<NiInterfaceItem>();

            // Subscribing right after creating the list means every later add or remove on
            // InterfaceItems reaches the global list.
            this.InterfaceItems.ItemAddedEvent += new NdEventListItemDelegate<NiInterfaceItem>(this.InterfaceItems_ItemAddedEvent);
            this.InterfaceItems.ItemRemovedEvent += new NdEventListItemDelegate<NiInterfaceItem>(this.InterfaceItems_ItemRemovedEvent);
        }
        #endregion

        #region Event Handler
        private void InterfaceItems_ItemAddedEvent(NiInterfaceItem pItem)
        {
            // Nothing checks for duplicates, so an item added twice, or to two groups, lands twice
            // in the global list.
            NcEnvironment.InterfaceItems.Add(pItem);

        }
        private void InterfaceItems_ItemRemovedEvent(NiInterfaceItem pItem)
        {
            // Items absent from the global list are skipped here rather than passed to Remove.
            if (NcEnvironment.InterfaceItems.Contains(pItem))
            {
                NcEnvironment.InterfaceItems.Remove(pItem);
            }
        }
        #endregion
    }
}
