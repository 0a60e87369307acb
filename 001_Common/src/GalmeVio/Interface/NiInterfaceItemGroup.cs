/*
 * A group of items within an interface, linking back to its NiInterface, listing its
 * NiInterfaceItem entries, mapping setting names to NdInterfaceItemGroupEinstellungErzeugen
 * entries and exposing a wizard.
 */
namespace GalmeVio.Interface
{
    using System.Collections.Generic;
    using GalmeVio.Common.Interface;
    using GalmeVio.Framework.GUI.WizardNeu;
    using global::Framework.General;

    public interface NiInterfaceItemGroup
    {
        NiInterface Interface { get; }

        string InterfaceItemGroupName { get; }
        string InterfaceItemGroupBezeichnung { get; }
        NiEventList<NiInterfaceItem> InterfaceItems { get; }

        Dictionary<string, NdInterfaceItemGroupEinstellungErzeugen> InterfaceItemGroupEinstellungen { get; }
        
        NiWizard Wizard { get; }
    }
}
