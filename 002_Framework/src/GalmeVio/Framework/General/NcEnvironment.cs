/*
 * Provides the program's single static access point to its global services: directory and server
 * paths, loggers, settings stores, rights management, thread pool, system info, GUI menu and
 * design objects, interface and filter lists, automation, transfer history, email accounts and
 * program settings. Most getters create their object on first read and cache it in a private
 * static field, so every later caller shares that instance. ThreadPool fetches its handle again on
 * each read, and Interface and Filter return only what a caller has assigned. Every accessor wraps
 * its work in try/catch, reports any exception and then returns null (getters) or leaves the field
 * unchanged (setters). The file-based loggers and TempVerzeichnis build their paths from
 * ProgrammVerzeichnis, and the first read of AppSettings also initializes AppData.
 */
namespace GalmeVio.Framework.General
{
    using System;
    using System.IO;

    using GalmeVio.Common.Framework;
    using GalmeVio.Common.Framework.Konfiguratoren;
    using GalmeVio.Filter;
    using GalmeVio.Framework.Diagnose.Info;
    using GalmeVio.Framework.Diagnose.Logging;
    using GalmeVio.Framework.Einstellungen;
    using GalmeVio.Framework.Filter;
    using GalmeVio.Framework.Filter.Automatisierung;
    using GalmeVio.Framework.Filter.TransferHistorie;
    using GalmeVio.Framework.General.Speicher;
    using GalmeVio.Framework.General.Threading;
    using GalmeVio.Framework.GUI.Design;
    using GalmeVio.Framework.GUI.Steuerelemente;
    using GalmeVio.Framework.Konfiguratoren.EmailKonfigurator;
    using GalmeVio.Framework.Programmsteuerung.Rechteverwaltung;
    using GalmeVio.Framework.Programmsteuerung.StartupShutdown;
    using GalmeVio.Interface;

    using global::Framework.General;
    using System.Windows.Forms;

    /// <summary>
    /// Zentrale Programmumgebung mit den globalen Diensten
    /// </summary>
    public class NcEnvironment
    {
        /// <summary>
        /// proxy
        /// </summary>
        private static NiProxy mProxy;

        /// <summary>
        /// Freundlicher Log
        /// </summary>
        private static NcLogger mFriendlyLog;

        /// <summary>
        /// Fehler Log
        /// </summary>
        private static NcLogger mErrorLog;

        /// <summary>
        /// Log Schnittstelle
        /// </summary>
        private static Diagnose.Logging.NiLogger mLog;

        /// <summary>
        /// Fehler-Trace-Log 
        /// </summary>
        private static NcLogger mErrorTrace;

        /// <summary>
        /// LowLevelSettings-Konstante 
        /// </summary>
        private static NiAppSettings mAppSettings;

        /// <summary>
        /// LowLevelSettings-Konstante 
        /// </summary>
        private static NiAppData mAppData;

        /// <summary>
        /// Dokumentation der Startup
        /// </summary>
        private static NcStartupShutdown mStartUpShutDown;

        /// <summary>
        /// Rechteverwaltung
        /// </summary>
        private static NiRechteverwaltung mRechteverwaltung;

        /// <summary>
        /// Threadpool
        /// </summary>
        private static NcThreadPool mThreadPool;

        /// <summary>
        /// Systeminfos
        /// </summary>
        private static NiSystemInfo mSystemInfo;

        #region GUI-Elemente

        /// <summary>
        /// Hauptmenue
        /// </summary>
        private static NiMenue mHauptMenue;

        /// <summary>
        /// Menüleiste
        /// </summary>
        private static NiMenueleiste mMenueleiste;

        /// <summary>
        /// designobjekt
        /// </summary>
        private static NiGUIDesgin mDesign;

        /// <summary>
        /// Einstellungen Designobjekt
        /// </summary>
        private static NiGUIDesgin mEinstellungenDesign;

        #endregion GUI-Elemente

        /// <summary>
        /// Schnittstellenelemente
        /// </summary>
        private static NcEventList<NiInterfaceItem> mInterfaceItems;

        /// <summary>
        /// Programm Schnittstellen
        /// </summary>
        private static NcEventList<NiInterface> mInterface;

        /// <summary>
        /// Filter Objekt
        /// </summary>
        private static NcEventList<NiFilter> mFilter;

        /// <summary>
        /// Automatisierung
        /// </summary>
        private static NiAutomatisierung mAutomatisierungsController;

