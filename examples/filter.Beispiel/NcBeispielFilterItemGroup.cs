using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Filter;
using GalmeVio.Filter;
using GalmeVio.Filter.Artikel;
using GalmeVio.Framework.Filter.ItemGroup;
using GalmeVio.Interface;

namespace GalmeVio.Beispiel.Filter
{
    /// <summary>
    /// Filter Item Gruppe des Beispiels: ein Artikel-Exportfilter zu jedem Ziel mit Artikel-Importfilter,
    /// dazu die allgemeine Einstellung "Artikelpräfix" der Quelle.
    /// </summary>
    public class NcBeispielFilterItemGroup : SoldeLixItemGroup
    {
        #region Konstanten

        /// <summary>
        /// Rechteschlüssel des Artikel-Exportfilters
        /// </summary>
        public const string RechteKeyArtikelExport = "Beispiel->Artikelexport";

        /// <summary>
        /// Schlüssel der allgemeinen Einstellung (Instanz: Name der Quelle)
        /// </summary>
        public const string EinstellungArtikelpraefix = "Artikelpräfix";

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erstellt die Gruppe für eine Quelle.
        /// </summary>
        /// <param name="pQuelle">das Quell-Item</param>
        public NcBeispielFilterItemGroup(NiInterfaceItem pQuelle)
            : base(pQuelle, "Beispiel")
        {
            AllgemeineEinstellungen.Add(EinstellungArtikelpraefix, EinstellungErzeugen);
            AddExportFilter(NeVorgangsArten.Artikel, "Beispiel-Artikelexport", typeof(NiArtikelImportFilter), RechteKeyArtikelExport, ExportFilterErstellen, null);
            Initialisieren();
        }

        #endregion

        #region Methoden

        private NiFilterItemEinstellung EinstellungErzeugen(string pName, NiFilterItem pImportFilter, NiFilterItem pExportFilter, NiInterfaceItem pImportItem, NiInterfaceItem pExportItem)
        {
            return new NcBeispielEinstellung(pName, pExportItem.Name, "Präfix der Artikelnummern");
        }

        private NiExportFilterItem ExportFilterErstellen(NiInterfaceItem pQuelle, NeVorgangsArten pVorgangsArt, string pFiltername, System.Type pZielFilterTyp, NiInterfaceItem pZiel, bool pAutomatisiert)
        {
            return new NcBeispielArtikelExportFilterController(pQuelle, pVorgangsArt, pFiltername, pZielFilterTyp, pZiel, pAutomatisiert);
        }

        #endregion
    }
}
