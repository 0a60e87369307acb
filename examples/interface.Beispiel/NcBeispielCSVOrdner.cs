/*
 * Represents one CSV folder as an interface item of a Beispiel group and holds only its name and
 * its group. The article import filter is the only filter it offers, and the registered delegate
 * creates a new one bound to this folder for each request. That filter then finds the directory
 * setting through the folder's group. Every lookup list it exposes is empty and is built anew on
 * each read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using GalmeVio.Filter;
using GalmeVio.Filter.Artikel;
using GalmeVio.Framework.Filter.Export.Artikel;
using GalmeVio.Framework.Filter.Export.Bestellungen;
using GalmeVio.Framework.Filter.Export.Kunden;
using GalmeVio.Framework.Ressourcen;
using GalmeVio.Interface;

namespace GalmeVio.Beispiel.Schnittstelle
{
    /// <summary>
    /// Ein Ordner für CSV-Dateien; bietet einen Artikel-Importfilter an.
    /// </summary>
    public class NcBeispielCSVOrdner : NiDatei
    {
        #region Felder

        private string mName;
        private NiInterfaceItemGroup mInterfaceItemGroup;
        private Dictionary<Type, NdNeueImportFilterInstanz> mVerfuegbareImportFilter = new Dictionary<Type, NdNeueImportFilterInstanz>();

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erstellt den Ordner.
        /// </summary>
        /// <param name="pName">Name des Ordners (eindeutig)</param>
        /// <param name="pInterfaceItemGroup">seine Interface Item Gruppe</param>
        public NcBeispielCSVOrdner(string pName, NiInterfaceItemGroup pInterfaceItemGroup)
        {
            mName = pName;
            mInterfaceItemGroup = pInterfaceItemGroup;
            // The lambda ignores all three arguments and captures this, so each filter it creates
            // writes for this folder.
            mVerfuegbareImportFilter.Add(typeof(NiArtikelImportFilter), (pExportInterfaceItem, pExportFilter, pImportInterfaceItem) => new NcBeispielArtikelImportFilter(this));
        }

        #endregion

        #region NiInterfaceItem

        public string Name { get { return mName; } }
        public Image Icon16x16 { get { return Bilder.Haus16x16; } }
        public Image Icon24x24 { get { return Bilder.Haus24x24; } }
        public Image Icon72x72 { get { return Bilder.Artikel72x72; } }
        public Dictionary<Type, NdNeueImportFilterInstanz> VerfuegbareImportFilter { get { return mVerfuegbareImportFilter; } }
        /// <summary>
        /// A new RegionInfo for Germany is built on each read.
        /// </summary>
        public RegionInfo Herkunftsland { get { return new RegionInfo("DE"); } }
        /// <summary>
        /// This list and the lists below are created new and empty on every access, so anything a
        /// caller adds to them is lost on the next read.
        /// </summary>
        public List<NiKundenGruppe> KundenGruppen { get { return new List<NiKundenGruppe>(); } }
        public List<NiArtikelGruppe> ArtikelGruppen { get { return new List<NiArtikelGruppe>(); } }
        public List<NiEinheit> Einheiten { get { return new List<NiEinheit>(); } }
        public List<NiPreisGruppe> PreisGruppen { get { return new List<NiPreisGruppe>(); } }
        public List<NiSteuersatz> Steuersaetze { get { return new List<NiSteuersatz>(); } }
        public List<NiBestellStatus> BestellStatus { get { return new List<NiBestellStatus>(); } }
        public NiInterfaceItemGroup InterfaceItemGroup { get { return mInterfaceItemGroup; } }

        #endregion

        /// <summary>
        /// Der Name des Ordners (wird im Menü "Vorgaenge" verwendet)
        /// </summary>
        public override string ToString()
        {
            // Returns the same value as Name, so the folder appears in the menu under the name
            // given at construction.
            return mName;
        }
    }
}
