/*
 * Holds one NeToMemberStatus value for each of six members of a Gutschrift, from Name to
 * GutschriftNetto, each exposed as a plain read/write property with no checks. New returns a
 * fresh, empty object of this same concrete type.
 */
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;

namespace GalmeVio.Framework.Filter.TKs
{
    public class NcTkGutschrift : NcTk, NiTkGutschrift
    {
        /// <summary>
        /// Until a setter runs, each field holds the enum's default value, which is the member with
        /// value 0, because the constructor sets none.
        /// </summary>
        private NeToMemberStatus _Name;
        private NeToMemberStatus _Bezeichnung;
        private NeToMemberStatus _Beschreibung;
        private NeToMemberStatus _Steuersatz;
        private NeToMemberStatus _GutschriftBrutto;
        private NeToMemberStatus _GutschriftNetto;

        #region Properties

        public NeToMemberStatus Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public NeToMemberStatus Bezeichnung
        {
            get { return _Bezeichnung; }
            set { _Bezeichnung = value; }
        }

        public NeToMemberStatus Beschreibung
        {
            get { return _Beschreibung; }
            set { _Beschreibung = value; }
        }

        public NeToMemberStatus Steuersatz
        {
            get { return _Steuersatz; }
            set { _Steuersatz = value; }
        }

        public NeToMemberStatus GutschriftBrutto
        {
            get { return _GutschriftBrutto; }
            set { _GutschriftBrutto = value; }
        }

        public NeToMemberStatus GutschriftNetto
        {
            get { return _GutschriftNetto; }
            set { _GutschriftNetto = value; }
        }

        #endregion // Properties

        public NcTkGutschrift()
        {
        }

        /// <summary>
        /// Overrides the base factory so the result is an NcTkGutschrift rather than some other
        /// NiTk; statuses already set on this object are not copied.
        /// </summary>
        public override NiTk New()
        {
            return new NcTkGutschrift();
        }
    }
}
