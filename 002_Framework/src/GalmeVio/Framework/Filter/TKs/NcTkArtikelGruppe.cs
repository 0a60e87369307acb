using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;

namespace GalmeVio.Framework.Filter.TKs
{
    /// <summary>
    /// Holds one NeToMemberStatus for each Artikelgruppe field.
    /// </summary>
    public class NcTkArtikelGruppe : NcTk, NiTkArtikelGruppe
    {
        #region Felder

        NeToMemberStatus mName;
        NeToMemberStatus mBezeichnung;
        NeToMemberStatus mBeschreibung;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Status des Feldes Name
        /// </summary>
        public NeToMemberStatus Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Status des Feldes Bezeichnung
        /// </summary>
        public NeToMemberStatus Bezeichnung
        {
            get { return mBezeichnung; }
            set { mBezeichnung = value; }
        }

        /// <summary>
        /// Status des Feldes Beschreibung
        /// </summary>
        public NeToMemberStatus Beschreibung
        {
            get { return mBeschreibung; }
            set { mBeschreibung = value; }
        }
        #endregion

        #region Konstruktoren und Destruktoren

        /// <summary>
        /// Leaves all three statuses at the enum's zero value.
        /// </summary>
        public NcTkArtikelGruppe()
        { }
        #endregion

        #region Methoden (öffentlich)

        /// <summary>
        /// Erstellt ein neues, leeres NcTkArtikelGruppe Objekt
        /// </summary>
        /// <returns>Gibt ein neues NiTk Objekt zurück.</returns>
        public override NiTk New()
        {
            // Returns a fresh instance rather than a copy, so the Name, Bezeichnung and
            // Beschreibung statuses of this object are not carried over.
            return new NcTkArtikelGruppe();
        }

        #endregion
    }
}
