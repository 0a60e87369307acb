/*
 * Describes a unit by name, designation and description text.
 */
namespace GalmeVio.Framework.Filter.Export.Artikel
{
    public interface NiEinheit
    {
        string Beschreibung { get; set; }
        string Bezeichnung { get; set; }
        string Name { get; set; }
    }    
}
