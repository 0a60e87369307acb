/*
 * Contract for a wizard dialog that reports its number of states, an overall settings status and a
 * dialog result.
 */
using GalmeVio.Common.Filter;

namespace GalmeVio.Framework.GUI.WizardNeu
{
    public interface NiWizard
    {
        int AnzahlWizardZustaende { get; }

        NeEinstellungenStatus GesamtStatusErmitteln();
        bool StatusWirdErmittelt { get; }
        NeWizardErgebnis ShowDialog();
    }
}
