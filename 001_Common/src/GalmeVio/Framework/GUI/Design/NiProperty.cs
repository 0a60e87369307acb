/*
 * Single named property entry wrapping one Control, with display Text, Name and ToString.
 */
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Design
{
    public interface NiProperty : NiDesignControl
    {
        #region Properties
        Control Control { get; set; }
        string Text { get; }
        string Name { get; }
        #endregion

        #region Methods
        string ToString();
        #endregion
    }
}
