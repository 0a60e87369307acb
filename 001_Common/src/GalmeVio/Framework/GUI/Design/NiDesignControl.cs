/*
 * Shared contract for design containers: the currently visible Control, a ClearAllControls call, a
 * shown notification, a bool-returning leave check and a parameterless change event.
 */
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Design
{
    public delegate void NdControlsGeandert();

    public interface NiDesignControl
    {
        #region Properties
        Control VisibleControl { get;}
        #endregion

        #region Methods
        void ClearAllControls();
        void OnControlAngezeigt();

        /// <summary>
        /// Wird aufgerufen bevor das Control verlassen wird.
        /// </summary>
        bool BeforeControlVerlassen();
        #endregion

        #region Events
        event NdControlsGeandert ControlsGeandertEvent;
        #endregion

    }
}
