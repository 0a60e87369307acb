/*
 * Describes a customer group by name, designation and description text.
 */
namespace GalmeVio.Framework.Filter.Export.Kunden
{
    public interface NiKundenGruppe
    {
        string Beschreibung { get; set; }
        string Bezeichnung { get; set; }
        string Name { get; set; }
    }
}
