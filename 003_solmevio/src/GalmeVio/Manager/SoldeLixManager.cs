/*
 * Loads filter plugins from files matching "filter.*.dll" and stores them in NcEnvironment.Filter.
 * It keeps the first instance in mHandle, which the static Handle getter creates on first access.
 */
using System;
using System.Collections;
using GalmeVio.Framework.General;
using GalmeVio.Filter;

namespace GalmeVio.Manager
{
    public class SoldeLixManager : NcManager, NiFilterManager
    {
        private System.Collections.Hashtable _artikel;

        private System.Collections.Hashtable _kunden;

        private System.Collections.Hashtable _versanddaten;

        private System.Collections.Hashtable _bestellungen;

        private static SoldeLixManager mHandle;

        public SoldeLixManager()
        {
            try
            {
                NcEnvironment.StartUpShutDown.StartupLog.AddMessage("Lade Filter...", this);
                if ((mHandle == null))
                {
                    mHandle = this;
                    // Loading happens only for the first instance, so a later construction logs
                    // the startup message but leaves NcEnvironment.Filter unchanged.
                    NcEnvironment.Filter = this.LoadDlls<NiFilter>("filter.*.dll");
                }
            }
            catch (Exception err)
            {
                throw;
            }
        }

        public static SoldeLixManager Handle
        {
            get
            {
                try
                {
                    // If an instance was already built directly, for example by NcModulManager,
                    // that one is returned.
                    if ((mHandle == null))
                    {
                        mHandle = new SoldeLixManager();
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
