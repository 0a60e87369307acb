/*
 * Holds one shipping method as a plain data object behind NiVersandart. Its three string
 * properties pass straight to private fields with no checks, so any of them may be null or empty.
 */
using GalmeVio.Framework.Filter;
using GalmeVio.Framework.Filter.Export;

namespace GalmeVio.Framework.Filter.Export.Bestellungen
{
    /// <summary>
    /// beinhaltet Informationen zu Versandarten
    /// </summary>
    public class NcVersandart : NiVersandart
    {
        #region Declarations

        #region Public Properties

        public string Name {
            get { return mName; }
            set { mName = value; }
        }

        public string Bezeichnung {
            get { return mBezeichnung; }
            set { mBezeichnung = value; }
        }

        public string Beschreibung {
            get { return mBeschreibung; }
            set { mBeschreibung = value; }
        }
        #endregion

        #region Private Properties

        string mName;
        string mBezeichnung;
        string mBeschreibung;
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns Bezeichnung rather than Name, so displays built from ToString show that text. If
        /// it was never set, the result is null.
        /// </summary>
        public override string ToString() {
            return Bezeichnung;
        }
        #endregion

        #region Constructure

        /// <summary>
        /// Sets nothing, so every property stays null until its setter is called.
        /// </summary>
        public NcVersandart() {
        }
        #endregion

        #endregion
    }
}
