/*
 * Describes a tax rate by name, designation, description and a numeric rate value.
 */
namespace GalmeVio.Framework.Filter.Export.Bestellungen
{
    public interface NiSteuersatz
    {
        string Beschreibung { get; set; }
        double Steuersatz { get; set; }
        string Bezeichnung { get; set; }
        string Name { get; set; }
    }
}
