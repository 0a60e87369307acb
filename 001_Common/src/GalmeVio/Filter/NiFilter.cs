/*
 * Top-level filter contract that exposes only a list of filter item groups.
 */
using System.Collections.Generic;

namespace GalmeVio.Filter
{
    public interface NiFilter
    {
        #region Properties
        List<NiFilterItemGroup> FilterItemGroups { get; }
        #endregion
    }
}
