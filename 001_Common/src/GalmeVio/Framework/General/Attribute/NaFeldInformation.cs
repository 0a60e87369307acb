/*
 * Attribute for properties and fields, including enum members, that carries a display name, a
 * position and a show flag. Each constructor sets only its own values and leaves the rest at their
 * defaults, so the name stays null, the position stays 0 and the show flag stays true.
 */
namespace GalmeVio.Framework.General.Attribute
{
    /// <summary>
    /// Attribut beinhaltet Information für einen Eigenschaft
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public class NaFeldInformation : System.Attribute
    {
        #region "Felder"
        private string mAngezeigterName;
        private int mPosition;
        /// <summary>
        /// Starts true, so only the bool constructor can hide a field.
        /// </summary>
        private bool mFeldAnzeigen = true;
        #endregion

        #region "Properties"
        public string AngezeigterName
        {
            get
            {
                return this.mAngezeigterName;
            }
        }

        /// <summary>
        /// Zero unless the two-argument constructor set it.
        /// </summary>
        public int Position
        {
            get
            {
                return this.mPosition;
            }
        }

        public bool FeldAnzeigen
        {
            get
            {
                return this.mFeldAnzeigen;
            }
        }
        #endregion

        #region "Konstruktoren"
        /// <summary>
        /// Konstruktor von NaFeldInformation
        /// </summary>
        /// <param name="pAngezeigterName">AngezeigterName</param>
        public NaFeldInformation(string pAngezeigterName)
        {
            // Position stays 0 and FeldAnzeigen stays true here.
            this.mAngezeigterName = pAngezeigterName;
        }

        /// <summary>
        /// Konstruktor von NaFeldInformation
        /// </summary>
        /// <param name="pFeldAnzeigen">Feldanzeigen</param>
        public NaFeldInformation(bool pFeldAnzeigen)
        {
            // With this constructor AngezeigterName stays null and Position stays 0.
            this.mFeldAnzeigen = pFeldAnzeigen;
        }

        /// <summary>
        /// Konstruktor von NaFeldInformation
        /// </summary>
        /// <param name="pAngezeigterName">AngezeigterName</param>
        /// <param name="pPosition">Position</param>
        public NaFeldInformation(string pAngezeigterName, int pPosition)
        {
            this.mAngezeigterName = pAngezeigterName;
            this.mPosition = pPosition;
        }
        #endregion
    }
}
