/*
 * Tracks, for one record of the order table, a NeToMemberStatus value for each database column.
 * Each value sits in its own private field behind a public get/set property with no checks or side
 * effects. The class inherits from NcTk and implements NiTkBestellung. Its override of New lets
 * code that holds only an NiTk reference create a fresh instance of this same concrete type.
 * Instances share no state, and the properties can be set in any order.
 */
using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Filter.TKs
{
    /// <summary>
    /// Stellt ein Tupel der Tabelle 'Bestellung' dar.
    /// </summary>
    [NcErrorTrace]
    public class NcTkBestellung : NcTk, NiTkBestellung
    {
        #region Datenbankspalten

        /// <summary>
        /// Every field starts at the default value of NeToMemberStatus, because neither the field
        /// declarations nor the empty constructor assign anything, so a caller must set each status
        /// it relies on.
        /// </summary>
        private NeToMemberStatus bestellNr;
        private NeToMemberStatus bestellNrExtern;
        private NeToMemberStatus kommentar;
        private NeToMemberStatus kunde;
        private NeToMemberStatus bestellDatum;
        private NeToMemberStatus lieferadresse;
        private NeToMemberStatus rechnungsadresse;
        private NeToMemberStatus positionen;
        private NeToMemberStatus versandInformation;
        private NeToMemberStatus zahlungsInformation;
        private NeToMemberStatus gebuehren;
        private NeToMemberStatus gutschriften;
        private NeToMemberStatus verkaeufer;
        private NeToMemberStatus status;
        private NeToMemberStatus bestellwertNetto;
        private NeToMemberStatus bestellwertBrutto;

        /// <summary>
        /// Each property reads and writes its backing field directly, so setting one column's
        /// status never changes another column's status.
        /// </summary>
        public NeToMemberStatus BestellNr
        {
            get { return bestellNr; }
            set { bestellNr = value; }
        }

        public NeToMemberStatus BestellNrExtern
        {
            get { return bestellNrExtern; }
            set { bestellNrExtern = value; }
        }

        public NeToMemberStatus Kommentar
        {
            get { return kommentar; }
            set { kommentar = value; }
        }

        public NeToMemberStatus Kunde
        {
            get { return kunde; }
            set { kunde = value; }
        }

        public NeToMemberStatus BestellDatum
        {
            get { return bestellDatum; }
            set { bestellDatum = value; }
        }

        public NeToMemberStatus Lieferadresse
        {
            get { return lieferadresse; }
            set { lieferadresse = value; }
        }

        public NeToMemberStatus Rechnungsadresse
        {
            get { return rechnungsadresse; }
            set { rechnungsadresse = value; }
        }

        public NeToMemberStatus Positionen
        {
            get { return positionen; }
            set { positionen = value; }
        }

        public NeToMemberStatus VersandInformation
        {
            get { return versandInformation; }
            set { versandInformation = value; }
        }

        public NeToMemberStatus ZahlungsInformation
        {
            get { return zahlungsInformation; }
            set { zahlungsInformation = value; }
        }

        public NeToMemberStatus Gebuehren
        {
            get { return gebuehren; }
            set { gebuehren = value; }
        }

        public NeToMemberStatus Gutschriften
        {
            get { return gutschriften; }
            set { gutschriften = value; }
        }

        public NeToMemberStatus Verkaeufer
        {
            get { return verkaeufer; }
            set { verkaeufer = value; }
        }

        public NeToMemberStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        /// <summary>
        /// The net and gross order values have separate statuses, and nothing in this class keeps
        /// the two consistent with each other.
        /// </summary>
        public NeToMemberStatus BestellwertNetto
        {
            get { return bestellwertNetto; }
            set { bestellwertNetto = value; }
        }

        public NeToMemberStatus BestellwertBrutto
        {
            get { return bestellwertBrutto; }
            set { bestellwertBrutto = value; }
        }

        #endregion
        ///<summary>
        /// Konstruktor
        ///</summary>
        public NcTkBestellung()
        {
            // intentionally left blank
        }

        /// <summary>
        /// Instanziiert ein neues Bestellung-Objekt.
        /// </summary>
        /// <returns>Bestellung-Objekt</returns>
        public override NiTk New()
        {
            // Returns a new object rather than this one, so the caller gets every column status
            // back at its default instead of a copy of the current values.
            return new NcTkBestellung();
        }
    }
}
