/*
 * Property container addressed by name: an indexer, AddProperty taking name and text and returning
 * an entry, plus remove and contains.
 */
namespace GalmeVio.Framework.GUI.Design
{
    public interface NiPropertyControl : NiDesignControl
    {
        #region Properties
        NiProperty this[string pName] { get; }
        #endregion

        #region Methods
        NiProperty AddProperty(string pName, string pText);
        void RemoveProperty(string pName);
        bool ContainsProperty(string pName);
        #endregion

    }
}
