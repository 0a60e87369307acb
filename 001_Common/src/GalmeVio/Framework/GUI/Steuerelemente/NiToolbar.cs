/*
 * Toolbar contract with a flag to show only the icon when text exists, plus add, remove by item or
 * index, lookups and GetItems.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiToolbar : NiSteuerelement
    {
        #region Properties
        bool ShowOnlyIconWhenTextExists { get; set; }
        #endregion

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
