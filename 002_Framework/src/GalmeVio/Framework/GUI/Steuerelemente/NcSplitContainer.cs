using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Steuerelement - NcSplitContainer, der auf Wunsch ein festes Teilungsverhältnis hält
    /// </summary>
    public class NcSplitContainer : SplitContainer
    {
        #region Enumerationen

        /// <summary>
        /// Teilungsverhältnis von Panel1 zu Panel2
        /// </summary>
        public enum NeSplitterVerhaeltnis
        {
            /// <summary>
            /// Panel1 zwei Drittel, Panel2 ein Drittel
            /// </summary>
            ZweiDrittelEinDrittel = 10,
        }

        #endregion

        #region Felder

        private NeSplitterVerhaeltnis mSplitterVerhaeltnis = NeSplitterVerhaeltnis.ZweiDrittelEinDrittel;
        private bool mSplitterVerhaeltnisVerwenden;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Das Teilungsverhältnis, das gehalten wird, wenn SplitterVerhaeltnisVerwenden gesetzt ist
        /// </summary>
        [Category("GalmeVio")]
        [DefaultValue(NeSplitterVerhaeltnis.ZweiDrittelEinDrittel)]
        [Browsable(true)]
        [Description("Legt das Teilungsverhältnis fest.")]
        public NeSplitterVerhaeltnis SplitterVerhaeltnis
        {
            get { return mSplitterVerhaeltnis; }
            set
            {
                mSplitterVerhaeltnis = value;
                SplitterVerhaeltnisAnwenden();
            }
        }

        /// <summary>
        /// Legt fest, ob der Splitter bei Größenänderung das Teilungsverhältnis hält
        /// </summary>
        [Category("GalmeVio")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Legt fest, ob das Teilungsverhältnis bei Größenänderung gehalten wird.")]
        public bool SplitterVerhaeltnisVerwenden
        {
            get { return mSplitterVerhaeltnisVerwenden; }
            set
            {
                mSplitterVerhaeltnisVerwenden = value;
                SplitterVerhaeltnisAnwenden();
            }
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Standard - Object Konstruktor
        /// </summary>
        public NcSplitContainer()
        {
        }

        /// <summary>
        /// Standard - Container Konstruktor.
        /// </summary>
        /// <param name="pContainer">Container</param>
        public NcSplitContainer(IContainer pContainer)
        {
            pContainer.Add(this);
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Hält nach einer Größenänderung das Teilungsverhältnis
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SplitterVerhaeltnisAnwenden();
        }

        /// <summary>
        /// Setzt den Splitter gemäß Teilungsverhältnis, sofern dieses verwendet wird
        /// </summary>
        private void SplitterVerhaeltnisAnwenden()
        {
            if (!mSplitterVerhaeltnisVerwenden)
            {
                return;
            }

            int lGesamt = Orientation == Orientation.Horizontal ? Height : Width;
            int lMaximum = lGesamt - Panel2MinSize - SplitterWidth;
            if (lMaximum < Panel1MinSize)
            {
                return;
            }

            int lAbstand = 0;
            switch (mSplitterVerhaeltnis)
            {
                case NeSplitterVerhaeltnis.ZweiDrittelEinDrittel:
                    lAbstand = (lGesamt - SplitterWidth) * 2 / 3;
                    break;
            }

            SplitterDistance = Math.Max(Panel1MinSize, Math.Min(lAbstand, lMaximum));
        }

        #endregion
    }
}
