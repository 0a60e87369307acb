namespace GalmeVio.Framework.General.Helper
{
    /// <summary>
    /// Gibt an ob und wo ein Icon angezeigt werden soll.
    /// </summary>
    public enum NeIconGroessen
    {
        /// <summary>
        /// Member names give the icon size in pixels, such as 24 by 24; the numeric values are not
        /// sizes.
        /// </summary>
        Groesse16x16 = 0,
        Groesse24x24 = 1,
        Groesse72x72 = 2
    }
}
