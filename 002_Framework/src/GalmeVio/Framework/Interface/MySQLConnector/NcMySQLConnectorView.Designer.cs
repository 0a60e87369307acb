namespace GalmeVio.Framework.Interface.MySQLConnector
{
    internal partial class NcMySQLConnectorView
    {
        /// <summary>
        ///     Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gbxVerbindungsdaten = new GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox(this.components);
            this.btnVerbindungsTest = new System.Windows.Forms.Button();
            this.lbVerbindungsArt = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.cbxVerbindungsart = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
            this.pnlDirektVerbindung = new GalmeVio.Framework.GUI.Steuerelemente.NcPanel(this.components);
            this.lbBenutzer = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.txtBenutzer = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.txtServer = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.lbDatenbank = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.txtDatenbank = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.lbServer = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.lbPasswort = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.txtPasswort = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.pnlPHPConnector = new GalmeVio.Framework.GUI.Steuerelemente.NcPanel(this.components);
            this.lbUrl = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.lbHTTPBenutzer = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.txtHTTPBenutzer = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.lbHTTPPasswort = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.txtHTTPPasswort = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.flZugangsdaten = new System.Windows.Forms.FlowLayoutPanel();
            this.cbxHTTPProtokoll = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
            this.lbDomain = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.txtHTTPVerzeichnis = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
            this.lbHTTPDateiName = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
            this.gbxVerbindungsdaten.SuspendLayout();
            this.pnlDirektVerbindung.SuspendLayout();
            this.pnlPHPConnector.SuspendLayout();
            this.flZugangsdaten.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxVerbindungsdaten
            // 
            this.gbxVerbindungsdaten.AutoSize = true;
            this.gbxVerbindungsdaten.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.gbxVerbindungsdaten.Controls.Add(this.pnlDirektVerbindung);
            this.gbxVerbindungsdaten.Controls.Add(this.pnlPHPConnector);
            this.gbxVerbindungsdaten.Controls.Add(this.btnVerbindungsTest);
            this.gbxVerbindungsdaten.Controls.Add(this.lbVerbindungsArt);
            this.gbxVerbindungsdaten.Controls.Add(this.cbxVerbindungsart);
            this.gbxVerbindungsdaten.Location = new System.Drawing.Point(13, 14);
            this.gbxVerbindungsdaten.Name = "gbxVerbindungsdaten";
            this.gbxVerbindungsdaten.Size = new System.Drawing.Size(444, 183);
            this.gbxVerbindungsdaten.TabIndex = 0;
            this.gbxVerbindungsdaten.TabStop = false;
            this.gbxVerbindungsdaten.Text = "Verbindungsdaten";
            // 
            // btnVerbindungsTest
            // 
            this.btnVerbindungsTest.Location = new System.Drawing.Point(298, 17);
            this.btnVerbindungsTest.Name = "btnVerbindungsTest";
            this.btnVerbindungsTest.Size = new System.Drawing.Size(115, 23);
            this.btnVerbindungsTest.TabIndex = 2;
            this.btnVerbindungsTest.Text = "Verbindung testen ...";
            this.btnVerbindungsTest.UseVisualStyleBackColor = true;
            this.btnVerbindungsTest.Click += new System.EventHandler(this.btnVerbindungsTest_Click);
            // 
            // lbVerbindungsArt
            // 
            this.lbVerbindungsArt.AutoSize = true;
            this.lbVerbindungsArt.Location = new System.Drawing.Point(23, 22);
            this.lbVerbindungsArt.Name = "lbVerbindungsArt";
            this.lbVerbindungsArt.Size = new System.Drawing.Size(81, 13);
            this.lbVerbindungsArt.TabIndex = 43;
            this.lbVerbindungsArt.Text = "Verbindungsart:";
            // 
            // cbxVerbindungsart
            // 
            this.cbxVerbindungsart.ComboBoxTyp = GalmeVio.Framework.GUI.Steuerelemente.NcComboBox.NeComboBoxTyp.EnumComboBox;
            this.cbxVerbindungsart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxVerbindungsart.EnumTyp = null;
            this.cbxVerbindungsart.FormattingEnabled = true;
            this.cbxVerbindungsart.Location = new System.Drawing.Point(133, 19);
            this.cbxVerbindungsart.Name = "cbxVerbindungsart";
            this.cbxVerbindungsart.Size = new System.Drawing.Size(159, 21);
            this.cbxVerbindungsart.TabIndex = 0;
            this.cbxVerbindungsart.SelectedIndexChanged += new System.EventHandler(this.cbxVerbindungsart_SelectedIndexChanged);
            this.cbxVerbindungsart.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
            // 
            // pnlDirektVerbindung
            // 
            this.pnlDirektVerbindung.AutoSize = true;
            this.pnlDirektVerbindung.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlDirektVerbindung.Controls.Add(this.lbBenutzer);
            this.pnlDirektVerbindung.Controls.Add(this.txtBenutzer);
            this.pnlDirektVerbindung.Controls.Add(this.txtServer);
            this.pnlDirektVerbindung.Controls.Add(this.lbDatenbank);
            this.pnlDirektVerbindung.Controls.Add(this.txtDatenbank);
            this.pnlDirektVerbindung.Controls.Add(this.lbServer);
            this.pnlDirektVerbindung.Controls.Add(this.lbPasswort);
            this.pnlDirektVerbindung.Controls.Add(this.txtPasswort);
            this.pnlDirektVerbindung.Location = new System.Drawing.Point(7, 60);
            this.pnlDirektVerbindung.Name = "pnlDirektVerbindung";
            this.pnlDirektVerbindung.Size = new System.Drawing.Size(366, 104);
            this.pnlDirektVerbindung.TabIndex = 1;
            // 
            // lbBenutzer
            // 
            this.lbBenutzer.AutoSize = true;
            this.lbBenutzer.Location = new System.Drawing.Point(16, 58);
            this.lbBenutzer.Name = "lbBenutzer";
            this.lbBenutzer.Size = new System.Drawing.Size(52, 13);
            this.lbBenutzer.TabIndex = 44;
            this.lbBenutzer.Text = "Benutzer:";
            // 
            // txtBenutzer
            // 
            this.txtBenutzer.Location = new System.Drawing.Point(126, 55);
            this.txtBenutzer.Name = "txtBenutzer";
            this.txtBenutzer.Size = new System.Drawing.Size(237, 20);
            this.txtBenutzer.TabIndex = 3;
            this.txtBenutzer.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
            // 
            // txtServer
            // 
            this.txtServer.Enabled = false;
            this.txtServer.Location = new System.Drawing.Point(126, 3);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(237, 20);
            this.txtServer.TabIndex = 1;
            this.txtServer.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
            // 
            // lbDatenbank
            // 
            this.lbDatenbank.AutoSize = true;
            this.lbDatenbank.Location = new System.Drawing.Point(16, 32);
            this.lbDatenbank.Name = "lbDatenbank";
            this.lbDatenbank.Size = new System.Drawing.Size(63, 13);
            this.lbDatenbank.TabIndex = 42;
            this.lbDatenbank.Text = "Datenbank:";
            // 
            // txtDatenbank
            // 
            this.txtDatenbank.Location = new System.Drawing.Point(126, 29);
            this.txtDatenbank.Name = "txtDatenbank";
            this.txtDatenbank.Size = new System.Drawing.Size(237, 20);
            this.txtDatenbank.TabIndex = 2;
            this.txtDatenbank.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
            // 
            // lbServer
            // 
            this.lbServer.AutoSize = true;
            this.lbServer.Location = new System.Drawing.Point(16, 6);
            this.lbServer.Name = "lbServer";
            this.lbServer.Size = new System.Drawing.Size(41, 13);
            this.lbServer.TabIndex = 34;
            this.lbServer.Text = "Server:";
            // 
            // lbPasswort
            // 
            this.lbPasswort.AutoSize = true;
            this.lbPasswort.Location = new System.Drawing.Point(16, 84);
            this.lbPasswort.Name = "lbPasswort";
            this.lbPasswort.Size = new System.Drawing.Size(53, 13);
            this.lbPasswort.TabIndex = 46;
            this.lbPasswort.Text = "Passwort:";
            // 
            // txtPasswort
            // 
            this.txtPasswort.Location = new System.Drawing.Point(126, 81);
            this.txtPasswort.Name = "txtPasswort";
            this.txtPasswort.PasswordChar = '*';
            this.txtPasswort.Size = new System.Drawing.Size(237, 20);
            this.txtPasswort.TabIndex = 4;
            this.txtPasswort.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
            // 
            // pnlPHPConnector
            // 
            this.pnlPHPConnector.AutoSize = true;
            this.pnlPHPConnector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlPHPConnector.Controls.Add(this.lbUrl);
            this.pnlPHPConnector.Controls.Add(this.lbHTTPBenutzer);
            this.pnlPHPConnector.Controls.Add(this.txtHTTPBenutzer);
            this.pnlPHPConnector.Controls.Add(this.lbHTTPPasswort);
            this.pnlPHPConnector.Controls.Add(this.txtHTTPPasswort);
            this.pnlPHPConnector.Controls.Add(this.flZugangsdaten);
            this.pnlPHPConnector.Location = new System.Drawing.Point(6, 58);
            this.pnlPHPConnector.Name = "pnlPHPConnector";
            this.pnlPHPConnector.Size = new System.Drawing.Size(432, 80);
            this.pnlPHPConnector.TabIndex = 1;
            // 
            // lbUrl
            // 
            this.lbUrl.AutoSize = true;
            this.lbUrl.Location = new System.Drawing.Point(18, 8);
            this.lbUrl.Name = "lbUrl";
            this.lbUrl.Size = new System.Drawing.Size(23, 13);
            this.lbUrl.TabIndex = 51;
            this.lbUrl.Text = "Url:";
            // 
            // lbHTTPBenutzer
            // 
            this.lbHTTPBenutzer.AutoSize = true;
            this.lbHTTPBenutzer.Location = new System.Drawing.Point(17, 34);
            this.lbHTTPBenutzer.Name = "lbHTTPBenutzer";
            this.lbHTTPBenutzer.Size = new System.Drawing.Size(52, 13);
            this.lbHTTPBenutzer.TabIndex = 50;
            this.lbHTTPBenutzer.Text = "Benutzer:";
            // 
            // txtHTTPBenutzer
            // 
            this.txtHTTPBenutzer.Location = new System.Drawing.Point(127, 31);
            this.txtHTTPBenutzer.Name = "txtHTTPBenutzer";
            this.txtHTTPBenutzer.Size = new System.Drawing.Size(237, 20);
            this.txtHTTPBenutzer.TabIndex = 2;
            this.txtHTTPBenutzer.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
            // 
            // lbHTTPPasswort
            // 
            this.lbHTTPPasswort.AutoSize = true;
            this.lbHTTPPasswort.Location = new System.Drawing.Point(17, 60);
            this.lbHTTPPasswort.Name = "lbHTTPPasswort";
            this.lbHTTPPasswort.Size = new System.Drawing.Size(53, 13);
            this.lbHTTPPasswort.TabIndex = 48;
            this.lbHTTPPasswort.Text = "Passwort:";
            // 
            // txtHTTPPasswort
            // 
            this.txtHTTPPasswort.Location = new System.Drawing.Point(127, 57);
            this.txtHTTPPasswort.Name = "txtHTTPPasswort";
            this.txtHTTPPasswort.PasswordChar = '*';
            this.txtHTTPPasswort.Size = new System.Drawing.Size(237, 20);
            this.txtHTTPPasswort.TabIndex = 3;
            this.txtHTTPPasswort.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
            // 
            // flZugangsdaten
            // 
            this.flZugangsdaten.AutoSize = true;
            this.flZugangsdaten.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flZugangsdaten.Controls.Add(this.cbxHTTPProtokoll);
            this.flZugangsdaten.Controls.Add(this.lbDomain);
            this.flZugangsdaten.Controls.Add(this.txtHTTPVerzeichnis);
            this.flZugangsdaten.Controls.Add(this.lbHTTPDateiName);
            this.flZugangsdaten.Location = new System.Drawing.Point(124, 1);
            this.flZugangsdaten.Name = "flZugangsdaten";
            this.flZugangsdaten.Size = new System.Drawing.Size(305, 27);
            this.flZugangsdaten.TabIndex = 1;
            // 
            // cbxHTTPProtokoll
            // 
            this.cbxHTTPProtokoll.ComboBoxTyp = GalmeVio.Framework.GUI.Steuerelemente.NcComboBox.NeComboBoxTyp.EnumComboBox;
            this.cbxHTTPProtokoll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxHTTPProtokoll.EnumTyp = null;
            this.cbxHTTPProtokoll.FormattingEnabled = true;
            this.cbxHTTPProtokoll.Location = new System.Drawing.Point(3, 3);
            this.cbxHTTPProtokoll.Name = "cbxHTTPProtokoll";
            this.cbxHTTPProtokoll.Size = new System.Drawing.Size(75, 21);
            this.cbxHTTPProtokoll.TabIndex = 1;
            this.cbxHTTPProtokoll.SelectedIndexChanged += new System.EventHandler(this.TextChangedEventHandler);
            // 
            // lbDomain
            // 
            this.lbDomain.AutoSize = true;
            this.lbDomain.Location = new System.Drawing.Point(84, 3);
            this.lbDomain.Margin = new System.Windows.Forms.Padding(3);
            this.lbDomain.Name = "lbDomain";
            this.lbDomain.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lbDomain.Size = new System.Drawing.Size(43, 19);
            this.lbDomain.TabIndex = 51;
            this.lbDomain.Text = "Domain";
            // 
            // txtHTTPVerzeichnis
            // 
            this.txtHTTPVerzeichnis.Location = new System.Drawing.Point(133, 3);
            this.txtHTTPVerzeichnis.Name = "txtHTTPVerzeichnis";
            this.txtHTTPVerzeichnis.Size = new System.Drawing.Size(120, 20);
            this.txtHTTPVerzeichnis.TabIndex = 2;
            this.txtHTTPVerzeichnis.TextChanged += new System.EventHandler(this.TextChangedEventHandler);
            // 
            // lbHTTPDateiName
            // 
            this.lbHTTPDateiName.AutoSize = true;
            this.lbHTTPDateiName.Location = new System.Drawing.Point(259, 3);
            this.lbHTTPDateiName.Margin = new System.Windows.Forms.Padding(3);
            this.lbHTTPDateiName.Name = "lbHTTPDateiName";
            this.lbHTTPDateiName.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lbHTTPDateiName.Size = new System.Drawing.Size(43, 19);
            this.lbHTTPDateiName.TabIndex = 52;
            this.lbHTTPDateiName.Text = "Domain";
            // 
            // NcMySQLConnectorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.gbxVerbindungsdaten);
            this.Name = "NcMySQLConnectorView";
            this.Size = new System.Drawing.Size(462, 203);
            this.gbxVerbindungsdaten.ResumeLayout(false);
            this.gbxVerbindungsdaten.PerformLayout();
            this.pnlDirektVerbindung.ResumeLayout(false);
            this.pnlDirektVerbindung.PerformLayout();
            this.pnlPHPConnector.ResumeLayout(false);
            this.pnlPHPConnector.PerformLayout();
            this.flZugangsdaten.ResumeLayout(false);
            this.flZugangsdaten.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox gbxVerbindungsdaten;
        private GalmeVio.Framework.GUI.Steuerelemente.NcComboBox cbxVerbindungsart;
        private GalmeVio.Framework.GUI.Steuerelemente.NcPanel pnlDirektVerbindung;
        private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbServer;
        private GalmeVio.Framework.GUI.Steuerelemente.NcTextBox txtServer;
        private GalmeVio.Framework.GUI.Steuerelemente.NcPanel pnlPHPConnector;
        private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbDatenbank;
        private GalmeVio.Framework.GUI.Steuerelemente.NcTextBox txtDatenbank;
        private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbVerbindungsArt;
        private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbPasswort;
        private GalmeVio.Framework.GUI.Steuerelemente.NcTextBox txtPasswort;
        private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbBenutzer;
        private GalmeVio.Framework.GUI.Steuerelemente.NcTextBox txtBenutzer;
        private System.Windows.Forms.FlowLayoutPanel flZugangsdaten;
        private System.Windows.Forms.Button btnVerbindungsTest;
        private GalmeVio.Framework.GUI.Steuerelemente.NcComboBox cbxHTTPProtokoll;
        private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbHTTPBenutzer;
        private GalmeVio.Framework.GUI.Steuerelemente.NcTextBox txtHTTPBenutzer;
        private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbHTTPPasswort;
        private GalmeVio.Framework.GUI.Steuerelemente.NcTextBox txtHTTPPasswort;
        private GalmeVio.Framework.GUI.Steuerelemente.NcTextBox txtHTTPVerzeichnis;
        private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbDomain;
        private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbHTTPDateiName;
        private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbUrl;
    }
}
