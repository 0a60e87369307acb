/*
 * A contract with one member, Load, which returns an untyped object.
 */
namespace GalmeVio.Framework.Programmsteuerung
{
    public interface NiLoader
    {
        object Load();
    }
}
