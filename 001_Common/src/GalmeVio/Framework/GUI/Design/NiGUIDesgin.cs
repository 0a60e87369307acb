/*
 * Main window layout with six regions, menu bar, toolbar, main menu, centre, logging and status
 * bar, plus a status display and a ToFront call.
 */
using GalmeVio.Common.Framework.GUI;

namespace GalmeVio.Framework.GUI.Design
{
    public interface NiGUIDesgin
    {
        #region Properties
        NiDesignBereich Menueleiste { get; }
        NiDesignBereich Toolbar { get; }
        NiDesignBereich Hauptmenue { get; }
        NiDesignBereich Mitte { get; }
        NiDesignBereich Logging { get; }
        NiDesignBereich StatusLeiste { get; }
        NiStatusAnzeige StatusAnzeige { get; }
        #endregion

        #region Methods
        void ToFront();
        #endregion
    }
}
