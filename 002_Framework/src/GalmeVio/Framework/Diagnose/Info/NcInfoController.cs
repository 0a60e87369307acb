/*
 * Keeps one shared instance that wires an info model to its view. Modules add key-value info
 * through it, and showing the info first refreshes the model's system data and then opens the view
 * over the given parent window.
 */
using System.Collections.Generic;

using GalmeVio.Common.Framework;
using System.Windows.Forms;

namespace GalmeVio.Framework.Diagnose.Info
{
    public class NcInfoController : NiSystemInfo
    {
        #region NiSystemInfo Members

        NcInfoModel mModel;
        NcInfoView mView;

        static NcInfoController mHandle;
        static public NcInfoController Handle
        {
            get
            {
                if (mHandle == null)
                {
                    mHandle = new NcInfoController();
                }

                return mHandle;
            }
        }
        NcInfoController()
        {
            mModel = new NcInfoModel();

            mView = new NcInfoView(mModel);
            // Subscribed only once, since the constructor runs only when Handle first finds no
            // instance.
            mView.LogEmailSendenEvent += new NcInfoView.NdLogEmailSenden(mModel.LogEmailversenden);
        }

        public void ZeigeSystemInfo(IWin32Window pParentWindow)
        {
            mModel.SystemInfoAbrufen();
            mView.ShowDialog(pParentWindow);
        }

        public void ModulInfoHinzufuegen(string pModulName, Dictionary<string, string> pInfos)
        {
            mModel.ModulInfoHinzufuegen(pModulName, pInfos);
        }

        #endregion
    }
}
