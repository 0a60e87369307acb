/*
 * Provides a WinForms user control for entering the XML connector's connection data. At
 * construction, and again whenever the model raises VerbindungsdatenGeandertEvent, it copies the
 * model's XMLControllerKonfiguration into the controls. The connection-type combo box switches
 * between a local-folder panel and an FTP panel that occupy the same spot in the group box. Edits
 * to any text box or to the combo text are passed on through TextChangedEvent, and
 * EinstellungenSpeichern hands the current field values to subscribers of
 * EinstellungenSpeichernEvent. ShowDialog displays the control inside a container that is created
 * on first use.
 */
using System;
using System.Windows.Forms;
using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.GUI.Steuerelemente;

namespace GalmeVio.Framework.Interface.XMLConnector
{
    /// <summary>
    /// Eingabe der Verbindungsdaten des XML-Connectors.
    /// </summary>
    internal class NcXMLConnectorView : NcUserControl
    {
        /// <summary>
        /// Carries the connection type plus six raw text values in a fixed order; the view passes
        /// the strings on exactly as typed, without checking them.
        /// </summary>
        internal delegate void NdEinstellungenSpeichern(NeDateiVerbindungsArten pDateiVerbindungsart, string pDateiNamenMuster,
            string pLokalesVerzeichnis, string pFTPServer, string pFTPVerzeichnis, string pFTPBenurter, string pFTPPasswort);

        #region private Komponenten

        private System.ComponentModel.IContainer components;
        private NcGroupBox gbxVerbindungsdaten;
        private NcComboBox cbxVerbindungsart;
        private NcPanel pnlLokalerPfad;
        private NcLabel lbLokalesVerzeichnis;
        private NcButton btnLokalesVerzeichnisAuswahl;
        private NcPanel pnlFTP;
        private NcLabel lbFTPServer;
        private NcLabel lbFTPPasswort;
        private NcLabel lbFTPBenutzer;
        private NcLabel lbFTPVerzeichnis;
        private NcTextBox txtLokalesVerzeichnis;
        private NcTextBox txtFTPServer;
        private NcTextBox txtFTPPasswort;
        private NcTextBox txtFTPBenutzer;
        private NcTextBox txtFTPVerzeichnis;
        private NcLabel lbDateiName;
        private NcTextBox txtDateiName;
        private NcLabel lbVerbindungsArt;
        #endregion

        #region private Membervariablen

        private NcXMLConnectorViewContainer mViewContainer;
        private NcXMLConnectorModel mModel;

        #endregion

        #region internal Ereignisse

        /// <summary>
        /// Raised only by EinstellungenSpeichern; the subscriber decides what is stored.
        /// </summary>
        internal event NdEinstellungenSpeichern EinstellungenSpeichernEvent;

        /// <summary>
        /// Forwards the TextChanged events of all text boxes and of the combo box, with the
        /// originating control as sender.
        /// </summary>
        internal event EventHandler TextChangedEvent;

        #endregion

        #region private Eigenschaften

        /// <summary>
        /// Konkretes ViewControlleruser control for this view
        /// </summary> 
        private NcXMLConnectorViewContainer ViewContainer
        {
            get
            {
                // The container is built on first access and reused, so repeated ShowDialog calls
                // share one container instance.
                if (mViewContainer == null)
                {
                    mViewContainer = new NcXMLConnectorViewContainer(this);
                }
                return mViewContainer;
            }
        }
        #endregion

        #region public Eigenschaften

        #endregion

        #region Konstruktor

        public NcXMLConnectorView(NcXMLConnectorModel pModel)
        {
            this.mModel = pModel;
            // Must run before the next line, because it creates the combo box and also resets
            // EnumTyp to null.
            InitializeComponent();
            cbxVerbindungsart.EnumTyp = typeof(NeDateiVerbindungsArten);
            mModel.VerbindungsdatenGeandertEvent += ModelVerbindungsdatenGeandertEventHandler;
            // Called once directly so the controls show the current configuration immediately, not
            // only after the model's first change event.
            ModelVerbindungsdatenGeandertEventHandler();
        }
        #endregion

