/*
 * The signature matches ErstelleTextKette: one NcTextKette in, nothing returned.
 */
using GalmeVio.Framework.GUI.TextKonfigurator;

namespace GalmeVio.Framework.GUI.Textkonfigurator2
{
    public delegate void LadeTextKette(NcTextKette pTextKette);
}
