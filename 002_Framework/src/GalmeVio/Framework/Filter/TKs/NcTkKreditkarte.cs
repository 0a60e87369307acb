/*
 * Implements the credit-card variant of NcTk by storing one NeToMemberStatus per card field in
 * plain get/set properties, with no checks or side effects, while New lets a caller holding only
 * an NiTk create another instance of the same kind.
 */
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;

namespace GalmeVio.Framework.Filter.TKs
{
    public class NcTkKreditkarte : NcTk, NiTkKreditkarte
    {
        #region Properties
            #region NiTkKreditkarte Member
            private NeToMemberStatus mKartenart;
            public NeToMemberStatus Kartenart
            {
                get { return mKartenart; }
                set { mKartenart = value; }
            }

            private NeToMemberStatus mKartenNr;
            public NeToMemberStatus KartenNr
            {
                get { return mKartenNr; }
                set { mKartenNr = value; }
            }

            private NeToMemberStatus mPruefziffer;
            public NeToMemberStatus Pruefziffer
            {
                get { return mPruefziffer; }
                set { mPruefziffer = value; }
            }

            private NeToMemberStatus mGueltigBis;
            public NeToMemberStatus GueltigBis
            {
                get { return mGueltigBis; }
                set { mGueltigBis = value; }
            }
            #endregion NiTkKreditkarte Member
        #endregion Properties
        #region Constructors
        /// <summary>
        /// Leaves all four statuses at the enum's default value until a caller sets them.
        /// </summary>
        public NcTkKreditkarte()
            : base()
        {
        }
        #endregion Construcotrs
        #region Interface Methods
        /// <summary>
        /// Returns a fresh instance, not a copy, so none of this object's status values carry over.
        /// </summary>
        public override NiTk New()
        {
            return new NcTkKreditkarte();
        }
        #endregion Interface Methods
    }
}
