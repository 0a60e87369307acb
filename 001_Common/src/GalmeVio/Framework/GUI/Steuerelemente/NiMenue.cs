/*
 * Menu contract with add, remove by item or index, lookups by index or name, an item array and a
 * parameterless New factory.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiMenue : NiSteuerelement
    {
        #region Methods
        void AddItem(NiItemObject item);
        NiMenue New();
        void RemoveItem(NiItemObject item);
        void RemoveItem(int index);
        NiItemObject GetItem(int index);
        NiItemObject GetItem(string name);
        NiItemObject[] GetItems();
        #endregion
    }
}
