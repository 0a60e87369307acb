/*
 * Adds one button to the export filter's view that runs the article export through the model the
 * view was built with. A failed export is written to the error log, so the exception never leaves
 * the click handler.
 */
using System;
using System.Drawing;
using GalmeVio.Filter.Export;
using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.Steuerelemente;

namespace GalmeVio.Beispiel.Filter
{
    /// <summary>
    /// View des Artikel-Exportfilters (Mitte, Menü "Vorgaenge"): startet den Export.
    /// </summary>
    public class NcBeispielArtikelExportFilterView : NcExportFilterView
    {
        #region Felder

        private NcButton btnExportieren;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erstellt die View.
        /// </summary>
        public NcBeispielArtikelExportFilterView(NcExportFilterModel pModel)
            : base(pModel)
        {
            btnExportieren = new NcButton();
            btnExportieren.Name = "btnExportieren";
            btnExportieren.Text = "Artikel exportieren";
            btnExportieren.Location = new Point(10, 10);
            btnExportieren.AutoSize = true;
            // The handler is attached once, in the constructor, and stays attached for the view's
            // lifetime.
            btnExportieren.Click += btnExportieren_Click;
            Controls.Add(btnExportieren);
        }

        #endregion

        #region Ereignishandler

        private void btnExportieren_Click(object sender, EventArgs e)
        {
            // The cast expects an NcBeispielArtikelExportFilterModel, which the controller's
            // Initialisierung supplies. With any other model the InvalidCastException is caught
            // here and logged like an export error.
            try
            {
                ((NcBeispielArtikelExportFilterModel)Model).ArtikelExportieren();
            }
            catch (Exception lEx)
            {
                NcEnvironment.ErrorLog.AddMessage(string.Format("Artikelexport fehlgeschlagen: {0}", lEx.Message), this);
            }
        }

        #endregion
    }
}
