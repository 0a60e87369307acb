/*
 * Variable kinds: Sonstiges is zero, which is the enum's default value, and Double is one.
 */
using System;

namespace GalmeVio.Framework.GUI.TextKonfigurator
{
    public enum NeVariablenArt
    {
        Sonstiges = 0,
        Double = 1
    }
}
