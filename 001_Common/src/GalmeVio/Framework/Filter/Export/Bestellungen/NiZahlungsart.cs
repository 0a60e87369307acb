/*
 * Describes a payment method by name, designation and description text.
 */
namespace GalmeVio.Framework.Filter.Export.Bestellungen
{
    public interface NiZahlungsart
    {
        string Beschreibung { get; set; }
        string Bezeichnung { get; set; }
        string Name { get; set; }
    }
}
