/*
 * Describes a price group by name, designation and description text.
 */
namespace GalmeVio.Framework.Filter.Export.Artikel
{
    public interface NiPreisGruppe
    {
        string Beschreibung { get; set; }
        string Bezeichnung { get; set; }
        string Name { get; set; }
    }
}
