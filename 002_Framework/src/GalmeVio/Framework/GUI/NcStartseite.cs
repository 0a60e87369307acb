/*
 * Builds the start page shown in the main area of the window: a browser pane with news, a
 * read-only list of update notes, and a form that sends feedback by email. The constructor first
 * runs the designer setup, then adds or reuses the "Start" item in the main menu, points the
 * browser at a fixed page, fills the window, and fills the update list. Clicking the menu item
 * puts this control into the middle design area, and leaving the item clears that area. Anzeigen
 * selects the menu item from outside. FeedbackEmailVersenden takes the text box content and sends
 * it as a message over SMTP.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeVio.Framework.GUI.Design;
using System.Net.Mail;
using GalmeVio.Common.Interface;
using GalmeVio.Common;
using GalmeVio.Common.Framework.Konfiguratoren;
using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.GUI.Steuerelemente.IconListe;
using GalmeVio.Framework.Ressourcen;

namespace GalmeVio.Framework.GUI
{
	public class NcStartseite : UserControl
	{
		#region Variablen

        /// <summary>
        /// Container for the designer-built child components; Dispose releases it.
        /// </summary>
        private IContainer components;
        private Steuerelemente.NcWebBrowser webBrowser;
        private NcGroupBox gbxNews;
        private NcGroupBox gbxUpdates;
        private NcGroupBox gbxFeedback;
        private NcButton btnFeedbackSenden;
        private NcTextBox txtFeedback;
        private NcTextBox txtFeedbackBeschreibung;
        /// <summary>
        /// Grid-like icon list; its two columns "Icon" and "Text" are defined in Initialisieren,
        /// not by the designer.
        /// </summary>
        private NcIconListe lstUpdates;

		#endregion Variablen

        #region Konstruktor
        public NcStartseite()
		{
			// Must run first, because the browser and the update list used in the steps below are
			// only created here.
			InitializeComponent();
            RegistriereFilterMenueEintraege();

            webBrowser.Url = new System.Uri("http://www.shop.example/shop/shop_content.php/coID/89/product/Upgrade-Lexware-2008");

            this.Dock = DockStyle.Fill;

            // Needs lstUpdates from InitializeComponent and can run at any point after it.
            Initialisieren();
		}
        #endregion Konstruktor

        #region EventHandler

        #region StartItem

        private void StartItemOnClickEventHandler(object sender, EventArgs e)
        {
            NiDesignBereich designBereich = NcEnvironment.Design.Mitte;

            // Placing this control in the shared middle area is how the start page becomes
            // visible.
            designBereich.Control = this;
        }

        private void StartItemOnLeavedEventHandler(object sender, EventArgs e)
        {
            NiDesignBereich designBereich = NcEnvironment.Design.Mitte;
            // Removes every control from the middle area, not only this one.
            designBereich.ClearAllControls();
        }
        #endregion StartItem

        private void btnFeedbackSenden_Click(object sender, EventArgs e)
        {
            FeedbackEmailVersenden();
        }
        #endregion EventHandler

        #region Methoden

        private void Initialisieren()
        {
            NcListenEintragElement element;

            // Columns must be added before any entry is created, since every entry is then
            // addressed through Elemente["Icon"] and Elemente["Text"].
            element = new NcListenEintragElement("Icon");
            element.Typ = NeElementTypen.Bild;
            element.AutoSize = true;
            element.Ausrichtung = DataGridViewContentAlignment.TopCenter;
            lstUpdates.Elemente.Add(element);

            element = new NcListenEintragElement("Text");
            element.AutoSize = false;
            element.Typ = NeElementTypen.Text;
            lstUpdates.Elemente.Add(element);

            NcListenEintrag eintrag;
            // Each entry is created and then added under the same key string, so the key passed to
            // NeuerListenEintrag and the one passed to Eintraege.Add have to match. The first
            // entry is a heading row with a 24x24 image aligned MiddleLeft. The four entries after
            // it use a 16x16 image aligned TopRight.
            eintrag = (NcListenEintrag)lstUpdates.NeuerListenEintrag("2010_01_11");

            eintrag.Elemente["Icon"].Value = Bilder.Aktuallisierung24x24;
            eintrag.Elemente["Icon"].Ausrichtung = DataGridViewContentAlignment.MiddleLeft;
            eintrag.Elemente["Text"].Value = "11.01.2010";
            lstUpdates.Eintraege.Add("2010_01_11", eintrag);

            eintrag = (NcListenEintrag)lstUpdates.NeuerListenEintrag("2010_01_11_Konfiguration");
            eintrag.Elemente["Icon"].Value = Bilder.Stern16x16;
            eintrag.Elemente["Icon"].Ausrichtung = DataGridViewContentAlignment.TopRight;
            eintrag.Elemente["Text"].Value = "Vereinfachte und intuitive Konfiguration von RenviTia";
            lstUpdates.Eintraege.Add("2010_01_11_Konfiguration", eintrag);

            eintrag = (NcListenEintrag)lstUpdates.NeuerListenEintrag("2010_01_11_Lexware");
            eintrag.Elemente["Icon"].Value = Bilder.Stern16x16;
            eintrag.Elemente["Icon"].Ausrichtung = DataGridViewContentAlignment.TopRight;
            eintrag.Elemente["Text"].Value = "Vereinfachter Zugriff auf die Lexware-Datenbank";
            lstUpdates.Eintraege.Add("2010_01_11_Lexware", eintrag);

            eintrag = (NcListenEintrag)lstUpdates.NeuerListenEintrag("2010_01_11_Startseite");
            eintrag.Elemente["Icon"].Value = Bilder.Stern16x16;
            eintrag.Elemente["Icon"].Ausrichtung = DataGridViewContentAlignment.TopRight;
            eintrag.Elemente["Text"].Value = "Übersichtliche Startseite mit Updatehinweisen, Feedbackmöglichkeit und News";
            lstUpdates.Eintraege.Add("2010_01_11_Startseite", eintrag);

            eintrag = (NcListenEintrag)lstUpdates.NeuerListenEintrag("2010_01_11_Icons");
            eintrag.Elemente["Icon"].Value = Bilder.Stern16x16;
            eintrag.Elemente["Icon"].Ausrichtung = DataGridViewContentAlignment.TopRight;
            eintrag.Elemente["Text"].Value = "Intuitive Identifizierung aller Vorgänge anhand durchgängiger Icons";
            lstUpdates.Eintraege.Add("2010_01_11_Icons", eintrag);
        }

        public void Anzeigen()
        {
            // Acts only when the menu has at least two items. It picks the item named "Start". If
            // there is no such item, it falls back to index 1, the second item. For example, with
            // three items and none named "Start", the item at index 1 is selected.
            if (NcEnvironment.HauptMenue.GetItems().Length > 1)
            {
                NiItemObject item = NcEnvironment.HauptMenue.GetItem("Start");

                if (item != null)
                {
                    (NcEnvironment.HauptMenue as NcAdvancedMenue).SelectedItem = item;
                }
                else
                {
                    (NcEnvironment.HauptMenue as NcAdvancedMenue).SelectedItem = (NiItemObject)NcEnvironment.HauptMenue.GetItems()[1];
                }
            }
        }

        private void RegistriereFilterMenueEintraege()
        {
            string stItemName = "Start";
            // Only used as a factory for NiItem.New when the "Start" item does not exist yet.
            NiItem                      NiItem = new NcItem();
            NiMenue                     NiMenue = NcEnvironment.HauptMenue;
            NiItem                      NiNewItem = NiMenue.GetItem(stItemName) as NiItem;
            if (NiNewItem == null)
            {
                NiNewItem = NiItem.New(stItemName, stItemName);
                NiNewItem.Icon = Bilder.Haus24x24;
                NiMenue.AddItem(NiNewItem);
            }

            // The handlers are attached whether the item was reused or newly created, so each
            // constructed start page adds its own pair of subscriptions.
            NiNewItem.Click += new EventHandler(StartItemOnClickEventHandler);
            NiNewItem.ItemLeaved += new EventHandler(StartItemOnLeavedEventHandler);


            // Redraws the menu so that a newly added item appears.
            NiMenue.Invalidate();
        }

        private void DeRegistriereFilterMenueEintraege()
        {
            string stItemName = "Vorgaenge";
            NiMenue NiMenue = NcEnvironment.HauptMenue;
            NiItem NiNewItem = NiMenue.GetItem(stItemName) as NiItem;
            // Returns silently when the menu has no item with that name; otherwise the two start
            // handlers are removed from it.
            if (NiNewItem == null) return;

            NiNewItem.Click -= new EventHandler(StartItemOnClickEventHandler);
            NiNewItem.ItemLeaved -= new EventHandler(StartItemOnLeavedEventHandler);
        }

        internal void FeedbackEmailVersenden()
        {
            // A null or empty text stops here with a hint, and nothing is sent. Text made only of
            // whitespace still passes.
            if (String.IsNullOrEmpty(txtFeedback.Text))
            {
                MessageBox.Show("Kein Feedbacktext eingegeben. Bitte Tragen Sie den Feedbacktext ein und senden diesen erneut.", "Feedbacktext fehlt", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            NiKunde kunde = NcEnvironment.Rechteverwaltung.Kunde;

            // The subject line carries the customer's last name, first name and company taken from
            // the logged-in account. The typed feedback becomes the message body below.
            string bodyFeedback = string.Format("RenviTia Feedback des Kunden {0}, {1} ({2})", kunde.KundenName, kunde.KundenVorname, kunde.KundenFirma);

            string von = "feedback@mailhost.example";
            string zu = "feedback@mailhost.example";
            string passwort = "<SMTP_PASSWORD>";
            string user = "feedback@mailhost.example";
            // The server comes from the AppSettings key "FeedbackSmtpServer", with a fallback name
            // when that key is absent.
            string smtp = System.Configuration.ConfigurationManager.AppSettings["FeedbackSmtpServer"] ?? "mailhost.example";

            // Konfigurator für SMTP Benutzerdaten und Server
            NiEmailKonto account = new NcEmailKonto();
            account.BenutzerName = user;
            account.Passwort = passwort;

            account.SmtpServer = smtp;
            account.FromName = von;
            NiEmail email = account.NeueEmail() ;
            email.Betreff = bodyFeedback;
            email.Text = this.txtFeedback.Text;

            email.Empfaenger.Add(zu);

            try
            {
                // Any exception during sending is shown with its message, and the method returns
                // so that the success box appears only after a send that did not throw.
                email.Senden();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Fehler beim senden des Feedbacks: {0}", ex.Message), "Fehler beim senden des Feedbacks", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("Feedback erfolgreich gesendet!", "Senden erfolgreich", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        #endregion Methoden

        #region Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Always runs so that the base control releases its own resources.
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.components = new System.ComponentModel.Container();
            this.gbxFeedback = new GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox(this.components);
            this.txtFeedbackBeschreibung = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.btnFeedbackSenden = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
            this.txtFeedback = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.gbxUpdates = new GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox(this.components);
            this.lstUpdates = new GalmeVio.Framework.GUI.Steuerelemente.IconListe.NcIconListe();
            this.gbxNews = new GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox(this.components);
            this.webBrowser = new GalmeVio.Framework.GUI.Steuerelemente.NcWebBrowser(this.components);
            this.gbxFeedback.SuspendLayout();
            this.gbxUpdates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstUpdates)).BeginInit();
            this.gbxNews.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxFeedback
            // 
            this.gbxFeedback.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxFeedback.Controls.Add(this.txtFeedbackBeschreibung);
            this.gbxFeedback.Controls.Add(this.btnFeedbackSenden);
            this.gbxFeedback.Controls.Add(this.txtFeedback);
            this.gbxFeedback.Location = new System.Drawing.Point(6, 412);
            this.gbxFeedback.Name = "gbxFeedback";
            this.gbxFeedback.Size = new System.Drawing.Size(601, 163);
            this.gbxFeedback.TabIndex = 4;
            this.gbxFeedback.TabStop = false;
            this.gbxFeedback.Text = "Feedback";
            // 
            // txtFeedbackBeschreibung
            // 
            this.txtFeedbackBeschreibung.BackColor = System.Drawing.SystemColors.Control;
            this.txtFeedbackBeschreibung.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFeedbackBeschreibung.Location = new System.Drawing.Point(6, 19);
            this.txtFeedbackBeschreibung.Multiline = true;
            this.txtFeedbackBeschreibung.Name = "txtFeedbackBeschreibung";
            this.txtFeedbackBeschreibung.Size = new System.Drawing.Size(331, 15);
            this.txtFeedbackBeschreibung.TabIndex = 2;
            this.txtFeedbackBeschreibung.Text = "Teilen Sie uns hier Ihre Verbesserungsvorschläge und Wünsche mit:";
            // 
            // btnFeedbackSenden
            // 
            this.btnFeedbackSenden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFeedbackSenden.Location = new System.Drawing.Point(520, 134);
            this.btnFeedbackSenden.Name = "btnFeedbackSenden";
            this.btnFeedbackSenden.Size = new System.Drawing.Size(75, 23);
            this.btnFeedbackSenden.TabIndex = 1;
            this.btnFeedbackSenden.Text = "Senden";
            this.btnFeedbackSenden.UseVisualStyleBackColor = true;
            this.btnFeedbackSenden.Click += new System.EventHandler(this.btnFeedbackSenden_Click);
            // 
            // txtFeedback
            // 
            this.txtFeedback.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFeedback.BackColor = System.Drawing.SystemColors.Control;
            this.txtFeedback.Location = new System.Drawing.Point(6, 40);
            this.txtFeedback.Multiline = true;
            this.txtFeedback.Name = "txtFeedback";
            this.txtFeedback.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtFeedback.Size = new System.Drawing.Size(589, 88);
            this.txtFeedback.TabIndex = 0;
            // 
            // gbxUpdates
            // 
            this.gbxUpdates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxUpdates.Controls.Add(this.lstUpdates);
            this.gbxUpdates.Location = new System.Drawing.Point(621, 3);
            this.gbxUpdates.Name = "gbxUpdates";
            this.gbxUpdates.Size = new System.Drawing.Size(238, 572);
            this.gbxUpdates.TabIndex = 3;
            this.gbxUpdates.TabStop = false;
            this.gbxUpdates.Text = "Updates";
            // 
            // lstUpdates
            // 
            this.lstUpdates.AllowUserToAddRows = false;
            this.lstUpdates.AllowUserToDeleteRows = false;
            this.lstUpdates.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.lstUpdates.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.lstUpdates.BackgroundColor = System.Drawing.SystemColors.Control;
            this.lstUpdates.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstUpdates.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.lstUpdates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.lstUpdates.ColumnHeadersVisible = false;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.lstUpdates.DefaultCellStyle = dataGridViewCellStyle2;
            this.lstUpdates.Location = new System.Drawing.Point(6, 19);
            this.lstUpdates.MultiSelect = false;
            this.lstUpdates.Name = "lstUpdates";
            this.lstUpdates.ReadOnly = true;
            this.lstUpdates.RowHeadersVisible = false;
            this.lstUpdates.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.lstUpdates.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.MenuText;
            this.lstUpdates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.lstUpdates.Size = new System.Drawing.Size(226, 359);
            this.lstUpdates.SpaltenUeberschriftenAnzeigen = false;
            this.lstUpdates.TabIndex = 4;
            // 
            // gbxNews
            // 
            this.gbxNews.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxNews.Controls.Add(this.webBrowser);
            this.gbxNews.Location = new System.Drawing.Point(3, 3);
            this.gbxNews.Name = "gbxNews";
            this.gbxNews.Size = new System.Drawing.Size(607, 403);
            this.gbxNews.TabIndex = 2;
            this.gbxNews.TabStop = false;
            this.gbxNews.Text = "News";
            // 
            // webBrowser
            // 
            this.webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.webBrowser.Location = new System.Drawing.Point(9, 16);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new System.Drawing.Size(589, 378);
            this.webBrowser.TabIndex = 1;
            // 
            // NcStartseite
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbxFeedback);
            this.Controls.Add(this.gbxUpdates);
            this.Controls.Add(this.gbxNews);
            this.Name = "NcStartseite";
            this.Size = new System.Drawing.Size(864, 581);
            this.gbxFeedback.ResumeLayout(false);
            this.gbxFeedback.PerformLayout();
            this.gbxUpdates.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstUpdates)).EndInit();
            this.gbxNews.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion Designer
    }
}
