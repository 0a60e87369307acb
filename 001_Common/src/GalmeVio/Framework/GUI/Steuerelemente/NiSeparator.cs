/*
 * Separator item whose only own member is a parameterless New factory.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiSeparator : NiItemObject, NiSteuerelement
    {
        #region Methods 
        NiSeparator New();
        #endregion
    }
}
