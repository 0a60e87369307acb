/*
 * Describes a credit with the same shape as the fee contract: three texts, separate gross and net
 * amounts, and a tax rate.
 */
namespace GalmeVio.Common.TOs
{
    public interface NiToGutschrift : NiTo
    {
        #region Properties
        long ID { get; }
        string Name { get; set; }
        string Bezeichnung { get; set; }
        string Beschreibung { get; set; }
        double GutschriftBrutto { get; set; }
        double GutschriftNetto { get; set; }
        double Steuersatz { get; set; }
        GalmeVio.Common.TKs.NiTkGutschrift Tk { get; set; }
        #endregion
    }
}
