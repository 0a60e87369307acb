using System;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.General.Helper
{
    /// <summary>
    /// Hilfsfunktionen für Enums 
    /// </summary>
    public static class NcEnumHelper
    {
        /// <summary>
        /// Ermittlung, ob ein Bit vorhanden ist
        /// </summary>
        /// <param name="input"></param>
        /// <param name="matchTo"></param>
        /// <returns></returns>
        public static bool IsSet(this Enum input, Enum matchTo)
        {
            bool lReturn;
            // True if any bit of matchTo is set in input, so a matchTo of zero always gives false.
            // Negative underlying values make Convert.ToUInt32 throw OverflowException.
            lReturn = (Convert.ToUInt32(input) & Convert.ToUInt32(matchTo)) != 0;

            return lReturn;
        }
    }
}
