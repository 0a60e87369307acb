/*
 * Three menu styles valued 0 to 2; Tree and Erweitert are aliases sharing values 0 and 1.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public enum NeMenueStyle
    {
        Baumansicht = 0,
        Lexware = 1,
        Toolbar = 2,

        // Baumansicht (Standard des NcAdvancedMenue)
        Tree = Baumansicht,
        // Lexware-Stil
        Erweitert = Lexware
    }
}
