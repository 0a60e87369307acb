namespace GalmeVio.Framework.Filter.TransferHistorie
{
    using GalmeVio.Framework.General.Attribute;
    using System;

    /// <summary>
    /// Tranfer object for the TransferHistorie entries.
    /// </summary>
    internal class NcToTransferHistorieEintrag : GalmeVio.Framework.Filter.TOs.NcTo
    {
        /// <summary>
        /// The attribute numbers on the properties run 1 to 8 without gaps, from Transferart to
        /// Datum. Nr uses the boolean form of the attribute instead, and Tk has none. Nr stays 0
        /// until it is assigned.
        /// </summary>
        private long _Nr;
        private string _Transferart;
        private string _QuellSystem;
        private string _QuellInstanz;
        private string _TrennPfeil;
        private string _ZielSystem;
        /// <summary>
        /// ZielInstanz and QuellInstanz carry the same attribute text "Instanz", so only their
        /// numbers (6 and 3) tell them apart.
        /// </summary>
        private string _ZielInstanz;
        private string _TransferKey;
        private DateTime _Datum;
        private NcTkTransferHistorieEintrag _Tk;

        /// <summary>
        /// Primary key of the table.
        /// </summary>
        [NaFeldInformation(false)]
        public long Nr
        {
            get
            {
            return this._Nr;
            }
            set
            {
            this._Nr = value;
            }
        }

        /// <summary>
        /// Get set the transfer art
        /// </summary>
        [NaFeldInformation("Art", 1)]
        public string Transferart
        {
            get
            {
            return this._Transferart;
            }
            set
            {
            this._Transferart = value;
            }
        }

        /// <summary>
        /// Get set the source system name
        /// </summary>
        [NaFeldInformation("Quelle", 2)]
        public string QuellSystem
        {
            get
            {
            return this._QuellSystem;
            }
            set
            {
            this._QuellSystem = value;
            }
        }

        /// <summary>
        /// Get set the source system instance
        /// </summary>
        [NaFeldInformation("Instanz", 3)]
        public string QuellInstanz
        {
            get
            {
            return this._QuellInstanz;
            }
            set
            {
            this._QuellInstanz = value;
            }
        }

        /// <summary>
        /// Get set the split arrow
        /// </summary>
        [NaFeldInformation("-->", 4)]
        public string TrennPfeil
        {
            get
            {
            return this._TrennPfeil;
            }
            set
            {
            this._TrennPfeil = value;
            }
        }

        /// <summary>
        /// Get set the target system
        /// </summary>
        [NaFeldInformation("Ziel", 5)]
        public string ZielSystem
        {
            get
            {
            return this._ZielSystem;
            }
            set
            {
            this._ZielSystem = value;
            }
        }

        /// <summary>
        /// Get set the target system instance name
        /// </summary>
        [NaFeldInformation("Instanz", 6)]
        public string ZielInstanz
        {
            get
            {
            return this._ZielInstanz;
            }
            set
            {
            this._ZielInstanz = value;
            }
        }

        /// <summary>
        /// Get set the key of the transfered enitry in the source system.
        /// </summary>
        [NaFeldInformation("ID", 7)]
        public string TransferKey
        {
            get
            {
                return _TransferKey;
            }
            set
            {
                _TransferKey = value;
            }
        }

        /// <summary>
        /// Datum is a value type, so an entry whose date was never set holds DateTime.MinValue
        /// rather than null.
        /// </summary>
        [NaFeldInformation("Datum", 8)]
        public DateTime Datum
        {
            get
            {
                return _Datum;
            }
            set
            {
                _Datum = value;
            }
        }

        public NcTkTransferHistorieEintrag Tk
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

        /// <summary>
        /// Tk is created here, so a new entry never starts with a null Tk. Its setter still accepts
        /// null, so a later assignment can undo this.
        /// </summary>
        public NcToTransferHistorieEintrag()
        {
            this.Tk = new NcTkTransferHistorieEintrag();
        }
    }
}
