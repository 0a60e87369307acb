namespace GalmeVio.Framework.GUI.WizardNeu
{
    public enum NeWizardErgebnis
    {
        /// <summary>
        /// Abbrechen shares 20 with Fehlgeschlagen, so a cancelled wizard cannot be told apart from
        /// a failed one by value.
        /// </summary>
        Erfolgreich = 10,
        Fehlgeschlagen = 20,

        // der Wizard wurde mit "Fertigstellen" beendet (NcWizardView prüft auf Fertigstellen)
        Fertigstellen = Erfolgreich,
        Speichern = Erfolgreich,
        Beenden = Erfolgreich,
        Beendet = Erfolgreich,
        RegistrierungAbgeschlossen = Erfolgreich,
        KeineAenderung = Erfolgreich,

        // der Wizard wurde abgebrochen oder ist fehlgeschlagen
        Abbrechen = Fehlgeschlagen,
        fehler = Fehlgeschlagen,
    }
}
