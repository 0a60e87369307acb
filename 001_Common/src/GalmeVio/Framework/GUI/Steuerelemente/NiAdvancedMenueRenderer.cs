/*
 * Renderer contract for the advanced menu: redraw, click an item from code, expose the selected
 * item and signal selection changes.
 */
using System;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiAdvancedMenueRenderer
    {
        #region Methods
        void Invalidate();
        void DoClick(NiItem item); 
        #endregion

        #region Properties
        NiItemObject SelectedItem { get; } 
        #endregion

        #region Events

        event EventHandler SelectionChangedEvent;

        #endregion
    }
}
