/*
 * Automation contract that adds a filter under a name, paired with an NiFilterItem export filter,
 * and removes it by name.
 */
using GalmeVio.Filter;

namespace GalmeVio.Framework.Filter.Automatisierung
{
    public interface NiAutomatisierung
    {
        #region Methods
        void AutomatisiertenFilterEntfernen(string pName);
        void AutomatisiertenFilterHinzufuegen(string pName, NiFilterItem pExportFilter);
        #endregion
    }
}
