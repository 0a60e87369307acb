/*
 * Builds the export filter wizard: wraps the filter model in a wizard model and creates a view on
 * it.
 */
using System;
using GalmeVio.Filter.Export;

namespace GalmeVio.Framework.Filter.Export.Wizard
{
    public class NcExportFilterWizardController : GUI.Wizard.NcWizardController
    {
        #region Konstruktoren

        internal NcExportFilterWizardController(NcExportFilterModel pModel)
        {
            try {
                mModel = new NcExportFilterWizardModel(pModel);
                mView = new NcExportFilterWizardView((NcExportFilterWizardModel)mModel);

                // Must follow view creation, since the base method only wires button events when
                // the view exists.
                Initialisieren();

            }
            catch (Exception) {
                throw;
            }
        }

        #endregion
    }
}
