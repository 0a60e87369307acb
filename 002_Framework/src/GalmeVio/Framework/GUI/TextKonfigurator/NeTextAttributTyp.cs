/*
 * Text attribute kinds; Fest is an alias of Text, so both equal zero.
 */
namespace GalmeVio.Framework.GUI.TextKonfigurator
{
    public enum NeTextAttributTyp
    {
        Text = 0,
        Variable = 1,
        Fest = Text
    }
}
