/*
 * Element kinds Text, Bild and Button, numbered from zero to two.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente.IconListe
{
    public enum NeElementTypen
    {
        Text = 0,
        Bild = 1,
        Button = 2
    }
}
