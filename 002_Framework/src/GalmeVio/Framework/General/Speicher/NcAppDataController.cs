/*
 * Keeps one process-wide controller that saves, loads and deletes settings through an
 * NcAppDataModel, and keeps the local database up to date around application startup. Each setting
 * is keyed by a module object, a variable name and up to six strings taken from an optional export
 * and an optional import interface or interface item; where an argument is absent or null, those
 * strings are passed as null. The constructor first makes sure the SQL Compact controller exists,
 * then builds the model and a version model over it, subscribes to the startup-finished event and
 * runs the pre-startup database update. The post-startup update runs when that event fires. Update
 * failures are logged and swallowed, while failures in the settings calls reach the caller
 * unchanged.
 */
using System;

using GalmeVio.Framework;
using GalmeVio.Framework.Programmsteuerung.StartupShutdown;
using GalmeVio.Interface;

namespace GalmeVio.Framework.General.Speicher
{
    /// <summary>
    /// Implements NiAppData by turning interface objects into name strings and forwarding every
    /// call to mModel.
    /// </summary>
    public sealed class NcAppDataController : NiAppData
    {
        #region Members

        /// <summary>
        /// Set on the first read of Instance and returned on every later read.
        /// </summary>
        private static NcAppDataController mInstance;

        /// <summary>
        /// Performs the actual save, load and delete of settings; the same object is handed to
        /// mModelVersion, so both work on one model.
        /// </summary>
        private NcAppDataModel        mModel;
        /// <summary>
        /// Runs the database updates, once from the constructor before startup and once from the
        /// startup-finished handler.
        /// </summary>
        private NcAppDataVersionModel mModelVersion;

        private object mThisLock;

        #endregion Members

        #region Properties

        public static NcAppDataController Instance
        {
            get
            {
                // The first read builds the controller, and with it runs the pre-startup database
                // update, so that update happens at whatever point Instance is first used.
                if (mInstance == null)
                {
                    mInstance = new NcAppDataController();
                }

                return mInstance;
            }
        }

        #endregion Properties

        #region Constructor / Desturctor

        private NcAppDataController()
        {
            // Created here but not read by any member in this class.
            mThisLock = new object();

            // Die lokale DB mit AppSettings und DatenbankInfo legt der NcSQLCompactServerInterfaceController an
            NcSQLCompactServerInterfaceController.Instance.ToString();

            mModel        = new NcAppDataModel();
            // The version model receives the model just created, so the two must be built in this
            // order.
            mModelVersion = new NcAppDataVersionModel(mModel);

            // Subscribed before the pre-startup update runs. Since the constructor is private and
            // reached only through Instance, the handler is attached once.
            NcEnvironment.StartUpShutDown.StartupFinishedEvent += StartUpShutDown_StartupFinishedEvent;


            #region Aktualisierung der Datenbank !vor! dem StartUp !

            // A failed update is written to the error log with the exception message and is not
            // rethrown, so the constructor still finishes and Instance still returns a usable
            // controller.
            try
            {
                // DB Aktualisierung
                mModelVersion.AktualisiereDatenbankVorStartUp();
            }
            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(string.Format("Update der lokalen DB fehlgeschlagen!\n\n {0}",
                                                                ex.Message),
                                                                this);
            }

            #endregion Aktualisierung der Datenbank !vor! dem StartUp !
        }

        #endregion Constructor / Desturctor

        #region Event Handling

        /// <summary>
        /// Runs the second stage of the database update once the startup sequence reports it has
        /// finished.
        /// </summary>
        private void StartUpShutDown_StartupFinishedEvent()
        {
            #region Aktualisierung der Datenbank ! nach ! dem StartUp !

            // Handled like the pre-startup update: a failure is logged with its message and the
            // handler returns normally, so the exception does not reach the code that raised the
            // event.
            try
            {
                // DB Aktualisierung
                mModelVersion.AktualisiereDatenbankNachStartUp();
            }
            catch (Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(string.Format("Update der lokalen DB fehlgeschlagen!\n\n {0}",
                                                                ex.Message),
                                                                this);
            }

            #endregion Aktualisierung der Datenbank ! nach ! dem StartUp !
        }

