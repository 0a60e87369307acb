namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public enum NeMenueStyle
    {
        Baumansicht = 0,
        Lexware = 1
    }
}
