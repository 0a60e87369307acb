/*
 * Turns a list of article transfer objects into a three-column table and writes it through the CSV
 * connector as one semicolon-separated file with a header row. The target directory comes from the
 * group's "Ordner" setting, keyed by the group's name. That setting is read again on every import,
 * so a changed directory applies from the next call. Besides its interface item, the filter keeps
 * only two settings dictionaries and reports progress through the optional event.
 */
using System.Collections.Generic;
using System.Data;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Filter;
using GalmeVio.Common.TOs;
using GalmeVio.Filter;
using GalmeVio.Filter.Artikel;
using GalmeVio.Framework.Filter.TKProp;
using GalmeVio.Framework.Interface.CSVConnector;
using GalmeVio.Interface;

namespace GalmeVio.Beispiel.Schnittstelle
{
    /// <summary>
    /// Artikel-Importfilter des CSV-Ordners: schreibt die übergebenen Artikel über den
    /// CSV-Connector als CSV-Datei in das Verzeichnis der Interface Item Gruppe.
    /// </summary>
    public class NcBeispielArtikelImportFilter : NiArtikelImportFilter
    {
        #region Konstanten

        /// <summary>
        /// Dateinamenmuster der geschriebenen Dateien ("*" wird bei vorhandenen Dateien hochgezählt)
        /// </summary>
        public const string DateiNamenMuster = "artikel*.csv";

        #endregion

        #region Felder

        private NiInterfaceItem mInterfaceItem;
        /// <summary>
        /// Both dictionaries start empty and nothing here fills them, so this filter adds no item
        /// settings of its own.
        /// </summary>
        private Dictionary<string, NdItemEinstellungErzeugen> mItemBezogeneEinstellungen = new Dictionary<string, NdItemEinstellungErzeugen>();
        private Dictionary<string, NdItemEinstellungErzeugen> mAllgemeineItemBezogeneEinstellungen = new Dictionary<string, NdItemEinstellungErzeugen>();

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erstellt den Importfilter für einen CSV-Ordner.
        /// </summary>
        /// <param name="pInterfaceItem">der CSV-Ordner</param>
        public NcBeispielArtikelImportFilter(NiInterfaceItem pInterfaceItem)
        {
            mInterfaceItem = pInterfaceItem;
        }

        #endregion

        #region NiArtikelImportFilter

        public string FilterSystem { get { return "CSV"; } }
        public Dictionary<string, NdItemEinstellungErzeugen> ItemBezogeneEinstellungen { get { return mItemBezogeneEinstellungen; } }
        public Dictionary<string, NdItemEinstellungErzeugen> AllgemeineItemBezogeneEinstellungen { get { return mAllgemeineItemBezogeneEinstellungen; } }
        public event NdFortschrittsMeldung FortschrittsMeldung;

        /// <summary>
        /// Schreibt die Artikel als eine CSV-Datei (Artikel-Nr.;Bezeichnung;Nettopreis).
        /// </summary>
        /// <param name="pArtikelTos">die Artikel</param>
        /// <returns>die geschriebenen Artikel</returns>
        public List<NiToArtikel> ArtikelImportieren(List<NiToArtikel> pArtikelTos)
        {
            // Rows.Add below fills cells by position, so the values must stay in this column
            // order. Columns added by name only are string-typed, so Nettopreis is stored as text.
            DataTable lTabelle = new DataTable("Artikel");
            lTabelle.Columns.Add("ArtikelNr");
            lTabelle.Columns.Add("Bezeichnung");
            lTabelle.Columns.Add("Nettopreis");
            foreach (NiToArtikel lArtikel in pArtikelTos)
            {
                lTabelle.Rows.Add(lArtikel.ArtikelNr, lArtikel.Bezeichnung, lArtikel.Nettopreis);
            }

            NcCSVConnectorKonfiguration lKonfiguration = new NcCSVConnectorKonfiguration();
            lKonfiguration.DateiVerbindungsArt = NeDateiVerbindungsArten.Datei;
            // If the folder was never configured, WertLaden returns an empty string and the
            // connector is given an empty directory.
            lKonfiguration.LokalesVerzeichnis = NcBeispielEinstellung.WertLaden(NcBeispielInterfaceItemGroup.EinstellungOrdner, mInterfaceItem.InterfaceItemGroup.InterfaceItemGroupName);
            // The connector replaces the "*" in the pattern with a counter when a file already
            // exists, so earlier exports are kept rather than overwritten.
            lKonfiguration.DateiNamenMuster = DateiNamenMuster;
            lKonfiguration.CSVTrennzeichen = ";";
            // With headers on, the file's first line is ArtikelNr;Bezeichnung;Nettopreis, and each
            // article follows on its own line.
            lKonfiguration.SpaltenUeberschriftenVerwenden = true;

            new NcCSVConnectorController(mInterfaceItem, lKonfiguration).CSVDokumenteSchreiben(lTabelle);

            // The file is written whether or not anyone subscribes. With a subscriber, writing 3
            // articles yields a message with the count 3 and the configured directory.
            if (FortschrittsMeldung != null)
            {
                FortschrittsMeldung(string.Format("{0} Artikel nach {1} geschrieben", pArtikelTos.Count, lKonfiguration.LokalesVerzeichnis));
            }

            // Returns the list it received, so the caller treats every passed article as written.
            // An exception from the connector propagates before this line is reached.
            return pArtikelTos;
        }

        /// <summary>
        /// Die CSV-Dateien werden nur geschrieben: es ist nie ein Artikel vorhanden.
        /// </summary>
        public bool ArtikelVorhanden(string pArtikelNr, string pEAN)
        {
            return false;
        }

        public void TkPropErstellen(ref NiTkProp pTkProp)
        {
        }

        #endregion
    }
}
