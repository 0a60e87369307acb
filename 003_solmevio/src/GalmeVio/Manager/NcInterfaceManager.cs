/*
 * Loads interface plugins from files matching "interface.*.dll" through the inherited LoadDlls and
 * publishes them in NcEnvironment.Interface. Only the first instance is kept in mHandle, but every
 * construction loads again.
 */
using System;
using GalmeVio.Framework.General;
using GalmeVio.Interface;

namespace GalmeVio.Manager
{
    public class NcInterfaceManager : NcManager, NiInterfaceManager
    {
        private static NiInterfaceManager mHandle;
        public NcInterfaceManager()
        {
            try
            {
                NcEnvironment.StartUpShutDown.StartupLog.AddMessage("Lade Schnittstellen...", this);
                if ((mHandle == null))
                {
                    mHandle = this;
                }
                // Runs on every construction, not only the first, so each new instance replaces
                // the collection stored in NcEnvironment.Interface.
                NcEnvironment.Interface = this.LoadDlls<NiInterface>("interface.*.dll");
            }
            catch (Exception err)
            {
                throw;
            }
        }

        public static NiInterfaceManager Handle
        {
            get
            {
                try
                {
                    if ((mHandle == null))
                    {
                        mHandle = new NcInterfaceManager();
                    }
                    return mHandle;
                }
                catch (Exception err)
                {

                    throw;
                }
            }
        }
    }
}
