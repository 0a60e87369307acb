/*
 * Describes a customer as a transfer object: customer number, VAT id, main address, address list,
 * customer group, bank account and credit card.
 */
using System.Collections.Generic;

namespace GalmeVio.Common.TOs
{
    public interface NiToKunde : NiTo
    {
        #region Properties
        long ID { get; }
        string KundenNr { get; set; }
        string UstId { get; set; }
        NiToAdresse KundenAdresse { get; set; }
        List<NiToAdresse> Adressen { get; set; }
        /// <summary>
        /// Holds at most one default address per NeAdressTyp value, since dictionary keys are
        /// unique.
        /// </summary>
        Dictionary<Enumerations.NeAdressTyp, NiToAdresse> StandardAdressen { get; set; }
        NiToKundenGruppe KundenGruppe { get; set; }
        NiToBankverbindung Bankverbindung { get; set; }
        NiToKreditkarte Kreditkarte { get; set; }
        GalmeVio.Common.TKs.NiTkKunde Tk { get; set; }
        #endregion
    }
}
