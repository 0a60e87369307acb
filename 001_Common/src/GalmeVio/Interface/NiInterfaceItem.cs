/*
 * Common shape shared by shops, eBay accounts and companies: a name, icons in three sizes, a
 * country of origin, and lists of customer groups, article groups, units, price groups, tax rates
 * and order statuses. Import filters are offered as a map from Type to NdNeueImportFilterInstanz.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using GalmeVio.Framework.Filter.Export.Artikel;
using GalmeVio.Framework.Filter.Export.Bestellungen;
using GalmeVio.Framework.Filter.Export.Kunden;
using GalmeVio.Filter;

namespace GalmeVio.Interface
{
    public interface NiInterfaceItem
    {
        String Name { get; }
        Image Icon16x16 { get; }
        Image Icon24x24 { get; }        
        Image Icon72x72 { get; }

        Dictionary<Type, NdNeueImportFilterInstanz> VerfuegbareImportFilter { get; }
        RegionInfo Herkunftsland { get; }
        List<NiKundenGruppe> KundenGruppen { get; }
        List<NiArtikelGruppe> ArtikelGruppen { get; }
        List<NiEinheit> Einheiten { get; }
        List<NiPreisGruppe> PreisGruppen { get; }
        List<NiSteuersatz> Steuersaetze { get; }
        List<NiBestellStatus> BestellStatus { get; }

        /// <summary>
        /// Refers back to the group whose InterfaceItems list holds this item.
        /// </summary>
        NiInterfaceItemGroup InterfaceItemGroup { get; }
    }
}
