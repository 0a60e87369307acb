using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Steuerelement - NcPictureBox
    /// </summary>
    public class NcPictureBox : PictureBox
    {
        #region Konstruktoren

        /// <summary>
        /// Standard - Object Konstruktor
        /// </summary>
        public NcPictureBox()
        {
        }

        /// <summary>
        /// Standard - Container Konstruktor.
        /// </summary>
        /// <param name="pContainer">Container</param>
        public NcPictureBox(IContainer pContainer)
        {
            pContainer.Add(this);
        }

        #endregion
    }
}
