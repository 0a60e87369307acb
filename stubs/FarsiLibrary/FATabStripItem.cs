// Stand-in für FarsiLibrary.Win (FATabStrip von FarsiLibrary), das keine Registry anbietet.
// Gebaut auf WinForms: ein Tab ist ein Panel, das der FATabStrip nur zeigt, solange es gewählt ist.
using System;
using System.Windows.Forms;

namespace FarsiLibrary.Win
{
    /// <summary>
    /// Ein Tab eines <see cref="FATabStrip"/>: ein Panel mit einer Beschriftung für den Tabkopf.
    /// </summary>
    public class FATabStripItem : Panel
    {
        private readonly String mCaption;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="pCaption">Beschriftung des Tabkopfs</param>
        /// <param name="pDisplayControl">Control, das das Tab füllen soll (oder null)</param>
        public FATabStripItem(String pCaption, Control pDisplayControl)
        {
            mCaption = pCaption;

            if (pDisplayControl != null)
            {
                pDisplayControl.Dock = DockStyle.Fill;
                Controls.Add(pDisplayControl);
            }
        }

        /// <summary>
        /// Beschriftung des Tabkopfs
        /// </summary>
        public String Caption
        {
            get { return mCaption; }
        }
    }
}
