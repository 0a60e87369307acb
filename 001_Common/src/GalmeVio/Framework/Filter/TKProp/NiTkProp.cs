/*
 * TOsKonfigurieren receives the transfer objects as a plain object.
 */
namespace GalmeVio.Framework.Filter.TKProp
{
    public interface NiTkProp
    {
        #region Methods
        void TOsKonfigurieren(object pTOs);
        #endregion
    }
}
