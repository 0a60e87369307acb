/*
 * Holds one bank connection record: account holder, bank code, bank name, account number, IBAN and
 * BIC. Each is a plain get/set property over a private field, with no checks or conversion. Every
 * data property carries an NaFeldInformation label. The constructor fills Tk with a new
 * NcTkBankverbindung, so Tk is never null on a fresh instance.
 */
using GalmeVio.Framework.Filter.TKs;
using GalmeVio.Common.TOs;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Common.TKs;

namespace GalmeVio.Filter.Bestellungen
{
    public class NcToBankverbindung : NcTo, NiToBankverbindung
    {
        private string _Inhaber;
        /// <summary>
        /// Stored as int, so an unset bank code reads as 0 and any leading zeros are not kept.
        /// </summary>
        private int _BLZ;
        private string _Bank;
        /// <summary>
        /// Stored as long, so an unset account number reads as 0 and leading zeros are lost.
        /// </summary>
        private long _KontoNr;
        private string _IBAN;
        private string _BIC;
        private NiTkBankverbindung _Tk;

        /// <summary>
        /// Goes through the Tk property setter. A caller can still set Tk to null later.
        /// </summary>
        public NcToBankverbindung()
        {
            Tk = new NcTkBankverbindung();
        }

        /// <summary>
        /// This label differs from the property name, while the other labels repeat their own
        /// property's name.
        /// </summary>
        [NaFeldInformation("Kontoinhaber")]
        public string Inhaber
        {
            get
            {
                return this._Inhaber;
            }
            set
            {
                this._Inhaber = value;
            }
        }

        [NaFeldInformation("BLZ")]
        public int BLZ
        {
            get
            {
                return this._BLZ;
            }
            set
            {
                this._BLZ = value;
            }
        }

        [NaFeldInformation("Bank")]
        public string Bank
        {
            get
            {
                return this._Bank;
            }
            set
            {
                this._Bank = value;
            }
        }

        [NaFeldInformation("KontoNr")]
        public long KontoNr
        {
            get
            {
                return this._KontoNr;
            }
            set
            {
                this._KontoNr = value;
            }
        }

        [NaFeldInformation("IBAN")]
        public string IBAN
        {
            get
            {
                return this._IBAN;
            }
            set
            {
                this._IBAN = value;
            }
        }

        [NaFeldInformation("BIC")]
        public string BIC
        {
            get
            {
                return this._BIC;
            }
            set
            {
                this._BIC = value;
            }
        }

        /// <summary>
        /// Unlike the data properties, Tk has no NaFeldInformation label.
        /// </summary>
        public NiTkBankverbindung Tk
        {
            get
            {
                return this._Tk;
            }
            set
            {
                this._Tk = value;
            }
        }
    }
}
