using Framework.General;

namespace GalmeVio.Manager
{
   public abstract class NcManager
   {
      #region CTOR

      protected NcManager()
      {
         
      }

      #endregion
   }
}
