/*
 * Offers a global startup call and an updater typed only as object.
 */
namespace GalmeVio.Manager
{
    using GalmeVio.Framework.Programmsteuerung;

    public interface NiGlobalManager
    {
        object Updater { get; }

        void GlobalStartUp();
    }
}
