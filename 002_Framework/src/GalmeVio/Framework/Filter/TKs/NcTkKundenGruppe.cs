/*
 * Holds a NeToMemberStatus value for each of the three members Name, Bezeichnung and Beschreibung.
 * Each value starts at that type's default and can be read and written freely. The New override
 * lets callers that only hold an NiTk get a fresh, default-initialised instance of this same
 * concrete type.
 */
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.General;
using GalmeVio.Framework.Diagnose.Attribute;



namespace GalmeVio.Framework.Filter.TKs
{
    /// <summary>
    /// Diese Klasse stellt die CmdKundenGruppe-Bezeichner dar
    /// </summary>
    [NcErrorTrace]
    public class NcTkKundenGruppe : NcTk, NiTkKundenGruppe
    {

        /// <summary>
        /// Starts at the type's default value, so an instance whose Name is never set reports that
        /// default.
        /// </summary>
        private NeToMemberStatus mName = default(NeToMemberStatus);
        /// <summary>
        /// dienst zur Namensabfrage
        /// </summary>
        public NeToMemberStatus Name
        {
            get { return mName; }
            set { mName = value; }
        }


        private NeToMemberStatus mBezeichnung = default(NeToMemberStatus);
        public NeToMemberStatus Bezeichnung
        {
            get { return mBezeichnung; }
            set { mBezeichnung = value; }
        }


        private NeToMemberStatus mBeschreibung = default(NeToMemberStatus);
        public NeToMemberStatus Beschreibung
        {
            get { return mBeschreibung; }
            set { mBeschreibung = value; }
        }


        /// <summary>
        /// Leaves all three status fields at their defaults; any other setup comes from the NcTk
        /// base constructor.
        /// </summary>
        public NcTkKundenGruppe()
            : base()
        {
        }


        /// <summary>
        /// Builds a new object rather than a copy, so this instance's status values are not carried
        /// over.
        /// </summary>
        public override NiTk New()
        {
            return new NcTkKundenGruppe();
        }
    }
}
