/*
 * Runs xUnit tests against the filter layer: transfer objects and their Tk field states, export
 * filter groups and controllers, the transfer history and the automation controller. Each test
 * body is queued to one STA background thread that consumes a blocking queue, and failures are
 * rethrown on the xUnit thread. Before each test the constructor swaps in a local rights manager,
 * closes the splash screen and creates two database tables when they cannot be queried. The static
 * NcEnvironment singletons, the lazily shown main window and the rights dictionary outlive single
 * tests, so each test uses its own source and target names to keep its stored settings apart.
 * Private test doubles stand in for plug-in parts, and reflection helpers read private automation
 * and startup state; modal dialogs are driven by a WinForms timer started before the dialog opens.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Framework.General;
using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Filter;
using GalmeVio.Common.Framework;
using GalmeVio.Common.Interface;
using GalmeVio.Common.TOs;
using GalmeVio.Filter;
using GalmeVio.Filter.Artikel;
using GalmeVio.Filter.Bestellungen;
using GalmeVio.Filter.Export;
using GalmeVio.Filter.Kunden;
using GalmeVio.Framework.Filter;
using GalmeVio.Framework.Filter.Automatisierung;
using GalmeVio.Framework.Filter.Export;
using GalmeVio.Framework.Filter.Export.Artikel;
using GalmeVio.Framework.Filter.Export.Bestellungen;
using GalmeVio.Framework.Filter.Export.Kunden;
using GalmeVio.Framework.Filter.ItemGroup;
using GalmeVio.Framework.Einstellungen;
using GalmeVio.Framework.Filter.TKProp;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General.Speicher;
using GalmeVio.Framework.GUI;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.GUI.WizardNeu;
using GalmeVio.Framework.Programmsteuerung.StartupShutdown;
using GalmeVio.Interface;
using Xunit;

namespace GalmeVio.Tests
{
    /// <summary>
    /// Tests der Filter: Transferobjekte, Exportfilter-Framework, Transfer-Historie und Automatisierung.
    /// </summary>
    public class FilterTests
    {
        #region Umgebung

        /// <summary>
        /// Shared by all tests; the constructor stores this instance in NcEnvironment's private
        /// rights field, and a test can deny a key by setting its Rechte entry, e.g.
        /// "RechtVerweigert" to VERWEIGERT.
        /// </summary>
        private static readonly NcTestRechteverwaltung mRechte = new NcTestRechteverwaltung();
        /// <summary>
        /// Null until DesignZeigen first hosts NcEnvironment.Design in it; after that the same
        /// window stays shown and is reused by later tests.
        /// </summary>
        private static Form mHauptfenster;
        /// <summary>
        /// Work queue for the UI thread; ImUiThread adds one action per test body and
        /// UiThreadStarten's loop runs them in the order they were added.
        /// </summary>
        private static readonly BlockingCollection<Action> mUiAuftraege = new BlockingCollection<Action>();
        /// <summary>
        /// Static initializers run in textual order, so the queue above exists before this starts
        /// the thread that enumerates it.
        /// </summary>
        private static readonly Thread mUiThread = UiThreadStarten();

        /// <summary>
        /// Eigene Rechteverwaltung statt der des Lizenzservers; fehlende Tabellen der lokalen DB anlegen.
        /// </summary>
        public FilterTests()
        {
            // xUnit creates a new instance for every test, so this setup runs again before each
            // one; the table checks make the repeated runs harmless.
            ImUiThread(() =>
            {
                // The value is discarded; the property is read only so that its getter runs before
                // anything else.
                NcTestUmgebung.Programmordner.ToString();
                // Overwrites the private static rights manager on every run with the same shared
                // instance, so the rights the tests set in mRechte apply to every later rights
                // check.
                typeof(NcEnvironment).GetField("mRechteverwaltung", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, mRechte);
                StartbildschirmSchliessen();

                // Umgehung: das DB-Update (Sicherungsdatei) scheitert derzeit, ohne es fehlen TransferHistorie und AppData.
                NcEnvironment.AppSettings.ToString();
                // A query that returns null counts as a missing table here, and only then is the
                // CREATE issued, so existing rows survive between tests.
                NcSQLCompactServerInterfaceController lDb = NcSQLCompactServerInterfaceController.Instance;
                if (lDb.SQLAbfrageAusfuehren("SELECT * FROM TransferHistorie") == null)
                {
                    // The TransferKey column is the one the history view's grid exposes and
                    // Schluessel reads back as key text.
                    lDb.SQLBefehlAusfuehren("CREATE TABLE TransferHistorie (ID BIGINT IDENTITY(1,1), QuellSystem NVARCHAR(100), QuellInstanz NVARCHAR(100),ZielSystem NVARCHAR(100), ZielInstanz NVARCHAR(100),Transferart NVARCHAR(100), TransferKey NVARCHAR(100), Datum datetime)");
                }
                if (lDb.SQLAbfrageAusfuehren("SELECT * FROM AppData") == null)
                {
                    lDb.SQLBefehlAusfuehren("CREATE TABLE AppData (ID bigint IDENTITY(0,1),Modul nvarchar(2000),Variable nvarchar(1000),ExportInterface nvarchar(1000),ExportInterfaceItemGroup nvarchar(1000),ExportInterfaceItem nvarchar(1000),ImportInterface nvarchar(1000),ImportInterfaceItemGroup nvarchar(1000),ImportInterfaceItem nvarchar(1000),Schluessel nvarchar(1000),Wert ntext)");
                }
            });
        }

        #endregion

        #region Transferobjekte

        /// <summary>
        /// A reloaded Tk choice decides each field's state: chosen fields that are only shown are
        /// promoted, and fields switched off are demoted. Bezeichnung goes from Angezeigt to
        /// Transferieren, EAN from Transferieren to Angezeigt; for customers Ort is promoted while
        /// the unchosen Fax stays Angezeigt.
        /// </summary>
        [Fact]
        public void TkPropMarkiertGewaehlteFelderZumTransferUndBehaeltDieWahl()
        {
            ImUiThread(() =>
            {
                NcTestZiel lQuelle = new NcTestZiel("TkQuelle");
                NcTestZiel lZiel = new NcTestZiel("TkZiel");
                NcTkPropArtikel lWahl = new NcTkPropArtikel(lQuelle, lZiel, "ArtikelExport");
                lWahl.EAN = false;
                lWahl.EinstellungenSpeichern();

                // A second instance with the same source, target and prefix must read back EAN =
                // false from what the first one saved.
                NcTkPropArtikel lGeladen = new NcTkPropArtikel(lQuelle, lZiel, "ArtikelExport");
                lGeladen.EinstellungenLaden(false);
                NcToArtikel lArtikel = new NcToArtikel();
                lArtikel.Tk.Bezeichnung = NeToMemberStatus.Angezeigt;
                lArtikel.Tk.EAN = NeToMemberStatus.Transferieren;
                lGeladen.TOsKonfigurieren(new List<NiToArtikel> { lArtikel });

                // This customer choice is configured without being saved or loaded, so only the
                // in-memory Fax = false drives the result.
                NcTkPropKunden lKundenWahl = new NcTkPropKunden(lQuelle, lZiel, "KundenExport");
                lKundenWahl.Fax = false;
                NcToKunde lKunde = new NcToKunde();
                lKunde.KundenAdresse = new NcToAdresse();
                lKunde.KundenAdresse.Tk.Ort = NeToMemberStatus.Angezeigt;
                lKunde.KundenAdresse.Tk.Fax = NeToMemberStatus.Angezeigt;
                lKundenWahl.TOsKonfigurieren(new List<NiToKunde> { lKunde });

                Assert.False(lGeladen.EAN);
                Assert.Equal(NeToMemberStatus.Transferieren, lArtikel.Tk.Bezeichnung);
                Assert.Equal(NeToMemberStatus.Angezeigt, lArtikel.Tk.EAN);
                Assert.Equal(NeToMemberStatus.Transferieren, lKunde.KundenAdresse.Tk.Ort);
                Assert.Equal(NeToMemberStatus.Angezeigt, lKunde.KundenAdresse.Tk.Fax);
            });
        }

        /// <summary>
        /// Order totals are derived from positions, fees and credits. Worked: net 10 * 3 + 4.2 - 2
        /// = 32.2; gross 11.9 * 3 + 5 - 2.38 = 35.7 + 5 - 2.38 = 38.32. An empty order gives 0 for
        /// both.
        /// </summary>
        [Fact]
        public void BestellwertAusPositionenGebuehrenUndGutschriften()
        {
            NcToBestellung lBestellung = new NcToBestellung();
            Assert.Equal(0, lBestellung.BestellwertNetto);
            Assert.Equal(0, lBestellung.BestellwertBrutto);

            lBestellung.Positionen.Add(new NcToArtikel { Nettopreis = 10, Bruttopreis = 11.9, Menge = 3 });
            lBestellung.Gebuehren.Add(new NcToGebuehr { GebuehrNetto = 4.2, GebuehrBrutto = 5 });
            lBestellung.Gutschriften.Add(new NcToGutschrift { GutschriftNetto = 2, GutschriftBrutto = 2.38 });

            Assert.Equal(32.2, lBestellung.BestellwertNetto);
            Assert.Equal(38.32, lBestellung.BestellwertBrutto);
        }

        /// <summary>
        /// Grid columns are the union of the Tk members set on any TO plus ID; a TO whose Tk is
        /// null still gets a row, so three TOs give three rows. The column names are sorted before
        /// comparing, so their order in the table is not checked.
        /// </summary>
        [Fact]
        public void MaximalesTkBestimmtDieSpaltenDesGrids()
        {
            ImUiThread(() =>
            {
                NcToArtikel lTisch = new NcToArtikel { ArtikelNr = "A1", Bezeichnung = "Tisch" };
                lTisch.Tk.Bezeichnung = NeToMemberStatus.Angezeigt;
                NcToArtikel lStuhl = new NcToArtikel { ArtikelNr = "A2", EAN = "4001" };
                lStuhl.Tk.EAN = NeToMemberStatus.Transferieren;
                NcToArtikel lOhneTk = new NcToArtikel { ArtikelNr = "A3", Tk = null };

                NcDataGridView lGrid = new NcDataGridView();
                lGrid.SetTOsAsDataSource(new object[] { lTisch, lStuhl, lOhneTk });

                DataTable lTabelle = (DataTable)lGrid.DataSource;
                Assert.Equal(new[] { "Bezeichnung", "EAN", "ID" }, lTabelle.Columns.Cast<DataColumn>().Select(c => c.ColumnName).OrderBy(n => n));
                Assert.Equal(3, lTabelle.Rows.Count);
            });
        }

        #endregion

        #region Exportfilter-Framework

        /// <summary>
        /// Creating one Artikel process calls the group's factory twice, and with automation
        /// allowed both results are kept, each with an import filter from the target's factory.
        /// Besides these, it adds a menu entry under the source name, an automation entry "Art:
        /// source-&gt;target" and a stored active process list.
        /// </summary>
        [Fact]
        public void ExportFilterVorgangWirdAngelegtEntferntUndKommtBeimStartWieder()
        {
            ImUiThread(() =>
            {
                NcTestZiel lQuelle = new NcTestZiel("ExportQuelle");
                NcTestZiel lZiel = NeuesZiel("ExportZiel");
                NcTestGruppe lGruppe = new NcTestGruppe(lQuelle, "ExportRecht", true);

                lGruppe.ExportFilterItemErstellen(lZiel, NeVorgangsArten.Artikel);

                Assert.Equal(2, lGruppe.mErstellt.Count);
                Assert.All(lGruppe.mErstellt, c => Assert.NotNull(c.ImportFilterItem));
                Assert.NotNull(MenueEintrag(NeVorgangsArten.Artikel, "ExportQuelle"));
                Assert.Contains("Artikel: ExportQuelle->ExportZiel", AutomatisierteFilterNamen());
                Assert.Equal(new[] { "Artikel" }, AktiveVorgaenge(lGruppe, lQuelle, lZiel));

                // nächster Programmstart
                NcEnvironment.InterfaceItems.Add(lZiel);
                NcTestGruppe lNachStart = new NcTestGruppe(lQuelle, "ExportRecht", true);
                NcEnvironment.InterfaceItems.Remove(lZiel);
                Assert.Single(lNachStart.AktiveExportFilterItems);

                // Removing through the restored group must clear its own list, the stored state (a
                // third group restores nothing) and the automation entry.
                lNachStart.ExportFilterItemEntfernen(lNachStart.AktiveExportFilterItems.First());
                NcEnvironment.InterfaceItems.Add(lZiel);
                NcTestGruppe lNachZweitemStart = new NcTestGruppe(lQuelle, "ExportRecht", true);
                NcEnvironment.InterfaceItems.Remove(lZiel);

                Assert.Empty(lNachStart.AktiveExportFilterItems);
                Assert.Empty(lNachZweitemStart.AktiveExportFilterItems);
                Assert.DoesNotContain("Artikel: ExportQuelle->ExportZiel", AutomatisierteFilterNamen());
            });
        }

        /// <summary>
        /// A denied rights key stops creation before the factory runs, so nothing is built. A group
        /// that cannot be automated returns null for automated instances, yet its manual filter is
        /// still active and no automation entry appears.
        /// </summary>
        [Fact]
        public void ExportFilterNurMitRechtUndAuchOhneAutomatisierung()
        {
            ImUiThread(() =>
            {
                mRechte.Rechte["RechtVerweigert"] = NeRechteStatus.VERWEIGERT;
                NcTestGruppe lOhneRecht = new NcTestGruppe(new NcTestZiel("RechtQuelle"), "RechtVerweigert", true);
                lOhneRecht.ExportFilterItemErstellen(NeuesZiel("RechtZiel"), NeVorgangsArten.Artikel);

                NcTestGruppe lOhneAutomatik = new NcTestGruppe(new NcTestZiel("ManuellQuelle"), "RechtManuell", false);
                lOhneAutomatik.ExportFilterItemErstellen(NeuesZiel("ManuellZiel"), NeVorgangsArten.Kunden);

                Assert.Empty(lOhneRecht.mErstellt);
                Assert.Empty(lOhneRecht.AktiveExportFilterItems);
                Assert.Single(lOhneAutomatik.AktiveExportFilterItems);
                Assert.DoesNotContain("Kunden: ManuellQuelle->ManuellZiel", AutomatisierteFilterNamen());
            });
        }

        [Fact]
        public void ExportFilterZeigtAnsichtInDerMitteUndStatusMitAbbruch()
        {
            ImUiThread(() =>
            {
                DesignZeigen();
                // The last argument false asks for a non-automated filter; its view is kept in
                // mAnsicht for the identity check below.
                NcTestExportFilter lFilter = new NcTestExportFilter(new NcTestZiel("MitteQuelle"), NeVorgangsArten.Bestellungen, "Testfilter", typeof(NcTestImportFilter), new NcTestZiel("MitteZiel"), false);

                // The center tab's key is the process type followed by the source and target
                // names, here "Bestellungen" + "MitteQuelle" + "MitteZiel".
                MenueEintrag(NeVorgangsArten.Bestellungen, "MitteQuelle").Item_Click(null, null);
                Assert.Same(lFilter.mAnsicht, NcEnvironment.Design.Mitte.Tabs["BestellungenMitteQuelleMitteZiel"].Control);

                // rein verwaltete Schleife: ein Abort mitten in nativem Code bringt Mono zum Absturz
                bool lDurchgelaufen = false;
                // The flag sits in an array so the worker and the UI thread share one element
                // through Volatile.Read and Volatile.Write.
                bool[] lEnde = { false };
                lFilter.Vorgang = new Thread(() =>
                {
                    while (!Volatile.Read(ref lEnde[0])) { }
                    lDurchgelaufen = true;
                });
                lFilter.Vorgang.IsBackground = true;
                lFilter.Vorgang.Start();
                // The status display opens as a modal dialog; the timer-driven callback presses
                // its cancel button, which is expected to end Vorgang before the loop can finish.
                DialogFuehren<NcStatusAnzeige>(() => lFilter.mAnsicht.StatusAnzeigenStarten("Export", "Bestellungen werden übertragen"),
                                              pDialog => ((Button)pDialog.Controls.Find("btnAbbrechen", true)[0]).PerformClick());

                // Join gives the worker up to 5 seconds; the flag is set afterwards either way, so
                // the loop ends even when cancel did not stop it and no spinning background thread
                // is left running.
                bool lBeendet = lFilter.Vorgang.Join(5000);
                Volatile.Write(ref lEnde[0], true);
                Assert.True(lBeendet);
                Assert.False(lDurchgelaufen);
            });
        }

        /// <summary>
        /// The data selection shows the number of TOs in its label, lists the Tk fields of the
        /// Artikel TkProp as selector nodes in a fixed order, and passes an unchecked node back to
        /// the model's TkProp.
        /// </summary>
        [Fact]
        public void DatenAuswahlListetTOsMitTkSelektor()
        {
            ImUiThread(() =>
            {
                NcTestModel lModel = new NcTestModel(new NcTestZiel("AuswahlQuelle"), new NcTestZiel("AuswahlZiel"));
                NcTestDatenAuswahl lAnsicht = new NcTestDatenAuswahl(lModel);
                using (Form lFenster = new Form())
                {
                    lFenster.Controls.Add(lAnsicht);
                    lFenster.Show();
                    ((NcDataGridView)lAnsicht.Controls.Find("dgvDaten", true)[0]).SetTOsAsDataSource(new object[] { new NcToArtikel(), new NcToArtikel() });
                    NcTKSelektor lSelektor = (NcTKSelektor)lAnsicht.Controls.Find("TKSelektor", true)[0];
                    TreeNode lEan = lSelektor.Nodes["EAN"];
                    lEan.Checked = false;
                    // OnAfterCheck is protected, so it is raised by reflection with ByMouse, the
                    // action a user click reports, after Checked was set in code.
                    typeof(TreeView).GetMethod("OnAfterCheck", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lSelektor, new object[] { new TreeViewEventArgs(lEan, TreeViewAction.ByMouse) });

                    Assert.Equal("2", lAnsicht.Controls.Find("lbDatensatzAnzahl", true)[0].Text);
                    Assert.Equal(new[] { "Bezeichnung", "Bestand", "Gewicht", "Preis", "Beschreibung", "EAN" }, lSelektor.Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.True(lAnsicht.DatenAuswahlPanelAktiv);
                    Assert.False(((NcTkPropArtikel)lModel.TkProp).EAN);
                }
            });
        }

        /// <summary>
        /// Saving the target view keeps only the ticked targets. The previously active target is
        /// unticked and the new one ticked, so afterwards both process types run on the new target,
        /// and the old target's stored process list is gone, so loading it throws.
        /// </summary>
        [Fact]
        public void ZielFilterAnsichtSpeichertAngehakteZiele()
        {
            ImUiThread(() =>
            {
                NcTestZiel lQuelle = new NcTestZiel("ZielwahlQuelle");
                NcTestZiel lBleibt = NeuesZiel("ZielwahlNeu");
                NcTestZiel lFaellt = NeuesZiel("ZielwahlAlt");
                NcTestGruppe lGruppe = new NcTestGruppe(lQuelle, "ZielwahlRecht", true);
                lGruppe.ExportFilterItemErstellen(lFaellt, NeVorgangsArten.Artikel);
                // Dateien maps each target to whether it is currently ticked: the new target
                // starts unticked, the old one ticked.
                lGruppe.DateienAktiv = true;
                lGruppe.mZielFilterView.Dateien.Add(lBleibt, false);
                lGruppe.mZielFilterView.Dateien.Add(lFaellt, true);

                using (Form lFenster = new Form())
                {
                    lFenster.Controls.Add(lGruppe.mZielFilterView);
                    lFenster.Show();
                    CheckedListBox lDateien = (CheckedListBox)lGruppe.mZielFilterView.Controls.Find("clbDateien", true)[0];
                    lDateien.SetItemChecked(lDateien.Items.IndexOf(lBleibt), true);
                    lDateien.SetItemChecked(lDateien.Items.IndexOf(lFaellt), false);
                    ((Button)lGruppe.mZielFilterView.Controls.Find("btnSpeichern", true)[0]).PerformClick();
                }

                // The list is stored under a key made of the group's filter name and the source
                // name, "Testfilter" and "ZielwahlQuelle".
                Assert.Equal(new[] { "ZielwahlNeu" }, NcEnvironment.AppSettings.LadeListEinstellung(lGruppe, "AktiveDateiZielfilter", "Testfilter-ZielwahlQuelle"));
                Assert.Equal(new[] { "Artikel: ZielwahlNeu", "Kunden: ZielwahlNeu" },
                    lGruppe.AktiveExportFilterItems.Select(f => f.VorgangsArt + ": " + f.ImportInterfaceItem.Name));
                Assert.Throws<NexAppSettingNichtGefunden>(() => AktiveVorgaenge(lGruppe, lQuelle, lFaellt));
            });
        }

        #endregion

        #region Transfer-Historie

        /// <summary>
        /// Keys are looked up per direction and per transfer type. Saving B-1 twice still yields
        /// each key only once, a single entry keeps only its latest key (A-2 replaces A-1), and
        /// swapping shop and file finds nothing.
        /// </summary>
        [Fact]
        public void TransferHistorieMerktUndFindetSchluessel()
        {
            ImUiThread(() =>
            {
                NiTransferHistorie lHistorie = NcEnvironment.TransferHistorie;
                NcTestZiel lShop = new NcTestZiel("HistorieShop");
                NcTestZiel lDatei = new NcTestZiel("HistorieDatei");
                NcTestImportFilter lExport = new NcTestImportFilter("HistorieQuellsystem");
                NcTestImportFilter lImport = new NcTestImportFilter("HistorieZielsystem");

                lHistorie.EintragSpeichern(lShop, lDatei, lExport, lImport, "Bestellungen", "B-1");
                lHistorie.EintragSpeichern(lShop, lDatei, lExport, lImport, "Bestellungen", "B-2");
                lHistorie.EintragSpeichern(lShop, lDatei, lExport, lImport, "Bestellungen", "B-1");
                lHistorie.EinzelEintragSpeichern(lShop, lDatei, lExport, lImport, "Artikel", "A-1");
                lHistorie.EinzelEintragSpeichern(lShop, lDatei, lExport, lImport, "Artikel", "A-2");

                Assert.Equal(new[] { "B-1", "B-2" }, lHistorie.EintragAbrufen(lShop, lDatei, lExport, lImport, "Bestellungen").OrderBy(k => k));
                Assert.Equal(new[] { "A-2" }, lHistorie.EintragAbrufen(lShop, lDatei, lExport, lImport, "Artikel"));
                Assert.Empty(lHistorie.EintragAbrufen(lDatei, lShop, lExport, lImport, "Bestellungen"));
            });
        }

        /// <summary>
        /// Stored entries: K1 Shop-1 to Datei-1, K2 Shop-2 to Datei-2, K3 Shop-1 to Datei-2. Source
        /// instance Shop-1 gives K1 and K3; switching to target Datei-2 gives K2 and K3; adding ID
        /// K3 gives only K3; clearing the ID gives K2 and K3 again.
        /// </summary>
        [Fact]
        public void TransferHistorieAnsichtFiltertNachInstanzenUndLoeschtAngehakte()
        {
            ImUiThread(() =>
            {
                NiTransferHistorie lHistorie = NcEnvironment.TransferHistorie;
                NcTestImportFilter lExport = new NcTestImportFilter("SichtQuelle");
                NcTestImportFilter lImport = new NcTestImportFilter("SichtZiel");
                lHistorie.EintragSpeichern(new NcTestZiel("Shop-1"), new NcTestZiel("Datei-1"), lExport, lImport, "Artikel", "K1");
                lHistorie.EintragSpeichern(new NcTestZiel("Shop-2"), new NcTestZiel("Datei-2"), lExport, lImport, "Artikel", "K2");
                lHistorie.EintragSpeichern(new NcTestZiel("Shop-1"), new NcTestZiel("Datei-2"), lExport, lImport, "Artikel", "K3");
                List<string> lNachQuellInstanz = null, lNachZielInstanz = null, lNachSchluessel = null, lNachLoeschen = null;
                bool lHauptfensterFrei = false;

                // The view is opened the way a user opens it, from the "Transfer Historie..."
                // entry under the "Extras" menu.
                NcItem lEintrag = (NcItem)((NiItem)NcEnvironment.Menueleiste.GetItem("Extras")).FindSubItemByName("Transfer Historie...");
                DesignZeigen();
                // Item_Click returns only after the modal view has closed, so Enabled is read once
                // the view is gone.
                DialogFuehren<Form>(() => { lEintrag.Item_Click(null, null); lHauptfensterFrei = mHauptfenster.Enabled; }, pDialog =>
                {
                    NcDataGridView lGrid = (NcDataGridView)pDialog.Controls.Find("dgvHistorieEintraege", true)[0];
                    Button lAbfragen = (Button)pDialog.Controls.Find("btnAbfragen", true)[0];
                    Waehlen(pDialog, "cbxQuellen", "SichtQuelle");
                    Waehlen(pDialog, "cbxQuellInstanzen", "Shop-1");
                    lAbfragen.PerformClick();
                    lNachQuellInstanz = Schluessel(lGrid);
                    Waehlen(pDialog, "cbxQuellInstanzen", "Alle");
                    Waehlen(pDialog, "cbxZielInstanzen", "Datei-2");
                    lAbfragen.PerformClick();
                    lNachZielInstanz = Schluessel(lGrid);
                    pDialog.Controls.Find("txtID", true)[0].Text = "K3";
                    lAbfragen.PerformClick();
                    lNachSchluessel = Schluessel(lGrid);
                    pDialog.Controls.Find("txtID", true)[0].Text = string.Empty;
                    // Rows come back with DatensatzAuswahl set, so clearing it on K2 leaves K3 as
                    // the only ticked row; deleting removes K3 and the refreshed grid shows K2
                    // alone.
                    lAbfragen.PerformClick();
                    ((DataTable)lGrid.DataSource).Select("TransferKey = 'K2'")[0]["DatensatzAuswahl"] = false;
                    ((Button)pDialog.Controls.Find("btnLoeschen", true)[0]).PerformClick();
                    lNachLoeschen = Schluessel(lGrid);
                });
                // geschlossen gibt die Ansicht das Hauptfenster frei und lässt sich wieder zeigen
                Assert.True(lHauptfensterFrei, "Hauptfenster nach der Transfer Historie gesperrt");
                // A second open with a no-op callback shows the view can be opened again;
                // DialogFuehren throws a TimeoutException if no modal form shows within about 10
                // seconds.
                DialogFuehren<Form>(() => lEintrag.Item_Click(null, null), pDialog => { });

                Assert.Equal(new[] { "K1", "K3" }, lNachQuellInstanz);
                Assert.Equal(new[] { "K2", "K3" }, lNachZielInstanz);
                Assert.Equal(new[] { "K3" }, lNachSchluessel);
                Assert.Equal(new[] { "K2" }, lNachLoeschen);
            });
        }

        #endregion

        #region Automatisierung

        /// <summary>
        /// The automation view lists the filters, stores an interval, starts a filter at once and
        /// then by timer, and stops it. At program start, filters marked to start automatically are
        /// started only when AutomatisierungStarten is set.
        /// </summary>
        [Fact]
        public void AutomatisierungListetSpeichertStartetUndBeendetFilter()
        {
            ImUiThread(() =>
            {
                // frischer Controller bei einem Hauptmenü ohne "Vorgaenge"
                NiItemObject lVorgaenge = NcEnvironment.HauptMenue.GetItem("Vorgaenge");
                if (lVorgaenge != null)
                {
                    NcEnvironment.HauptMenue.RemoveItem(lVorgaenge);
                }
                // Clearing the private field after removing "Vorgaenge" lets the next
                // Automatisierung access work on a new controller; the assert below expects its
                // Automatisierung menu entry again.
                typeof(NcEnvironment).GetField("mAutomatisierungsController", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                // eine Zeile vor der des Tests: nach dem Neuaufbau des Grids bleibt nur die gewählte Zeile selektiert
                NcEnvironment.Automatisierung.AutomatisiertenFilterHinzufuegen("AutoVorher", new NcTestExportFilter(new NcTestZiel("AutoVorher"), NeVorgangsArten.Artikel, "Testfilter", typeof(NcTestImportFilter), new NcTestZiel("AutoZiel"), true));
                NcTestExportFilter lFilter = new NcTestExportFilter(new NcTestZiel("AutoQuelle"), NeVorgangsArten.Artikel, "Testfilter", typeof(NcTestImportFilter), new NcTestZiel("AutoZiel"), true);
                NcEnvironment.Automatisierung.AutomatisiertenFilterHinzufuegen("Auto", lFilter);

                Assert.NotNull(((NiItem)NcEnvironment.HauptMenue.GetItem("Vorgaenge")).FindSubItemByName("Automatisierung"));
                NcAutomatisierungsView lAnsicht = AutomatisierungZeigen("AutoQuelle");
                Assert.Equal(2, lAnsicht.dgvAutomatisierung.RowCount);
                // The interval is stored per filter under the automation name
                // "Artikel:AutoQuelle->AutoZiel", in a settings section named after the model's
                // full type name.
                lAnsicht.Controls.Find("mtxtAbrufintervall", true)[0].Text = "5";
                ((CheckBox)lAnsicht.Controls.Find("cbAutomatischStarten", true)[0]).Checked = true;
                Klicken(lAnsicht, "btnSpeichern");
                Assert.Equal(5, NcEnvironment.AppSettings.LadeIntEinstellung(typeof(NcAutomatisierungsModel).FullName, "Artikel:AutoQuelle->AutoZiel"));

                // Starting runs the filter once at once (count 1); the timer is then cut to 50 ms
                // so a second run arrives within the 5 second wait.
                Klicken(lAnsicht, "btnModulStarten");
                Assert.Equal(1, lFilter.mGestartet);
                StartTimer("Auto").Interval = 50;
                Assert.True(SpinWait.SpinUntil(() => lFilter.mGestartet >= 2, 5000));
                Klicken(lAnsicht, "btnModulBeenden");
                Assert.False(StartTimer("Auto").Enabled);

                // Programmstart: markierte Filter starten nur, wenn die Programmeinstellung es erlaubt
                NcPropEinstellungen lEinstellungen = NcEnvironment.ProgrammEinstellungen;
                lEinstellungen.AutomatisierungStarten = false;
                lEinstellungen.EinstellungenSpeichern();
                // Only the automation controller's startup handlers are invoked, once with the
                // setting off (timer stays off) and once on (the filter ticked for automatic start
                // gets its timer running).
                StartupFertigMelden();
                Assert.False(StartTimer("Auto").Enabled);
                lEinstellungen.AutomatisierungStarten = true;
                lEinstellungen.EinstellungenSpeichern();
                StartupFertigMelden();
                Assert.True(StartTimer("Auto").Enabled);
                // Both automation entries are removed, so this test leaves none behind for later
                // tests.
                NcEnvironment.Automatisierung.AutomatisiertenFilterEntfernen("Auto");
                NcEnvironment.Automatisierung.AutomatisiertenFilterEntfernen("AutoVorher");
            });
        }

        /// <summary>
        /// The timer reference is taken before removal, because StartTimer looks the filter up by
        /// name in the automation list.
        /// </summary>
        [Fact]
        public void EntfernterAutomatisierterFilterStopptSeinenTimer()
        {
            ImUiThread(() =>
            {
                NcTestExportFilter lFilter = new NcTestExportFilter(new NcTestZiel("TimerQuelle"), NeVorgangsArten.Kunden, "Testfilter", typeof(NcTestImportFilter), new NcTestZiel("TimerZiel"), true);
                NcEnvironment.Automatisierung.AutomatisiertenFilterHinzufuegen("Timer", lFilter);
                Klicken(AutomatisierungZeigen("TimerQuelle"), "btnModulStarten");
                System.Timers.Timer lTimer = StartTimer("Timer");
                Assert.True(lTimer.Enabled);

                NcEnvironment.Automatisierung.AutomatisiertenFilterEntfernen("Timer");

                Assert.False(lTimer.Enabled);
            });
        }

        #endregion

        #region Hilfen

        /// <summary>
        /// Führt einen Test im einzigen UI-Thread der Tests aus (WinForms unter Mono verträgt keine wechselnden Threads).
        /// </summary>
        private static void ImUiThread(Action pTest)
        {
            // Written inside the queued action and read here only after the wait, so the UI
            // thread's exception reaches the test thread.
            Exception lFehler = null;
            using (ManualResetEventSlim lFertig = new ManualResetEventSlim())
            {
                mUiAuftraege.Add(() =>
                {
                    try { pTest(); }
                    catch (Exception ex) { lFehler = ex; }
                    finally { lFertig.Set(); }
                });
                // Waits up to two minutes for the action to finish; on timeout the assertion fails
                // and the test ends without its result.
                Assert.True(lFertig.Wait(TimeSpan.FromMinutes(2)), "Zeitüberschreitung im UI-Thread");
            }
            if (lFehler != null)
            {
                // Rethrowing through ExceptionDispatchInfo keeps the original stack trace, so
                // xUnit reports where the body failed on the UI thread.
                ExceptionDispatchInfo.Capture(lFehler).Throw();
            }
        }

        /// <summary>
        /// Schließt den Startbildschirm wie das Programm am Ende des Starts: seine eigene Nachrichtenschleife
        /// neben dem UI-Thread kann Mono unter X11 zum Absturz bringen.
        /// </summary>
        private static void StartbildschirmSchliessen()
        {
            // Reads the private splash screen object, then its private form; when that form is
            // null, nothing is waited for or closed.
            NiSplashScreen lStartbild = (NiSplashScreen)typeof(NcStartupShutdown).GetField("mSplashScreen", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NcEnvironment.StartUpShutDown);
            Form lFenster = (Form)lStartbild.GetType().GetField("mSplashScreenUC", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lStartbild);
            if (lFenster != null)
            {
                // Waits up to 5 seconds for the form's handle, then up to 5 more after closing for
                // its disposal; the SpinUntil results are not checked.
                SpinWait.SpinUntil(() => lFenster.IsHandleCreated, 5000);
                lStartbild.Close();
                SpinWait.SpinUntil(() => lFenster.IsDisposed, 5000);
            }
        }

        /// <summary>
        /// Creates the single UI thread that every ImUiThread call runs on.
        /// </summary>
        private static Thread UiThreadStarten()
        {
            Thread lThread = new Thread(() =>
            {
                // WinForms hier einrichten, bevor der Startbildschirm seinen eigenen Thread startet
                new Control().CreateControl();
                // GetConsumingEnumerable blocks while the queue is empty, so this loop keeps
                // waiting for work for the life of the process.
                foreach (Action lAuftrag in mUiAuftraege.GetConsumingEnumerable())
                {
                    lAuftrag();
                }
            });
            // A background thread does not keep the process alive, so the test run can exit while
            // the loop is still waiting.
            lThread.IsBackground = true;
            // WinForms controls and modal dialogs need a single-threaded apartment, which has to
            // be set before Start.
            lThread.SetApartmentState(ApartmentState.STA);
            lThread.Start();
            return lThread;
        }

        /// <summary>
        /// Registers an import filter factory for NcTestImportFilter, the type the groups and
        /// export filters in these tests pass as the target type, so export filter creation can
        /// find an import filter for this target.
        /// </summary>
        private static NcTestZiel NeuesZiel(string pName)
        {
            NcTestZiel lZiel = new NcTestZiel(pName);
            lZiel.VerfuegbareImportFilter.Add(typeof(NcTestImportFilter), (pQuelle, pExportFilter, pZiel) => new NcTestImportFilter("Zielsystem"));
            return lZiel;
        }

        /// <summary>
        /// Finds a process entry under Vorgaenge, then the process type's name, then the item whose
        /// text is the source name; returns null when no item matches.
        /// </summary>
        private static NcItem MenueEintrag(NeVorgangsArten pArt, string pText)
        {
            NiItem lArt = (NiItem)((NiItem)NcEnvironment.HauptMenue.GetItem("Vorgaenge")).FindSubItemByName(pArt.ToString());
            return lArt.SubItems.OfType<NcItem>().FirstOrDefault(i => i.Text == pText);
        }

        /// <summary>
        /// Reads the active process list stored for this group, source and target; the target-view
        /// test shows that a missing entry throws NexAppSettingNichtGefunden.
        /// </summary>
        private static List<string> AktiveVorgaenge(SoldeLixItemGroup pGruppe, NiInterfaceItem pQuelle, NiInterfaceItem pZiel)
        {
            return NcEnvironment.AppData.EinstellungLaden<List<string>>(pGruppe, "AktiveVorgaenge", pQuelle, pZiel);
        }

        /// <summary>
        /// Reads the controller's private filter collection; the helpers below use its Keys and
        /// Item properties, so it is keyed by automation name.
        /// </summary>
        private static object AutomatisierteFilter()
        {
            return NcEnvironment.Automatisierung.GetType().GetField("mAutomatisierteFilter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NcEnvironment.Automatisierung);
        }

        private static IEnumerable<string> AutomatisierteFilterNamen()
        {
            object lFilter = AutomatisierteFilter();
            // ToList copies the names, so the result does not change when filters are added or
            // removed later.
            return ((IEnumerable<string>)lFilter.GetType().GetProperty("Keys").GetValue(lFilter, null)).ToList();
        }

        private static System.Timers.Timer StartTimer(string pName)
        {
            object lFilter = AutomatisierteFilter();
            // "Item" is the indexer property, given the automation name as its single index
            // argument.
            object lTo = lFilter.GetType().GetProperty("Item").GetValue(lFilter, new object[] { pName });
            return (System.Timers.Timer)lTo.GetType().GetProperty("StartTimer").GetValue(lTo, null);
        }

        private static void StartupFertigMelden()
        {
            // Reads the private delegate behind the startup-finished event of the current startup
            // object.
            Delegate lEreignis = (Delegate)typeof(NcStartupShutdown).GetField("StartupFinishedEvent", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(NcEnvironment.StartUpShutDown);
            // Only handlers whose target is the automation controller run, so other startup
            // subscribers are not triggered; each is invoked without arguments.
            foreach (Delegate lHandler in lEreignis.GetInvocationList().Where(d => d.Target == NcEnvironment.Automatisierung))
            {
                lHandler.DynamicInvoke();
            }
        }

        /// <summary>
        /// Shows NcEnvironment.Design in a fixed 1200 by 900 window, only on the first call; views
        /// placed in its center area then live inside a shown form.
        /// </summary>
        private static void DesignZeigen()
        {
            if (mHauptfenster == null)
            {
                mHauptfenster = new Form { Size = new Size(1200, 900) };
                mHauptfenster.Controls.Add((Control)NcEnvironment.Design);
                mHauptfenster.Show();
            }
        }

        /// <summary>
        /// Opens the automation view through its main menu entry and selects the row of the given
        /// source, for the start, stop and save buttons that act on the selected row.
        /// </summary>
        private static NcAutomatisierungsView AutomatisierungZeigen(string pQuelle)
        {
            DesignZeigen();
            ((NcItem)NcEnvironment.HauptMenue.GetItem("Automatisierung")).Item_Click(null, null);
            NcAutomatisierungsView lAnsicht = (NcAutomatisierungsView)NcEnvironment.Design.Mitte.Control;
            // Processes pending messages so the grid is filled before its rows are read.
            Application.DoEvents();
            foreach (DataGridViewRow lZeile in lAnsicht.dgvAutomatisierung.Rows)
            {
                if (pQuelle.Equals(lZeile.Cells["ExportInterfaceItemName"].Value))
                {
                    // The selection is cleared before each match, so only one row stays selected;
                    // with several matches the last one wins.
                    lAnsicht.dgvAutomatisierung.ClearSelection();
                    lZeile.Selected = true;
                }
            }
            return lAnsicht;
        }

        private static void Klicken(Control pAnsicht, string pName)
        {
            ((Button)pAnsicht.Controls.Find(pName, true)[0]).PerformClick();
        }

        /// <summary>
        /// An unknown value gives IndexOf -1, which clears the selection instead of throwing.
        /// </summary>
        private static void Waehlen(Form pDialog, string pName, string pWert)
        {
            ComboBox lAuswahl = (ComboBox)pDialog.Controls.Find(pName, true)[0];
            lAuswahl.SelectedIndex = lAuswahl.Items.IndexOf(pWert);
        }

        private static List<string> Schluessel(NcDataGridView pGrid)
        {
            // Returns the keys sorted, or an empty list when the grid's source is not a DataTable,
            // e.g. before the first query.
            DataTable lTabelle = pGrid.DataSource as DataTable;
            return lTabelle == null ? new List<string>() : lTabelle.Rows.Cast<DataRow>().Select(r => r["TransferKey"].ToString()).OrderBy(k => k).ToList();
        }

        /// <summary>
        /// Öffnet einen modalen Dialog und bedient ihn aus einem Timer; schließt ihn spätestens nach 10 Sekunden.
        /// </summary>
        private static void DialogFuehren<T>(Action pOeffnen, Action<T> pBedienen) where T : Form
        {
            // Filled by the timer callback and rethrown once pOeffnen has returned.
            Exception lFehler = null;
            int lVersuche = 0;
            // A WinForms timer ticks on the UI thread's message loop, which keeps running inside
            // the modal dialog that pOeffnen opens.
            using (System.Windows.Forms.Timer lTimer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                lTimer.Tick += (pSender, pArgs) =>
                {
                    // Takes the newest open form of the requested type that is visible and modal.
                    T lDialog = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal);
                    // Polls every 100 ms; after 100 ticks, about 10 seconds, it stops polling and
                    // reports the missing dialog.
                    if (lDialog == null && ++lVersuche < 100)
                    {
                        return;
                    }
                    lTimer.Stop();
                    try
                    {
                        if (lDialog == null)
                        {
                            throw new TimeoutException("Kein Dialog geöffnet");
                        }
                        pBedienen(lDialog);
                    }
                    catch (Exception ex)
                    {
                        lFehler = ex;
                    }
                    finally
                    {
                        // Closing the dialog ends its modal loop, so pOeffnen returns even after a
                        // failure or when the callback left it open.
                        if (lDialog != null && lDialog.Visible)
                        {
                            lDialog.Close();
                        }
                    }
                };
                // The timer starts before pOeffnen because a modal dialog blocks pOeffnen until it
                // is closed.
                lTimer.Start();
                pOeffnen();
            }
            if (lFehler != null)
            {
                ExceptionDispatchInfo.Capture(lFehler).Throw();
            }
        }

        #endregion

        #region Testdoubles (Teile eines Plug-ins)

        /// <summary>Quelle oder Ziel einer Schnittstelle (Datei mit eigener Gruppe und Schnittstelle).</summary>
        private class NcTestZiel : NiDatei, NiInterfaceItemGroup, NiInterface
        {
            /// <summary>
            /// Returned by Name and ToString, so lists, combo boxes and checked lists show the
            /// target by this name.
            /// </summary>
            private readonly string mName;
            /// <summary>
            /// Factories by import filter type; NeuesZiel adds one and export filter creation reads
            /// them through VerfuegbareImportFilter.
            /// </summary>
            private readonly Dictionary<Type, NdNeueImportFilterInstanz> mImportFilter = new Dictionary<Type, NdNeueImportFilterInstanz>();
            public NcTestZiel(string pName) { mName = pName; }
            public override string ToString() { return mName; }
            public string Name { get { return mName; } }
            public Dictionary<Type, NdNeueImportFilterInstanz> VerfuegbareImportFilter { get { return mImportFilter; } }
            /// <summary>
            /// The item acts as its own group and interface, so one object covers all three roles.
            /// </summary>
            public NiInterfaceItemGroup InterfaceItemGroup { get { return this; } }
            public NiInterface Interface { get { return this; } }
            public string InterfaceItemGroupName { get { return "Testgruppe"; } }
            public string InterfaceName { get { return "Testschnittstelle"; } }
            public Image Icon16x16 { get { return null; } }
            public Image Icon24x24 { get { return null; } }
            public Image Icon72x72 { get { return null; } }
            public RegionInfo Herkunftsland { get { return null; } }
            public List<NiKundenGruppe> KundenGruppen { get { return null; } }
            public List<NiArtikelGruppe> ArtikelGruppen { get { return null; } }
            public List<NiEinheit> Einheiten { get { return null; } }
            public List<NiPreisGruppe> PreisGruppen { get { return null; } }
            public List<NiSteuersatz> Steuersaetze { get { return null; } }
            public List<NiBestellStatus> BestellStatus { get { return null; } }
            public string InterfaceItemGroupBezeichnung { get { return null; } }
            public NiEventList<NiInterfaceItem> InterfaceItems { get { return null; } }
            public Dictionary<string, NdInterfaceItemGroupEinstellungErzeugen> InterfaceItemGroupEinstellungen { get { return null; } }
            public NiWizard Wizard { get { return null; } }
            public string InterfaceBezeichnung { get { return null; } }
            public NiEventList<NiInterfaceItemGroup> InterfaceItemGroups { get { return null; } }
            public bool InterfaceItemGroupErstellenErlaubt { get { return false; } }
            public void NeueInterfaceItemGroupErstellen(string pName) { }
            public void InterfaceItemGroupEntfernen(NiInterfaceItemGroup pInterfaceItemGroup) { }
        }

        /// <summary>Importfilter eines Plug-ins.</summary>
        private class NcTestImportFilter : NiImportFilterItem
        {
            private readonly string mFilterSystem;
            /// <summary>
            /// ItemBezogeneEinstellungen and AllgemeineItemBezogeneEinstellungen both return this
            /// one dictionary.
            /// </summary>
            private readonly Dictionary<string, NdItemEinstellungErzeugen> mEinstellungen = new Dictionary<string, NdItemEinstellungErzeugen>();
            public NcTestImportFilter(string pFilterSystem) { mFilterSystem = pFilterSystem; }
            /// <summary>
            /// The history tests pass names such as "HistorieQuellsystem" here to tell the export
            /// and import side apart.
            /// </summary>
            public string FilterSystem { get { return mFilterSystem; } }
            public Dictionary<string, NdItemEinstellungErzeugen> ItemBezogeneEinstellungen { get { return mEinstellungen; } }
            public Dictionary<string, NdItemEinstellungErzeugen> AllgemeineItemBezogeneEinstellungen { get { return mEinstellungen; } }
            public void TkPropErstellen(ref NiTkProp pTkProp) { }
            public event NdFortschrittsMeldung FortschrittsMeldung;
        }

        /// <summary>Exportfilter-Model eines Plug-ins mit Artikel-Auswahl.</summary>
        private class NcTestModel : NcExportFilterModel
        {
            public NcTestModel(NiInterfaceItem pQuelle, NiInterfaceItem pZiel) : base(pQuelle, pZiel, null, null) { }
            /// <summary>
            /// Builds an Artikel TkProp for the model's source and target, which gives the data
            /// selection test its Artikel field nodes and its EAN property.
            /// </summary>
            protected override NcTkProp TKPropErstellen(string pPrefix) { return new NcTkPropArtikel(ExportInterfaceItem, ImportInterfaceItem, pPrefix); }
        }

        /// <summary>Exportfilter eines Plug-ins; zählt die automatischen Läufe.</summary>
        private class NcTestExportFilter : NcExportFilterController
        {
            /// <summary>
            /// The view created in the constructor, kept for the identity check against the center
            /// tab and for opening the status display.
            /// </summary>
            internal readonly NcExportFilterView mAnsicht;
            /// <summary>
            /// Counts automatic runs; AutomatisieungStarten only increments it.
            /// </summary>
            internal int mGestartet;
            public NcTestExportFilter(NiInterfaceItem pQuelle, NeVorgangsArten pArt, string pFiltername, Type pZielTyp, NiInterfaceItem pZiel, bool pAutomatisiert)
                : base(pQuelle, pArt, pFiltername, pZielTyp, pZiel, pAutomatisiert)
            {
                // Model is set before the view because the view is built from it.
                Model = new NcTestModel(pQuelle, pZiel);
                View = mAnsicht = new NcExportFilterView(Model);
            }
            public override string FilterSystem { get { return "Testsystem"; } }
            public override void Initialisierung() { }
            /// <summary>
            /// Interlocked, because the timed runs arrive while the UI thread spins in SpinWait, so
            /// they run on another thread.
            /// </summary>
            public override void AutomatisieungStarten() { Interlocked.Increment(ref mGestartet); }
        }

        /// <summary>Datenauswahl eines Plug-ins: lädt die TK-Auswahl des Models.</summary>
        private class NcTestDatenAuswahl : NcExportFilterDatenAuswahlView
        {
            public NcTestDatenAuswahl(NcExportFilterModel pModel) : base(pModel) { }
            /// <summary>
            /// Fills the Tk selector from the model's TkProp; the data selection test reads its
            /// nodes and the EAN choice from there.
            /// </summary>
            protected override void Initialisierung() { TKSelektor.TKPropLaden(Model.TkProp); }
        }

        /// <summary>Filtergruppe eines Plug-ins mit einem Exportfilter je Vorgangsart.</summary>
        private class NcTestGruppe : SoldeLixItemGroup
        {
            /// <summary>
            /// Every controller the factory built, with the null results for disallowed automation
            /// left out.
            /// </summary>
            internal readonly List<NcExportFilterController> mErstellt = new List<NcExportFilterController>();
            public NcTestGruppe(NiInterfaceItem pQuelle, string pRechteKey, bool pAutomatisierbar) : base(pQuelle, "Testfilter")
            {
                // Registers one export filter per process type, Artikel and Kunden, each named
                // after its type plus "filter".
                foreach (NeVorgangsArten lArt in new[] { NeVorgangsArten.Artikel, NeVorgangsArten.Kunden })
                {
                    AddExportFilter(lArt, lArt + "filter", typeof(NcTestImportFilter), pRechteKey, (pQ, pA, pN, pT, pZ, pAuto) =>
                    {
                        // Returns null for automated instances when the group may not be
                        // automated, so only the manual filter is kept.
                        NcExportFilterController lFilter = pAuto && !pAutomatisierbar ? null : new NcTestExportFilter(pQ, pA, pN, pT, pZ, pAuto);
                        if (lFilter != null) mErstellt.Add(lFilter);
                        return lFilter;
                    }, null);
                }
                // Runs after both registrations; the restart test relies on a newly built group
                // having restored its saved filters by this point.
                Initialisieren();
            }
        }

        #endregion
    }
}