        #endregion Event Handling

        #region Einstellungen

        #region Speichern

        /// <summary>
        /// Stores a value keyed only by module and variable name; all six interface strings are
        /// passed as null.
        /// </summary>
        public void EinstellungSpeichern(object pModul, string pVariablenName, object pWert)
        {
            try
            {
                mModel.EinstellungSpeichern(pModul, pVariablenName,
                                            null, null, null, 
                                            null, null, null,
                                            pWert);
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace, so this try/catch changes
                // nothing about the exception the caller sees.
                throw;
            }
        }

        /// <summary>
        /// Adds only the export interface name to the key; group, item name and all import strings
        /// stay null. A null interface gives exactly the key of the two-argument overload.
        /// </summary>
        public void EinstellungSpeichern(object pModul, string pVariablenName, NiInterface pExportInterface, object pWert)
        {
            try
            {
                string lExportInterfaceName = null;
                if (pExportInterface != null)
                {
                    lExportInterfaceName = pExportInterface.InterfaceName;
                }

                mModel.EinstellungSpeichern(pModul, pVariablenName,
                                            lExportInterfaceName, null, null,
                                            null, null, null,
                                            pWert);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Takes all three export strings from the item: the interface name via its group, the
        /// group name and the item name. For an item "X" in group "G" of interface "I" the key
        /// strings are ("I", "G", "X", null, null, null). A null item gives the same key as the
        /// module-only overload.
        /// </summary>
        public void EinstellungSpeichern(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem, object pWert)
        {
            try
            {
                string lExportInterfaceName      = null;
                string lExportInterfaceItemGroup = null;
                string lExportInterfaceItemName  = null;

                // Only the item itself is checked for null; its InterfaceItemGroup and that
                // group's Interface are dereferenced without a check.
                if (pExportInterfaceItem != null)
                {
                    lExportInterfaceName      = pExportInterfaceItem.InterfaceItemGroup.Interface.InterfaceName;
                    lExportInterfaceItemGroup = pExportInterfaceItem.InterfaceItemGroup.InterfaceItemGroupName;
                    lExportInterfaceItemName  = pExportInterfaceItem.Name;
                }

                mModel.EinstellungSpeichern(pModul, pVariablenName,
                                            lExportInterfaceName, lExportInterfaceItemGroup, lExportInterfaceItemName,
                                            null, null, null,
                                            pWert);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Export and import items are resolved independently, so either one may be null and its
        /// three strings stay null while the other is filled in.
        /// </summary>
        public void EinstellungSpeichern(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, object pWert)
        {
            try
            {
                string lExportInterfaceName      = null;
                string lExportInterfaceItemGroup = null;
                string lExportInterfaceItemName  = null;

                if (pExportInterfaceItem != null)
                {
                    lExportInterfaceName      = pExportInterfaceItem.InterfaceItemGroup.Interface.InterfaceName;
                    lExportInterfaceItemGroup = pExportInterfaceItem.InterfaceItemGroup.InterfaceItemGroupName;
                    lExportInterfaceItemName  = pExportInterfaceItem.Name;
                }

                string lImportInterfaceName      = null;
                string lImportInterfaceItemGroup = null;
                string lImportInterfaceItemName  = null;

                if (pImportInterfaceItem != null)
                {
                    lImportInterfaceName      = pImportInterfaceItem.InterfaceItemGroup.Interface.InterfaceName;
                    lImportInterfaceItemGroup = pImportInterfaceItem.InterfaceItemGroup.InterfaceItemGroupName;
                    lImportInterfaceItemName  = pImportInterfaceItem.Name;
                }

                mModel.EinstellungSpeichern(pModul, pVariablenName,
                                            lExportInterfaceName, lExportInterfaceItemGroup, lExportInterfaceItemName,
                                            lImportInterfaceName, lImportInterfaceItemGroup, lImportInterfaceItemName,
                                            pWert);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Speichern

        #region Laden

        /// <summary>
        /// Reads a value from the same key the matching save overload writes, with every interface
        /// string null. The conversion to T is done by the model.
        /// </summary>
        public T EinstellungLaden<T>(object pModul, string pVariablenName)
        {
            // This default only satisfies definite assignment: the model's result overwrites it,
            // and if the model throws the exception is rethrown, so default(T) is never returned
            // by this line alone.
            T lRet = default(T);

            try
            {
                lRet = mModel.EinstellungLaden<T>(pModul, pVariablenName,
                                                  null, null, null,
                                                  null, null, null);
            }
            catch (Exception)
            {
                throw;
            }

            return lRet;
        }

        /// <summary>
        /// Loads with only the export interface name in the key. To find a value, the caller has to
        /// pass the same interface, or null, that was used when saving.
        /// </summary>
        public T EinstellungLaden<T>(object pModul, string pVariablenName, NiInterface pExportInterface)
        {
            T lRet = default(T);

            try
            {
                string lExportInterfaceName = null;
                if (pExportInterface != null)
                {
                    lExportInterfaceName = pExportInterface.InterfaceName;
                }

                lRet = mModel.EinstellungLaden<T>(pModul, pVariablenName,
                                                  lExportInterfaceName, null, null,
                                                  null, null, null);
            }
            catch (Exception)
            {
                throw;
            }

            return lRet;
        }

        /// <summary>
        /// Builds the key exactly as the matching save overload does, so a value saved for an
        /// export item is found again only through the same item.
        /// </summary>
        public T EinstellungLaden<T>(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem)
        {
            T lRet = default(T);

            try
            {
                string lExportInterfaceName      = null;
                string lExportInterfaceItemGroup = null;
                string lExportInterfaceItemName  = null;

                if (pExportInterfaceItem != null)
                {
                    lExportInterfaceName      = pExportInterfaceItem.InterfaceItemGroup.Interface.InterfaceName;
                    lExportInterfaceItemGroup = pExportInterfaceItem.InterfaceItemGroup.InterfaceItemGroupName;
                    lExportInterfaceItemName  = pExportInterfaceItem.Name;
                }

                lRet = mModel.EinstellungLaden<T>(pModul, pVariablenName,
                                                  lExportInterfaceName, lExportInterfaceItemGroup, lExportInterfaceItemName,
                                                  null, null, null);
            }
            catch (Exception)
            {
                throw;
            }

            return lRet;
        }

        /// <summary>
        /// Resolves both items like the four-argument save overload; passing the export item where
        /// the import item was used at save time yields a different key.
        /// </summary>
        public T EinstellungLaden<T>(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem)
        {
            T lRet = default(T);

            try
            {
                string lExportInterfaceName      = null;
                string lExportInterfaceItemGroup = null;
                string lExportInterfaceItemName  = null;

                if (pExportInterfaceItem != null)
                {
                    lExportInterfaceName      = pExportInterfaceItem.InterfaceItemGroup.Interface.InterfaceName;
                    lExportInterfaceItemGroup = pExportInterfaceItem.InterfaceItemGroup.InterfaceItemGroupName;
                    lExportInterfaceItemName  = pExportInterfaceItem.Name;
                }

                string lImportInterfaceName      = null;
                string lImportInterfaceItemGroup = null;
                string lImportInterfaceItemName  = null;

                if (pImportInterfaceItem != null)
                {
                    lImportInterfaceName      = pImportInterfaceItem.InterfaceItemGroup.Interface.InterfaceName;
                    lImportInterfaceItemGroup = pImportInterfaceItem.InterfaceItemGroup.InterfaceItemGroupName;
                    lImportInterfaceItemName  = pImportInterfaceItem.Name;
                }

                lRet = mModel.EinstellungLaden<T>(pModul, pVariablenName,
                                                  lExportInterfaceName, lExportInterfaceItemGroup, lExportInterfaceItemName,
                                                  lImportInterfaceName, lImportInterfaceItemGroup, lImportInterfaceItemName);
            }
            catch (Exception)
            {
                throw;
            }

            return lRet;
        }

        #endregion Laden

        #region Löschen

        /// <summary>
        /// Deletes the setting stored under module and variable name with all six interface strings
        /// null; entries saved with interface information have other keys and are not addressed by
        /// this overload.
        /// </summary>
        public void EinstellungLoeschen(object pModul, string pVariablenName)
        {
            try
            {
                mModel.EinstellungLoeschen(pModul, pVariablenName,
                                            null, null, null,
                                            null, null, null);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes the entry keyed by the export interface name alone; a null interface addresses
        /// the same entry as the two-argument overload.
        /// </summary>
        public void EinstellungLoeschen(object pModul, string pVariablenName, NiInterface pExportInterface)
        {
            try
            {
                string lExportInterfaceName = null;
                if (pExportInterface != null)
                {
                    lExportInterfaceName = pExportInterface.InterfaceName;
                }

                mModel.EinstellungLoeschen(pModul, pVariablenName,
                                            lExportInterfaceName, null, null,
                                            null, null, null);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Derives the three export strings from the item the same way saving and loading do, so
        /// the same item addresses the same stored entry.
        /// </summary>
        public void EinstellungLoeschen(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem)
        {
            try
            {
                string lExportInterfaceName      = null;
                string lExportInterfaceItemGroup = null;
                string lExportInterfaceItemName  = null;

                if (pExportInterfaceItem != null)
                {
                    lExportInterfaceName      = pExportInterfaceItem.InterfaceItemGroup.Interface.InterfaceName;
                    lExportInterfaceItemGroup = pExportInterfaceItem.InterfaceItemGroup.InterfaceItemGroupName;
                    lExportInterfaceItemName  = pExportInterfaceItem.Name;
                }

                mModel.EinstellungLoeschen(pModul, pVariablenName,
                                            lExportInterfaceName, lExportInterfaceItemGroup, lExportInterfaceItemName,
                                            null, null, null);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Mirrors the four-argument save and load overloads; both items go into the key, each
        /// independently null or resolved to its interface, group and item names.
        /// </summary>
        public void EinstellungLoeschen(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem)
        {
            try
            {
                string lExportInterfaceName      = null;
                string lExportInterfaceItemGroup = null;
                string lExportInterfaceItemName  = null;

                if (pExportInterfaceItem != null)
                {
                    lExportInterfaceName      = pExportInterfaceItem.InterfaceItemGroup.Interface.InterfaceName;
                    lExportInterfaceItemGroup = pExportInterfaceItem.InterfaceItemGroup.InterfaceItemGroupName;
                    lExportInterfaceItemName  = pExportInterfaceItem.Name;
                }

                string lImportInterfaceName      = null;
                string lImportInterfaceItemGroup = null;
                string lImportInterfaceItemName  = null;

                if (pImportInterfaceItem != null)
                {
                    lImportInterfaceName      = pImportInterfaceItem.InterfaceItemGroup.Interface.InterfaceName;
                    lImportInterfaceItemGroup = pImportInterfaceItem.InterfaceItemGroup.InterfaceItemGroupName;
                    lImportInterfaceItemName  = pImportInterfaceItem.Name;
                }

                mModel.EinstellungLoeschen(pModul, pVariablenName,
                                            lExportInterfaceName, lExportInterfaceItemGroup, lExportInterfaceItemName,
                                            lImportInterfaceName, lImportInterfaceItemGroup, lImportInterfaceItemName);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion Löschen

        #endregion Einstellungen
    }
}
