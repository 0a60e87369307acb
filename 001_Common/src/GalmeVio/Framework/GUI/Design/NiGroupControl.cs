/*
 * Group container addressed by name: an indexer, a count, AddGroup taking name and text and
 * returning a group, plus remove and contains.
 */
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Design
{
    public interface NiGroupControl : NiDesignControl
    {
        #region Properties
        NiGroup this[string pName] { get; }
        int Count { get; }
        #endregion

        #region Methods
        NiGroup AddGroup(string pName, string pText);
        void RemoveGroup(string pName);
        bool ContainsGroup(string pName);
        #endregion

    }
}
