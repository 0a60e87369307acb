/*
 * Describes a credit card: a card type from NeKreditkartenArten, a card number stored as a long, a
 * check digit and an expiry date.
 */
using System;
using GalmeVio.Common.Enumerations;

namespace GalmeVio.Common.TOs
{
    public interface NiToKreditkarte : NiTo
    {
        #region Properties
        NeKreditkartenArten Kartenart { get; set; }
        long KartenNr { get; set; }
        int Pruefziffer { get; set; }
        DateTime GueltigBis { get; set; }
        GalmeVio.Common.TKs.NiTkKreditkarte Tk { get; set; }
        #endregion
    }
}
