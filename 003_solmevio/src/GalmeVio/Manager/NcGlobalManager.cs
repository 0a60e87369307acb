/*
 * Builds the process-wide global manager: the first instance checks the license key, calls the
 * shutdown routine if that check fails, creates an updater and runs the update check through
 * GlobalStartUp. The static Handle getter creates this instance on first access. Any later
 * construction returns early, so that object keeps an empty hashtable and a null updater. Errors
 * thrown by the update are logged and do not abort construction.
 */
using System;
using GalmeVio.Framework.Programmsteuerung;
using GalmeVio.Framework.Programmsteuerung.Update;
using GalmeVio.Framework.General;

namespace GalmeVio.Manager
{
    public class NcGlobalManager : NcManager, NiGlobalManager
    {
        /// <summary>
        /// First constructed instance; it is assigned before the license check and updater
        /// creation, so a Handle access made during that startup returns this object instead of
        /// building another.
        /// </summary>
        private static NcGlobalManager mHandle;
        /// <summary>der interne NcUpdateManager
        /// </summary>        
        private NiUpdater mUpdater;
        /// <summary>
        /// GlobalStartUp calls Update only while this is true; the constructor sets it to true
        /// before any other step.
        /// </summary>
        private bool mEnableUpdates;

        public static bool DEBUG;

        #region Modul-Verwaltung
        private object _modulAutomatisierung = null;

        private System.Collections.Hashtable _programmsteuerungen;
        #endregion


        public NcGlobalManager()
        {
            _programmsteuerungen = new System.Collections.Hashtable();
            mEnableUpdates = true;

            try
            {
                // A second instance stops here, so its mUpdater stays null and GlobalStartUp on it
                // does nothing.
                if ((mHandle != null))
                {
                    return;
                }
                else
                {
                    mHandle = this;

                    NcEnvironment.StartUpShutDown.StartupLog.AddMessage("Prüfe Lizenz...", this);
                    if (!NcEnvironment.Rechteverwaltung.PruefeLizenzSchluessel())
                    { NcEnvironment.StartUpShutDown.Shutdown(); }
                    NcEnvironment.StartUpShutDown.StartupLog.AddMessage("Prüfe auf Updates...", this);
                    mUpdater = new NcUpdater();
                    
                    // Runs after mUpdater is assigned; with a null updater the update step would
                    // be skipped.
                    GlobalStartUp();
                }

            }
            catch (Exception err)
            {
                throw;
            }
        }

        /// <summary>Startabfrage für Updates</summary> 
        public void GlobalStartUp()  
        {
            try
            {
                try
                {
                    // The inner catch writes only the message of an update error to the ErrorLog,
                    // so construction goes on; the outer catch rethrows anything else, such as a
                    // failure while logging.
                    if (mUpdater != null && mUpdater != null && this.mEnableUpdates) { mUpdater.Update(); }
                }
                catch (Exception err)
                {
                    NcEnvironment.ErrorLog.AddMessage(string.Format("Während des Updates ist ein Fehler aufgetreten! {0}", err.Message), this);
                }
            }
            catch (Exception err)
            {
                throw;
            }
        }

        /// <summary>getter von mHandle
        /// </summary>
        /// <returns>NcGlobalManager</returns>
        public static NcGlobalManager Handle
        {
            get
            {
                try
                {
                    // If the constructor was already called directly, mHandle is set and no new
                    // instance is built.
                    if ((mHandle == null))
                    {
                        mHandle = new NcGlobalManager();
                    }
                    return mHandle;
                }
                catch (Exception err)
                {
                    throw;
                }
            }
        }



        #region Getters

        /// <summary>Getter von mUpdater
        /// </summary>
        ///	<returns>UpdateManager</returns>
        public object Updater
        {
            get
            {
                try
                {
                    // Returned as object, so callers must cast to NiUpdater; it is null on any
                    // instance that returned early from the constructor.
                    return this.mUpdater;
                }
                catch (Exception err)
                {
                    throw;
                }
            }
        }

        #endregion
    }
}
