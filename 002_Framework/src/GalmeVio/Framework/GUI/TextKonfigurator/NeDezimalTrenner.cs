using System;

namespace GalmeVio.Framework.GUI.TextKonfigurator
{
    ///<summary>
    ///Enum für hinterlegte Dezimaltrenner
    ///</summary>
    public enum NeDezimalTrenner
    {
        /// <summary>
        /// Punkt is zero, so any unset field of this type defaults to the point separator.
        /// </summary>
        Punkt = 0,
        Komma = 1
    }
}
