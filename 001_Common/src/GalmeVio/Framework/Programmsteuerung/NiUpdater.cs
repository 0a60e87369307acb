/*
 * Contract with one parameterless Update call and no return value.
 */
namespace GalmeVio.Framework.Programmsteuerung
{
    public interface NiUpdater
    {
        void Update();
    }
}
