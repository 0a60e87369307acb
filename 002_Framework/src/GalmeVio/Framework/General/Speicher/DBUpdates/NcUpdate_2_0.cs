/*
 * Runs a database migration in two phases. Before startup it creates the AppData table when a
 * probe query on it returns null. After startup it turns AppSettings rows whose names match
 * '%Aktive%Zielfilter' into AppData entries that list the active process types. Each row's Instanz
 * value is split into an interface name and an item name to find the export item, and its Value
 * names the import item. Every distinct VorgangsArt of an export filter whose target type the
 * import item supports is then saved. Once rows have been converted, the version record is written
 * and the application restarts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Interface;
using GalmeVio.Filter;
using GalmeVio.Framework.Filter.Export;
using System.Windows.Forms;

namespace GalmeVio.Framework.General.Speicher.DBUpdates
{
    internal static class NcUpdate_2_0
    {
        #region Felder

        /// <summary>
        /// Version written to the version model and returned by the post-startup step.
        /// </summary>
        private static string mVersion = "2.0";

        #endregion

        #region Methoden

        /// <summary>
        /// Pre-startup step; it returns "1.2" whether or not the table was created, and any
        /// exception from the model propagates unchanged.
        /// </summary>
        internal static string UpdateVorStartUp(NcAppDataModel pModel, NcAppDataVersionModel pVersionModel)
        {
            try
            {
                // IDENTITY(0,1) numbers rows from 0 upward; Wert is ntext so values are unbounded,
                // while the other columns are bounded nvarchar.
                string vSQL = "CREATE TABLE AppData (ID bigint IDENTITY(0,1),Modul nvarchar(2000),Variable nvarchar(1000),ExportInterface nvarchar(1000),ExportInterfaceItemGroup nvarchar(1000),ExportInterfaceItem nvarchar(1000),ImportInterface nvarchar(1000),ImportInterfaceItemGroup nvarchar(1000),ImportInterfaceItem nvarchar(1000),Schluessel nvarchar(1000),Wert ntext)";
                // The SELECT serves as an existence probe: only a null result leads to the CREATE,
                // so a non-null result skips table creation.
                if (pModel.SQLAbfrageAusfuehren("SELECT * FROM AppData") == null)
                {
                    pModel.SQLBefehlAusfuehren(vSQL);
                }
                return "1.2";
            }
            catch (Exception)
            {
                #region Fehlerbehandlung

                throw;

                #endregion

            }
        }

        /// <summary>
        /// Update der DB nach dem Aufbau der Struktur ausführen.
        /// </summary>
        /// <param name="pModel"></param>
        /// <param name="pVersionModel"></param>
        /// <returns></returns>
        internal static string UpdateNachStartUp(NcAppDataModel pModel, NcAppDataVersionModel pVersionModel)
        {
            try
            {
                // Matches setting names that contain 'Aktive' and end in 'Zielfilter'; each
                // matching row is migrated separately.
                string vSQL = "SELECT * FROM AppSettings WHERE Name LIKE '%Aktive%Zielfilter'";
                DataTable vErgebnis = pModel.SQLAbfrageAusfuehren(vSQL);

                // With no matching rows, the version is returned without writing a version record
                // and without restarting.
                if (vErgebnis != null && vErgebnis.Rows.Count > 0)
                {
                    foreach (DataRow vZeile in vErgebnis.Rows)
                    {
                        string vInstanz = vZeile["Instanz"].ToString();

                        // Despite the name, this is the position of the first hyphen; values with
                        // no hyphen (-1) or with one at position 0 are skipped.
                        int vPunkt = vInstanz.IndexOf("-");
                        if (vPunkt > 0)
                        {
                            // Example: 'IfA-Item-1' gives interface 'IfA' and item 'Item-1',
                            // because only the first hyphen splits.
                            string vInterfaceName = vInstanz.Substring(0, vPunkt);
                            string vInterfaceItemName = vInstanz.Substring(vPunkt + 1);
                            NiInterfaceItem vExportInterfaceItem = InterfaceItemDurchNamenUndInterfaceNameBestimmen(vInterfaceName, vInterfaceItemName);
                            if (vExportInterfaceItem != null)
                            {
                                // The row's Value holds the import item name, which is looked up
                                // by name alone across all interfaces, so the first item with that
                                // name wins.
                                vInterfaceItemName = vZeile["Value"].ToString();
                                NiInterfaceItem vImportInterfaceItem = InterfaceItemDurchNamenBestimmen(vInterfaceItemName);
                                if (vImportInterfaceItem != null)
                                {
                                    string vModul = vZeile["Name"].ToString();
                                    // The module is the Name up to its last dot, e.g.
                                    // 'Modul.X.AktiveZielfilter' gives 'Modul.X'; a Name without a
                                    // dot makes Substring throw ArgumentOutOfRangeException, which
                                    // propagates.
                                    vModul = vModul.Substring(0, vModul.LastIndexOf('.'));
                                    AlleMoeglichenVorgaengeSpeichern(vExportInterfaceItem, vImportInterfaceItem, vModul);
                                }
                            }
                        }
                    }
                    // Written only after every row is processed; the restart is requested next,
                    // and the version string is still returned to the caller.
                    pVersionModel.NeueDatenbankVersionErstellen(mVersion);
                    NcEnvironment.StartUpShutDown.Restart();
                    return mVersion;
                }
                else
                {
                    return mVersion;
                }
            }
            catch (Exception)
            {
                #region Fehlerbehandlung

                throw;

                #endregion

            }
        }

        /// <summary>
        /// Probiert alle möglichen Vorgänge bekannt und speichert diese unter dem Modul.
        /// Die Vorgänge werden ohne Einstellungen angelegt.
        /// </summary>
        /// <param name="pExportInterfaceItem"></param>
        /// <param name="pImportInterfaceItem"></param>
        /// <param name="pModul"></param>
        private static void AlleMoeglichenVorgaengeSpeichern(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, string pModul)
        {
            try
            {
                List<string> vVorgaenge = new List<string>();
                foreach (NiFilter vFilter in NcEnvironment.Filter)
                {
                    foreach (NiFilterItemGroup vFilterItemGruppe in vFilter.FilterItemGroups)
                    {
                        // The object casts force a reference comparison, so only the very same
                        // item instance matches, not an equal-looking one.
                        if ((object)vFilterItemGruppe.ExportInterfaceItem == (object)pExportInterfaceItem)
                        {
                            foreach (NiExportFilter vFilterItem in vFilterItemGruppe.VerfuegbareExportFilter.Values)
                            {
                                // The import item must offer a filter for this export filter's
                                // target type, and the Contains check keeps each process type
                                // once, e.g. two filters with the same VorgangsArt add one entry.
                                if (pImportInterfaceItem.VerfuegbareImportFilter.ContainsKey(vFilterItem.ZielFilterTyp) && !vVorgaenge.Contains(vFilterItem.VorgangsArt.ToString()))
                                {
                                    vVorgaenge.Add(vFilterItem.VorgangsArt.ToString());
                                }
                            }
                        }
                    }
                }
                // An empty list saves nothing, so a module without any compatible filter pair gets
                // no AktiveVorgaenge entry.
                if (vVorgaenge.Count > 0)
                {
                    NcEnvironment.AppData.EinstellungSpeichern(pModul, "AktiveVorgaenge", pExportInterfaceItem, pImportInterfaceItem, vVorgaenge);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Liefert Eigenschaft des übergebenen Namens
        /// </summary>
        /// <param name="pName">Name des Ifs nur Name ohne Gruppe, Intergace!!</param>
        /// <returns></returns>
        private static NiInterfaceItem InterfaceItemDurchNamenBestimmen(string pName)
        {
            try
            {
                // Linear scan that returns the first name match or null; the item's group and
                // interface are not considered.
                foreach (NiInterfaceItem vEintrag in NcEnvironment.InterfaceItems)
                {
                    if (vEintrag.Name == pName)
                    {
                        return vEintrag;
                    }
                }
                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Liefert Eigenschaft des übergebenen Interface- und Itemnamens
        /// </summary>
        /// <param name="pInterfaceName">Name des Interfaces</param>
        /// <param name="pInterfaceItemName">Name des Items ohne Gruppe</param>
        /// <returns></returns>
        private static NiInterfaceItem InterfaceItemDurchNamenUndInterfaceNameBestimmen(string pInterfaceName, string pInterfaceItemName)
        {
            try
            {
                foreach (NiInterfaceItem vEintrag in NcEnvironment.InterfaceItems)
                {
                    // Checks the owning interface name, reached through the item's group, as well
                    // as the item name, so equally named items in other interfaces are not
                    // matched.
                    if (vEintrag.InterfaceItemGroup.Interface.InterfaceName == pInterfaceName
                        && vEintrag.Name == pInterfaceItemName)
                    {
                        return vEintrag;
                    }
                }
                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion
    }
}
