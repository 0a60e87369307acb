using System;
using System.Windows.Forms;

namespace GalmeVio.Framework.Filter.Export
{
    /// <summary>
    /// NcExportFilter
    /// </summary>
    public class NcExportFilter
        : NiExportFilter
    {
        #region NiNcExportFilter - Implementierung

        /// <summary>
        /// Vorgangsart
        /// </summary>
        public GalmeVio.Common.Enumerations.NeVorgangsArten VorgangsArt { get; set; }

        /// <summary>
        /// Name des Filter im Framework
        /// </summary>
        public string Filtername { get; set; }

        /// <summary>
        /// Typ des Ziel-Filterobjekts/TK, falls in gleichem Framework verwendet
        /// </summary>
        public Type ZielFilterTyp { get; set; }

        /// <summary>
        /// Rechte-Schlüssel
        /// </summary>
        public string RechteKey { get; set; }

        /// <summary>
        /// Delegate, um SoldeLix-Objekt (für das aktuelle Framework) zu erstellen
        /// </summary>
        public GalmeVio.Filter.NdNeuenExportFilterErstellen ExportFilterErstellenDelegate { get; set; }
        #endregion

        #region NcExportFilter - Implementierung

        /// <summary>
        /// NcExportFilter
        /// </summary>
        public NcExportFilter()
        {

        }
        #endregion
    }
}
