using System;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Filter;
using GalmeVio.Filter;
using GalmeVio.Filter.Export;
using GalmeVio.Interface;

namespace GalmeVio.Beispiel.Filter
{
    /// <summary>
    /// Artikel-Exportfilter des Beispiels: exportiert die Artikel, die das Model hält,
    /// in den Artikel-Importfilter des Ziels.
    /// </summary>
    public class NcBeispielArtikelExportFilterController : NcExportFilterController
    {
        #region Konstanten

        /// <summary>
        /// Schlüssel der Einstellung des Vorgangs (Instanz: "Quelle->Ziel")
        /// </summary>
        public const string EinstellungPreisaufschlag = "Preisaufschlag";

        #endregion

        #region Eigenschaften

        public override string FilterSystem
        {
            get { return "Beispiel"; }
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erstellt den Exportfilter (Signatur von NdNeuenExportFilterErstellen).
        /// </summary>
        public NcBeispielArtikelExportFilterController(NiInterfaceItem pQuelle, NeVorgangsArten pVorgangsArt, string pFiltername, Type pZielFilterTyp, NiInterfaceItem pZiel, bool pAutomatisiert)
            : base(pQuelle, pVorgangsArt, pFiltername, pZielFilterTyp, pZiel, pAutomatisiert)
        {
            AllgemeineItemBezogeneEinstellungen.Add(EinstellungPreisaufschlag, EinstellungErzeugen);
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Wird gerufen, sobald der Importfilter des Ziels gesetzt ist: Model und View erstellen.
        /// </summary>
        public override void Initialisierung()
        {
            Model = new NcBeispielArtikelExportFilterModel(ExportInterfaceItem, ImportInterfaceItem, this, ImportFilterItem);
            View = new NcBeispielArtikelExportFilterView(Model);
        }

        /// <summary>
        /// Zeitgesteuerter Lauf der Automatisierung: derselbe Export wie der Knopf "Artikel exportieren".
        /// </summary>
        public override void AutomatisieungStarten()
        {
            ((NcBeispielArtikelExportFilterModel)Model).ArtikelExportieren();
        }

        private NiFilterItemEinstellung EinstellungErzeugen(string pName, NiFilterItem pImportFilter, NiFilterItem pExportFilter, NiInterfaceItem pImportItem, NiInterfaceItem pExportItem)
        {
            return new NcBeispielEinstellung(pName, NcBeispielArtikelExportFilterModel.Instanz(pExportItem, pImportItem), "Preisaufschlag in Prozent");
        }

        #endregion
    }
}
