/*
 * Describes a fee with name, designation and description texts, separate gross and net amounts,
 * and a tax rate.
 */
namespace GalmeVio.Common.TOs
{
    public interface NiToGebuehr : NiTo
    {
        #region Properties
        long ID { get; }
        string Name { get; set; }
        string Bezeichnung { get; set; }
        string Beschreibung { get; set; }
        double GebuehrBrutto { get; set; }
        double GebuehrNetto { get; set; }
        double Steuersatz { get; set; }
        GalmeVio.Common.TKs.NiTkGebuehr Tk { get; set; }
        #endregion
    }
}
