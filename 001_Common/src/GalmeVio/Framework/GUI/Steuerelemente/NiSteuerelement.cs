/*
 * Base control contract: a Visible flag with Show, Hide and Invalidate calls.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiSteuerelement
    {
        #region Properties
        bool Visible { get; set; }
        #endregion

        #region Methods
        void Show();
        void Hide();
        void Invalidate();
        #endregion
    }
}
