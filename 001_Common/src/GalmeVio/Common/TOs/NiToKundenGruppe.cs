/*
 * Describes a customer group as a transfer object with settable name, designation and description
 * texts.
 */
namespace GalmeVio.Common.TOs
{
    public interface NiToKundenGruppe : NiTo
    {
        #region Properties
        long ID { get; }
        string Name { get; set; }
        string Bezeichnung { get; set; }
        string Beschreibung { get; set; }
        GalmeVio.Common.TKs.NiTkKundenGruppe Tk { get; set; }
        #endregion
    }
}
