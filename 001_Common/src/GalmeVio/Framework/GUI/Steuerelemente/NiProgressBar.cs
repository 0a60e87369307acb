/*
 * Progress bar item with integer minimum, maximum, step and value; New overloads set the value
 * alone or with step, range, or both.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiProgressBar : NiItemObject, NiSteuerelement
    {
        #region Properties
        int Minimum { get; set; }
        int Maximum { get; set; }
        int Step { get; set; }
        int Value { get; set; }
        #endregion

        #region Methods
        NiProgressBar New();
        NiProgressBar New(int value);
        NiProgressBar New(int value, int step);
        NiProgressBar New(int value, int minimum, int maximum);
        NiProgressBar New(int value, int step, int minimum, int maximum);
        #endregion
    }
}
