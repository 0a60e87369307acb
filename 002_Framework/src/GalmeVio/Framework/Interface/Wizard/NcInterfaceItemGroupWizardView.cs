/*
 * Wizard view for an interface item group. Its constructor hands the model to NcWizardView and
 * then sets the page title and turns the menu on.
 */
using System.Windows.Forms;

using GalmeVio.Framework.Interface.PHPDataProvider;
using GalmeVio.Framework.GUI.Wizard;
using GalmeVio.Framework.Diagnose.Attribute;

using GalmeVio.Framework;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.Interface.Wizard
{
    internal class NcInterfaceItemGroupWizardView : NcWizardView
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pModel">Logikklasse</param>
        [NcErrorTrace]
        internal NcInterfaceItemGroupWizardView(NcInterfaceItemGroupWizardModel pModel)
            : base(pModel)
        {
            // These are assigned after the base constructor has run, so they replace any values
            // set there.
            Titel = "Verbindung";
            MenueAnzeigen = true;
        }

        #endregion
    }
}
