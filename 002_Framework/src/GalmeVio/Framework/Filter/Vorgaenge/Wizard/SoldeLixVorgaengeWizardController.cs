using System;

using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.Wizard;

namespace GalmeVio.Framework.Filter.Vorgaenge.Wizard
{
    /// <summary>
    /// <para>
    /// Öffnet den Wizard zum Hinzufügen eines neuen Vorgangs
    /// </para>
    /// </summary>
    public class SoldeLixVorgaengeWizardController : NcWizardController
    {

        #region Construction

        /// <summary>
        /// <para>
        /// Initialisiert einen <see cref="SoldeLixVorgaengeWizardController"/>
        /// </para>
        /// </summary>
        internal SoldeLixVorgaengeWizardController()
        {
            // Errors are logged and swallowed, so mModel or mView can stay unassigned if
            // construction fails.
            try
            {
                SoldeLixVorgaengeWizardModel lModel = new SoldeLixVorgaengeWizardModel();
                mModel = lModel;
                // The view is built on the same model instance that is stored in mModel.
                mView = new SoldeLixVorgaengeWizardView(lModel);

                Initialisieren();
            }
            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this);
                NcEnvironment.Log.Error(ex, false, ex.Message);
            }
        }

        #endregion

    }
}
