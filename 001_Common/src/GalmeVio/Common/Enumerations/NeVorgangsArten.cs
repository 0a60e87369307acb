/*
 * Lists the kinds of process, each plain kind followed by its update variant, numbered 10 to 80 in
 * steps of ten. Every member carries a NaFeldInformation display name and a NaIconInformation
 * whose 16x16 and 24x24 arguments are passed empty and whose 72x72 argument names an icon. The
 * order in which the two attributes are written varies between members but has no effect.
 */
namespace GalmeVio.Common.Enumerations
{
    using GalmeVio.Framework.General.Attribute;

    /// <summary>
    /// Vorgänge der Configurator4-Anwendungen.
    /// </summary>
    public enum NeVorgangsArten
    {
        [NaFeldInformation("Artikel"), NaIconInformation("", "", "Artikel72x72")]
        Artikel = 10,
        [NaIconInformation("", "", "ArtikelUpdate72x72")]
        [NaFeldInformation("Artikel-Update")] ArtikelUpdate = 20,
        [NaFeldInformation("Bestellungen")]
        [NaIconInformation("", "", "Bestellungen72x72")]
        Bestellungen = 30,
        [NaIconInformation("", "", "BestellungenUpdate72x72")]
        [NaFeldInformation("Bestellungen-Update")] BestellungenUpdate = 40,
        [NaIconInformation("", "", "Kunden72x72")]
        [NaFeldInformation("Kunden")] Kunden = 50,
        [NaFeldInformation("Kunden-Update")]
        [NaIconInformation("", "", "KundenUpdate72x72")]
        KundenUpdate = 60,
        [NaFeldInformation("Bestände")]
        [NaIconInformation("", "", "Bestaende72x72")]
        Bestaende = 70,
        [NaFeldInformation("Bestände-Update")]
        [NaIconInformation("", "", "BestaendeUpdate72x72")]
        BestaendeUpdate = 80
    }
}
