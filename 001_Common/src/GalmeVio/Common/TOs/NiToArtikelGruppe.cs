/*
 * Describes an article group as a transfer object with settable name, designation and description
 * texts.
 */
namespace GalmeVio.Common.TOs
{
    public interface NiToArtikelGruppe : NiTo
    {
        #region Properties
        long ID { get; }
        string Name { get; set; }
        string Bezeichnung { get; set; }
        string Beschreibung { get; set; }
        GalmeVio.Common.TKs.NiTkArtikelGruppe Tk { get; set; }
        #endregion
    }
}
