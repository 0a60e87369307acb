/*
 * Example export model that turns three built-in articles into article transfer objects and hands
 * them to the target's article import filter. ArtikelExportieren reads two text settings through
 * NcBeispielEinstellung: an article number prefix stored under the source item's name, and a
 * percentage surcharge stored under the "source->target" instance from Instanz. Each article the
 * import filter returns as written gets a transfer history entry, and that count is reported
 * through StatusGeaendert and returned.
 */
using System.Collections.Generic;
using System.Globalization;
using GalmeVio.Common.TOs;
using GalmeVio.Filter;
using GalmeVio.Filter.Artikel;
using GalmeVio.Filter.Export;
using GalmeVio.Framework.General;
using GalmeVio.Interface;

namespace GalmeVio.Beispiel.Filter
{
    /// <summary>
    /// Model des Artikel-Exportfilters: hält drei Artikel und exportiert sie.
    /// </summary>
    public class NcBeispielArtikelExportFilterModel : NcExportFilterModel
    {
        #region Konstanten

        /// <summary>
        /// Transferart der Einträge in der Transfer Historie
        /// </summary>
        public const string Transferart = "Artikel";

        #endregion

        #region Felder

        /// <summary>
        /// Each row holds article number, description and net price; the price must be a boxed
        /// double for the cast in ArtikelExportieren.
        /// </summary>
        private static readonly object[][] mArtikel =
        {
            new object[] { "1001", "Schraube M4", 0.10 },
            new object[] { "1002", "Mutter M4", 0.05 },
            new object[] { "1003", "Unterlegscheibe M4", 0.02 },
        };

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erstellt das Model.
        /// </summary>
        public NcBeispielArtikelExportFilterModel(NiInterfaceItem pQuelle, NiInterfaceItem pZiel, NiFilterItem pExportFilter, NiFilterItem pImportFilter)
            : base(pQuelle, pZiel, pExportFilter, pImportFilter)
        {
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Instanz der Einstellungen eines Vorgangs
        /// </summary>
        public static string Instanz(NiInterfaceItem pQuelle, NiInterfaceItem pZiel)
        {
            // For items named A and B this gives "A->B", the same instance the controller uses for
            // the surcharge setting page, so page and export read the same value.
            return string.Format("{0}->{1}", pQuelle.Name, pZiel.Name);
        }

        /// <summary>
        /// Exportiert die Artikel (mit Artikelpräfix und Preisaufschlag) in den Importfilter des Ziels
        /// und trägt jeden geschriebenen Artikel in die Transfer Historie ein.
        /// </summary>
        /// <returns>Anzahl der exportierten Artikel</returns>
        public int ArtikelExportieren()
        {
            string lPraefix = NcBeispielEinstellung.WertLaden(NcBeispielFilterItemGroup.EinstellungArtikelpraefix, ExportInterfaceItem.Name);
            double lAufschlag;
            // A comma becomes a point, so "2,5" and "2.5" both parse as 2.5; an empty or
            // unparsable value leaves lAufschlag at 0, meaning no surcharge.
            double.TryParse((NcBeispielEinstellung.WertLaden(NcBeispielArtikelExportFilterController.EinstellungPreisaufschlag, Instanz(ExportInterfaceItem, ImportInterfaceItem)) ?? string.Empty).Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out lAufschlag);

            List<NiToArtikel> lArtikelTos = new List<NiToArtikel>();
            foreach (object[] lArtikel in mArtikel)
            {
                NcToArtikel lTo = new NcToArtikel();
                lTo.ArtikelNr = lPraefix + lArtikel[0];
                lTo.Bezeichnung = (string)lArtikel[1];
                // Example: with a surcharge of 10 the price 0.10 becomes 0.10 * 1.1 = 0.11, and a
                // prefix "X-" turns 1001 into "X-1001".
                lTo.Nettopreis = (double)lArtikel[2] * (1 + lAufschlag / 100);
                lArtikelTos.Add(lTo);
            }

            // History entries and the returned count follow the list the import filter returns,
            // not the list built above.
            List<NiToArtikel> lGeschrieben = ((NiArtikelImportFilter)ImportFilter).ArtikelImportieren(lArtikelTos);
            foreach (NiToArtikel lTo in lGeschrieben)
            {
                NcEnvironment.TransferHistorie.EintragSpeichern(ExportInterfaceItem, ImportInterfaceItem, ExportFilter, ImportFilter, Transferart, lTo.ArtikelNr);
            }

            StatusGeaendert(string.Format("{0} Artikel exportiert", lGeschrieben.Count));
            return lGeschrieben.Count;
        }

        #endregion
    }
}
