/*
 * A named interface holding an event list of item groups, with calls to add a group by name or
 * remove one, and a flag for whether adding is allowed.
 */
using Framework.General;

namespace GalmeVio.Interface
{
    public interface NiInterface
    {
        string InterfaceName { get; }
        string InterfaceBezeichnung {get; }

        NiEventList<NiInterfaceItemGroup> InterfaceItemGroups { get; }
        bool InterfaceItemGroupErstellenErlaubt { get; }

        void NeueInterfaceItemGroupErstellen(string pName);
        void InterfaceItemGroupEntfernen(NiInterfaceItemGroup pInterfaceItemGroup);
    }
}
