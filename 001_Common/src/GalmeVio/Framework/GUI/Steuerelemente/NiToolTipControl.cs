/*
 * Control contract that adds a settable tooltip title and text to NiControl.
 */
using GalmeVio.Common.Framework;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiToolTipControl : NiControl
    {
        #region Properties
        string ToolTipTitle { get; set; }
        string ToolTipText { get; set; }
       #endregion
    }
}
