/*
 * A callback that takes an RTF string, a string list and an int pTextbegrenzung.
 */
using System.Collections.Generic;

namespace GalmeVio.Framework.GUI.Textkonfigurator2
{
    public delegate void EinstellungenLaden(string pRtfText, List<string> pTkListe, int pTextbegrenzung);
}
