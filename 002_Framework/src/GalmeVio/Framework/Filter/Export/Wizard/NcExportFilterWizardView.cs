/*
 * Builds the export filter wizard's view on the given model and sets its title.
 */
using System.Windows.Forms;

using GalmeVio.Framework.GUI.Wizard;

namespace GalmeVio.Framework.Filter.Export.Wizard
{
    class NcExportFilterWizardView : NcWizardView
    {
        internal NcExportFilterWizardView( NcExportFilterWizardModel pModel )
            : base( pModel )
        {
           Titel = "Modul Wizard ...";
        }
    }
}
