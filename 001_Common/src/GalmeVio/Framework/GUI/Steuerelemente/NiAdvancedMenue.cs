/*
 * Menu control holding an item collection, a selected item, the last clicked item and a
 * NeMenueStyle.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiAdvancedMenue : NiMenue, NiSteuerelement
    {
        #region Properties
        NiItemObjectCollection Items { get; }
        NiItemObject SelectedItem { get; set; }
        NiItem LastClickedItem { get; set; }
        NeMenueStyle Style { get; set; }
        #endregion
    }
}
