/*
 * Tab container addressed by name, with a count, a settable selected tab, and add, remove and
 * contains calls.
 */
namespace GalmeVio.Framework.GUI.Design
{
    public interface NiTabControl : NiDesignControl
    {
        #region Properties
        NiTab this[string pName] { get; }
        int Count { get; }
        NiTab SelectedItem { get; set; }
        #endregion

        #region Methods
        NiTab AddTab(string pName, string pText);
        void RemoveTab(string pName);
        bool ContainsTab(string pName);
        #endregion
    }
}
