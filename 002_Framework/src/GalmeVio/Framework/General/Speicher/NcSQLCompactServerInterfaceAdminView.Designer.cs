#region

using System.Windows.Forms;

#endregion

namespace GalmeVio.Framework.General.Speicher
{
    public partial class NcSQLCompactServerInterfaceAdminView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Button btnSqlAbfrageAusfuehren;
        public TextBox txtSQL;
        public DataGridView sgSqlTabelle;
        public ComboBox cbxTabellenAuswahl;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnSqlAbfrageAusfuehren = new Button();
            this.txtSQL = new TextBox();
            this.sgSqlTabelle = new DataGridView();
            this.cbxTabellenAuswahl = new ComboBox();
            this.btnTransferHist = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.sgSqlTabelle)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSqlAbfrageAusfuehren
            // 
            this.btnSqlAbfrageAusfuehren.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSqlAbfrageAusfuehren.Location = new System.Drawing.Point(12, 377);
            this.btnSqlAbfrageAusfuehren.Name = "btnSqlAbfrageAusfuehren";
            this.btnSqlAbfrageAusfuehren.Size = new System.Drawing.Size(151, 23);
            this.btnSqlAbfrageAusfuehren.TabIndex = 8;
            this.btnSqlAbfrageAusfuehren.Text = "SQL-Abfrage ausführen";
            this.btnSqlAbfrageAusfuehren.UseVisualStyleBackColor = true;
            this.btnSqlAbfrageAusfuehren.Click += new System.EventHandler(this.btnSqlAbfrageAusfuehren_Click);
            // 
            // txtSQL
            // 
            this.txtSQL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSQL.Location = new System.Drawing.Point(12, 230);
            this.txtSQL.Multiline = true;
            this.txtSQL.Name = "txtSQL";
            this.txtSQL.Size = new System.Drawing.Size(802, 138);
            this.txtSQL.TabIndex = 7;
            // 
            // sgSqlTabelle
            // 
            this.sgSqlTabelle.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sgSqlTabelle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.sgSqlTabelle.Location = new System.Drawing.Point(12, 37);
            this.sgSqlTabelle.Name = "sgSqlTabelle";
            this.sgSqlTabelle.Size = new System.Drawing.Size(802, 187);
            this.sgSqlTabelle.TabIndex = 6;
            // 
            // cbxTabellenAuswahl
            // 
            this.cbxTabellenAuswahl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxTabellenAuswahl.FormattingEnabled = true;
            this.cbxTabellenAuswahl.Location = new System.Drawing.Point(12, 10);
            this.cbxTabellenAuswahl.Name = "cbxTabellenAuswahl";
            this.cbxTabellenAuswahl.Size = new System.Drawing.Size(494, 21);
            this.cbxTabellenAuswahl.TabIndex = 5;
            //
            // btnTransferHist
            // 
            this.btnTransferHist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTransferHist.Location = new System.Drawing.Point(169, 377);
            this.btnTransferHist.Name = "btnTransferHist";
            this.btnTransferHist.Size = new System.Drawing.Size(136, 23);
            this.btnTransferHist.TabIndex = 9;
            this.btnTransferHist.Text = "Sql: TransferHistorie";
            this.btnTransferHist.UseVisualStyleBackColor = true;
            this.btnTransferHist.Click += new System.EventHandler(this.btnTransferHist_Click);

            // 
            // NcSQLCompactServerInterfaceAdminView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(826, 412);
            this.Controls.Add(this.btnTransferHist);
            this.Controls.Add(this.btnSqlAbfrageAusfuehren);
            this.Controls.Add(this.txtSQL);
            this.Controls.Add(this.sgSqlTabelle);
            this.Controls.Add(this.cbxTabellenAuswahl);
            this.Name = "NcSQLCompactServerInterfaceAdminView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Lokale DB-Verwaltung";
            this.Load += new System.EventHandler(this.NcSQLCompactServerInterfaceAdminView_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NcSQLCompactServerInterfaceAdminView_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.sgSqlTabelle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private GalmeVio.Framework.GUI.Steuerelemente.NcButton btnTransferHist;
    }
}
