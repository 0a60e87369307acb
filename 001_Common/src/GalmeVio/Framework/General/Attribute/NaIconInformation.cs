/*
 * Attribute naming icons in three sizes, 16x16, 24x24 and 72x72, for properties and fields such as
 * enum members. The three constructors fill the sizes from the smallest up, and any size not
 * passed stays null. NeVorgangsArten uses the three-argument form.
 */
namespace GalmeVio.Framework.General.Attribute
{
    /// <summary>
    /// Attribut beinhaltet Information für Icons der Enumertion
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public class NaIconInformation : System.Attribute
    {
        #region "Felder"
        private string mIcon16x16;
        private string mIcon24x24;
        /// <summary>
        /// Filled only by the three-argument constructor.
        /// </summary>
        private string mIcon72x72;
        #endregion

        #region "Properties"
        public string Icon16x16
        {
            get
            {
                return this.mIcon16x16;
            }
        }

        public string Icon24x24
        {
            get
            {
                return this.mIcon24x24;
            }
        }

        public string Icon72x72
        {
            get
            {
                return this.mIcon72x72;
            }
        }
        #endregion

        #region "Konstruktoren"
        /// <summary>
        /// Sets only the 16x16 name; the two larger ones stay null.
        /// </summary>
        public NaIconInformation(string pIcon16x16)
        {
            this.mIcon16x16 = pIcon16x16;
        }

        /// <summary>
        /// Leaves the 72x72 name null.
        /// </summary>
        public NaIconInformation(string pIcon16x16, string pIcon24x24)
        {
            this.mIcon16x16 = pIcon16x16;
            this.mIcon24x24 = pIcon24x24;
        }

        public NaIconInformation(string pIcon16x16, string pIcon24x24, string pIcon72x72)
        {
            this.mIcon16x16 = pIcon16x16;
            this.mIcon24x24 = pIcon24x24;
            this.mIcon72x72 = pIcon72x72;
        }
        #endregion
    }
}
