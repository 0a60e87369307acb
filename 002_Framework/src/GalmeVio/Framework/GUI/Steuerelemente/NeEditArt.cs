/*
 * Edit kinds with explicit values from 10 to 50 in steps of ten.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public enum NeEditArt
    {
        TextKonfigurator = 10,
        AuswahlListe     = 20,
        Custom           = 30,
        Text             = 40,
        Bool             = 50
    }
}
