/*
 * Exposes six settable NeToMemberStatus properties, one per named field, on top of NcTk, and
 * overrides New so code that holds only the NiTk type can create another instance of this concrete
 * type.
 */
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;


namespace GalmeVio.Framework.Filter.TKs
{
    public class NcTkGebuehr : NcTk, NiTkGebuehr
    {
        #region Properties and Indexers

        public NeToMemberStatus Name
        {
            get;

            set;
        }

        public NeToMemberStatus Bezeichnung
        {
            get;

            set;
        }

        public NeToMemberStatus Beschreibung
        {
            get;

            set;
        }

        public NeToMemberStatus Steuersatz
        {
            get;

            set;
        }

        public NeToMemberStatus GebuehrBrutto
        {
            get;

            set;
        }

        public NeToMemberStatus GebuehrNetto
        {
            get;

            set;
        }

        #endregion Properties and Indexers

        #region constructors and destructors

        public NcTkGebuehr ()
            : base()
        {
        }

        #endregion constructors and destructors

        #region methods

        /// <summary>
        /// Builds a new, separate object instead of copying this one, so property values set on
        /// this instance are not carried over.
        /// </summary>
        public override NiTk New()
        {
            return new NcTkGebuehr();
        }

        #endregion methods      
    }
}
