using System;
using System.Timers;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Framework.Filter.Automatisierung
{
    /// <summary>
    /// Transfer object for one automated filter. It holds the repeating start timer, and the filter
    /// itself is driven through ExportFilterController.
    /// </summary>
    internal class NcToAutomatisierterFilter : NcTo
    {
        #region "Members"

        // Felder

        private NeAutomatisierungsStatus mStatus;

        // Andere 

        private Timer mStartTimer;
        private bool mAutomatischStarten;

        #endregion

        #region "Getter"

        /// <summary>
        /// Gibt eine eindeutige Identifikation der Objekt-Instanz zurück.
        /// </summary>
        public string Name
        {
            get
            {
                // Identity used as the settings key and as the name shown for the filter. Example:
                // category "K", source "E" and target "I" give "K:E->I". TrennPfeil is not part of
                // it.
                return string.Format("{0}:{1}->{2}",
                    FilterKategorie,
                    ExportInterfaceItemName,
                    ImportInterfaceItemName);
            }
        }
        #endregion

        #region "Zugriffsmethoden"

        [NaFeldInformation("Transferart", 1)]
        public string FilterKategorie
        {
            get;
            set;
        }

        [NaFeldInformation("Quelle", 2)]
        public string ExportInterfaceItemName
        {
            get;
            set;
        }

        [NaFeldInformation("-->", 3)]
        public string TrennPfeil
        {
            get;
            set;
        }

        [NaFeldInformation("Ziel", 4)]
        public string ImportInterfaceItemName
        {
            get;
            set;
        }

        /// <summary>
        /// Gibt den Wert für den Abrufintervall zurück, in welchem der Filter Exportseitig abfragen sollen, ob es neue Daten existieren. 
        /// <remarks>Existieren neue Daten, so werden diese Im Modul Importseitig übertragen.</remarks>
        /// </summary>
        [NaFeldInformation("Abrufintervall", 5)]
        public int Abrufintervall
        {
            get;
            set;
        }

        /// <summary>
        /// Gibt den Wert zurück, ob der Filter beim starten des Dienstes automatisch gestartet werden soll?
        /// </summary>
        [NaFeldInformation("Automatisch starten", 6)]
        public bool AutomatischStarten
        {
            get
            {
                return this.mAutomatischStarten;
            }
            set
            {
                this.mAutomatischStarten = value;
            }
        }

        /// <summary>
        /// Gibt den Status des Automatisierungsfilter zurück.
        /// </summary>
        [NaFeldInformation("Status", 7)]
        public NeAutomatisierungsStatus Status
        {
            get
            {
                return this.mStatus;
            }
            set
            {
                this.mStatus = value;
            }
        }

        /// <summary>
        /// Gibt das Technologiekonzept für den Automatisierungsfilter zurück.
        /// </summary>
        public NcTkAutomatisierterFilter Tk
        {
            get;
            set;
        }


        /// <summary>
        /// Gibt den Timer zurück, der das starten des Filters überwacht bzw. steuert.
        /// </summary>
        public Timer StartTimer
        {
            get
            {
                return this.mStartTimer;
            }
        }
        /// <summary>
        /// Gibt den FilterController für die Exportseite zurück.
        /// </summary>
        public GalmeVio.Filter.Export.NcExportFilterController ExportFilterController
        {
            get;
            set;
        }

        #endregion

        #region "Initialisierung"

        /// <summary>
        /// Initialisiert ein Standard-Transferobjekt zur Datenübertragung mit Automatisierung.
        /// </summary>
        public NcToAutomatisierterFilter()
            : base()
        {
            // A new filter counts as stopped until the first timer run succeeds.
            this.mStatus = NeAutomatisierungsStatus.Beendet;

            // The timer exists for the whole lifetime of the object, so StartTimer is never null
            // and callers may stop it without checking.
            this.mStartTimer = new Timer();

            try
            {
                this.Tk = new NcTkAutomatisierterFilter();

                this.StartTimer.Elapsed += new ElapsedEventHandler(ModulStartenTimerEventHandler);
                // AutoReset repeats the tick every interval until Stop is called.
                this.StartTimer.AutoReset = true;
                // Stays stopped until ModulStarten sets the interval and starts it.
                this.StartTimer.Stop();
            }
            catch (Exception ex)
            {
                throw;
            }
        }
        #endregion


        #region "Internal Methoden"

        /// <summary>
        /// Event-Handler zum Auslösen des ModulStartenTimer.Elapsed Events zwecks starten des Automatisierungsfilter zum Zugriff zu neuen Daten.
        /// </summary>
        internal void ModulStartenTimerEventHandler(System.Object sender, ElapsedEventArgs e)
        {
            // Called by the timer on a thread-pool thread, and once directly by ModulStarten with
            // null arguments. It uses neither argument.
            try
            {
                // Each run first stops the running automation, then starts it anew, so a tick
                // restarts the automation rather than stacking another run.
                this.ModulBeenden();
                this.ExportFilterController.AutomatisieungStarten();
                this.Status = NeAutomatisierungsStatus.Gestartet;
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown, so a failing run neither stops the timer nor
                // escapes on the timer thread. Status keeps its previous value.
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
            }
        }

        /// <summary>
        /// Stoppt die Automatisierung des Filters.
        /// </summary>
        internal void ModulBeenden()
        {
            try
            {
                // Status turns to Beendet only when the controller call succeeds. A null
                // controller or a failing call is logged and leaves Status unchanged.
                this.ExportFilterController.AutomatisieungBeenden();
                this.Status = NeAutomatisierungsStatus.Beendet;
            }
            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
            }
        }
        #endregion

        #region "Definitionen"

        /// <summary>
        /// Beschreibt den möglichen Zustand des Automatisierungsfilters während der Laufzeit.
        /// </summary>
        internal enum NeAutomatisierungsStatus
        {
            /// <summary>Der Automatisierungsfilter ist gestartet.</summary>
            Gestartet = 10,
            /// <summary>Der Automatisierungsfilter wurde beendet.</summary>
            Beendet = 20
        };

        #endregion
    }
}
