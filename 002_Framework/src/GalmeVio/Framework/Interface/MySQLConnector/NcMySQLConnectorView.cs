/*
 * Lets the user view and edit MySQL connection settings held by an NcMySQLConnectorModel,
 * switching between a direct-database panel and an HTTP panel by connection type. The model's
 * change event refills every control from the model, moving to the UI thread when needed. Saving
 * and testing do not touch the model; they raise events that carry eight values read from the
 * controls, and any edit is forwarded through TextChangedEvent. ShowDialog shows this view through
 * a container that is created on first use.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.Diagnose.Attribute;

#endregion

namespace GalmeVio.Framework.Interface.MySQLConnector
{
    /// <summary>
    ///     MySQL-Connector Assistent
    /// </summary>
    [NcErrorTrace]
    internal partial class NcMySQLConnectorView : NcUserControl
    {
        #region private

        #region Klassenvariablen

        /// <summary>
        /// Created only through the ViewContainer property, never in the constructor.
        /// </summary>
        private NcMySQLConnectorViewContainer mViewContainer;
        /// <summary>
        /// Set once by the constructor; read only when refreshing the controls, never written by
        /// this view.
        /// </summary>
        private NcMySQLConnectorModel mModel;

        #endregion

        #region Objekteigenschaften

        private NcMySQLConnectorViewContainer ViewContainer
        {
            // The first access builds the container around this view, and every later access
            // reuses that same instance.
            get { return mViewContainer ?? (mViewContainer = new NcMySQLConnectorViewContainer(this)); }
        }

        #endregion

        #endregion

        #region protected methods

        /// <summary>
        ///     Bereinigt alle verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">
        ///     true, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region internal Methods

        /// <summary>
        /// InitializeComponent must run first because it creates the controls that the next lines
        /// configure and that the refresh call fills.
        /// </summary>
        public NcMySQLConnectorView(NcMySQLConnectorModel pModel)
        {
            mModel = pModel;
            InitializeComponent();
            // Assigned after InitializeComponent, which sets EnumTyp to null on both combo boxes.
            cbxVerbindungsart.EnumTyp = typeof (NeMySQLVerbindungsArt);
            cbxHTTPProtokoll.EnumTyp = typeof (NeHttpProtokolle);
            // Subscribing before the manual refresh means later model changes also reach the
            // controls.
            mModel.VerbindungsdatenGeandertEvent +=
                new NcMySQLConnectorModel.NdVerbindungsdatenGeandert(ModelVerbindungsdatenGeandertEventHandler);
            // das Model hat die Verbindungsdaten schon in seinem Konstruktor geladen und gemeldet
            ModelVerbindungsdatenGeandertEventHandler();
        }

        /// <summary>
        /// Keeps only the panel for the chosen connection type visible; both panels sit at almost
        /// the same spot in the group box.
        /// </summary>
        private void cbxVerbindungsart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A negative index means nothing is selected, so the panels and listeners are left
            // unchanged.
            if (cbxVerbindungsart.SelectedIndex < 0)
            {
                return;
            }

            switch ((NeMySQLVerbindungsArt) cbxVerbindungsart.GetSelectedEnumEintrag())
            {
                case NeMySQLVerbindungsArt.Direkt:
                    pnlPHPConnector.Visible = false;
                    pnlDirektVerbindung.Visible = true;
                    break;

                case NeMySQLVerbindungsArt.PHPConnector:
                    pnlDirektVerbindung.Visible = false;
                    pnlPHPConnector.Visible = true;
                    break;

                default:
                    // Thrown before listeners are notified, so an unknown type never counts as an
                    // edit.
                    throw new NexException("Gewählte Verbindungsart nicht bekannt!");
            }

            // Reports a change of connection type to listeners the same way a text edit is
            // reported.
            TextChangedEventHandler(sender, e);
        }

        /// <summary>
        /// Both branches make the same assignments and must be kept in step; txtServer and lbDomain
        /// both show the model's Domain. Setting Text on a control whose text changes raises
        /// TextChangedEvent, so a refresh looks like an edit to listeners.
        /// </summary>
        private void ModelVerbindungsdatenGeandertEventHandler()
        {
            if (InvokeRequired)
            {
                try
                {
                    // Invoke blocks the model's thread until the UI thread has run the delegate.
                    Invoke(
                        new MethodInvoker(
                            delegate() // die Steuerelemente können nicht im Thread des ModelEvents gesetzt werden
                                {
                                    cbxVerbindungsart.SetSelectedEnumEintrag(mModel.MySQLVerbindungsArt);
                                    cbxHTTPProtokoll.SetSelectedEnumEintrag(mModel.HTTPProtokoll);

                                    txtServer.Text = mModel.Domain;
                                    txtBenutzer.Text = mModel.DirektBenutzer;
                                    txtPasswort.Text = mModel.DirektPasswort;
                                    txtDatenbank.Text = mModel.DirektDB;

                                    lbDomain.Text = mModel.Domain;
                                    lbHTTPDateiName.Text = mModel.HTTPDateiName;
                                    txtHTTPVerzeichnis.Text = mModel.HTTPVerzeichnis;
                                    txtHTTPBenutzer.Text = mModel.HTTPBenutzer;
                                    txtHTTPPasswort.Text = mModel.HTTPPasswort;
                                }));
                }
                catch (InvalidAsynchronousStateException)
                {
                    // passiert beim Beenden dieser Klasse, AsyncOperation kann nicht erfolgen
                    // und kann daher ignoriert werden
                }
            }
            else
            {
                cbxVerbindungsart.SetSelectedEnumEintrag(mModel.MySQLVerbindungsArt);
                cbxHTTPProtokoll.SetSelectedEnumEintrag(mModel.HTTPProtokoll);
                txtServer.Text = mModel.Domain;
                txtBenutzer.Text = mModel.DirektBenutzer;
                txtPasswort.Text = mModel.DirektPasswort;
                txtDatenbank.Text = mModel.DirektDB;

                lbDomain.Text = mModel.Domain;
                lbHTTPDateiName.Text = mModel.HTTPDateiName;
                txtHTTPVerzeichnis.Text = mModel.HTTPVerzeichnis;
                txtHTTPBenutzer.Text = mModel.HTTPBenutzer;
                txtHTTPPasswort.Text = mModel.HTTPPasswort;
            }
        }

        private void TextChangedEventHandler(object pSender, EventArgs pEa)
        {
            // With no subscribers the change is dropped.
            if (TextChangedEvent != null)
            {
                TextChangedEvent(pSender, pEa);
            }
        }

        public DialogResult ShowDialog()
        {
            // Returns the result of the container's dialog.
            return ViewContainer.ShowDialog();
        }

        /// <summary>
        /// Only the connection type, the protocol and the editable fields are passed; the server
        /// text and both labels come from the model and are not sent back.
        /// </summary>
        internal void EinstellungenSpeichern()
        {
            if (EinstellungenSpeichernEvent != null)
            {
                try
                {
                    // Arguments follow the delegate's order: the HTTP values first, then the
                    // direct database values.
                    EinstellungenSpeichernEvent(
                        (NeMySQLVerbindungsArt) cbxVerbindungsart.GetSelectedEnumEintrag(),
                        (NeHttpProtokolle) cbxHTTPProtokoll.GetSelectedEnumEintrag(),
                        txtHTTPVerzeichnis.Text,
                        txtHTTPBenutzer.Text,
                        txtHTTPPasswort.Text,
                        txtDatenbank.Text,
                        txtBenutzer.Text,
                        txtPasswort.Text);
                }
                catch (Exception e)
                {
                    // A failing handler is only logged and not rethrown, so the caller gets no
                    // sign that saving failed.
                    NcEnvironment.ErrorLog.AddMessage(
                        String.Format("Fehler beim Speichern der Einstellungen: {0}", e.Message), this);
                }
            }
        }

        #endregion

        #region internal properties

        /// <summary>
        /// Both raise sites pass the text boxes by position, so reordering these parameters means
        /// changing both calls.
        /// </summary>
        internal delegate void NdEinstellungenSpeichern(
            NeMySQLVerbindungsArt pMySQLVerbindungsArt,
            NeHttpProtokolle pHTTPProtokoll,
            string pHTTPVerzeichnis,
            string pHTTPBenutzer,
            string pHTTPPasswort,
            string pDirektDB,
            string pDirektBenutzer,
            string pDirektPasswort);

        internal event NdEinstellungenSpeichern EinstellungenSpeichernEvent;
        /// <summary>
        /// Handlers report a failed test by throwing; the exception's Message is shown to the user.
        /// </summary>
        internal event NdEinstellungenSpeichern VerbindungTestenEvent;
        internal event EventHandler TextChangedEvent;

        #endregion

        
        /// <summary>
        /// Sends the current, unsaved control values, so a test can be run before saving.
        /// </summary>
        private void btnVerbindungsTest_Click(object sender, EventArgs e)
        {
            try
            {
                if (VerbindungTestenEvent != null)
                {
                    VerbindungTestenEvent(
                        (NeMySQLVerbindungsArt) cbxVerbindungsart.GetSelectedEnumEintrag(),
                        (NeHttpProtokolle) cbxHTTPProtokoll.GetSelectedEnumEintrag(),
                        txtHTTPVerzeichnis.Text,
                        txtHTTPBenutzer.Text,
                        txtHTTPPasswort.Text,
                        txtDatenbank.Text,
                        txtBenutzer.Text,
                        txtPasswort.Text);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(
                    ex.Message, "Verbindungstest fehlgeschlagen", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here keeps the success message from appearing after the error box.
                return;
            }

            MessageBox.Show(
                "Verbindungstest erfolgreich!", "Verbindungstest erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
