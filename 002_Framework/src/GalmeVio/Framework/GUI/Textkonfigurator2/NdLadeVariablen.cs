/*
 * A callback that takes a List<string> pTkListe and returns nothing.
 */
using System.Collections.Generic;

namespace GalmeVio.Framework.GUI.Textkonfigurator2
{
    public delegate void LadeVariablen(List<string> pTkListe);
}
