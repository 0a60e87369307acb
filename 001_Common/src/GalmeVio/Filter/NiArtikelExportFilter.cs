/*
 * Article export filter that exposes only a name and an Automatisiert flag.
 */
namespace GalmeVio.Filter
{
    public interface NiArtikelExportFilter : NiFilterItem
    {
        #region Properties
        string Name { get; }
        bool Automatisiert { get; }
        #endregion
    }
}
