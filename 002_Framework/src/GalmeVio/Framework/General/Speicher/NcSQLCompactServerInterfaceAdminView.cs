/*
 * Admin window for a local database: the model pushes table names and query results through two
 * events, which the view binds to the combo box and the grid. A user close only hides the window.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GalmeVio.Framework.General.Exceptions;

// ReSharper disable once CheckNamespace
namespace GalmeVio.Framework.General.Speicher
{
    public partial class NcSQLCompactServerInterfaceAdminView: Form
    {
        #region Konstruktor --> siehe auch Partial   

        public NcSQLCompactServerInterfaceAdminView(NcSQLCompactServerInterfaceAdminModel pModel)
        {
            pModel.mNeueDatenVorhandenEvent -= DatenAnzeigen;
            pModel.mNeueDatenVorhandenEvent += DatenAnzeigen;

            pModel.mNeueTabellenVorhandenEvent -= TabellenAnzeigen;
            pModel.mNeueTabellenVorhandenEvent += TabellenAnzeigen;

            // The controls are created here, and both event handlers use them, so the model must
            // not raise its events before this point.
            InitializeComponent();
        }

        private void DatenAnzeigen(DataTable pDaten)
        {
            sgSqlTabelle.DataSource = pDaten;
        }

        private void TabellenAnzeigen(List<string> pDaten)
        {
            // The binding is removed first because WinForms rejects changes to Items while
            // DataSource is set.
            cbxTabellenAuswahl.DataSource = null;
            cbxTabellenAuswahl.Items.Clear();
            cbxTabellenAuswahl.DataSource = pDaten;
            // The first table is selected only when the list is non-empty.
            if(cbxTabellenAuswahl.Items.Count > 0)
                cbxTabellenAuswahl.Text = cbxTabellenAuswahl.Items[0].ToString();
        }  

        #endregion

        #region Funktionen

        private void btnSqlAbfrageAusfuehren_Click(object sender, EventArgs e)
        {
            var lAbfrage = string.Empty;
            lAbfrage = txtSQL.Text.ToString();
        }

        #endregion

        private void NcSQLCompactServerInterfaceAdminView_Load(object sender, EventArgs e)
        {
        }

        private void NcSQLCompactServerInterfaceAdminView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is turned into hiding, so the form can be shown again; other close
            // reasons close it normally.
            if (e.CloseReason != CloseReason.UserClosing) return;
            e.Cancel = true;
            this.Hide();
        }

        private void btnTransferHist_Click(object sender, EventArgs e)
        {
            // This only fills the query box; nothing is sent to the database here.
            txtSQL.Text = "DELETE FROM TransferHistorie";
        }
    }
}
