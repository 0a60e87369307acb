/*
 * A screen with only Show and Close, each taking no arguments.
 */
namespace GalmeVio.Framework.Programmsteuerung.StartupShutdown
{
    public interface NiSplashScreen
    {
        void Show();
        void Close();
    }
}
