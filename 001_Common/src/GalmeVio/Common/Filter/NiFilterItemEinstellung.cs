namespace GalmeVio.Common.Filter
{
    using System;
    using Framework.GUI;
    using GalmeVio.Interface;

    /// <summary>
    /// Each state has several alias names that compare equal, so ToString() returns one name per
    /// group and not necessarily the one assigned.
    /// </summary>
    public enum NeEinstellungenStatus
    {
        /// <summary>
        /// Declared without values, so Unvollstaendig is 0 and is what
        /// default(NeEinstellungenStatus) yields.
        /// </summary>
        Unvollstaendig,
        TeilweiseVollstaendig,
        Vollstaendig,

        // Namen der Wizardseiten, des Wizards (GesamtStatusErmitteln) und der Konfiguration:
        // Kreuz, Ausrufezeichen und Haken
        NichtKonfiguriert = Unvollstaendig,
        Fehler = Unvollstaendig,
        Unbekannt = Unvollstaendig,
        Inaktiv = Unvollstaendig,
        Nicht_Vorhanden = Unvollstaendig,
        TeilweiseKonfiguriert = TeilweiseVollstaendig,
        Defekt = TeilweiseVollstaendig,
        Warnung = TeilweiseVollstaendig,
        Konfiguriert = Vollstaendig,
        Ok = Vollstaendig,
        OK = Vollstaendig,
        Abgeschlossen = Vollstaendig,
        keineAenderungen = Vollstaendig,
    }

    public interface NiFilterItemEinstellung : NiBenachrichtigungsControl
    {
        NiInterfaceItem ExportInterfaceItem { get; set; }

        GalmeVio.Filter.NiFilterItem ImportFilter { get; set; }

        NiInterfaceItem ImportInterfaceItem { get; set; }

        EventHandler TextChangedEventHandler { get; }

        string FilterKategorie { get; set; }

        string Name { get; set; }

        string Beschreibung { get; set; }

        /// <summary>
        /// Nullable, so readers must handle a missing status. StatusErmitteln returns nothing, and
        /// its result is read here.
        /// </summary>
        NeEinstellungenStatus? Status { get; }

        bool ButtonLeisteAnzeigen { get; set; }

        /// <summary>
        /// Wird bei der Anzeige des Controls aufgerufen
        /// </summary>        
        void OnControlAngezeigt();

        bool BeforeControlVerlassen();

        /// <summary>
        /// Einstellungen speichern (alle Einstellungen die unter diesem Filter durchgeführt wurden)
        /// </summary>                
        void EinstellungenSpeichern();

        /// <summary>
        /// prüft alle Einstellungen, die zum Import notwendig sind, und ermittelt den Status
        /// </summary>
        void StatusErmitteln();
    }
}
