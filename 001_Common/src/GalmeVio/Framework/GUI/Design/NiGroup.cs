/*
 * Named group inside a design region with its own Control, tabs and properties, a display Text and
 * ToString.
 */
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Design
{
    public interface NiGroup : NiDesignControl
    {
        #region Properties
        Control Control { get; set; }
        NiTabControl Tabs { get; }
        NiPropertyControl Properties { get; }
        string Name { get; }
        string Text { get; }
        #endregion

        #region Methods
        string ToString();
        #endregion
    }
}
