namespace GalmeVio.Framework.General.Attribute
{

    /// <summary>
    /// Attribut bestimmt die Bezeichnung einer Eigenschaft im GIFO
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    public class NaInnerToInformation : System.Attribute
    {
        
        /// <summary>
        /// Set once in the constructor; AttributeUsage allows only properties, so enum members
        /// cannot carry it.
        /// </summary>
        private string mAngezeigterName;

        public string AngezeigterName
        {
            get
            {
                return this.mAngezeigterName;
            }
        }

        /// <summary>
        /// Konstruktor von NaInnerToInformation
        /// </summary>
        /// <param name="pAngezeigterName">angezeigter Name</param>
        public NaInnerToInformation(string pAngezeigterName)
        {
            this.mAngezeigterName = pAngezeigterName;
        }
    }
}
