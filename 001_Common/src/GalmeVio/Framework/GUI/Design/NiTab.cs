/*
 * Named tab with its own Control and properties container, display Text, and a settable integer
 * Position.
 */
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Design
{
    public interface NiTab : NiDesignControl
    {
        #region Properties
        Control Control { get; set; }
        NiPropertyControl Properties { get; }
        string Text { get; }
        string Name { get; }
        int Position { get; set; }
        #endregion

        #region Methods
        string ToString();
        #endregion
    }
}
