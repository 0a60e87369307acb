/*
 * Holds a customer selection made of eight member flags. Each flag is a NeToMemberStatus that
 * starts as NotSelected and can be read or replaced freely through its property, with no checks.
 * New overrides the base factory, so code that works on the NcTk base type can create a blank
 * instance of this same type, with every flag reset rather than copied.
 */
using GalmeVio.Common.TKs;
using GalmeVio.Common.Enumerations;




namespace GalmeVio.Framework.Filter.TKs
{
    public class NcTkKunde : NcTk, NiTkKunde
    {
        #region NiTkKunde Members

        /// <summary>
        /// Default for each flag, so a fresh object selects no member until a caller sets one.
        /// </summary>
        NeToMemberStatus mKundenNr = NeToMemberStatus.NotSelected;

        public NeToMemberStatus KundenNr
        {
            get { return mKundenNr; }
            set { mKundenNr = value; }
        }

        NeToMemberStatus mUstId = NeToMemberStatus.NotSelected;
        public NeToMemberStatus UstId
        {
            get { return mUstId; }
            set { mUstId = value; }
        }

        NeToMemberStatus mKundenAdresse = NeToMemberStatus.NotSelected;
        public NeToMemberStatus KundenAdresse
        {
            get { return mKundenAdresse; }
            set { mKundenAdresse = value; }
        }

        NeToMemberStatus mAdressen = NeToMemberStatus.NotSelected;
        public NeToMemberStatus Adressen
        {
            get { return mAdressen; }
            set { mAdressen = value; }
        }

        NeToMemberStatus mStandardAdressen = NeToMemberStatus.NotSelected;
        public NeToMemberStatus StandardAdressen
        {
            get { return mStandardAdressen; }
            set { mStandardAdressen = value; }
        }

        NeToMemberStatus mKundenGruppe = NeToMemberStatus.NotSelected;

        public NeToMemberStatus KundenGruppe
        {
            get { return mKundenGruppe; }
            set { mKundenGruppe = value; }
        }


        NeToMemberStatus mBankverbindung = NeToMemberStatus.NotSelected;

        public NeToMemberStatus Bankverbindung
        {
            get { return mBankverbindung; }
            set { mBankverbindung = value; }
        }


        NeToMemberStatus mKreditkarte = NeToMemberStatus.NotSelected;

        public NeToMemberStatus Kreditkarte
        {
            get { return mKreditkarte; }
            set { mKreditkarte = value; }
        }

        #endregion

        #region NiTk Members

        /// <summary>
        /// Adds nothing beyond the base constructor; the field initializers set the flags.
        /// </summary>
        public NcTkKunde()
            : base()
        {
        }

        /// <summary>
        /// Returns a new object, not a copy: flags set on this instance, such as KundenNr, are not
        /// carried over.
        /// </summary>
        public override NiTk New()
        {
            return new NcTkKunde();
        }

        #endregion
    }
}
