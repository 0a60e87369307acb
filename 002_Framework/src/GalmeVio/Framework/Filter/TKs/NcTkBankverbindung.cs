using GalmeVio.Common.TKs;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Filter.TKs
{
    [NcErrorTrace]
    public class NcTkBankverbindung : NcTk, NiTkBankverbindung
    {
        /// Instanzen aller Properties ToMemberStatus
        NeToMemberStatus _Inhaber;

        /// <summary>
        /// Like _Inhaber, these fields have no initializer and start at the enum's default value
        /// until a caller sets them.
        /// </summary>
        NeToMemberStatus _BLZ;
        NeToMemberStatus _Bank;
        NeToMemberStatus _KontoNr;
        NeToMemberStatus _IBAN;
        NeToMemberStatus _BIC;
        /// <summary>
        /// Inhaber - NEc
        /// </summary>
        public NeToMemberStatus Inhaber
        {
            // The accessors store and return the value unchanged; no status is validated or
            // converted.
            get { return _Inhaber; }
            set { _Inhaber = value; }
        }
        /// <summary>
        /// BLZ - NEc
        /// </summary>
        public NeToMemberStatus BLZ
        {
            get { return _BLZ; }
            set { _BLZ = value; }
        }
        /// <summary>
        /// Bank - NEc
        /// </summary>
        public NeToMemberStatus Bank
        {
            get { return _Bank; }
            set { _Bank = value; }
        }
        /// <summary>
        /// KontoNr - NEc
        /// </summary>
        public NeToMemberStatus KontoNr
        {
            get { return _KontoNr; }
            set { _KontoNr = value; }
        }
        /// <summary>
        /// IBAN - NEc
        /// </summary>
        public NeToMemberStatus IBAN
        {
            get { return _IBAN; }
            set { _IBAN = value; }
        }
        /// <summary>
        /// BIC - NEc
        /// </summary>
        public NeToMemberStatus BIC
        {
            get { return _BIC; }
            set { _BIC = value; }
        }
        /// <summary>
        /// Der Default-Konstruktor
        /// </summary>
        public NcTkBankverbindung() : base() { }

        /// <summary>
        /// Gibt eine neue Instanz der Klasse zurück
        /// </summary>
        /// <returns>NiTk</returns>
        public override NiTk New()
        {
            // Creates a new NcTkBankverbindung through the parameterless constructor. The six
            // statuses of this instance are not copied.
            return new NcTkBankverbindung();
        }
    }
}
