using System;
using GalmeVio.Common.Filter;
using GalmeVio.Framework.GUI.WizardNeu;
using System.Threading;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.GUI.Wizard
{
    /// <summary>
    /// Abstract base for a wizard. A derived class must assign mModel and mView before it calls
    /// Initialisieren, ShowDialog or GesamtStatusErmitteln, because those methods use both fields.
    /// </summary>
    public abstract class NcWizardController : NiWizard
    {
        protected NcWizardModel mModel;

        protected NcWizardView mView;

        private bool mStatusWirdErmittelt;

        /// <summary>
        /// Gibt die Anzahl der Wizard Zustände zurück
        /// </summary>
        public int AnzahlWizardZustaende
        {
            get { return mModel.WizardZustaende.Count; }
        }




        #region Eigenschaften

        /// <summary>
        /// Gibt zurück ob gerade der Status des Wizards ermittelt wird
        /// </summary>
        public bool StatusWirdErmittelt
        {
            get { return mStatusWirdErmittelt; }
            private set { mStatusWirdErmittelt = value; }
        }

        #endregion

        #region Konstruktoren und Destruktoren
        protected NcWizardController()
        { }
        #endregion

        #region Methoden (öffentlich)
        /// <summary>
        /// Connects the view's button events to the model's handlers. It does nothing if mView is
        /// null. Each call subscribes again, so calling it twice makes every click run its handler
        /// twice.
        /// </summary>
        public void Initialisieren()
        {

            if (mView != null) {
                mView.WeiterButtonClickEvent += new NcWizardView.NdWizardButtonClick(mModel.ZuNaechstemWizardZustandWechseln);
                mView.ZurueckButtonClickEvent += new NcWizardView.NdWizardButtonClick(mModel.ZuLetztemWizardZustandWechseln);
                mView.AbbrechenButtonClickEvent += new NcWizardView.NdWizardButtonClick(mModel.WizardAbbrechen);
                mView.WizardZustandWechselnEvent += new NcWizardView.NdWizardZustandWechselnClick(mModel.WizardZustandWechseln);
                mView.FertigstellenButtonClickEvent += new NcWizardView.NdWizardButtonClick(mModel.WizardSpeichernUndBeenden);
            }
        }

        /// <summary>
        /// Zeigt den Wizard als Dialog in einer eigenen View an
        /// </summary>
        /// <returns>Das Ergebnis des Wizards, bei einem Fehler NeWizardErgebnis.fehler</returns>
        public NeWizardErgebnis ShowDialog()
        {
            // die View folgt dem Status der Wizard-Zustände nur, solange sie gezeigt wird (sonst erreichen
            // die Status-Threads der Konfiguration ihre Liste ohne Handle)
            mModel.WizardZustandGeandertEvent += mView.WizardZustandGeandert;
            // Any exception from building the states, initialising the view or showing the dialog
            // is turned into NeWizardErgebnis.fehler instead of being thrown.
            try {
                mModel.WizardZustaendeUndViewsErstellen();
                mView.Initialisieren();

                if (mModel != null)
                {
                    mView.WizardZustandWechseln(mModel.AktuellerWizardZustand, false);
                }

                return mView.ShowLockedDialog();
            }
            catch
            {
                return NeWizardErgebnis.fehler;
            }
            finally
            {
                // This runs in finally so the model stops notifying the view after the dialog
                // closes, on the error path as well.
                mModel.WizardZustandGeandertEvent -= mView.WizardZustandGeandert;
            }
        }



        /// <summary>
        /// Ermittelt Anhand der Wizard-Zustände den Status des Gesamt-Filters
        /// Achtung: Diese Methode ist nicht dafür geeignet die Einstellungen zu speichern,
        /// da die WizardZustaende erstellt (cloned) werden werden.
        /// </summary>
        /// <returns>Aggregaierter Status der Filter-Einstellungen</returns>
        public NeEinstellungenStatus GesamtStatusErmitteln()
        {
            try
            {
                // The flag is true only while this call runs. The finally resets it on every exit
                // path.
                StatusWirdErmittelt = true;
                mModel.WizardZustaendeUndViewsErstellen();
                mView.Initialisieren();
                return mModel.GesamtStatusErmitteln();
            }
            catch (ThreadAbortException)
            {
                // thread wurde vom Benutzer abgebrochen
            }
            catch (InvalidOperationException E)
            {
                // An InvalidOperationException is logged at debug level only and is not added to
                // ErrorLog. Execution then falls through to Inaktiv.
                NcEnvironment.Log.Debug(E, false, E.Message);
            }
            catch (Exception E)
            {
                NcEnvironment.ErrorLog.AddMessage(E.Message, this);
                NcEnvironment.Log.Error(E, false, E.Message);
                return NeEinstellungenStatus.Inaktiv;
            }
            finally
            {
                StatusWirdErmittelt = false;
            }
            // This line is reached only after the ThreadAbortException or
            // InvalidOperationException handler.
            return NeEinstellungenStatus.Inaktiv;
        }

        #endregion
    }
}
