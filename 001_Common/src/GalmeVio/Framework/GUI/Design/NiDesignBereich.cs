/*
 * Screen region wrapping one WinForms Control with its group, tab and property containers, a
 * Visible flag, ClearAllControls, and an event that passes the sender when visibility changes.
 */
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Design
{
    public delegate void NdVisibilityChanged(object pSender);

    public interface NiDesignBereich
    {
        #region Properties
        Control Control { get; set; }
        NiGroupControl Groups { get; }
        NiTabControl Tabs { get; }
        NiPropertyControl Properties { get; }
        bool Visible { get; set; }
        #endregion

        #region Methods
        void ClearAllControls();
        #endregion

        #region Events
        event NdVisibilityChanged VisibilityChangedEvent;
        #endregion
    }
}