        #region Allgemeine Methoden
        private void cbxVerbindungsart_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 means no entry is selected, so there is no enum value to switch on.
            if (cbxVerbindungsart.SelectedIndex < 0)
                return;

            switch ((NeDateiVerbindungsArten)cbxVerbindungsart.GetSelectedEnumEintrag())
            {
                case NeDateiVerbindungsArten.LokalesDateiSystem:
                    // Both panels sit at the same location (7, 69), so one is hidden before the
                    // other is shown to keep them from overlapping.
                    pnlFTP.Visible = false;
                    pnlLokalerPfad.Visible = true;
                    break;
                case NeDateiVerbindungsArten.FTP:
                    pnlLokalerPfad.Visible = false;
                    pnlFTP.Visible = true;
                    break;
                // Leaves both panels' visibility unchanged; any enum value not handled here
                // throws.
                case NeDateiVerbindungsArten.kein:
                    break;
                default:
                    throw new NexException("Gewählte Verbindungsart nicht bekannt!");
            }
        }

        private void ModelVerbindungsdatenGeandertEventHandler()
        {
            // Selecting the combo entry runs cbxVerbindungsart_SelectedIndexChanged, which sets
            // the panel visibility. Each following assignment can also fire TextChanged and thus
            // TextChangedEvent when the value differs.
            cbxVerbindungsart.SetSelectedEnumEintrag(mModel.XMLControllerKonfiguration.DateiVerbindungsArt);
            txtDateiName.Text = mModel.XMLControllerKonfiguration.DateiNamenMuster;
            txtLokalesVerzeichnis.Text = mModel.XMLControllerKonfiguration.LokalesVerzeichnis;
            txtFTPServer.Text = mModel.XMLControllerKonfiguration.FTPServer;
            txtFTPVerzeichnis.Text = mModel.XMLControllerKonfiguration.FTPVerzeichnis;
            txtFTPBenutzer.Text = mModel.XMLControllerKonfiguration.FTPBenutzer;
            txtFTPPasswort.Text = mModel.XMLControllerKonfiguration.FTPPasswort;
        }

        private void TextChangedEventHandler(object pSender, EventArgs pEa)
        {
            if (TextChangedEvent != null)
            {
                TextChangedEvent(pSender, pEa);
            }
        }

        /// <summary>
        /// Zeigt die View in ihrem Container als Dialog an.
        /// </summary>
        public DialogResult ShowDialog()
        {
            return ViewContainer.ShowDialog();
        }
        #endregion

        #region private Methoden

        #endregion

        #region Ereignisbehandlung
        private void btnLokalesVerzeichnisAuswahl_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog ordnerDialog = new FolderBrowserDialog();
            ordnerDialog.ShowNewFolderButton = true;
            // Opens the dialog at the folder currently typed in; on cancel the text box is left as
            // it was.
            ordnerDialog.SelectedPath = txtLokalesVerzeichnis.Text;

