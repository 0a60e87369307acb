using System;
using System.Windows.Forms;

using GalmeVio.Common.Framework;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Common.Filter;

using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.Wizard;

namespace GalmeVio.Framework.Filter.ItemGroup.Wizard
{
    /// <summary>
    /// <para>
    /// Öffnet den Wizard für einen <see cref="GalmeVio.Filter.NiFilterItemGroup"/> 
    /// </para>
    /// </summary>
    public class SoldeLixItemGroupWizardController : NcWizardController
    {

        #region Construction

        /// <summary>
        /// <para>
        /// Initialisiert einen <see cref="SoldeLixItemGroupWizardController"/>
        /// </para>
        /// </summary>
        /// <param name="pModel">Das <see cref="GalmeVio.Filter.NiFilterItemGroup"/> Objekt um die Einstellung anzusehen</param>
        internal SoldeLixItemGroupWizardController(GalmeVio.Filter.NiFilterItemGroup pModel)
        {
            // Construction errors are logged and not rethrown. The controller can therefore exist
            // with the model or view unset.
            try
            {
                mModel = new SoldeLixItemGroupWizardModel(pModel);
                // The view is built on the model created just above, so the model must come first.
                mView = new SoldeLixItemGroupWizardView((object) mModel as SoldeLixItemGroupWizardModel);

                // Runs only after both the model and the view are assigned.
                Initialisieren();

            }
            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
            }
        }

        #endregion

    }
}
