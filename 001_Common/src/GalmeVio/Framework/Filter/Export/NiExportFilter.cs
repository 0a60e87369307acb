/*
 * Describes an offered export filter: process kind, display name, target filter type, a rights key
 * and the delegate that creates an instance.
 */
using GalmeVio.Common.Enumerations;
using GalmeVio.Filter;

namespace GalmeVio.Framework.Filter.Export
{
    public interface NiExportFilter
    {
        #region Properties
        NeVorgangsArten VorgangsArt { get; }
        string Filtername { get; }
        System.Type ZielFilterTyp { get; }
        string RechteKey { get; }
        NdNeuenExportFilterErstellen ExportFilterErstellenDelegate { get; }
        #endregion
    }
}