        /// <summary>
        /// Programm Transfer Historie
        /// </summary>
        private static NiTransferHistorie mTransferHistorie;

        /// <summary>
        /// Email Konten
        /// </summary>
        private static NiEmailKonten mEmailKonten;

        /// <summary>
        /// Einstellungen
        /// </summary>
        private static NcPropEinstellungen mProgrammEinstellungen;

        /// <summary>
        /// Initializes a new instance of the NcEnvironment class.
        /// </summary>
        private NcEnvironment()
        {
        }

        /// <summary>
        /// Gets Programmverzeichnis
        /// 
        /// Gibt das Verzeichnis des Programms zurück
        /// </summary>
        public static string ProgrammVerzeichnis
        {
            // Recomputed on every read and never cached: takes the folder of the running
            // executable and appends the platform directory separator, so callers can attach a
            // file name by plain concatenation. For example, an executable at C:\Prog\app.exe
            // yields "C:\Prog" from GetDirectoryName and then "C:\Prog\" here.
            get
            {
                string ret = null;

                try
                {
                    var progPfad = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
                    ret = String.Format("{0}{1}", progPfad, Path.DirectorySeparatorChar);
                }
                catch (Exception exp)
                {
                    // On any failure ret keeps its initial null and that null is returned, so the
                    // temp path and the file loggers built on this value receive null as well.
                    Log.WriteExceptionToLog("Get::ProgrammVerzeichnis::ProgrammVerzeichnis", exp);
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets Temp Verzeichnis
        /// 
        /// Gibt das Tempverzeichnis zurück
        /// </summary>
        public static string TempVerzeichnis
        {
            // Recomputed on every read; only the path is built, and the folder itself is not
            // created here.
            get
            {
                string ret = null;

                try
                {
                    // Path.Combine inserts no extra separator because ProgrammVerzeichnis already
                    // ends with one, and the result has no trailing separator: "C:\Prog\" becomes
                    // "C:\Prog\temp". If ProgrammVerzeichnis returned null, Path.Combine throws
                    // ArgumentNullException, which the catch below logs before null is returned.
                    ret = Path.Combine(ProgrammVerzeichnis, "temp");
                }
                catch (Exception exp)
                {
                    Log.WriteExceptionToLog("Get::TempVerzeichnis", exp);
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets Rechte Server Pfad
        /// 
        /// Gibt den RechteServerPfad zurück.
        /// </summary>
        public static string RechteServerPfad
        {
            get
            {
                string ret = null;

                try
                {
                    // Reads the "RechteServerPfad" key from the application configuration's
                    // appSettings section. When the key is absent the indexer yields null and the
                    // ?? operator substitutes the built-in default address, so a missing entry
                    // never produces null. Only an exception from the configuration system leaves
                    // ret null.
                    ret = System.Configuration.ConfigurationManager.AppSettings["RechteServerPfad"] ?? "https://www.primary-server.example/rechteverwaltung.php";
                }
                catch (Exception exp)
                {
                    Log.WriteExceptionToLog("Get::RechteServerPfad", exp);
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets Backup Rechte Server Pfad
        /// 
        /// Gibt den BackupRechteServerPfad zurück.
        /// </summary>
        public static string BackupRechteServerPfad
        {
            get
            {
                string ret = null;

                try
                {
                    // Fixed address with no configuration lookup, so unlike RechteServerPfad it
                    // cannot be overridden through appSettings.
                    ret = "https://backup-server.example/dataprovider.php";
                }
                catch (Exception exp)
                {
                    Log.WriteExceptionToLog("Get::BackupRechteServerPfad", exp);
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets Datei Server Pfad
        /// 
        /// Gibt den DateiServerPfad zurück.
        /// </summary>
        public static string DateiServerPfad
        {
            get
            {
                string ret = null;

                try
                {
                    // Fixed address, not read from configuration; its backup counterpart is
                    // BackupDateiServerPfad.
                    ret = "https://www.primary-server.example/updates/produkt2";
                }
                catch (Exception exp)
                {
                    Log.WriteExceptionToLog("Get::DateiServerPfad", exp);
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets Backup Datei Server Pfad
        /// 
        /// Gibt den BackupDateiServerPfad zurück.
        /// </summary>
        public static string BackupDateiServerPfad
        {
            get
            {
                string ret = null;

                try
                {
                    // Fixed backup address for file downloads, likewise not configurable.
                    ret = "https://backup-server.example/updates/produkt2";
                }
                catch (Exception exp)
                {
                    Log.WriteExceptionToLog("Get::BackupDateiServerPfad", exp);
                }

                return ret;
            }
        }

        /// <summary>
        /// Gets proxy
        /// 
        /// Gibt den proxy zurück oder setzt den proxy.
        /// </summary>
        public static NiProxy Proxy
        {
            get
            {
                try
                {
                    // Creates an NcProxy on first read. Because the setter stores any value
                    // including null, assigning null causes the next read to create a fresh
                    // NcProxy.
                    if (mProxy == null)
                    {
                        mProxy = new NcProxy();
                    }

                    return mProxy;
                }
                catch (Exception exp)
                {
                    Log.WriteExceptionToLog("Get::Proxy", exp);
                }

                return null;
            }

            set
            {
                try
                {
                    // Replaces the shared proxy for every later reader of Proxy; an object
                    // supplied here is returned as-is without being wrapped.
                    mProxy = value;
                }
                catch (Exception exp)
                {
                    Log.WriteExceptionToLog("Set::Proxy", exp);
                }
            }
        }

        /// <summary>
        /// Gets Freundlicher Log 
        /// 
        /// Gibt den FreundlicherLog zurück
        /// </summary>
        public static NcLogger FriendlyLog
        {
            get
            {
                try
                {
                    // Builds the file path by direct concatenation, relying on the trailing
                    // separator from ProgrammVerzeichnis: "C:\Prog\" gives "C:\Prog\friendly.log".
                    // If ProgrammVerzeichnis is null, string.Format inserts an empty string and
                    // the path becomes just "friendly.log".
                    if (mFriendlyLog == null)
                    {
                        mFriendlyLog = new NcLogger(string.Format("{0}friendly.log", ProgrammVerzeichnis));
                    }

                    return mFriendlyLog;
                }
                catch (Exception ex)
                {
                    // Failures while creating the friendly log are reported to ErrorLog, not to
                    // Log.
                    ErrorLog.WriteExceptionToLog("FriendlyLog::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Fehler Log 
        /// 
        /// Gibt den FehlerLog zurück
        /// </summary>
        public static NcLogger ErrorLog
        {
            get
            {
                try
                {
                    if (mErrorLog == null)
                    {
                        // Same path rule as FriendlyLog, giving the program folder followed by
                        // "error.log".
                        mErrorLog = new NcLogger(string.Format("{0}error.log", ProgrammVerzeichnis));
                    }

                    return mErrorLog;
                }
                catch (Exception ex)
                {
                    // Failures go to Log rather than to ErrorLog itself, so a failing ErrorLog
                    // does not re-enter its own getter.
                    Log.WriteExceptionToLog("ErrorLog::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets  Log 
        /// 
        /// Gibt den Log zurück
        /// </summary>
        public static Diagnose.Logging.NiLogger Log
        {
            get
            {
                try
                {
                    if (mLog == null)
                    {
                        // Uses the parameterless logger from Diagnose.Logging, a different class
                        // from the path-based NcLogger behind FriendlyLog, ErrorLog and
                        // ErrorTrace.
                        mLog = new Diagnose.Logging.NcLogger();
                    }

                    return mLog;
                }
                catch (Exception ex)
                {
                    // Log cannot report its own failure through itself, so the exception text goes
                    // to System.Diagnostics.Trace and the getter falls through to return null.
                    System.Diagnostics.Trace.WriteLine(string.Format("Log::Get {0}", ex));
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Fehler-Trace-Log 
        /// 
        /// Gibt den FehlerTraceLog zurück
        /// </summary>
        public static NcLogger ErrorTrace
        {
            get
            {
                try
                {
                    if (mErrorTrace == null)
                    {
                        // Same path rule as the other file loggers, giving the program folder
                        // followed by "ErrorTrace.log"; creation failures are reported to
                        // ErrorLog.
                        mErrorTrace = new NcLogger(string.Format("{0}ErrorTrace.log", ProgrammVerzeichnis));
                    }

                    return mErrorTrace;
                }
                catch (Exception ex)
                {
                    ErrorLog.WriteExceptionToLog("ErrorTrace::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets LowLevelSettings-Konstante 
        /// 
        /// Gibt die AppSettings zurück
        /// </summary>
        public static NiAppSettings AppSettings
        {
            get
            {
                try
                {
                    if (mAppSettings == null)
                    {
                        // Caches the shared Instance of the SQL Compact interface controller,
                        // which is the object that serves as the application settings.
                        mAppSettings = NcSQLCompactServerInterfaceController.Instance;

                        // Reads AppData only to trigger its lazy initialization, and the ToString
                        // result is discarded. Because this sits inside the null check, it runs
                        // only on a read that finds mAppSettings empty, so AppData is set up
                        // together with the first settings access.
                        AppData.ToString();
                    }

                    return mAppSettings;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("AppSettings::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets LowLevelSettings-Konstante 
        /// 
        /// Gibt die AppData zurück
        /// </summary>
        public static NiAppData AppData
        {
            get
            {
                try
                {
                    if (mAppData == null)
                    {
                        // Caches the controller's shared Instance. Besides direct reads, this is
                        // also reached from the first AppSettings read.
                        mAppData = NcAppDataController.Instance;
                    }

                    return mAppData;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("AppData::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Dokumentation der Startup 
        /// 
        /// Gibt den StartUpShutDown zurück
        /// </summary>
        public static NcStartupShutdown StartUpShutDown
        {
            get
            {
                try
                {
                    if (mStartUpShutDown == null)
                    {
                        // There is no setter, so once creation succeeds the same NcStartupShutdown
                        // object is returned for the rest of the run.
                        mStartUpShutDown = new NcStartupShutdown();
                    }

                    return mStartUpShutDown;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("StartUpShutDown::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Rechteverwaltung 
        /// 
        /// Gibt die RechteVerwaltung zurück
        /// </summary>
        public static NiRechteverwaltung Rechteverwaltung
        {
            get
            {
                try
                {
                    if (mRechteverwaltung == null)
                    {
                        // Takes NcRechteverwaltung.Handle once and then keeps returning the cached
                        // field, so if Handle later returns a different object, this property will
                        // not reflect it.
                        mRechteverwaltung = NcRechteverwaltung.Handle;
                    }

                    return mRechteverwaltung;
                }
                catch (Exception exp)
                {
                    Log.WriteExceptionToLog("Rechteverwaltung::Get", exp);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Threadpool 
        /// 
        /// Gibt den ThreadPool zurück
        /// </summary>
        public static NcThreadPool ThreadPool
        {
            get
            {
                try
                {
                    // No null check: every read fetches NcThreadPool.Handle again and overwrites
                    // mThreadPool, so the field holds only the value from the most recent read.
                    return mThreadPool = NcThreadPool.Handle;
                }
                catch (Exception exp)
                {
                    Log.WriteExceptionToLog("Threadpool::Get", exp);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Systeminfos 
        /// 
        /// Gibt die SystemInfo zurück
        /// </summary>
        public static NiSystemInfo SystemInfo
        {
            get
            {
                try
                {
                    if (mSystemInfo == null)
                    {
                        // On the first read the handle is assigned and returned in one step; later
                        // reads skip this branch and return the cached field.
                        return mSystemInfo = NcInfoController.Handle;
                    }

                    return mSystemInfo;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("SystemInfo::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Hauptmenue 
        /// 
        /// Gibt das Hauptmenu zurück
        /// </summary>
        public static NiMenue HauptMenue
        {
            get
            {
                try
                {
                    if (mHauptMenue == null)
                    {
                        // The main menu is created as NcAdvancedMenue but exposed only through the
                        // NiMenue interface.
                        mHauptMenue = new NcAdvancedMenue();
                    }

                    return mHauptMenue;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("HauptMenue::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Menüleiste 
        /// 
        /// Gibt die Menuleiste zurück
        /// </summary>
        public static NiMenueleiste Menueleiste
        {
            get
            {
                try
                {
                    if (mMenueleiste == null)
                    {
                        // Created on first read; there is no setter, so the menu bar object stays
                        // the same for the rest of the run.
                        mMenueleiste = new NcMenueleiste();
                    }

                    return mMenueleiste;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("Menueleiste::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets designobjekt 
        /// 
        /// Gibt die Design zurück
        /// </summary>
        public static NiGUIDesgin Design
        {
            get
            {
                try
                {
                    if (mDesign == null)
                    {
                        // Design and EinstellungenDesign each create their own NcGUIDesign, so
                        // they are two separate objects of the same class.
                        mDesign = new NcGUIDesign();
                    }

                    return mDesign;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("Design::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Einstellungen Designobjekt 
        /// 
        /// Gibt die Einstellungen Design zurück
        /// </summary>
        public static NiGUIDesgin EinstellungenDesign
        {
            get
            {
                try
                {
                    if (mEinstellungenDesign == null)
                    {
                        // Separate instance from Design; the settings screens get their own design
                        // object here.
                        mEinstellungenDesign = new NcGUIDesign();
                    }

                    return mEinstellungenDesign;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("EinstellungenDesign::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Programm Schnittstellen 
        /// 
        /// Gibt die Interface zurück oder setzt sie
        /// </summary>
        public static NcEventList<NiInterface> Interface
        {
            get
            {
                try
                {
                    // There is no lazy creation: this returns null until a caller assigns a list
                    // through the setter.
                    return mInterface;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("Interface::Get", ex);
                }

                return null;
            }

            set
            {
                try
                {
                    // Replaces the whole list reference; code that captured the previous list
                    // keeps referring to the old object.
                    mInterface = value;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("Interface::Set", ex);
                }
            }
        }

        /// <summary>
        /// Gets Schnittstellenelemente 
        /// 
        /// Gibt die InterfaceItems zurück
        /// </summary>
        public static NiEventList<NiInterfaceItem> InterfaceItems
        {
            get
            {
                try
                {
                    if (mInterfaceItems == null)
                    {
                        // Unlike Interface and Filter, this list is created on demand and has no
                        // setter, so one list object lives for the rest of the run. It is exposed
                        // through the NiEventList interface rather than the concrete class.
                        mInterfaceItems = new NcEventList<NiInterfaceItem>();
                    }

                    return mInterfaceItems;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("InterfaceItems::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Filter Objekt 
        /// 
        /// Gibt die Filter zurück oder setzt sie
        /// </summary>
        public static NcEventList<NiFilter> Filter
        {
            get
            {
                try
                {
                    // As with Interface, this is null until a list is assigned through the setter.
                    return mFilter;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("Filter::Get", ex);
                }

                return null;
            }

            set
            {
                try
                {
                    // Replaces the whole filter list reference for all later readers.
                    mFilter = value;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("Filter::Set", ex);
                }
            }
        }

        /// <summary>
        /// Gets Automatisierung 
        /// 
        /// Gibt den AutomatisierungsController zurück
        /// </summary>
        public static NiAutomatisierung Automatisierung
        {
            get
            {
                try
                {
                    if (mAutomatisierungsController == null)
                    {
                        // The automation controller is created on first read and then shared by
                        // all callers.
                        mAutomatisierungsController = new NcAutomatisierungsController();
                    }

                    return mAutomatisierungsController;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("Automatisierung::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Programm Transfer Historie 
        /// 
        /// Gibt die TransferHistorie zurück
        /// </summary>
        public static NiTransferHistorie TransferHistorie
        {
            get
            {
                try
                {
                    if (mTransferHistorie == null)
                    {
                        // The transfer history controller is created on first read and then shared
                        // by all callers.
                        mTransferHistorie = new NcTransferHistorieController();
                    }

                    return mTransferHistorie;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("TransferHistorie::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Email Konten 
        /// 
        /// Gibt die EmailKonten zurück
        /// </summary>
        public static NiEmailKonten EmailKonten
        {
            get
            {
                try
                {
                    if (mEmailKonten == null)
                    {
                        // The email accounts are served by an NcEmailKonfiguratorController
                        // created on first read and cached.
                        mEmailKonten = new NcEmailKonfiguratorController();
                    }

                    return mEmailKonten;
                }
                catch (Exception ex)
                {
                    Log.WriteExceptionToLog("EmailKonten::Get", ex);
                }

                return null;
            }
        }

        /// <summary>
        /// Gets Einstellungen 
        /// 
        /// Gibt die ProgrammEinstellungen zurück
        /// </summary>
        public static NcPropEinstellungen ProgrammEinstellungen
        {
            get
            {
                try
                {
                    if (mProgrammEinstellungen == null)
                    {
                        mProgrammEinstellungen = new NcPropEinstellungen();
                    }

                    // Runs on every read, not only after creation, so each access to
                    // ProgrammEinstellungen calls EinstellungenLaden(false) on the cached object
                    // before returning it.
                    mProgrammEinstellungen.EinstellungenLaden(false);
                    return mProgrammEinstellungen;
                }
                catch (Exception exp)
                {
                    // If EinstellungenLaden throws, the getter returns null even though the object
                    // is already cached in the field, and the next read tries the load again.
                    Log.WriteExceptionToLog("ProgrammEinstellungen::Get", exp);
                }

                return null;
            }
        }
    }
}
