namespace GalmeVio.Framework.Filter.Export
{
    using System;

    public partial class NcExportFilterDatenAuswahlView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlFilter = new GUI.Steuerelemente.NcPanel(this.components);
            this.pnlDatenContainer = new GUI.Steuerelemente.NcPanel(this.components);
            this.scDataGridSplitter = new GUI.Steuerelemente.NcSplitContainer(this.components);
            this.dgvDaten = new GUI.Steuerelemente.NcDataGridView();
            this.dgvSubDaten = new GUI.Steuerelemente.NcDataGridView();
            this.pnlDaten = new GUI.Steuerelemente.NcPanel(this.components);
            this.pnlTransferDatenAuswahlIconbar = new GUI.Steuerelemente.NcPanel(this.components);
            this.lbTransferDatenAuswahl = new GUI.Steuerelemente.NcLabel(this.components);
            this.btnTransferDatenAuswahl = new GUI.Steuerelemente.NcButton(this.components);
            this.pnlTransferDatenAuswahl = new GUI.Steuerelemente.NcPanel(this.components);
            this.TKSelektor = new GUI.Steuerelemente.NcTKSelektor();
            this.pnlButtonleite = new GUI.Steuerelemente.NcPanel(this.components);
            this.pnlFilterIconbar = new GUI.Steuerelemente.NcPanel(this.components);
            this.flpFilterIconBar = new GUI.Steuerelemente.NcFlowLayoutPanel(this.components);
            this.btnFilter = new GUI.Steuerelemente.NcButton(this.components);
            this.lbDatensatzAnzahl = new GUI.Steuerelemente.NcLabel(this.components);
            this.btnDatensaetzeSelektieren = new GUI.Steuerelemente.NcButton(this.components);
            this.btnDatensaetzeDeSelektieren = new GUI.Steuerelemente.NcButton(this.components);
            this.pnlDatenContainer.SuspendLayout();
            this.scDataGridSplitter.Panel1.SuspendLayout();
            this.scDataGridSplitter.Panel2.SuspendLayout();
            this.scDataGridSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDaten)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubDaten)).BeginInit();
            this.pnlTransferDatenAuswahlIconbar.SuspendLayout();
            this.pnlTransferDatenAuswahl.SuspendLayout();
            this.pnlFilterIconbar.SuspendLayout();
            this.flpFilterIconBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFilter
            // 
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(915, 100);
            this.pnlFilter.TabIndex = 33;
            // 
            // pnlDatenContainer
            // 
            this.pnlDatenContainer.Controls.Add(this.scDataGridSplitter);
            this.pnlDatenContainer.Controls.Add(this.pnlDaten);
            this.pnlDatenContainer.Controls.Add(this.pnlTransferDatenAuswahlIconbar);
            this.pnlDatenContainer.Controls.Add(this.pnlTransferDatenAuswahl);
            this.pnlDatenContainer.Controls.Add(this.pnlButtonleite);
            this.pnlDatenContainer.Controls.Add(this.pnlFilterIconbar);
            this.pnlDatenContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDatenContainer.Location = new System.Drawing.Point(0, 100);
            this.pnlDatenContainer.Name = "pnlDatenContainer";
            this.pnlDatenContainer.Size = new System.Drawing.Size(915, 433);
            this.pnlDatenContainer.TabIndex = 34;
            // 
            // scDataGridSplitter
            // 
            this.scDataGridSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scDataGridSplitter.Location = new System.Drawing.Point(0, 24);
            this.scDataGridSplitter.MinimumSize = new System.Drawing.Size(10, 10);
            this.scDataGridSplitter.Name = "scDataGridSplitter";
            this.scDataGridSplitter.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scDataGridSplitter.Panel1
            // 
            this.scDataGridSplitter.Panel1.Controls.Add(this.dgvDaten);
            // 
            // scDataGridSplitter.Panel2
            // 
            this.scDataGridSplitter.Panel2.Controls.Add(this.dgvSubDaten);
            this.scDataGridSplitter.Size = new System.Drawing.Size(915, 221);
            this.scDataGridSplitter.SplitterDistance = 152;
            this.scDataGridSplitter.SplitterVerhaeltnis = GalmeVio.Framework.GUI.Steuerelemente.NcSplitContainer.NeSplitterVerhaeltnis.ZweiDrittelEinDrittel;
            this.scDataGridSplitter.SplitterVerhaeltnisVerwenden = true;
            this.scDataGridSplitter.TabIndex = 55;
            // 
            // dgvDaten
            // 
            this.dgvDaten.AllowUserToAddRows = false;
            this.dgvDaten.AllowUserToDeleteRows = false;
            this.dgvDaten.AllowUserToOrderColumns = true;
            this.dgvDaten.AllowUserToResizeRows = false;
            this.dgvDaten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDaten.DatensatzAuswahl = false;
            this.dgvDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvDaten.EnableHeadersVisualStyles = false;
            this.dgvDaten.Location = new System.Drawing.Point(0, 0);
            this.dgvDaten.MultiSelect = false;
            this.dgvDaten.Name = "dgvDaten";
            this.dgvDaten.Nummerierung = true;
            this.dgvDaten.RowHeadersVisible = false;
            this.dgvDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvDaten.Size = new System.Drawing.Size(915, 152);
            this.dgvDaten.TabIndex = 35;
            this.dgvDaten.DataSourceChanged += new System.EventHandler(this.dgvDaten_DataSourceChanged);
            // 
            // dgvSubDaten
            // 
            this.dgvSubDaten.AllowUserToAddRows = false;
            this.dgvSubDaten.AllowUserToDeleteRows = false;
            this.dgvSubDaten.AllowUserToOrderColumns = true;
            this.dgvSubDaten.AllowUserToResizeRows = false;
            this.dgvSubDaten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSubDaten.DatensatzAuswahl = false;
            this.dgvSubDaten.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSubDaten.EnableHeadersVisualStyles = false;
            this.dgvSubDaten.Location = new System.Drawing.Point(0, 0);
            this.dgvSubDaten.MultiSelect = false;
            this.dgvSubDaten.Name = "dgvSubDaten";
            this.dgvSubDaten.Nummerierung = true;
            this.dgvSubDaten.RowHeadersVisible = false;
            this.dgvSubDaten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSubDaten.Size = new System.Drawing.Size(915, 65);
            this.dgvSubDaten.TabIndex = 0;
            // 
            // pnlDaten
            // 
            this.pnlDaten.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlDaten.Location = new System.Drawing.Point(0, 245);
            this.pnlDaten.Name = "pnlDaten";
            this.pnlDaten.Size = new System.Drawing.Size(915, 42);
            this.pnlDaten.TabIndex = 54;
            // 
            // pnlTransferDatenAuswahlIconbar
            // 
            this.pnlTransferDatenAuswahlIconbar.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.pnlTransferDatenAuswahlIconbar.Controls.Add(this.lbTransferDatenAuswahl);
            this.pnlTransferDatenAuswahlIconbar.Controls.Add(this.btnTransferDatenAuswahl);
            this.pnlTransferDatenAuswahlIconbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTransferDatenAuswahlIconbar.Location = new System.Drawing.Point(0, 287);
            this.pnlTransferDatenAuswahlIconbar.Name = "pnlTransferDatenAuswahlIconbar";
            this.pnlTransferDatenAuswahlIconbar.Size = new System.Drawing.Size(915, 24);
            this.pnlTransferDatenAuswahlIconbar.TabIndex = 53;
            // 
            // lbTransferDatenAuswahl
            // 
            this.lbTransferDatenAuswahl.AutoSize = true;
            this.lbTransferDatenAuswahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbTransferDatenAuswahl.Location = new System.Drawing.Point(0, 6);
            this.lbTransferDatenAuswahl.Name = "lbTransferDatenAuswahl";
            this.lbTransferDatenAuswahl.Size = new System.Drawing.Size(221, 13);
            this.lbTransferDatenAuswahl.TabIndex = 17;
            this.lbTransferDatenAuswahl.Text = "Auswahl der zu übertragenden Daten:";
            // 
            // btnTransferDatenAuswahl
            // 
            this.btnTransferDatenAuswahl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnTransferDatenAuswahl.Location = new System.Drawing.Point(890, 1);
            this.btnTransferDatenAuswahl.Name = "btnTransferDatenAuswahl";
            this.btnTransferDatenAuswahl.Size = new System.Drawing.Size(22, 22);
            this.btnTransferDatenAuswahl.TabIndex = 16;
            this.btnTransferDatenAuswahl.ToolTipText = "Blendet die Datenauswahl ein oder aus";
            this.btnTransferDatenAuswahl.ToolTipTitle = "Datenauswahl Ein/Ausblenden";
            this.btnTransferDatenAuswahl.UseVisualStyleBackColor = true;
            this.btnTransferDatenAuswahl.Click += new System.EventHandler(this.btnTransferdatenAuswahlAusblenden_Click);
            // 
            // pnlTransferDatenAuswahl
            // 
            this.pnlTransferDatenAuswahl.Controls.Add(this.TKSelektor);
            this.pnlTransferDatenAuswahl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTransferDatenAuswahl.Location = new System.Drawing.Point(0, 311);
            this.pnlTransferDatenAuswahl.Name = "pnlTransferDatenAuswahl";
            this.pnlTransferDatenAuswahl.Size = new System.Drawing.Size(915, 88);
            this.pnlTransferDatenAuswahl.TabIndex = 51;
            // 
            // TKSelektor
            // 
            this.TKSelektor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.TKSelektor.CheckBoxes = true;
            this.TKSelektor.Location = new System.Drawing.Point(3, 3);
            this.TKSelektor.Name = "TKSelektor";
            this.TKSelektor.Size = new System.Drawing.Size(219, 82);
            this.TKSelektor.TabIndex = 0;
            // 
            // pnlButtonleite
            // 
            this.pnlButtonleite.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlButtonleite.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtonleite.Location = new System.Drawing.Point(0, 399);
            this.pnlButtonleite.Name = "pnlButtonleite";
            this.pnlButtonleite.Size = new System.Drawing.Size(915, 34);
            this.pnlButtonleite.TabIndex = 50;
            this.pnlButtonleite.Resize += new System.EventHandler(this.pnlButtonleiste_Resize);
            // 
            // pnlFilterIconbar
            // 
            this.pnlFilterIconbar.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.pnlFilterIconbar.Controls.Add(this.flpFilterIconBar);
            this.pnlFilterIconbar.Controls.Add(this.btnDatensaetzeSelektieren);
            this.pnlFilterIconbar.Controls.Add(this.btnDatensaetzeDeSelektieren);
            this.pnlFilterIconbar.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilterIconbar.Location = new System.Drawing.Point(0, 0);
            this.pnlFilterIconbar.Name = "pnlFilterIconbar";
            this.pnlFilterIconbar.Size = new System.Drawing.Size(915, 24);
            this.pnlFilterIconbar.TabIndex = 33;
            // 
            // flpFilterIconBar
            // 
            this.flpFilterIconBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.flpFilterIconBar.Controls.Add(this.btnFilter);
            this.flpFilterIconBar.Controls.Add(this.lbDatensatzAnzahl);
            this.flpFilterIconBar.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpFilterIconBar.Location = new System.Drawing.Point(823, 1);
            this.flpFilterIconBar.Name = "flpFilterIconBar";
            this.flpFilterIconBar.Size = new System.Drawing.Size(92, 21);
            this.flpFilterIconBar.TabIndex = 20;
            // 
            // btnFilter
            // 
            this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilter.Location = new System.Drawing.Point(67, 0);
            this.btnFilter.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(22, 22);
            this.btnFilter.TabIndex = 19;
            this.btnFilter.ToolTipText = "Blendet den Filter ein oder aus";
            this.btnFilter.ToolTipTitle = "Filter Ein/Ausblenden";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilterlAusblenden_Click);
            // 
            // lbDatensatzAnzahl
            // 
            this.lbDatensatzAnzahl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDatensatzAnzahl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbDatensatzAnzahl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDatensatzAnzahl.Location = new System.Drawing.Point(9, 2);
            this.lbDatensatzAnzahl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.lbDatensatzAnzahl.Name = "lbDatensatzAnzahl";
            this.lbDatensatzAnzahl.Size = new System.Drawing.Size(52, 18);
            this.lbDatensatzAnzahl.TabIndex = 18;
            this.lbDatensatzAnzahl.Text = "0";
            this.lbDatensatzAnzahl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbDatensatzAnzahl.ToolTipText = "Zeigt die Anzahl der abgerufenen Datensätze an";
            this.lbDatensatzAnzahl.ToolTipTitle = "Anzahl Datensätze";
            // 
            // btnDatensaetzeSelektieren
            // 
            this.btnDatensaetzeSelektieren.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDatensaetzeSelektieren.Location = new System.Drawing.Point(25, 1);
            this.btnDatensaetzeSelektieren.Name = "btnDatensaetzeSelektieren";
            this.btnDatensaetzeSelektieren.Size = new System.Drawing.Size(22, 22);
            this.btnDatensaetzeSelektieren.TabIndex = 19;
            this.btnDatensaetzeSelektieren.ToolTipText = "Selektiert alle Datensätze";
            this.btnDatensaetzeSelektieren.ToolTipTitle = "Datensätze selektieren";
            this.btnDatensaetzeSelektieren.UseVisualStyleBackColor = true;
            this.btnDatensaetzeSelektieren.Click += new System.EventHandler(this.btnDatensaetzeSelektieren_Click);
            // 
            // btnDatensaetzeDeSelektieren
            // 
            this.btnDatensaetzeDeSelektieren.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDatensaetzeDeSelektieren.Location = new System.Drawing.Point(3, 1);
            this.btnDatensaetzeDeSelektieren.Name = "btnDatensaetzeDeSelektieren";
            this.btnDatensaetzeDeSelektieren.Size = new System.Drawing.Size(22, 22);
            this.btnDatensaetzeDeSelektieren.TabIndex = 18;
            this.btnDatensaetzeDeSelektieren.ToolTipText = "Deselektiert alle Datensätze";
            this.btnDatensaetzeDeSelektieren.ToolTipTitle = "Datensätze deselektieren";
            this.btnDatensaetzeDeSelektieren.UseVisualStyleBackColor = true;
            this.btnDatensaetzeDeSelektieren.Click += new System.EventHandler(this.btnDatensaetzeDeSelektieren_Click);
            // 
            // NcExportFilterDatenAuswahlView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlDatenContainer);
            this.Controls.Add(this.pnlFilter);
            this.Name = "NcExportFilterDatenAuswahlView";
            this.Size = new System.Drawing.Size(915, 533);
            this.pnlDatenContainer.ResumeLayout(false);
            this.scDataGridSplitter.Panel1.ResumeLayout(false);
            this.scDataGridSplitter.Panel2.ResumeLayout(false);
            this.scDataGridSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDaten)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSubDaten)).EndInit();
            this.pnlTransferDatenAuswahlIconbar.ResumeLayout(false);
            this.pnlTransferDatenAuswahlIconbar.PerformLayout();
            this.pnlTransferDatenAuswahl.ResumeLayout(false);
            this.pnlFilterIconbar.ResumeLayout(false);
            this.flpFilterIconBar.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion

        protected GUI.Steuerelemente.NcPanel pnlFilter;
        private GUI.Steuerelemente.NcPanel pnlDatenContainer;
        private GUI.Steuerelemente.NcButton btnDatensaetzeDeSelektieren;
        private GUI.Steuerelemente.NcButton btnDatensaetzeSelektieren;
        protected GUI.Steuerelemente.NcSplitContainer scDataGridSplitter;
        protected GUI.Steuerelemente.NcDataGridView dgvDaten;
        protected GUI.Steuerelemente.NcDataGridView dgvSubDaten;
        protected GUI.Steuerelemente.NcPanel pnlDaten;
        private GUI.Steuerelemente.NcButton btnTransferDatenAuswahl;
        protected GUI.Steuerelemente.NcPanel pnlTransferDatenAuswahl;
        protected GUI.Steuerelemente.NcPanel pnlButtonleite;
        protected GUI.Steuerelemente.NcPanel pnlTransferDatenAuswahlIconbar;
        protected GUI.Steuerelemente.NcPanel pnlFilterIconbar;
        private GUI.Steuerelemente.NcFlowLayoutPanel flpFilterIconBar;
        private GUI.Steuerelemente.NcButton btnFilter;
        private GUI.Steuerelemente.NcLabel lbDatensatzAnzahl;
        private GUI.Steuerelemente.NcLabel lbTransferDatenAuswahl;
        protected GUI.Steuerelemente.NcTKSelektor TKSelektor;
    }
}
