/*
 * Sets up a wizard for an interface item group by wrapping the group in a wizard model, giving
 * that model to a new view, and then running the base initialisation.
 */
using System.Windows.Forms;

using GalmeVio.Framework.GUI.Wizard;
using GalmeVio.Common;
using GalmeVio.Interface;
using GalmeVio.Framework;

namespace GalmeVio.Framework.Interface.Wizard {
    public class NcInterfaceItemGroupWizardController : Framework.GUI.Wizard.NcWizardController {

        #region Konstruktoren

        internal NcInterfaceItemGroupWizardController(NiInterfaceItemGroup pModel) {
            mModel = new NcInterfaceItemGroupWizardModel(pModel);
            mView = new NcInterfaceItemGroupWizardView(mModel as NcInterfaceItemGroupWizardModel);
            // Called only after both mModel and mView have been assigned.
            Initialisieren();
        }

        #endregion
    }
}