            DialogResult ergebnis = ordnerDialog.ShowDialog();
            if (ergebnis == DialogResult.OK)
            {
                txtLokalesVerzeichnis.Text = ordnerDialog.SelectedPath;
            }
        }

        internal void EinstellungenSpeichern()
        {
            // Without a subscriber nothing is passed on.
            if (EinstellungenSpeichernEvent == null)
                return;

            // Sends the local and the FTP values together, whichever panel is visible.
            EinstellungenSpeichernEvent((NeDateiVerbindungsArten)cbxVerbindungsart.GetSelectedEnumEintrag(),
                txtDateiName.Text, txtLokalesVerzeichnis.Text, txtFTPServer.Text, txtFTPVerzeichnis.Text, txtFTPBenutzer.Text,
                txtFTPPasswort.Text);
        }
        #endregion

        #region Vom Designer generierter Code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the designer-created controls passed to their constructors.
            if (disposing && ( components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbxVerbindungsdaten = new GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox(this.components);
            this.pnlFTP = new GalmeVio.Framework.GUI.Steuerelemente.NcPanel(this.components);
            this.txtFTPPasswort = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.lbFTPPasswort = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.txtFTPBenutzer = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.lbFTPBenutzer = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.txtFTPVerzeichnis = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.lbFTPVerzeichnis = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.txtFTPServer = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.lbFTPServer = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.lbVerbindungsArt = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.lbDateiName = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.txtDateiName = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.cbxVerbindungsart = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
            this.pnlLokalerPfad = new GalmeVio.Framework.GUI.Steuerelemente.NcPanel(this.components);
            this.txtLokalesVerzeichnis = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.btnLokalesVerzeichnisAuswahl = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
            this.lbLokalesVerzeichnis = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.gbxVerbindungsdaten.SuspendLayout();
            this.pnlFTP.SuspendLayout();
            this.pnlLokalerPfad.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxVerbindungsdaten
            // 
            this.gbxVerbindungsdaten.AutoSize = true;
            this.gbxVerbindungsdaten.Controls.Add(this.pnlFTP);
            this.gbxVerbindungsdaten.Controls.Add(this.lbVerbindungsArt);
            this.gbxVerbindungsdaten.Controls.Add(this.lbDateiName);
            this.gbxVerbindungsdaten.Controls.Add(this.txtDateiName);
            this.gbxVerbindungsdaten.Controls.Add(this.cbxVerbindungsart);
            this.gbxVerbindungsdaten.Controls.Add(this.pnlLokalerPfad);
            this.gbxVerbindungsdaten.Location = new System.Drawing.Point(13, 14);
            this.gbxVerbindungsdaten.Name = "gbxVerbindungsdaten";
            this.gbxVerbindungsdaten.Size = new System.Drawing.Size(493, 201);
            this.gbxVerbindungsdaten.TabIndex = 37;
            this.gbxVerbindungsdaten.TabStop = false;
            this.gbxVerbindungsdaten.Text = "Verbindungsdaten";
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
            this.pnlFTP.Location = new System.Drawing.Point(7, 69);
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
            this.cbxVerbindungsart.ComboBoxTyp = GalmeVio.Framework.GUI.Steuerelemente.NcComboBox.NeComboBoxTyp.EnumComboBox;
            this.cbxVerbindungsart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
            this.pnlLokalerPfad.Location = new System.Drawing.Point(7, 69);
            this.pnlLokalerPfad.Name = "pnlLokalerPfad";
            this.pnlLokalerPfad.Size = new System.Drawing.Size(480, 113);
            this.pnlLokalerPfad.TabIndex = 38;
            // 
            // txtLokalesVerzeichnis
            // 
            this.txtLokalesVerzeichnis.Location = new System.Drawing.Point(126, 3);
            this.txtLokalesVerzeichnis.Name = "txtLokalesVerzeichnis";
            this.txtLokalesVerzeichnis.Size = new System.Drawing.Size(307, 20);
            this.txtLokalesVerzeichnis.TabIndex = 0;
            this.txtLokalesVerzeichnis.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
            // 
            // btnLokalesVerzeichnisAuswahl
            // 
            this.btnLokalesVerzeichnisAuswahl.Location = new System.Drawing.Point(439, 1);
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
            // NcXMLConnectorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.gbxVerbindungsdaten);
            this.Name = "NcXMLConnectorView";
            this.Size = new System.Drawing.Size(513, 219);
            this.gbxVerbindungsdaten.ResumeLayout(false);
            this.gbxVerbindungsdaten.PerformLayout();
            this.pnlFTP.ResumeLayout(false);
            this.pnlFTP.PerformLayout();
            this.pnlLokalerPfad.ResumeLayout(false);
            this.pnlLokalerPfad.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
