/*
 * Describes a bank account as a transfer object: holder, numeric bank code, bank name, numeric
 * account number, IBAN and BIC.
 */
namespace GalmeVio.Common.TOs
{
    public interface NiToBankverbindung : NiTo
    {
        #region Properties
        string Inhaber { get; set; }
        int BLZ { get; set; }
        string Bank { get; set; }
        long KontoNr { get; set; }
        string IBAN { get; set; }
        string BIC { get; set; }
        GalmeVio.Common.TKs.NiTkBankverbindung Tk { get; set; }
        #endregion
    }
}
