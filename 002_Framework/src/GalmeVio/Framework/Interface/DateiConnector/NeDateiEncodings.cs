/*
 * Three file encodings numbered from zero to two, each with a NaFeldInformation label; UTF8 is
 * zero, the enum's default.
 */
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Framework.Interface.DateiConnector
{
    public enum NeDateiEncodings
    {
        [NaFeldInformation("UTF-8")]
        UTF8 = 0,
        [NaFeldInformation("ASCII")]
        ASCII = 1,
        [NaFeldInformation("ANSI")]
        ANSI = 2
    }
}
