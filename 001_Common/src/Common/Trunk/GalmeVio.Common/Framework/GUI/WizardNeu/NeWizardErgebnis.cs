namespace GalmeVio.Framework.GUI.WizardNeu
{
    public enum NeWizardErgebnis
    {
        Erfolgreich = 10,
        Fehlgeschlagen = 20
    }
}
