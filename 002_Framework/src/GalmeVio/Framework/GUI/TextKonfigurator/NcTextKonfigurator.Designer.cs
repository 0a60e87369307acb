namespace GalmeVio.Framework.GUI.TextKonfigurator
{
    partial class NcTextKonfigurator
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxTextvorschau;
        private System.Windows.Forms.Button buttonHinzufuegen;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonAendern;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButtonSchreibweiseKlein;
        private System.Windows.Forms.RadioButton radioButtonSchreibweiseGross;
        private System.Windows.Forms.RadioButton radioButtonSchreibweiseNormal;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox textBoxFreitext;
        private System.Windows.Forms.ComboBox comboBoxVariablen;
        private System.Windows.Forms.RadioButton radioButtonTypText;
        private System.Windows.Forms.RadioButton radioButtonTypVariable;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelVerbleibendeZeichenlaenge;
        private System.Windows.Forms.Label labelAktuelleGesamttextlaenge;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonSchliessen;
        public System.Windows.Forms.ListBox listBoxTextAttribute;
        private System.Windows.Forms.DomainUpDown domainUpDownTextbegrenzung;
        private System.Windows.Forms.Button buttonLoeschen;
        private System.Windows.Forms.Label label5;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NcTextKonfigurator));
            this.listBoxTextAttribute = new System.Windows.Forms.ListBox();
            this.textBoxTextvorschau = new System.Windows.Forms.TextBox();
            this.buttonHinzufuegen = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.domainUpDownTextbegrenzung = new System.Windows.Forms.DomainUpDown();
            this.buttonAendern = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButtonSchreibweiseKlein = new System.Windows.Forms.RadioButton();
            this.radioButtonSchreibweiseGross = new System.Windows.Forms.RadioButton();
            this.radioButtonSchreibweiseNormal = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxFreitext = new System.Windows.Forms.TextBox();
            this.comboBoxVariablen = new System.Windows.Forms.ComboBox();
            this.radioButtonTypText = new System.Windows.Forms.RadioButton();
            this.radioButtonTypVariable = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelVerbleibendeZeichenlaenge = new System.Windows.Forms.Label();
            this.labelAktuelleGesamttextlaenge = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonSchliessen = new System.Windows.Forms.Button();
            this.buttonLoeschen = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBoxTextAttribute
            // 
            this.listBoxTextAttribute.FormattingEnabled = true;
            this.listBoxTextAttribute.Location = new System.Drawing.Point(12, 14);
            this.listBoxTextAttribute.Name = "listBoxTextAttribute";
            this.listBoxTextAttribute.Size = new System.Drawing.Size(173, 199);
            this.listBoxTextAttribute.TabIndex = 0;
            this.listBoxTextAttribute.SelectedIndexChanged += new System.EventHandler(this.listBoxTextAttribute_SelectedIndexChanged);
            // 
            // textBoxTextvorschau
            // 
            this.textBoxTextvorschau.Location = new System.Drawing.Point(12, 236);
            this.textBoxTextvorschau.Name = "textBoxTextvorschau";
            this.textBoxTextvorschau.ReadOnly = true;
            this.textBoxTextvorschau.Size = new System.Drawing.Size(524, 20);
            this.textBoxTextvorschau.TabIndex = 1;
            // 
            // buttonHinzufuegen
            // 
            this.buttonHinzufuegen.Location = new System.Drawing.Point(325, 161);
            this.buttonHinzufuegen.Name = "buttonHinzufuegen";
            this.buttonHinzufuegen.Size = new System.Drawing.Size(101, 23);
            this.buttonHinzufuegen.TabIndex = 12;
            this.buttonHinzufuegen.Text = "Hinzufügen";
            this.buttonHinzufuegen.UseVisualStyleBackColor = true;
            this.buttonHinzufuegen.Click += new System.EventHandler(this.buttonHinzufuegen_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.domainUpDownTextbegrenzung);
            this.groupBox4.Location = new System.Drawing.Point(325, 91);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(211, 57);
            this.groupBox4.TabIndex = 11;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Textbegrenzung";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(127, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Zeichen";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Textlänge";
            // 
            // domainUpDownTextbegrenzung
            // 
            this.domainUpDownTextbegrenzung.Location = new System.Drawing.Point(66, 24);
            this.domainUpDownTextbegrenzung.Name = "domainUpDownTextbegrenzung";
            this.domainUpDownTextbegrenzung.ReadOnly = true;
            this.domainUpDownTextbegrenzung.Size = new System.Drawing.Size(55, 20);
            this.domainUpDownTextbegrenzung.TabIndex = 0;
            // 
            // buttonAendern
            // 
            this.buttonAendern.Location = new System.Drawing.Point(435, 161);
            this.buttonAendern.Name = "buttonAendern";
            this.buttonAendern.Size = new System.Drawing.Size(101, 23);
            this.buttonAendern.TabIndex = 10;
            this.buttonAendern.Text = "Ändern";
            this.buttonAendern.UseVisualStyleBackColor = true;
            this.buttonAendern.Click += new System.EventHandler(this.buttonAendern_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButtonSchreibweiseKlein);
            this.groupBox3.Controls.Add(this.radioButtonSchreibweiseGross);
            this.groupBox3.Controls.Add(this.radioButtonSchreibweiseNormal);
            this.groupBox3.Location = new System.Drawing.Point(194, 91);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(121, 122);
            this.groupBox3.TabIndex = 9;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Schreibweise";
            // 
            // radioButtonSchreibweiseKlein
            // 
            this.radioButtonSchreibweiseKlein.AutoSize = true;
            this.radioButtonSchreibweiseKlein.Location = new System.Drawing.Point(6, 88);
            this.radioButtonSchreibweiseKlein.Name = "radioButtonSchreibweiseKlein";
            this.radioButtonSchreibweiseKlein.Size = new System.Drawing.Size(109, 17);
            this.radioButtonSchreibweiseKlein.TabIndex = 2;
            this.radioButtonSchreibweiseKlein.Text = "Klein geschrieben";
            this.radioButtonSchreibweiseKlein.UseVisualStyleBackColor = true;
            // 
            // radioButtonSchreibweiseGross
            // 
            this.radioButtonSchreibweiseGross.AutoSize = true;
            this.radioButtonSchreibweiseGross.Location = new System.Drawing.Point(6, 59);
            this.radioButtonSchreibweiseGross.Name = "radioButtonSchreibweiseGross";
            this.radioButtonSchreibweiseGross.Size = new System.Drawing.Size(113, 17);
            this.radioButtonSchreibweiseGross.TabIndex = 1;
            this.radioButtonSchreibweiseGross.Text = "Gross geschrieben";
            this.radioButtonSchreibweiseGross.UseVisualStyleBackColor = true;
            // 
            // radioButtonSchreibweiseNormal
            // 
            this.radioButtonSchreibweiseNormal.AutoSize = true;
            this.radioButtonSchreibweiseNormal.Checked = true;
            this.radioButtonSchreibweiseNormal.Location = new System.Drawing.Point(6, 29);
            this.radioButtonSchreibweiseNormal.Name = "radioButtonSchreibweiseNormal";
            this.radioButtonSchreibweiseNormal.Size = new System.Drawing.Size(58, 17);
            this.radioButtonSchreibweiseNormal.TabIndex = 0;
            this.radioButtonSchreibweiseNormal.TabStop = true;
            this.radioButtonSchreibweiseNormal.Text = "Normal";
            this.radioButtonSchreibweiseNormal.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.textBoxFreitext);
            this.groupBox2.Controls.Add(this.comboBoxVariablen);
            this.groupBox2.Controls.Add(this.radioButtonTypText);
            this.groupBox2.Controls.Add(this.radioButtonTypVariable);
            this.groupBox2.Location = new System.Drawing.Point(194, 17);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(342, 68);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Typauswahl";
            // 
            // textBoxFreitext
            // 
            this.textBoxFreitext.Location = new System.Drawing.Point(185, 40);
            this.textBoxFreitext.Name = "textBoxFreitext";
            this.textBoxFreitext.Size = new System.Drawing.Size(131, 20);
            this.textBoxFreitext.TabIndex = 2;
            this.textBoxFreitext.Click += new System.EventHandler(this.textBoxFreitext_Click);
            // 
            // comboBoxVariablen
            // 
            this.comboBoxVariablen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVariablen.FormattingEnabled = true;
            this.comboBoxVariablen.Location = new System.Drawing.Point(10, 40);
            this.comboBoxVariablen.Name = "comboBoxVariablen";
            this.comboBoxVariablen.Size = new System.Drawing.Size(140, 21);
            this.comboBoxVariablen.TabIndex = 3;
            this.comboBoxVariablen.Click += new System.EventHandler(this.comboBoxVariablen_Click);
            // 
            // radioButtonTypText
            // 
            this.radioButtonTypText.AutoSize = true;
            this.radioButtonTypText.Location = new System.Drawing.Point(185, 17);
            this.radioButtonTypText.Name = "radioButtonTypText";
            this.radioButtonTypText.Size = new System.Drawing.Size(46, 17);
            this.radioButtonTypText.TabIndex = 1;
            this.radioButtonTypText.Text = "Text";
            this.radioButtonTypText.UseVisualStyleBackColor = true;
            // 
            // radioButtonTypVariable
            // 
            this.radioButtonTypVariable.AutoSize = true;
            this.radioButtonTypVariable.Checked = true;
            this.radioButtonTypVariable.Location = new System.Drawing.Point(10, 17);
            this.radioButtonTypVariable.Name = "radioButtonTypVariable";
            this.radioButtonTypVariable.Size = new System.Drawing.Size(63, 17);
            this.radioButtonTypVariable.TabIndex = 0;
            this.radioButtonTypVariable.TabStop = true;
            this.radioButtonTypVariable.Text = "Variable";
            this.radioButtonTypVariable.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelVerbleibendeZeichenlaenge);
            this.groupBox1.Controls.Add(this.labelAktuelleGesamttextlaenge);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(12, 262);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(363, 43);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Gesamtübersicht";
            // 
            // labelVerbleibendeZeichenlaenge
            // 
            this.labelVerbleibendeZeichenlaenge.AutoSize = true;
            this.labelVerbleibendeZeichenlaenge.Location = new System.Drawing.Point(328, 25);
            this.labelVerbleibendeZeichenlaenge.Name = "labelVerbleibendeZeichenlaenge";
            this.labelVerbleibendeZeichenlaenge.Size = new System.Drawing.Size(19, 13);
            this.labelVerbleibendeZeichenlaenge.TabIndex = 3;
            this.labelVerbleibendeZeichenlaenge.Text = "20";
            // 
            // labelAktuelleGesamttextlaenge
            // 
            this.labelAktuelleGesamttextlaenge.AutoSize = true;
            this.labelAktuelleGesamttextlaenge.Location = new System.Drawing.Point(142, 25);
            this.labelAktuelleGesamttextlaenge.Name = "labelAktuelleGesamttextlaenge";
            this.labelAktuelleGesamttextlaenge.Size = new System.Drawing.Size(13, 13);
            this.labelAktuelleGesamttextlaenge.TabIndex = 2;
            this.labelAktuelleGesamttextlaenge.Text = "5";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(182, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(140, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "Verbleibende Zeichenlänge:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Aktuelle Gesamttextlänge:";
            // 
            // buttonSchliessen
            // 
            this.buttonSchliessen.Location = new System.Drawing.Point(426, 282);
            this.buttonSchliessen.Name = "buttonSchliessen";
            this.buttonSchliessen.Size = new System.Drawing.Size(110, 23);
            this.buttonSchliessen.TabIndex = 14;
            this.buttonSchliessen.Text = "Schliessen";
            this.buttonSchliessen.UseVisualStyleBackColor = true;
            this.buttonSchliessen.Click += new System.EventHandler(this.buttonSchliessen_Click);
            // 
            // buttonLoeschen
            // 
            this.buttonLoeschen.Location = new System.Drawing.Point(325, 190);
            this.buttonLoeschen.Name = "buttonLoeschen";
            this.buttonLoeschen.Size = new System.Drawing.Size(101, 23);
            this.buttonLoeschen.TabIndex = 15;
            this.buttonLoeschen.Text = "Löschen";
            this.buttonLoeschen.UseVisualStyleBackColor = true;
            this.buttonLoeschen.Click += new System.EventHandler(this.buttonLoeschen_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 220);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(46, 13);
            this.label5.TabIndex = 16;
            this.label5.Text = "Beispiel:";
            // 
            // NcTextKonfigurator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(548, 316);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonLoeschen);
            this.Controls.Add(this.buttonSchliessen);
            this.Controls.Add(this.buttonAendern);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonHinzufuegen);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.textBoxTextvorschau);
            this.Controls.Add(this.listBoxTextAttribute);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NcTextKonfigurator";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Konfigurator";
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
