/*
 * Holds one NeToMemberStatus value for each address member, from company and salutation through
 * the postal parts to phone, fax and address type, in a type that derives from NcTk and implements
 * NiTkAdresse. Every property simply reads or writes its own private field, with no validation,
 * change notification or link between fields, so setting one member never changes another. A new
 * instance leaves all members at the default value of NeToMemberStatus. New() hands out such a
 * fresh instance through the NcTk contract and does not copy the current values.
 */
using GalmeVio.Common.TKs;
using GalmeVio.Common.Enumerations;
using System.Windows.Forms;


namespace GalmeVio.Framework.Filter.TKs
{
    public class NcTkAdresse : NcTk, NiTkAdresse
    {
        #region TK Felder

        /// <summary>
        /// The backing fields are read and written only through their matching properties, and each
        /// keeps the default value of NeToMemberStatus until a caller assigns one.
        /// </summary>
        private NeToMemberStatus firma;
        public NeToMemberStatus Firma
        {
            get
            {
                return this.firma;
            }
            set
            {
                this.firma = value;
            }
        }


        private NeToMemberStatus anrede;
        public NeToMemberStatus Anrede
        {
            get
            {
                return this.anrede;
            }
            set
            {
                this.anrede = value;
            }
        }
 
        private NeToMemberStatus vorname;
        public NeToMemberStatus Vorname
        {
            get
            {
                return this.vorname;
            }
            set
            {
                this.vorname = value;
            }
        }
 
        private NeToMemberStatus nachname;
        public NeToMemberStatus Nachname
        {
            get
            {
                return this.nachname;
            }
            set
            {
                this.nachname = value;
            }
        }
 
        private NeToMemberStatus ansprechpartner;
        public NeToMemberStatus Ansprechpartner
        {
            get
            {
                return this.ansprechpartner;
            }
            set
            {
                this.ansprechpartner = value;
            }
        }
 
        /// <summary>
        /// The property is named PLZ in upper case while its field is plz, so callers must use the
        /// property name exactly as written.
        /// </summary>
        private NeToMemberStatus plz;
        public NeToMemberStatus PLZ
        {
            get
            {
                return this.plz;
            }
            set
            {
                this.plz = value;
            }
        }
 
        private NeToMemberStatus ort;
        public NeToMemberStatus Ort
        {
            get
            {
                return this.ort;
            }
            set
            {
                this.ort = value;
            }
        }
 
        private NeToMemberStatus strasse;
        public NeToMemberStatus Strasse
        {
            get
            {
                return this.strasse;
            }
            set
            {
                this.strasse = value;
            }
        }
 
        /// <summary>
        /// Strasse and Hausnummer are held separately, so a caller can give the street and the
        /// house number different statuses.
        /// </summary>
        private NeToMemberStatus hausnummer;
        public NeToMemberStatus Hausnummer
        {
            get
            {
                return this.hausnummer;
            }
            set
            {
                this.hausnummer = value;
            }
        }
 
        private NeToMemberStatus postfach;
        public NeToMemberStatus Postfach
        {
            get
            {
                return this.postfach;
            }
            set
            {
                this.postfach = value;
            }
        }
 
        private NeToMemberStatus land;
        public NeToMemberStatus Land
        {
            get
            {
                return this.land;
            }
            set
            {
                this.land = value;
            }
        }
 
        /// <summary>
        /// LaenderInfo is a member of its own beside Land, and each carries an independent status.
        /// </summary>
        private NeToMemberStatus laenderInfo;
        public NeToMemberStatus LaenderInfo
        {
            get
            {
                return this.laenderInfo;
            }
            set
            {
                this.laenderInfo = value;
            }
        }
 
        private NeToMemberStatus emailadresse;
        public NeToMemberStatus Emailadresse
        {
            get
            {
                return this.emailadresse;
            }
            set
            {
                this.emailadresse = value;
            }
        }
 
        private NeToMemberStatus telefon;
        public NeToMemberStatus Telefon
        {
            get
            {
                return this.telefon;
            }
            set
            {
                this.telefon = value;
            }
        }
 
        private NeToMemberStatus mobiltelefon;
        public NeToMemberStatus Mobiltelefon
        {
            get
            {
                return this.mobiltelefon;
            }
            set
            {
                this.mobiltelefon = value;
            }
        }
 
        private NeToMemberStatus fax;
        public NeToMemberStatus Fax
        {
            get
            {
                return this.fax;
            }
            set
            {
                this.fax = value;
            }
        }
 
        /// <summary>
        /// AdressTyp is stored like every other member, and nothing here ties its value to which
        /// other members are set.
        /// </summary>
        private NeToMemberStatus adressTyp;
        public NeToMemberStatus AdressTyp
        {
            get
            {
                return this.adressTyp;
            }
            set
            {
                this.adressTyp = value;
            }
        }
 
        #endregion

        #region NcTkAdresse()
        /// <summary>
        /// The constructor does no work, so all members keep their default values, and code that
        /// needs other statuses has to assign them after construction.
        /// </summary>
        public NcTkAdresse()
        {
        }
        #endregion

        #region New()
        /// <summary>
        /// Overrides the NcTk factory method and returns a brand-new instance typed as NiTk. The
        /// member statuses of the current object are not carried over, so a caller that wants the
        /// same settings must copy them itself.
        /// </summary>
        public override NiTk New()
        {
            return new NcTkAdresse();
        }
        #endregion

    }
} // END NAMESPACE
