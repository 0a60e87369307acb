/*
 * Describes a payment method with name, designation and description texts, separate gross and net
 * payment charges, a tax rate and a payment-terms string.
 */
namespace GalmeVio.Common.TOs
{
    public interface NiToZahlungsInformation : NiTo
    {
        #region Properties
        long ID { get; }
        string Name { get; set; }
        string Bezeichnung { get; set; }    
        string Beschreibung { get; set; }
        double ZahlungsgebuehrenBrutto { get; set; }
        double ZahlungsgebuehrenNetto { get; set; }
        double Steuersatz { get; set; }
        string ZahlungsKondition { get; set; }
        GalmeVio.Common.TKs.NiTkZahlungsInformation Tk { get; set; }
        #endregion
    }
}
