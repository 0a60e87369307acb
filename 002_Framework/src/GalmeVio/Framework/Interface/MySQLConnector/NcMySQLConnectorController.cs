using System;
using System.Windows.Forms;
using System.Data;

namespace GalmeVio.Framework.Interface.MySQLConnector
{
    /// <summary>
    /// Facade that creates the model on first use from the constructor values and the view on first
    /// access. All NiSQLAnbieter calls go to the model, except ParameterHinzufuegen.
    /// </summary>
    public class NcMySQLConnectorController : NiSQLAnbieter
    {
        private NcMySQLConnectorView mView;
        private NcMySQLConnectorModel mModel;
        private object mQuellItem = null;
        private string mDomain = string.Empty;
        private string mHTTPDateiName = string.Empty;

        private NcMySQLConnectorView View
        {
            get
            {
                if (mView == null)
                {
                    // Creating the view forces the model into existence first, through the Model
                    // getter.
                    ViewInitialisieren();
                }

                return mView;
            }
        }

        private NcMySQLConnectorModel Model
        {
            get
            {
                if (mModel == null)
                {
                    // The model's constructor loads the stored settings right away, so the first
                    // access to Model reads the persisted configuration.
                    mModel = new NcMySQLConnectorModel(mQuellItem, mDomain, mHTTPDateiName);
                }

                return mModel;
            }
        }

        public System.Windows.Forms.UserControl KonfigurationsView
        {
            get { return View; }
        }

        public string SQLAnweisung
        {
            get
            {
                return Model.SQLAnweisung;
            }
            set
            {
                Model.SQLAnweisung = value;
            }
        }

        #region Gebundene Events
        public event EventHandler TextChanged;
        #endregion

        public NcMySQLConnectorController(object pQuellItem, string pDomain, string pHTTPDateiName)
        {
            mQuellItem = pQuellItem;
            mDomain = pDomain;
            mHTTPDateiName = pHTTPDateiName;
        }

        #region Eventhandler
        void ViewTextChangedEventHandler(object sender, EventArgs e)
        {
            // The null check covers the case where nobody has subscribed to TextChanged.
            if (TextChanged != null)
            {
                TextChanged(sender, e);
            }
        }
        #endregion

        #region Initialisierung
        void ViewInitialisieren()
        {
            mView = new NcMySQLConnectorView(Model);
            // mModel can be used directly here because the view constructor on the previous line
            // already created it through Model.
            mView.EinstellungenSpeichernEvent += new NcMySQLConnectorView.NdEinstellungenSpeichern(mModel.EinstellungenSpeichern);
            // The test handler is wired through the NdEinstellungenSpeichern delegate type, so
            // TestenVerbindung has to keep the same parameter list as EinstellungenSpeichern.
            mView.VerbindungTestenEvent += new NcMySQLConnectorView.NdEinstellungenSpeichern(mModel.TestenVerbindung);
            mView.TextChangedEvent += new EventHandler(ViewTextChangedEventHandler);
        }
        #endregion

        #region Anzeige
        public DialogResult ShowDialog()
        {
            return View.ShowDialog();
        }
        #endregion

        #region NiSQLAnbieter
        /// <summary>
        /// Speichert die Einstellungen über die View.
        /// </summary>
        public void EinstellungenSpeichern()
        {
            // Saving goes through the view and therefore creates the view, and with it the model,
            // if neither exists yet.
            View.EinstellungenSpeichern();
        }

        /// <summary>
        /// Lädt die Einstellungen.
        /// </summary>
        public void EinstellungenLaden()
        {
            Model.EinstellungenLaden();
        }

        /// <summary>
        /// Führt die hinterlegte Abfrage aus und gibt das Ergebnis als DataTable zurück.
        /// </summary>
        /// <returns>Gibt den Inhalt des Recordsets</returns>
        public System.Data.DataTable SQLAbfrageAusfuehren()
        {
            // Runs on the model's own connection. Connectors obtained from SQLInterfaceErstellen
            // have separate connections.
            return Model.SQLAbfrageAusfuehren();
        }

        /// <summary>
        /// Führt den im Controller hinterlegten SQL-Befehl aus und gibt das Ergebnis zurück (Nutzung z.B. für Insert, Update).
        /// </summary>
        /// <returns>Gibt das Ergebnis der Ausführung des Befehls zurück</returns>
        public bool SQLBefehlAusfuehren()
        {
            return Model.SQLBefehlAusfuehren();
        }

        /// <summary>
        /// Führt den übergebenen SQL-Befehl aus und gibt das Ergebnis zurück (Nutzung z.B. für Insert, Update).
        /// </summary>
        /// <returns>Gibt das Ergebnis der Ausführung des Befehls zurück</returns>
        public bool SQLBefehlAusfuehren(string pSQLStatement)
        {
            return Model.SQLBefehlAusfuehren(pSQLStatement);
        }

        /// <summary>
        /// Startet eine Transaktion.
        /// </summary>
        public void TransaktionStarten()
        {
            Model.TransaktionStarten();
        }

        /// <summary>
        /// Bestätigt eine laufende Transaktion.
        /// </summary>
        public void TransaktionBestaetigen()
        {
            Model.TransaktionBestaetigen();
        }

        /// <summary>
        /// Bricht eine laufende Transaktion ab.
        /// </summary>
        public void TransaktionAbbrechen()
        {
            Model.TransaktionAbbrechen();
        }

        /// <summary>
        /// Startet die Verbindung zur Datenbank.
        /// </summary>
        public void VerbindungOeffnen()
        {
            Model.VerbindungOeffnen();
        }

        /// <summary>
        /// Beendet die Verbindung zur Datenbank.
        /// </summary>
        public void VerbindungBeenden()
        {
            Model.VerbindungBeenden();
        }

        /// <summary>
        /// Setzt den Verbindungsstring zum Aufbau der Verbindung zur Datenbank.
        /// </summary>
        /// <param name="VerbindungsString">Verbindungsstring im Format der Datenbank</param>
        public void VerbindungsdatenSetzen(string VerbindungsString)
        {
            Model.VerbindungsdatenSetzen(VerbindungsString);
        }

        /// <summary>
        /// Erstellt eine Instanz der angebotenen Schnittstelle.
        /// </summary>
        /// <returns>Schnittstelle vom Typ SQLAnbieter dient zur Nutzung der Datenbanken.</returns>
        public NiSQLAnbieter SQLInterfaceErstellen()
        {
            // Each call returns a new connector that shares this model, so its connection type and
            // settings follow later changes to the model.
            return Model.SQLInterfaceErstellen();
        }

        /// <summary>
        /// Testet die im Controller hinterlegte Verbindung.
        /// </summary>
        /// <returns>Ergebnis des Verbindungstest. True, wenn erfolgreich.</returns>
        public bool TesteVerbindung()
        {
            return Model.TesteVerbindung();
        }

        /// <summary>
        /// Parameter werden von diesem Anbieter nicht unterstützt.
        /// </summary>
        /// <param name="pParameterName">Name des Parameters</param>
        /// <param name="pParameterWert">Inhalt des Parameters</param>
        public void ParameterHinzufuegen(string pParameterName, object pParameterWert)
        {
            // Always throws, matching the model, which does not support parameters either.
            throw new NotSupportedException();
        }
        #endregion
    }
}
