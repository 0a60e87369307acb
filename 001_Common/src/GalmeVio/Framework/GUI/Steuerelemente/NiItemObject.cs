/*
 * Base for menu entries: a settable Name, a New factory taking a name, and a DataChanged event.
 */
using System;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiItemObject :NiSteuerelement
    {
        #region Properties
        string Name { get; set; }
        #endregion

        #region Methodes

        #region New
        NiItemObject New(string name);
        #endregion

        #endregion
        #region Events
        event EventHandler DataChanged;
        #endregion

    }
}
