
/*
 * Holds one NeToMemberStatus value per article field, sixteen in all, each starting at
 * NeToMemberStatus.KeinVorhanden until a caller assigns another value. The properties are plain
 * get/set pairs over private backing fields, with no validation and no link between them, so
 * setting one never changes another. New overrides the factory member of NcTk and hands back a
 * fresh NcTkArtikel whose fields all hold the default again, with nothing carried over from the
 * instance it was called on.
 */
using GalmeVio.Common.TKs;
using GalmeVio.Common.Enumerations;

namespace GalmeVio.Framework.Filter.TKs
{
    /// <summary>
    /// Combines NcTk base behaviour with the NiTkArtikel property set; the members inside the
    /// region are the ones NiTkArtikel requires.
    /// </summary>
    public class NcTkArtikel:NcTk, NiTkArtikel
    {
        #region NiTkArtikel Members
        /// <summary>
        /// Each backing field is initialised inline, so every instance, whether made by the
        /// constructor or by New, begins with KeinVorhanden in all sixteen fields.
        /// </summary>
        private NeToMemberStatus mArtikelNr = NeToMemberStatus.KeinVorhanden;
        /// <summary>
        /// The setter stores any NeToMemberStatus value as given, including a cast integer outside
        /// the declared enum members, since nothing is checked.
        /// </summary>
        public NeToMemberStatus ArtikelNr
        {
            get
            {
                return mArtikelNr; ;
            }
            set
            {
                mArtikelNr = value;
            }
        }

        private NeToMemberStatus mBezeichnung = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Bezeichnung
        {
            get
            {
                return mBezeichnung; ;
            }
            set
            {
                mBezeichnung = value;
            }
        }

        private NeToMemberStatus mMenge = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Menge
        {
            get
            {
                return mMenge; ;
            }
            set
            {
                mMenge = value;
            }
        }

        private NeToMemberStatus mEinheit = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Einheit
        {
            get
            {
                return mEinheit; ;
            }
            set
            {
                mEinheit = value;
            }
        }

        private NeToMemberStatus mSteuersatz = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Steuersatz
        {
            get
            {
                return mSteuersatz; ;
            }
            set
            {
                mSteuersatz = value;
            }
        }

        private NeToMemberStatus mGewicht = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Gewicht
        {
            get
            {
                return mGewicht; ;
            }
            set
            {
                mGewicht = value;
            }
        }

        /// <summary>
        /// Nettopreis is kept apart from Bruttopreis and Preise; assigning it leaves both of those
        /// at whatever they held before.
        /// </summary>
        private NeToMemberStatus mNettopreis = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Nettopreis
        {
            get
            {
                return mNettopreis; ;
            }
            set
            {
                mNettopreis = value;
            }
        }

        /// <summary>
        /// Bruttopreis is stored on its own, with no value derived from Nettopreis.
        /// </summary>
        private NeToMemberStatus mBruttopreis = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Bruttopreis
        {
            get
            {
                return mBruttopreis; ;
            }
            set
            {
                mBruttopreis = value;
            }
        }

        private NeToMemberStatus mEAN = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus EAN
        {
            get
            {
                return mEAN; ;
            }
            set
            {
                mEAN = value;
            }
        }

        private NeToMemberStatus mBeschreibung = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Beschreibung
        {
            get
            {
                return mBeschreibung; ;
            }
            set
            {
                mBeschreibung = value;
            }
        }

        private NeToMemberStatus mStatus = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Status
        {
            get
            {
                return mStatus; ;
            }
            set
            {
                mStatus = value;
            }
        }

        private NeToMemberStatus mGruppe = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Gruppe
        {
            get
            {
                return mGruppe; ;
            }
            set
            {
                mGruppe = value;
            }
        }

        /// <summary>
        /// Preise is a separate flag as well, so a caller wanting all price fields set must assign
        /// Nettopreis, Bruttopreis and Preise one by one.
        /// </summary>
        private NeToMemberStatus mPreise = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Preise
        {
            get
            {
                return mPreise; ;
            }
            set
            {
                mPreise = value;
            }
        }

        /// <summary>
        /// Bild, VorschauBild and Bilder each keep their own status; for example, setting Bilder
        /// leaves Bild and VorschauBild at KeinVorhanden.
        /// </summary>
        private NeToMemberStatus mBild = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Bild
        {
            get
            {
                return mBild; ;
            }
            set
            {
                mBild = value;
            }
        }

        private NeToMemberStatus mVorschauBild = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus VorschauBild
        {
            get
            {
                return mVorschauBild; ;
            }
            set
            {
                mVorschauBild = value;
            }
        }

        private NeToMemberStatus mBilder = NeToMemberStatus.KeinVorhanden;
        public NeToMemberStatus Bilder
        {
            get
            {
                return mBilder; ;
            }
            set
            {
                mBilder = value;
            }
        }

        #endregion

        /// <summary>
        /// The constructor does no work of its own; all state comes from the field initialisers
        /// above.
        /// </summary>
        public NcTkArtikel()
        {
        }

        /// <summary>
        /// Creates a new object instead of copying this one, so statuses already set here are lost
        /// in the result; the return type is NiTk, so callers need a cast to reach the NiTkArtikel
        /// properties.
        /// </summary>
        public override NiTk New()
        {
            return new NcTkArtikel();
        }
    }
}
