/*
 * Exception for an app setting that cannot be found, derived from NexDBException.
 */
namespace GalmeVio.Framework.General.Exceptions
{
    public class NexAppSettingNichtGefunden : NexDBException
    {
        #region Konstruktoren

        public NexAppSettingNichtGefunden(string pMessage) : base(pMessage)
        {
        }

        /// <summary>
        /// Without a message, this supplies a fixed German text saying the AppSetting was not
        /// found.
        /// </summary>
        public NexAppSettingNichtGefunden()
            : base("AppSetting wurde nicht gefunden!")
        {            
        }

        #endregion // Konstruktoren
    }
}
