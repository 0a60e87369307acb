/*
 * Two article sort orders are defined: input order as 10 and by ArtikelNr as 20, each tagged with
 * a NaFeldInformation label.
 */
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Framework.Filter.Export.Bestellungen
{
    public enum NeArtikelSortierung
    {
        [NaFeldInformation("Eingabereihenfolge")]
        EingabeReihenfolge = 10,
        [NaFeldInformation("Sortiert nach ArtikelNr")]
        NachArtikelNr      = 20
    }
}
