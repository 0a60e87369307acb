/*
 * Wizard view for adding a new process; it hands the model to the base view, sets a fixed title
 * and hides the menu.
 */
using GalmeVio.Framework.GUI.Wizard;

namespace GalmeVio.Framework.Filter.Vorgaenge.Wizard
{
    /// <summary>
    /// Wizard-View für die Standardwizard-Aufgaben
    /// </summary>
    internal class SoldeLixVorgaengeWizardView : NcWizardView
    {
        internal SoldeLixVorgaengeWizardView(SoldeLixVorgaengeWizardModel pModel):
            base(pModel)
        {
            Titel = "Neuen Vorgang hinzufügen";
            MenueAnzeigen = false;
        }
    }
}
