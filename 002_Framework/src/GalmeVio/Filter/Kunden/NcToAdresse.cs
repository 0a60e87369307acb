/*
 * Holds one address record as plain properties: company, salutation, first and last name, contact
 * person, street, house number, PO box, postal code, city, country, a RegionInfo, email, phone,
 * mobile, fax and an address type. Each of these carries a NaFeldInformation attribute with a
 * display label and a position number. A separate Tk property holds an NiTkAdresse, which the
 * constructor fills with a new NcTkAdresse.
 */
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;
using GalmeVio.Common.TOs;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.Filter.TKs;
using System.Globalization;
using GalmeVio.Framework.Filter.TOs;

namespace GalmeVio.Filter.Kunden
{
    /// <summary>
    /// Every property is a bare get/set over its backing field with no checks, so null, empty or
    /// duplicate values are stored exactly as given.
    /// </summary>
    public class NcToAdresse : NcTo, NiToAdresse
    {
        #region cFirma

        private string firma;
        /// <summary>
        /// The position numbers on the seventeen labelled properties run from 0 to 16 in
        /// declaration order, with no gaps or repeats.
        /// </summary>
        [NaFeldInformation("Firma", 0)]
        public string Firma
        {
            get { return firma; }
            set { firma = value; }
        }
        #endregion

        #region cAnrede

        private string anrede;
        [NaFeldInformation("Anrede", 1)]
        public string Anrede
        {
            get { return anrede; }
            set { anrede = value; }
        }
        #endregion

        #region cVorname

        private string vorname;
        [NaFeldInformation("Vorname", 2)]
        public string Vorname
        {
            get { return vorname; }
            set { vorname = value; }
        }
        #endregion

        #region cNachname

        private string nachname;
        [NaFeldInformation("Nachname", 3)]
        public string Nachname
        {
            get { return nachname; }
            set { nachname = value; }
        }
        #endregion

        #region cAnsprechpartner

        private string ansprechpartner;
        [NaFeldInformation("Ansprechpartner", 4)]
        public string Ansprechpartner
        {
            get { return ansprechpartner; }
            set { ansprechpartner = value; }
        }
        #endregion

        #region cStrasse

        private string strasse;
        /// <summary>
        /// The label strings need not match the property names: this one uses "Straße", and others
        /// read "Haus-Nr.", "Handy" and "Email".
        /// </summary>
        [NaFeldInformation("Straße", 5)]
        public string Strasse
        {
            get { return strasse; }
            set { strasse = value; }
        }
        #endregion

        #region cHausnummer

        private string hausnummer;
        [NaFeldInformation("Haus-Nr.", 6)]
        public string Hausnummer
        {
            get { return hausnummer; }
            set { hausnummer = value; }
        }
        #endregion

        #region cPostfach

        private string postfach;
        [NaFeldInformation("Postfach", 7)]
        public string Postfach
        {
            get { return postfach; }
            set { postfach = value; }
        }
        #endregion

        #region cPLZ

        private string plz;
        [NaFeldInformation("PLZ", 8)]
        public string PLZ
        {
            get { return plz; }
            set { plz = value; }
        }
        #endregion

        #region cOrt

        private string ort;
        [NaFeldInformation("Ort", 9)]
        public string Ort
        {
            get { return ort; }
            set { ort = value; }
        }
        #endregion

        #region cLand

        private string land;
        [NaFeldInformation("Land", 10)]
        public string Land
        {
            get { return land; }
            set { land = value; }
        }
        #endregion

        #region cLaenderInfo

        /// <summary>
        /// The RegionInfo is kept apart from the Land string, and no code here keeps the two in
        /// step, so setting one leaves the other unchanged.
        /// </summary>
        private RegionInfo laenderInfo;
        [NaFeldInformation("Länder-Info", 11)]
        public RegionInfo LaenderInfo
        {
            get { return laenderInfo; }
            set { laenderInfo = value; }
        }
        #endregion

        #region cEmailadresse

        private string emailadresse;
        [NaFeldInformation("Email", 12)]
        public string Emailadresse
        {
            get { return emailadresse; }
            set { emailadresse = value; }
        }
        #endregion

        #region cTelefon

        private string telefon;
        [NaFeldInformation("Telefon", 13)]
        public string Telefon
        {
            get { return telefon; }
            set { telefon = value; }
        }
        #endregion

        #region cMobiltelefon

        private string mobiltelefon;
        [NaFeldInformation("Handy", 14)]
        public string Mobiltelefon
        {
            get { return mobiltelefon; }
            set { mobiltelefon = value; }
        }
        #endregion

        #region cFax

        private string fax;
        [NaFeldInformation("Fax", 15)]
        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }
        #endregion

        #region cAdressTyp

        /// <summary>
        /// Unlike the other labelled properties, which are strings apart from the RegionInfo above,
        /// this one is typed as NeAdressTyp.
        /// </summary>
        private NeAdressTyp adressTyp;
        [NaFeldInformation("Adress-Typ", 16)]
        public NeAdressTyp AdressTyp
        {
            get { return adressTyp; }
            set { adressTyp = value; }
        }
        #endregion

        #region cTk
        /// <summary>
        /// Tk is the only property without a NaFeldInformation attribute. Its setter also accepts
        /// null, which would replace the instance the constructor created.
        /// </summary>
        private NiTkAdresse tk;
        public NiTkAdresse Tk
        {
            get { return tk; }
            set { tk = value; }
        }
        #endregion


        #region Konstruktoren
        /// <summary>
        /// Only Tk gets a value here, so it is non-null right after construction. All other fields
        /// start at their type defaults, which is null for the strings and the RegionInfo.
        /// </summary>
        public NcToAdresse()
        {
            Tk = new NcTkAdresse();
        }
        #endregion


    }
}
