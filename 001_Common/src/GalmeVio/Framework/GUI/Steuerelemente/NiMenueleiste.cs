/*
 * Menu bar contract with add, remove by item or index, lookups by index or name, and GetItems
 * returning an array.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiMenueleiste : NiSteuerelement
    {
        #region Methods
        void AddItem(NiItemObject item);
        void RemoveItem(NiItemObject item);
        void RemoveItem(int index);
        NiItemObject GetItem(int index);
        NiItemObject GetItem(string name);
        NiItemObject[] GetItems(); 
        #endregion
    }
}
