/*
 * A shop that is also an interface item; it declares again the map from Type to import filter that
 * NiInterfaceItem already has.
 */
using System.Collections.Generic;
using GalmeVio.Framework.Filter.Export.Artikel;
using GalmeVio.Framework.Filter.Export.Bestellungen;
using GalmeVio.Framework.Filter.Export.Kunden;
using GalmeVio.Filter;
using System;

namespace GalmeVio.Interface
{
    public interface NiEbayAccount : NiShop, NiInterfaceItem
    {
        Dictionary<Type, NdNeueImportFilterInstanz> VerfuegbareImportFilter { get; }
    }
}
