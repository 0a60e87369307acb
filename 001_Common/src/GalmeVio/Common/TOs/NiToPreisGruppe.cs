/*
 * Describes a price group as a transfer object with settable name, designation and description
 * texts.
 */
namespace GalmeVio.Common.TOs
{
    public interface NiToPreisGruppe : NiTo
    {
        #region Properties
        long ID { get; }
        string Name { get; set; }
        string Bezeichnung { get; set; }    
        string Beschreibung { get; set; }
        GalmeVio.Common.TKs.NiTkPreisGruppe Tk { get; set; }
        #endregion
    }
}
