using Framework.General;
using Framework.General.ExceptionHandling;
using Framework.General.Misc;
using GalmeVio.Common.Interfaces;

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
