/*
 * Holds one order as a plain transfer object: header values, customer, delivery and billing
 * addresses, shipping and payment details, and lists of line items, fees and credits. Most
 * properties only store and return their backing field, and attributes attach display captions to
 * them. The two computed totals walk the three lists on every read, so they always reflect the
 * current contents. The constructor creates the lists empty, so a fresh instance reports totals of
 * 0.
 */
using System;
using System.Collections.Generic;
using GalmeVio.Common.TKs;
using GalmeVio.Common.TOs;
using GalmeVio.Framework.Filter.TKs;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Filter.Bestellungen
{
	public class NcToBestellung:NcTo, NiToBestellung
	{
		#region private Felder

		/// <summary>
		/// Backing fields with no logic of their own; all reads and writes go through the matching
		/// properties.
		/// </summary>
		private String mBestellNr;
		private String mBestellNrExtern;
		private String mKommentar;
		private NiToKunde mKunde;
		private NiToAdresse mLieferadresse;
		private NiToAdresse mRechnungsadresse;
		private DateTime mBestellDatum;
		private List<NiToArtikel> mPositionen;
		private NiToVersandInformation mVersandInformation;
		private NiToZahlungsInformation mZahlungsInformation;
		private List<NiToGebuehr> mGebuehren;
		private List<NiToGutschrift> mGutschriften;
        private String mVerkaeufer;
		/// <summary>
		/// The constructor sets this to a new NcTkBestellung, so it is non-null until a caller
		/// assigns another value.
		/// </summary>
		private NiTkBestellung mTk;
		private String mStatus;

		#endregion


		#region Eigenschaften

		[NaFeldInformation("Bestell-Nr.", 0)]
		public String BestellNr
		{
			get { return mBestellNr; }
			set { mBestellNr = value; }
		}

        [NaFeldInformation("Bestell-Nr. extern", 0)]
		public String BestellNrExtern
		{
			get { return mBestellNrExtern; }
			set { mBestellNrExtern = value; }
		}

        [NaFeldInformation("Kommentar", 1)]
		public String Kommentar
		{
			get { return mKommentar; }
			set { mKommentar = value; }
		}

        [NaInnerToInformation(" ")]
		public NiToKunde Kunde
		{
			get { return mKunde; }
			set { mKunde = value; }
		}

        [NaInnerToInformation("Lieferadresse")]
		public NiToAdresse Lieferadresse
		{
			get { return mLieferadresse; }
			set { mLieferadresse = value; }
		}

        [NaInnerToInformation("Rechnungsadresse")]
		public NiToAdresse Rechnungsadresse
		{
			get { return mRechnungsadresse; }
			set { mRechnungsadresse = value; }
		}

        [NaFeldInformation("Bestelldatum", 2)]
		public DateTime BestellDatum
		{
			get { return mBestellDatum; }
			set { mBestellDatum = value; }
		}


		public List<NiToArtikel> Positionen
		{
			get { return mPositionen; }
			set { mPositionen = value; }
		}

        [NaInnerToInformation("Versand")]
		public NiToVersandInformation VersandInformation
		{
			get { return mVersandInformation; }
			set { mVersandInformation = value; }
		}

        [NaInnerToInformation("Bezahlung")]
        public NiToZahlungsInformation ZahlungsInformation
        {
            get { return mZahlungsInformation; }
            set { mZahlungsInformation = value; }
        }

        public List<NiToGebuehr> Gebuehren
		{
			get { return mGebuehren; }
			set { mGebuehren = value; }
		}

		public List<NiToGutschrift> Gutschriften
		{
			get { return mGutschriften; }
			set { mGutschriften = value; }
		}

        [NaFeldInformation("Verkäufer", 1)]
        public String Verkaeufer
		{
			get { return mVerkaeufer; }
			set { mVerkaeufer = value; }
		}

        public NiTkBestellung Tk
		{
			get { return mTk; }
			set { mTk = value; }
		}

        [NaFeldInformation("Status", 3)]
		public String Status
		{
			get { return mStatus; }
			set { mStatus = value; }
		}

        /// <summary>
        /// Recomputed on every read and never cached. Replacing Positionen, Gebuehren or
        /// Gutschriften with null makes this getter throw a NullReferenceException as soon as it
        /// starts iterating.
        /// </summary>
        [NaFeldInformation("Bestellwert-Netto", 4)]
        public double BestellwertNetto
        {
            get
            {
                // Example: items of 2 × 10.00 and 1 × 5.50 give 25.50. A fee of 4.90 raises this
                // to 30.40, and a credit of 3.00 lowers it to 27.40.
                double wert = 0;
                foreach (var pos in Positionen)
                {
                    wert += pos.Nettopreis*pos.Menge;
                }
                foreach (var gebuehr in Gebuehren)
                {
                    wert += gebuehr.GebuehrNetto;
                }
                foreach (var gutschrift in Gutschriften)
                {
                    wert -= gutschrift.GutschriftNetto;
                }
                // Math.Round with two digits uses the default midpoint rule, which rounds halves
                // to the nearest even digit. Rounding happens once on the final total, not on each
                // line.
                return Math.Round(wert, 2);
            }
        }

        /// <summary>
        /// Uses the same summation as BestellwertNetto, but on the gross fields. The two totals are
        /// computed independently, so the gross value is not derived from the net value by a tax
        /// rate here.
        /// </summary>
        [NaFeldInformation("Bestellwert-Brutto", 5)]
        public double BestellwertBrutto
        {
            get
            {
                double wert = 0;
                foreach (var pos in Positionen)
                {
                    wert += pos.Bruttopreis*pos.Menge;
                }
                foreach (var gebuehr in Gebuehren)
                {
                    wert += gebuehr.GebuehrBrutto;
                }
                foreach (var gutschrift in Gutschriften)
                {
                    wert -= gutschrift.GutschriftBrutto;
                }
                return Math.Round(wert, 2);
            }
        }
        #endregion




        /// <summary>
        /// Creates Tk and the three lists so the totals can be read right after construction. The
        /// other references stay null, and BestellDatum stays DateTime.MinValue, until a caller
        /// sets them.
        /// </summary>
        public NcToBestellung()
		{
            Tk = new NcTkBestellung();
            Positionen = new List<NiToArtikel>();
            Gebuehren = new List<NiToGebuehr>();
            Gutschriften = new List<NiToGutschrift>();
		}



	}
}
