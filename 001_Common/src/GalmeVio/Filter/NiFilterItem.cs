using System.Collections.Generic;
using GalmeVio.Common.Filter;

namespace GalmeVio.Filter
{
    /// <summary>
    /// This is the base for every import and export filter. Both settings dictionaries map a string
    /// key to an NdItemEinstellungErzeugen.
    /// </summary>
    public interface NiFilterItem
    {
        #region Properties
        string FilterSystem { get; }

        /// <summary>
        /// Dictionary welches für die Exportierten Items jeweils immer die selbe KonfigGui erstellt
        /// </summary>
        Dictionary<string, NdItemEinstellungErzeugen> ItemBezogeneEinstellungen { get; }

        /// <summary>
        /// Dictionary welches für den ExportFilter nur einmalig die KonfigGUI erstellt.
        /// Die entsprechenden Einstellungen sind für alle Items identisch. 
        /// </summary>
        Dictionary<string, NdItemEinstellungErzeugen> AllgemeineItemBezogeneEinstellungen { get; } 
        #endregion
    }
}
