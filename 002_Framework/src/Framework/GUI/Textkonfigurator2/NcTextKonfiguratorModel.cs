using System.Collections.Generic;
using System.Windows.Forms;
using lib.DatenTypen;
using lib.Nebenlaeufigkeit;
using GalmeVio.Framework.DatenTypen;
using GalmeVio.Framework.GUI.Dialogs;
using GalmeVio.Framework.GUI.FormBasis;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.GUI.TextKonfigurator;
using GalmeVio.Framework.Nebenlaeufigkeit;
using GalmeVio.Framework.Zugriff.NcLog2;
using GalmeVio.Framework.Zugriff.NcObjekte;
using GalmeVio.Framework.Zugriff.NcRepository;
using GalmeVio.Konfiguration.Datasets;
using lib.Log;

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
