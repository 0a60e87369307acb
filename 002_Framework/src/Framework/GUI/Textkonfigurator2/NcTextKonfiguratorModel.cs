/*
 * Holds the text chain and a text-only flag for the configurator, and passes changes on through
 * two events whose handlers are kept in private delegate fields. Assigning TextKette stores the
 * chain and at once calls the mLadeTextKetteEvent handlers with it. That call is how a view
 * subscribed to this model refills its editor. NurTextErzeugen is a plain flag that starts false.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.GUI.TextKonfigurator;

namespace GalmeVio.Framework.GUI.Textkonfigurator2
{
    public delegate void LadeVariablen(List<string> pTkListe);
    public delegate void LadeTextKette(NcTextKette pTextKette);
    public class NcTextKonfiguratorModel
    {
        #region Properties
        private bool mNurTextErzeugen;
        public bool NurTextErzeugen
        {
            get { return mNurTextErzeugen; }
            set { mNurTextErzeugen = value; }
        }

        private NcTextKette mTextKette;
        public NcTextKette TextKette
        {
            get { return mTextKette; }
            set
            {
                mTextKette = value;
                // With no subscriber attached, the assignment only stores the chain.
                if (mLadeTextKette != null)
                {
                    mLadeTextKette(mTextKette);
                }
            }
        }

        private LadeVariablen mLadeVariablen;
        public event LadeVariablen mLadeVariablenEvent
        {
            add { mLadeVariablen += value; }
            remove { mLadeVariablen -= value; }
        }

        private LadeTextKette mLadeTextKette;
        public event LadeTextKette mLadeTextKetteEvent
        {
            add { mLadeTextKette += value; }
            remove { mLadeTextKette -= value; }
        }
        #endregion

        #region Konstruktor
        public NcTextKonfiguratorModel()
        {
           mNurTextErzeugen = false;
        }
        #endregion
    }
}
