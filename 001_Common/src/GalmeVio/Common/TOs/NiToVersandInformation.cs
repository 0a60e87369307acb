/*
 * Describes a shipping method with name, designation and description texts, separate gross and net
 * shipping charges, and a tax rate.
 */
namespace GalmeVio.Common.TOs
{
    public interface NiToVersandInformation : NiTo
    {
        #region Properties
        long ID { get; }
        string Name { get; set; }
        string Bezeichnung { get; set; }    
        string Beschreibung { get; set; }
        double VersandgebuehrenBrutto { get; set; }
        double VersandgebuehrenNetto { get; set; }
        double Steuersatz { get; set; }
        GalmeVio.Common.TKs.NiTkVersandInformation Tk { get; set; }
        #endregion
    }
}
