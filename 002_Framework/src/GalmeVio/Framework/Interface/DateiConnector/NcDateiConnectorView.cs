/*
 * A WinForms user control edits file connection settings: a file name pattern, the connection
 * kind, the encoding, and either a local directory or an FTP server, directory, user and password.
 * The constructor builds the controls, binds both combo boxes to enum types, subscribes to the
 * model's change event and loads the model's current configuration at once. User edits are
 * forwarded through TextChangedEvent. EinstellungenSpeichern reads every field and raises
 * EinstellungenSpeichernEvent with the values, so saving is left to subscribers rather than
 * written to the model here. ShowDialog hands display to a lazily created container that wraps
 * this control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Interface.DateiConnector
{
    public class NcDateiConnectorView : NcUserControl
    {
        #region Felder

        /// <summary>
        /// Owns the controls constructed with it, so disposing it in Dispose releases them
        /// together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NcGroupBox gbxVerbindungsdaten;
        private NcComboBox cbxVerbindungsart;
        private NcPanel pnlLokalerPfad;
        private NcLabel lbLokalesVerzeichnis;
        private NcTextBox txtLokalesVerzeichnis;
        private NcButton btnLokalesVerzeichnisAuswahl;
        private NcPanel pnlFTP;
        private NcTextBox txtFTPServer;
        private NcLabel lbFTPServer;
        private NcTextBox txtFTPPasswort;
        private NcLabel lbFTPPasswort;
        private NcTextBox txtFTPBenutzer;
        private NcLabel lbFTPBenutzer;
        private NcTextBox txtFTPVerzeichnis;
        private NcLabel lbFTPVerzeichnis;
        private NcLabel lbDateiName;
        private NcTextBox txtDateiName;
        private NcLabel lbVerbindungsArt;
        private NcLabel lbEncoding;
        private NcComboBox cbxEncoding;
        private NcDateiConnectorViewContainer mViewContainer;
        /// <summary>
        /// Supplies the values shown in the fields; this class only reads its configuration and
        /// never writes to it.
        /// </summary>
        private NcDateiConnectorModel mModel;

        #endregion

        #region Eigenschaften
       
        /// <summary>
        /// Created with this view on first access; every later call reuses the same container
        /// instance.
        /// </summary>
        private NcDateiConnectorViewContainer ViewContainer
        {
            get
            {
                if (mViewContainer == null)
                {
                    mViewContainer = new NcDateiConnectorViewContainer(this);
                }
                return mViewContainer;
            }
        }

        #endregion

        #region Ereignisse

        #region EinstellungenSpeichern

        /// <summary>
        /// The parameters follow the order in which EinstellungenSpeichern reads the fields, so
        /// reordering them here requires changing that call too.
        /// </summary>
        internal delegate void NdEinstellungenSpeichern(NeDateiVerbindungsArten pDateiVerbindungsart, String pDateiNamenMuster, String pLokalesVerzeichnis, string pFTPServer, string pFTPVerzeichnis, String pFTPBenurter, String pFTPPasswort, NeDateiEncodings pDateiEncoding);
    
        private NdEinstellungenSpeichern mEinstellungenSpeichern;

        /// <summary>
        /// Handlers are kept in mEinstellungenSpeichern, which EinstellungenSpeichern invokes
        /// directly with the current field values.
        /// </summary>
        internal event NdEinstellungenSpeichern EinstellungenSpeichernEvent
        {
            // Der Marker: Synchronized erzeugt einen lock auf diese Objektdefinition
            // -> thread-sicher
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mEinstellungenSpeichern += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mEinstellungenSpeichern -= value; }
        }
        

        #endregion

        #region TextChanged

        // Ereignisdeklaration
        private EventHandler mTextChanged;

        /// <summary>
        /// Raised for TextChanged on the file name, the local directory, the four FTP boxes and the
        /// connection-kind combo box; the encoding combo box is not wired to it.
        /// </summary>
        internal event EventHandler TextChangedEvent
        {
            // Der Marker: Synchronized erzeugt einen lock auf diese Objektdefinition
            // -> thread-sicher
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mTextChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mTextChanged -= value; }
        }
        

        #endregion
        #endregion

        #region Methoden

        /// <summary>
        /// The component container is disposed only on an explicit dispose, not when called with
        /// disposing false.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region InitializeComponent
        // Ohne Trace-Methode
        private void InitializeComponent()
        {
            
                components = new System.ComponentModel.Container();
                this.gbxVerbindungsdaten = new NcGroupBox(this.components);
                this.lbEncoding = new NcLabel(this.components);
                this.cbxEncoding = new NcComboBox();
                this.lbVerbindungsArt = new NcLabel(this.components);
                this.lbDateiName = new NcLabel(this.components);
                this.txtDateiName = new NcTextBox(this.components);
                this.cbxVerbindungsart = new NcComboBox();
                this.pnlLokalerPfad = new NcPanel(this.components);
                this.txtLokalesVerzeichnis = new NcTextBox(this.components);
                this.btnLokalesVerzeichnisAuswahl = new NcButton(this.components);
                this.lbLokalesVerzeichnis = new NcLabel(this.components);
                this.pnlFTP = new NcPanel(this.components);
                this.txtFTPPasswort = new NcTextBox(this.components);
                this.lbFTPPasswort = new NcLabel(this.components);
                this.txtFTPBenutzer = new NcTextBox(this.components);
                this.lbFTPBenutzer = new NcLabel(this.components);
                this.txtFTPVerzeichnis = new NcTextBox(this.components);
                this.lbFTPVerzeichnis = new NcLabel(this.components);
                this.txtFTPServer = new NcTextBox(this.components);
                this.lbFTPServer = new NcLabel(this.components);
                this.gbxVerbindungsdaten.SuspendLayout();
                this.pnlLokalerPfad.SuspendLayout();
                this.pnlFTP.SuspendLayout();
                this.SuspendLayout();
                // 
                // gbxVerbindungsdaten
                // 
                this.gbxVerbindungsdaten.AutoSize = true;
                this.gbxVerbindungsdaten.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.gbxVerbindungsdaten.Controls.Add(this.lbEncoding);
                this.gbxVerbindungsdaten.Controls.Add(this.cbxEncoding);
                this.gbxVerbindungsdaten.Controls.Add(this.lbVerbindungsArt);
                this.gbxVerbindungsdaten.Controls.Add(this.lbDateiName);
                this.gbxVerbindungsdaten.Controls.Add(this.txtDateiName);
                this.gbxVerbindungsdaten.Controls.Add(this.cbxVerbindungsart);
                this.gbxVerbindungsdaten.Controls.Add(this.pnlFTP);
                this.gbxVerbindungsdaten.Controls.Add(this.pnlLokalerPfad);
                this.gbxVerbindungsdaten.Location = new System.Drawing.Point(13, 14);
                this.gbxVerbindungsdaten.Name = "gbxVerbindungsdaten";
                this.gbxVerbindungsdaten.Size = new System.Drawing.Size(501, 233);
                this.gbxVerbindungsdaten.TabIndex = 37;
                this.gbxVerbindungsdaten.TabStop = false;
                this.gbxVerbindungsdaten.Text = "Verbindungsdaten";
                // 
                // lbEncoding
                // 
                this.lbEncoding.AutoSize = true;
                this.lbEncoding.Location = new System.Drawing.Point(23, 75);
                this.lbEncoding.Name = "lbEncoding";
                this.lbEncoding.Size = new System.Drawing.Size(55, 13);
                this.lbEncoding.TabIndex = 45;
                this.lbEncoding.Text = "Encoding:";
                // 
                // cbxEncoding
                // 
                this.cbxEncoding.ComboBoxTyp = NcComboBox.NeComboBoxTyp.EnumComboBox;
                this.cbxEncoding.DropDownStyle = ComboBoxStyle.DropDownList;
                this.cbxEncoding.EnumTyp = null;
                this.cbxEncoding.FormattingEnabled = true;
                this.cbxEncoding.Location = new System.Drawing.Point(133, 72);
                this.cbxEncoding.Name = "cbxEncoding";
                this.cbxEncoding.Size = new System.Drawing.Size(159, 21);
                this.cbxEncoding.TabIndex = 44;
                // 
                // lbVerbindungsArt
                // 
                this.lbVerbindungsArt.AutoSize = true;
                this.lbVerbindungsArt.Location = new System.Drawing.Point(23, 48);
                this.lbVerbindungsArt.Name = "lbVerbindungsArt";
                this.lbVerbindungsArt.Size = new System.Drawing.Size(81, 13);
                this.lbVerbindungsArt.TabIndex = 43;
                this.lbVerbindungsArt.Text = "Verbindungsart:";
                // 
                // lbDateiName
                // 
                this.lbDateiName.AutoSize = true;
                this.lbDateiName.Location = new System.Drawing.Point(23, 22);
                this.lbDateiName.Name = "lbDateiName";
                this.lbDateiName.Size = new System.Drawing.Size(61, 13);
                this.lbDateiName.TabIndex = 42;
                this.lbDateiName.Text = "Dateiname:";
                // 
                // txtDateiName
                // 
                this.txtDateiName.Location = new System.Drawing.Point(133, 19);
                this.txtDateiName.Name = "txtDateiName";
                this.txtDateiName.Size = new System.Drawing.Size(237, 20);
                this.txtDateiName.TabIndex = 0;
                this.txtDateiName.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
                // 
                // cbxVerbindungsart
                // 
                this.cbxVerbindungsart.ComboBoxTyp = NcComboBox.NeComboBoxTyp.EnumComboBox;
                this.cbxVerbindungsart.DropDownStyle = ComboBoxStyle.DropDownList;
                this.cbxVerbindungsart.EnumTyp = null;
                this.cbxVerbindungsart.FormattingEnabled = true;
                this.cbxVerbindungsart.Location = new System.Drawing.Point(133, 45);
                this.cbxVerbindungsart.Name = "cbxVerbindungsart";
                this.cbxVerbindungsart.Size = new System.Drawing.Size(159, 21);
                this.cbxVerbindungsart.TabIndex = 1;
                this.cbxVerbindungsart.SelectedIndexChanged += new System.EventHandler(this.cbxVerbindungsart_SelectedIndexChanged);
                this.cbxVerbindungsart.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
                // 
                // pnlLokalerPfad
                // 
                this.pnlLokalerPfad.Controls.Add(this.txtLokalesVerzeichnis);
                this.pnlLokalerPfad.Controls.Add(this.btnLokalesVerzeichnisAuswahl);
                this.pnlLokalerPfad.Controls.Add(this.lbLokalesVerzeichnis);
                this.pnlLokalerPfad.Location = new System.Drawing.Point(6, 101);
                this.pnlLokalerPfad.Name = "pnlLokalerPfad";
                this.pnlLokalerPfad.Size = new System.Drawing.Size(489, 113);
                this.pnlLokalerPfad.TabIndex = 38;
                // 
                // txtLokalesVerzeichnis
                // 
                this.txtLokalesVerzeichnis.Location = new System.Drawing.Point(126, 3);
                this.txtLokalesVerzeichnis.Name = "txtLokalesVerzeichnis";
                this.txtLokalesVerzeichnis.Size = new System.Drawing.Size(317, 20);
                this.txtLokalesVerzeichnis.TabIndex = 0;
                this.txtLokalesVerzeichnis.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
                // 
                // btnLokalesVerzeichnisAuswahl
                // 
                this.btnLokalesVerzeichnisAuswahl.Location = new System.Drawing.Point(449, 1);
                this.btnLokalesVerzeichnisAuswahl.Name = "btnLokalesVerzeichnisAuswahl";
                this.btnLokalesVerzeichnisAuswahl.Size = new System.Drawing.Size(35, 23);
                this.btnLokalesVerzeichnisAuswahl.TabIndex = 1;
                this.btnLokalesVerzeichnisAuswahl.Text = "...";
                this.btnLokalesVerzeichnisAuswahl.UseVisualStyleBackColor = true;
                this.btnLokalesVerzeichnisAuswahl.Click += new System.EventHandler(this.btnLokalesVerzeichnisAuswahl_Click);
                // 
                // lbLokalesVerzeichnis
                // 
                this.lbLokalesVerzeichnis.AutoSize = true;
                this.lbLokalesVerzeichnis.Location = new System.Drawing.Point(16, 6);
                this.lbLokalesVerzeichnis.Name = "lbLokalesVerzeichnis";
                this.lbLokalesVerzeichnis.Size = new System.Drawing.Size(104, 13);
                this.lbLokalesVerzeichnis.TabIndex = 34;
                this.lbLokalesVerzeichnis.Text = "Lokales Verzeichnis:";
                // 
                // pnlFTP
                // 
                this.pnlFTP.AutoSize = true;
                this.pnlFTP.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.pnlFTP.Controls.Add(this.txtFTPPasswort);
                this.pnlFTP.Controls.Add(this.lbFTPPasswort);
                this.pnlFTP.Controls.Add(this.txtFTPBenutzer);
                this.pnlFTP.Controls.Add(this.lbFTPBenutzer);
                this.pnlFTP.Controls.Add(this.txtFTPVerzeichnis);
                this.pnlFTP.Controls.Add(this.lbFTPVerzeichnis);
                this.pnlFTP.Controls.Add(this.txtFTPServer);
                this.pnlFTP.Controls.Add(this.lbFTPServer);
                this.pnlFTP.Location = new System.Drawing.Point(6, 101);
                this.pnlFTP.Name = "pnlFTP";
                this.pnlFTP.Size = new System.Drawing.Size(366, 104);
                this.pnlFTP.TabIndex = 40;
                // 
                // txtFTPPasswort
                // 
                this.txtFTPPasswort.Location = new System.Drawing.Point(126, 81);
                this.txtFTPPasswort.Name = "txtFTPPasswort";
                this.txtFTPPasswort.PasswordChar = '*';
                this.txtFTPPasswort.Size = new System.Drawing.Size(237, 20);
                this.txtFTPPasswort.TabIndex = 3;
                this.txtFTPPasswort.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
                // 
                // lbFTPPasswort
                // 
                this.lbFTPPasswort.AutoSize = true;
                this.lbFTPPasswort.Location = new System.Drawing.Point(16, 84);
                this.lbFTPPasswort.Name = "lbFTPPasswort";
                this.lbFTPPasswort.Size = new System.Drawing.Size(53, 13);
                this.lbFTPPasswort.TabIndex = 41;
                this.lbFTPPasswort.Text = "Passwort:";
                // 
                // txtFTPBenutzer
                // 
                this.txtFTPBenutzer.Location = new System.Drawing.Point(126, 55);
                this.txtFTPBenutzer.Name = "txtFTPBenutzer";
                this.txtFTPBenutzer.Size = new System.Drawing.Size(237, 20);
                this.txtFTPBenutzer.TabIndex = 2;
                this.txtFTPBenutzer.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
                // 
                // lbFTPBenutzer
                // 
                this.lbFTPBenutzer.AutoSize = true;
                this.lbFTPBenutzer.Location = new System.Drawing.Point(16, 58);
                this.lbFTPBenutzer.Name = "lbFTPBenutzer";
                this.lbFTPBenutzer.Size = new System.Drawing.Size(52, 13);
                this.lbFTPBenutzer.TabIndex = 39;
                this.lbFTPBenutzer.Text = "Benutzer:";
                // 
                // txtFTPVerzeichnis
                // 
                this.txtFTPVerzeichnis.Location = new System.Drawing.Point(126, 29);
                this.txtFTPVerzeichnis.Name = "txtFTPVerzeichnis";
                this.txtFTPVerzeichnis.Size = new System.Drawing.Size(237, 20);
                this.txtFTPVerzeichnis.TabIndex = 1;
                this.txtFTPVerzeichnis.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
                // 
                // lbFTPVerzeichnis
                // 
                this.lbFTPVerzeichnis.AutoSize = true;
                this.lbFTPVerzeichnis.Location = new System.Drawing.Point(16, 32);
                this.lbFTPVerzeichnis.Name = "lbFTPVerzeichnis";
                this.lbFTPVerzeichnis.Size = new System.Drawing.Size(64, 13);
                this.lbFTPVerzeichnis.TabIndex = 37;
                this.lbFTPVerzeichnis.Text = "Verzeichnis:";
                // 
                // txtFTPServer
                // 
                this.txtFTPServer.Location = new System.Drawing.Point(126, 3);
                this.txtFTPServer.Name = "txtFTPServer";
                this.txtFTPServer.Size = new System.Drawing.Size(237, 20);
                this.txtFTPServer.TabIndex = 0;
                this.txtFTPServer.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
                // 
                // lbFTPServer
                // 
                this.lbFTPServer.AutoSize = true;
                this.lbFTPServer.Location = new System.Drawing.Point(16, 6);
                this.lbFTPServer.Name = "lbFTPServer";
                this.lbFTPServer.Size = new System.Drawing.Size(41, 13);
                this.lbFTPServer.TabIndex = 34;
                this.lbFTPServer.Text = "Server:";
                // 
                // NcDateiConnectorView
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.gbxVerbindungsdaten);
                this.Name = "NcDateiConnectorView";
                this.Size = new System.Drawing.Size(520, 252);
                this.gbxVerbindungsdaten.ResumeLayout(false);
                this.gbxVerbindungsdaten.PerformLayout();
                this.pnlLokalerPfad.ResumeLayout(false);
                this.pnlLokalerPfad.PerformLayout();
                this.pnlFTP.ResumeLayout(false);
                this.pnlFTP.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();

            
        }
        #endregion
        #region Konstruktoren

        [NcErrorTrace]
        public NcDateiConnectorView(NcDateiConnectorModel pModel)
        {
            mModel = pModel;
            InitializeComponent();
            // The designer code sets both EnumTyp values to null, so they are assigned here after
            // InitializeComponent and before the first load of model values below.
            cbxVerbindungsart.EnumTyp = typeof(NeDateiVerbindungsArten);
            cbxEncoding.EnumTyp = typeof(NeDateiEncodings);
            // Subscribing and then calling the handler once fills the fields immediately instead
            // of waiting for the model's first change.
            mModel.VerbindungsdatenGeandertEvent += ModelVerbindungsdatenGeandertEventHandler;
            ModelVerbindungsdatenGeandertEventHandler();
        }
        #endregion

        #region cbxVerbindungsart_SelectedIndexChanged

        [NcErrorTrace]
        private void cbxVerbindungsart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected; the panels are left untouched in that
            // case.
            if (cbxVerbindungsart.SelectedIndex >= 0)
            {
                switch ((NeDateiVerbindungsArten) cbxVerbindungsart.GetSelectedEnumEintrag())
                {
                    case NeDateiVerbindungsArten.FTP:
                    {
                        // Both panels sit at the same location (6, 101), so exactly one of them is
                        // made visible to avoid overlap.
                        pnlLokalerPfad.Visible = false;
                        pnlFTP.Visible = true;
                        break;
                    }
                    case NeDateiVerbindungsArten.LOKAL:
                    {
                        pnlFTP.Visible = false;
                        pnlLokalerPfad.Visible = true;
                        break;
                    }
                    // For kein, both panels keep whatever visibility they already had.
                    case NeDateiVerbindungsArten.kein:
                        break;
                    default:
                    {
                        // Any other enum value, such as one added to the enum later, ends in an
                        // exception instead of a silent layout.
                        throw new NexException("Gewählte Verbindungsart nicht bekannt!");
                    }
                }
            }
            
        }

        #endregion

        #region ModelVerbindungsdatenGeandertEventHandler
        [NcErrorTrace]
        private void ModelVerbindungsdatenGeandertEventHandler()
        {
            cbxVerbindungsart.SetSelectedEnumEintrag(mModel.DateiControllerKonfiguration.DateiVerbindungsArt);
            cbxEncoding.SetSelectedEnumEintrag(mModel.DateiControllerKonfiguration.DateiEncoding);
            // Assigning Text raises TextChanged whenever the value differs, so a model reload also
            // fires TextChangedEvent, not only user edits.
            txtDateiName.Text = mModel.DateiControllerKonfiguration.DateiNamenMuster;
            txtLokalesVerzeichnis.Text = mModel.DateiControllerKonfiguration.LokalesVerzeichnis;
            txtFTPServer.Text = mModel.DateiControllerKonfiguration.FTPServer;
            txtFTPVerzeichnis.Text = mModel.DateiControllerKonfiguration.FTPVerzeichnis;
            txtFTPBenutzer.Text = mModel.DateiControllerKonfiguration.FTPBenutzer;
            txtFTPPasswort.Text = mModel.DateiControllerKonfiguration.FTPPasswort;
        }
        #endregion

        #region TextChangedEventHandler
        [NcErrorTrace]
        private void TextChangedEventHandler(Object pSender, EventArgs pEa)
        {
            // With no subscribers the change is dropped; otherwise the original control is passed
            // on as the sender.
            if (mTextChanged != null)
            {
                mTextChanged(pSender, pEa);
            }
        }
        #endregion

        #region btnLokalesVerzeichnisAuswahl_Click
        [NcErrorTrace]
        private void btnLokalesVerzeichnisAuswahl_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog ordnerDialog = new FolderBrowserDialog();
            ordnerDialog.ShowNewFolderButton = true;
            // The dialog opens at the directory currently typed, and only an OK result writes the
            // choice back, which in turn raises TextChangedEvent.
            ordnerDialog.SelectedPath = txtLokalesVerzeichnis.Text;

            DialogResult ergebnis = ordnerDialog.ShowDialog();
            if (ergebnis == DialogResult.OK)
            {
                txtLokalesVerzeichnis.Text = ordnerDialog.SelectedPath;
            }
        }
        #endregion

        #region ShowDialog
        /// <summary>
        /// Hides the inherited member so callers get the modal container dialog that wraps this
        /// control.
        /// </summary>
        [NcErrorTrace]
        public new DialogResult ShowDialog()
        {
            return ViewContainer.ShowDialog();
        }
        #endregion
        #region EinstellungenSpeichern
        [NcErrorTrace]
        internal void EinstellungenSpeichern()
        {
            // Without subscribers the call does nothing; otherwise both combo selections are cast
            // to their enum types and passed with all text fields.
            if (mEinstellungenSpeichern != null)
            {
                mEinstellungenSpeichern((NeDateiVerbindungsArten) cbxVerbindungsart.GetSelectedEnumEintrag(), txtDateiName.Text, txtLokalesVerzeichnis.Text, txtFTPServer.Text, txtFTPVerzeichnis.Text, txtFTPBenutzer.Text, txtFTPPasswort.Text, (NeDateiEncodings)cbxEncoding.GetSelectedEnumEintrag());
            }
        }
        #endregion
        #endregion
    }
}
