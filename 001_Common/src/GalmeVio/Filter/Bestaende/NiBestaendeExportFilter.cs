/*
 * Stock export filter that exposes only a name and an Automatisiert flag.
 */
namespace GalmeVio.Filter.Bestaende
{
    public interface NiBestaendeExportFilter : NiFilterItem
    {
        #region Properties
        string Name { get; }
        bool Automatisiert { get; } 
        #endregion
    }
}
