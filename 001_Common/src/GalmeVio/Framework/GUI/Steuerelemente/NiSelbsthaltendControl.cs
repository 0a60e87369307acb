/*
 * Control contract that adds only a settable Selbsthaltend flag to NiControl.
 */
using System.Windows.Forms;
using GalmeVio.Common.Framework;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiSelbsthaltendControl : NiControl
    {
        #region Properties
        bool Selbsthaltend { get; set; }
        #endregion
    }
}
