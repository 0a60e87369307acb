/*
 * Drives the configuration screen end to end through its real handlers, with all WinForms work
 * running on one dedicated STA UI thread. ProgrammStarten runs once: it copies the example plug-in
 * DLLs into the program's lib folder, puts a test rights object into a private static field,
 * creates the managers, runs Startup and deletes the copies again. Every screen action goes
 * through Ui, which queues the action on a hidden form and waits at most Zeitlimit. Private
 * handlers and fields are reached by reflection, and modal dialogs are answered by a timer that is
 * armed before the click that opens them. The static state is shared by all tests, so each test
 * removes what it adds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Framework;
using GalmeVio.Filter;
using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.GUI.Steuerelemente.IconListe;
using GalmeVio.Interface;
using GalmeVio.Manager;
using Xunit;

namespace GalmeVio.Tests
{
    /// <summary>
    /// Konfiguration (Schritt 1-3) mit dem Beispiel-Plug-in-Paar aus examples/ im lib-Ordner des Testhosts.
    /// Die Manager werden wie von NcModulManager erzeugt, aber erst hinter der Lizenzprüfung (NcGlobalManager):
    /// die Rechte beantwortet NcTestRechteverwaltung. Alle Masken laufen auf einem eigenen UI-Thread.
    /// </summary>
    public class KonfigurationTests
    {
        #region Umgebung

        /// <summary>
        /// Every wait uses this limit of 20000 ms, which is 20 seconds.
        /// </summary>
        private const int Zeitlimit = 20000;
        /// <summary>
        /// Hidden form created on the UI thread; its window handle is the target of every
        /// BeginInvoke, so it must exist before Ui is first called.
        /// </summary>
        private static Form mUiForm;
        /// <summary>
        /// Set before any startup work, so if a later step throws, the flag stays set and later
        /// calls do not try again.
        /// </summary>
        private static bool mProgrammGestartet;
        /// <summary>
        /// Configuration view shown last; the next KonfigurationAnzeigen waits for its status
        /// threads before it opens a new view.
        /// </summary>
        private static Control mKonfiguration;

        // unbehandelte Ausnahmen (NcModulManager startet das Programm dann neu)
        private static List<object> mUnbehandelt = new List<object>();

        // Einträge der Fehlerausgabe (NcEnvironment.ErrorLog) seit dem Start
        private static List<string> mFehlerausgabe = new List<string>();

        /// <summary>
        /// Startet einmal den UI-Thread und darauf das Programm: die Beispiel-Plug-ins kommen in den
        /// lib-Ordner des Programms, die Manager werden wie von NcModulManager erzeugt (hinter der
        /// Lizenzprüfung) und NcStartupShutdown.Startup() ausgelöst.
        /// </summary>
        private static void ProgrammStarten()
        {
            // Later calls return at once, so the handlers below are registered only once.
            if (mProgrammGestartet)
            {
                return;
            }
            mProgrammGestartet = true;
            // The handlers append to the lists from whatever thread raises the event, and neither
            // list is ever cleared.
            AppDomain.CurrentDomain.UnhandledException += (s, e) => mUnbehandelt.Add(e.ExceptionObject);
            NcEnvironment.ErrorLog.NeuerLogeintragEvent += (pZeit, pNachricht, pSender) => mFehlerausgabe.Add(pNachricht);

            // Signals the test thread once the form handle exists, because BeginInvoke cannot
            // target a control before then.
            using (ManualResetEvent lBereit = new ManualResetEvent(false))
            {
                Thread lUiThread = new Thread(() =>
                {
                    mUiForm = new Form();
                    // Reading Handle forces the window to be created on this thread, so its
                    // messages are pumped by the loop below.
                    IntPtr lHandle = mUiForm.Handle;
                    lBereit.Set();
                    // Runs a message loop with no main form; the thread is a background thread, so
                    // it does not keep the test process alive.
                    Application.Run();
                });
                lUiThread.IsBackground = true;
                // WinForms controls and modal dialogs need a single-threaded apartment.
                lUiThread.SetApartmentState(ApartmentState.STA);
                lUiThread.Start();
                // Fails the test if the UI thread is not ready within the time limit.
                Assert.True(lBereit.WaitOne(Zeitlimit));
            }

            // The program folder's lib folder is the target, and the test host's own lib folder is
            // the source.
            string lLib = Path.Combine(NcTestUmgebung.Programmordner, "lib");
            string lQuelle = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lib");
            Directory.CreateDirectory(lLib);
            List<string> lKopien = new List<string>();
            // Existing copies are overwritten; each target path is kept so that the finally block
            // can delete it.
            foreach (string lDll in Directory.GetFiles(lQuelle, "*.dll"))
            {
                lKopien.Add(Path.Combine(lLib, Path.GetFileName(lDll)));
                File.Copy(lDll, lKopien.Last(), true);
            }

            try
            {
                // Startup runs on the UI thread because the managers and Startup work with the
                // user interface.
                Ui(() =>
                {
                    // Replaces the private static rights object before any manager exists: every
                    // right is denied except "Beispiel->Artikelexport", which is OK.
                    typeof(NcEnvironment).GetField("mRechteverwaltung", BindingFlags.NonPublic | BindingFlags.Static)
                        .SetValue(null, new NcTestRechteverwaltung { Standard = NeRechteStatus.VERWEIGERT, Rechte = { { "Beispiel->Artikelexport", NeRechteStatus.OK } } });
                    // The manager instances are created without keeping a reference.
                    new NcMMIManager();
                    new NcInterfaceManager();
                    new SoldeLixManager();
                    NcEnvironment.StartUpShutDown.Startup();
                });
            }
            finally
            {
                // andere Tests des Laufs sollen die Plug-ins nicht laden
                lKopien.ForEach(File.Delete);
            }
        }

        /// <summary>
        /// Führt pAktion auf dem UI-Thread aus und wartet höchstens das Zeitlimit.
        /// </summary>
        private static void Ui(Action pAktion)
        {
            // The closure writes this variable on the UI thread; it is read here only after the
            // wait handle has been signalled.
            Exception lFehler = null;
            // BeginInvoke is used instead of Invoke, so the test thread can give up after the time
            // limit instead of blocking forever.
            IAsyncResult lErgebnis = mUiForm.BeginInvoke((MethodInvoker)delegate
            {
                // An exception is caught on the UI thread so it cannot end the message loop, and
                // is rethrown on the test thread wrapped as the inner exception.
                try { pAktion(); }
                catch (Exception lEx) { lFehler = lEx; }
            });
            // After a timeout the assertion fails, but the queued action may still run later on
            // the UI thread.
            Assert.True(lErgebnis.AsyncWaitHandle.WaitOne(Zeitlimit), "Zeitlimit auf dem UI-Thread überschritten");
            if (lFehler != null)
            {
                throw new Exception("Fehler auf dem UI-Thread", lFehler);
            }
        }

        /// <summary>
        /// Returns the value computed on the UI thread; if the function throws, the wrapped
        /// exception is thrown instead.
        /// </summary>
        private static T Ui<T>(Func<T> pFunktion)
        {
            T lWert = default(T);
            Ui(() => { lWert = pFunktion(); });
            return lWert;
        }

        /// <summary>
        /// Wartet (höchstens das Zeitlimit), bis pBedingung auf dem UI-Thread wahr ist.
        /// </summary>
        private static void Warten(Func<bool> pBedingung, string pWas)
        {
            // Polls every 100 ms against a wall-clock deadline; with 20000 ms that is at most
            // about 200 checks, fewer if each Ui call takes time.
            DateTime lEnde = DateTime.Now.AddMilliseconds(Zeitlimit);
            while (!Ui(pBedingung))
            {
                Assert.True(DateTime.Now < lEnde, "Zeitlimit beim Warten auf: " + pWas);
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Ruft eine private Methode (z.B. einen Click-Handler) auf; sucht auch in den Basisklassen.
        /// </summary>
        private static object Aufrufen(object pObjekt, string pMethode, params object[] pArgumente)
        {
            // Base classes are searched one by one because a private method declared in a base
            // class is not found through the derived type.
            for (Type lTyp = pObjekt.GetType(); lTyp != null; lTyp = lTyp.BaseType)
            {
                // Parameter types are taken from the runtime types of the arguments, so a null
                // argument would throw here and could not be passed.
                MethodInfo lMethode = lTyp.GetMethod(pMethode, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, pArgumente.Select(a => a.GetType()).ToArray(), null);
                if (lMethode != null)
                {
                    // An exception from the called method arrives wrapped in a
                    // TargetInvocationException.
                    return lMethode.Invoke(pObjekt, pArgumente);
                }
            }
            throw new MissingMethodException(pObjekt.GetType().Name, pMethode);
        }

        /// <summary>
        /// Calls a handler with the signature (object, EventArgs); the sender is a fresh object,
        /// not the real button.
        /// </summary>
        private static void Klicken(object pObjekt, string pHandler)
        {
            Aufrufen(pObjekt, pHandler, new object(), EventArgs.Empty);
        }

        /// <summary>
        /// Searches the base classes in the same way; the cast throws if the field holds a
        /// different type.
        /// </summary>
        private static T Feld<T>(object pObjekt, string pFeld)
        {
            for (Type lTyp = pObjekt.GetType(); lTyp != null; lTyp = lTyp.BaseType)
            {
                FieldInfo lFeld = lTyp.GetField(pFeld, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (lFeld != null)
                {
                    return (T)lFeld.GetValue(pObjekt);
                }
            }
            throw new MissingFieldException(pObjekt.GetType().Name, pFeld);
        }

        /// <summary>
        /// Bedient den nächsten modalen Dialog, dessen Typname mit pTyp endet, von einem Timer aus
        /// (auf dem UI-Thread aufzurufen, bevor die Aktion den Dialog öffnet).
        /// </summary>
        private static void DialogBedienen(string pTyp, Action<Form> pBedienung)
        {
            // A WinForms timer ticks on the thread that created it and keeps ticking inside a
            // modal dialog's message loop, so it can reach the dialog while ShowDialog still
            // blocks.
            System.Windows.Forms.Timer lTimer = new System.Windows.Forms.Timer();
            lTimer.Interval = 200;
            lTimer.Tick += (s, e) =>
            {
                // Takes the first visible open form whose type name ends with pTyp; if none ever
                // appears, the timer keeps polling every 200 ms.
                Form lDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.EndsWith(pTyp) && f.Visible);
                if (lDialog != null)
                {
                    // Stopped and disposed before the handling, so each call serves exactly one
                    // dialog.
                    lTimer.Stop();
                    lTimer.Dispose();
                    pBedienung(lDialog);
                }
            };
            lTimer.Start();
        }

        /// <summary>
        /// Bedient einen Wizard: trägt pWert in das erste Textfeld der aktuellen Seite ein (wenn nicht null)
        /// und klickt "Fertigstellen".
        /// </summary>
        private static void WizardFertigstellen(string pTyp, string pWert)
        {
            DialogBedienen(pTyp, lWizard =>
            {
                if (pWert != null)
                {
                    // gbxEinstellungen holds the wizard's current page; the value goes into the
                    // first text box found by the depth-first walk.
                    Control lSeite = Feld<Control>(lWizard, "gbxEinstellungen");
                    Steuerelemente(lSeite).OfType<TextBoxBase>().First().Text = pWert;
                }
                Klicken(lWizard, "btnFertigstellen_Click");
            });
        }

        /// <summary>
        /// Walks depth-first in pre-order: each control is yielded before its children, in the
        /// order of its Controls collection.
        /// </summary>
        private static IEnumerable<Control> Steuerelemente(Control pControl)
        {
            foreach (Control lControl in pControl.Controls)
            {
                yield return lControl;
                foreach (Control lUnter in Steuerelemente(lControl))
                {
                    yield return lUnter;
                }
            }
        }

        /// <summary>
        /// Klickt im Hauptmenü auf "Konfiguration" und gibt die angezeigte Maske zurück, sobald ihre Status ermittelt sind;
        /// der Start und das Anzeigen lassen die Fehlerausgabe leer.
        /// </summary>
        private static Control KonfigurationAnzeigen()
        {
            // Starts the program on the first call only.
            ProgrammStarten();
            if (mKonfiguration != null)
            {
                // Verlassen bricht laufende Status-Threads ab (Thread.Abort): vorher abwarten
                StatusAbwarten(mKonfiguration);
            }
            // Clicks the main menu item and returns the control now shown in the centre area.
            mKonfiguration = Ui(() =>
            {
                ((NiItem)NcEnvironment.HauptMenue.GetItem("Konfiguration")).Item_Click(null, EventArgs.Empty);
                return NcEnvironment.Design.Mitte.Control;
            });
            StatusAbwarten(mKonfiguration);
            // The error log list is never cleared, so any entry since startup makes this and every
            // later call fail.
            Assert.True(mFehlerausgabe.Count == 0, string.Join("\n", mFehlerausgabe));
            return mKonfiguration;
        }

        /// <summary>
        /// Wartet, bis die Maske alle Status (Sanduhr) ermittelt hat, wie ein Benutzer vor dem Klick auf "Konfigurieren".
        /// </summary>
        private static void StatusAbwarten(Control pView)
        {
            // mThreads holds the view's status threads; the wait ends once none of them is alive.
            Warten(() => Feld<List<Thread>>(pView, "mThreads").All(t => !t.IsAlive), "Ermittlung der Status");
        }

        /// <summary>
        /// Nodes.Find matches the node Name at all depths and the first match is taken; a missing
        /// node yields null.
        /// </summary>
        private static TreeNode Knoten(Control pView, string pName)
        {
            TreeView lBaum = Feld<TreeView>(pView, "trvInterfaceItemGroups");
            return lBaum.Nodes.Find(pName, true).FirstOrDefault();
        }

        /// <summary>
        /// The selection is set first, so the handler, called directly with the node, finds that
        /// node selected.
        /// </summary>
        private static void KnotenWaehlen(Control pView, string pName)
        {
            TreeNode lKnoten = Knoten(pView, pName);
            lKnoten.TreeView.SelectedNode = lKnoten;
            Aufrufen(pView, "TreeViewItemClicked", lKnoten);
        }

        /// <summary>
        /// Klickt in Schritt 3 auf "Hinzufügen" und wählt im Vorgang-Wizard Artikel, dann die Quelle
        /// und das Ziel "Artikel-CSV", dann "Fertigstellen".
        /// </summary>
        private static void VorgangHinzufuegen(Control pView)
        {
            // The dialog handler is armed before the click, because the click opens a modal wizard
            // and the Ui call returns only after it closes.
            Ui(() =>
            {
                DialogBedienen("SoldeLixVorgaengeWizardView", lWizard =>
                {
                    Control lSeite = Feld<Control>(lWizard, "gbxEinstellungen");
                    foreach (string lCombo in new[] { "cbxVorgangsart", "cbxQuellInterfaceItemGroups", "cbxZielInterfaceItemGroups" })
                    {
                        // Single throws unless exactly one combo box on the page has that name.
                        ComboBox lAuswahl = Steuerelemente(lSeite).OfType<ComboBox>().Single(c => c.Name == lCombo);
                        // FindStringExact returns -1 when no entry matches, which leaves the combo
                        // box without a selection.
                        lAuswahl.SelectedIndex = lAuswahl.FindStringExact(lCombo == "cbxVorgangsart" ? "Artikel" : "Artikel-CSV");
                        // Setting SelectedIndex in code does not raise SelectionChangeCommitted,
                        // so the wizard's reaction to each choice is called here directly.
                        Aufrufen(lAuswahl, "OnSelectionChangeCommitted", EventArgs.Empty);
                    }
                    Klicken(lWizard, "btnFertigstellen_Click");
                });
                Klicken(pView, "btnVorgangHinzufuegen_Click");
            });
            // Waits for the status threads the new entry starts, so later clicks find the view
            // settled.
            StatusAbwarten(pView);
        }

        /// <summary>
        /// Die Namen der Vorgänge in "Automatisierung"
        /// </summary>
        private static List<string> AutomatisierteFilter()
        {
            // The field is read on the test thread, but the collection is enumerated on the UI
            // thread; each element's name comes from its Key property.
            object lFilter = Feld<object>(NcEnvironment.Automatisierung, "mAutomatisierteFilter");
            return Ui(() => ((System.Collections.IEnumerable)lFilter).Cast<object>().Select(e => (string)e.GetType().GetProperty("Key").GetValue(e)).ToList());
        }

        #endregion

        #region Tests

        [Fact]
        public void BeispielPluginsWerdenAusLibGeladen()
        {
            ProgrammStarten();

            // The interface "Beispiel" with the item group "Artikel-CSV", and a filter with
            // exactly one item group and one export filter, show that both plug-ins were loaded.
            Assert.Contains(NcEnvironment.Interface, i => i.InterfaceName == "Beispiel" && i.InterfaceItemGroups.Any(g => g.InterfaceItemGroupBezeichnung == "Artikel-CSV"));
            Assert.Contains(NcEnvironment.Filter, f => f.FilterItemGroups.Count == 1 && f.FilterItemGroups[0].VerfuegbareExportFilter.Count == 1);
        }

        [Fact]
        public void Schritt1ItemGroupHinzufuegenKonfigurierenUndEntfernen()
        {
            Control lView = KonfigurationAnzeigen();
            // In these tests ImageIndex 1 means a cross (not configured) and 0 a tick
            // (configured).
            Assert.Equal("Beispiel-Schnittstelle", Ui(() => Knoten(lView, "Artikel-CSV").Parent.Name));
            Assert.InRange(Ui(() => Knoten(lView, "Artikel-CSV").ImageIndex), 0, 1);

            Ui(() =>
            {
                KnotenWaehlen(lView, "Beispiel-Schnittstelle");
                // The new item group dialog gets the name in its first text box and is closed with
                // its OK button.
                DialogBedienen("NcNeueInterfaceItemGroup", d =>
                {
                    Steuerelemente(d).OfType<TextBoxBase>().First().Text = "Zweiter Ordner";
                    Steuerelemente(d).OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
                });
                Klicken(lView, "btnInterfaceItemGroupHinzufuegen_Click");
            });
            // The new group must first appear with the cross, because it has no settings yet.
            Warten(() => Knoten(lView, "Zweiter Ordner") != null && Knoten(lView, "Zweiter Ordner").ImageIndex == 1, "neue Item Group, nicht konfiguriert");

            // A fixed folder under the temp path; the test does not delete it.
            string lOrdner = Path.Combine(Path.GetTempPath(), "konf-zweiter");
            StatusAbwarten(lView);
            Ui(() =>
            {
                KnotenWaehlen(lView, "Zweiter Ordner");
                WizardFertigstellen("NcInterfaceItemGroupWizardView", lOrdner);
                Klicken(lView, "btnItemInterfaceGroupKonfigurieren_Click");
            });
            // Finishing the wizard with a folder turns the cross into a tick.
            Warten(() => Knoten(lView, "Zweiter Ordner").ImageIndex == 0, "Haken nach dem Konfigurieren");

            Ui(() =>
            {
                KnotenWaehlen(lView, "Zweiter Ordner");
                Klicken(lView, "btnInterfaceItemGroupEntfernen_Click");
            });
            // Removing the group removes both the tree node and the interface item with that name.
            Assert.Null(Ui(() => Knoten(lView, "Zweiter Ordner")));
            Assert.DoesNotContain(NcEnvironment.InterfaceItems, i => i.Name == "Zweiter Ordner");
        }

        [Fact]
        public void Schritt2OeffnetDieEinstellungenDerQuelle()
        {
            Control lView = KonfigurationAnzeigen();
            Ui(() =>
            {
                KnotenWaehlen(lView, "Artikel-CSV");
                NcIconListe lListe = Feld<NcIconListe>(lView, "lstInterfaceItems");
                // Single throws unless the source has exactly one entry in the icon list.
                lListe.ListenEintragSelektieren(lListe.Eintraege.Values.Single(), false);
                WizardFertigstellen("SoldeLixItemGroupWizardView", "BSP-");
                Klicken(lView, "btnAllgemeineInterfaceItemEinstellungenKonfigurieren_Click");
            });

            // The prefix typed into the wizard is stored under the filter section "BeispielFilter"
            // for the source "Artikel-CSV".
            Assert.Equal("BSP-", NcEnvironment.AppSettings.LadeStringEinstellung("BeispielFilter", "Artikelpräfix", "Artikel-CSV"));
        }

        [Fact]
        public void Schritt3VorgangHinzufuegenKonfigurierenUndEntfernen()
        {
            Control lView = KonfigurationAnzeigen();
            NcIconListe lVorgaenge = Ui(() => Feld<NcIconListe>(lView, "lstVorgaenge"));
            // Single also asserts that there is exactly one filter item group across all filters.
            NiFilterItemGroup lGruppe = NcEnvironment.Filter.SelectMany(f => f.FilterItemGroups).Single();

            VorgangHinzufuegen(lView);
            // Adding one process creates one list entry, one active export filter from
            // "Artikel-CSV", a menu entry "Artikel" under "Vorgaenge" and an automation entry with
            // the key shown.
            Assert.Equal(1, Ui(() => lVorgaenge.Eintraege.Count));
            NiExportFilterItem lVorgang = lGruppe.AktiveExportFilterItems.Single();
            Assert.Equal("Artikel-CSV", lVorgang.ImportInterfaceItem.Name);
            Assert.NotNull(Ui(() => ((NiItem)NcEnvironment.HauptMenue.GetItem("Vorgaenge")).FindSubItemByName("Artikel")));
            Assert.Contains("Artikel: Artikel-CSV->Artikel-CSV", AutomatisierteFilter());

            StatusAbwarten(lView);
            Ui(() =>
            {
                lVorgaenge.ListenEintragSelektieren(lVorgaenge.Eintraege.Values.Single(), false);
                // The value "10" goes into the first text box and is stored as "Preisaufschlag"
                // under the key "Artikel-CSV->Artikel-CSV".
                WizardFertigstellen("NcExportFilterWizardView", "10");
                Klicken(lView, "btnVorgangKonfigurieren_Click");
            });
            Assert.Equal("10", NcEnvironment.AppSettings.LadeStringEinstellung("BeispielFilter", "Preisaufschlag", "Artikel-CSV->Artikel-CSV"));

            Ui(() =>
            {
                lVorgaenge.ListenEintragSelektieren(lVorgaenge.Eintraege.Values.Single(), false);
                Klicken(lView, "btnVorgangEntfernen_Click");
            });
            // Removing the process undoes each of the effects checked after adding it.
            Assert.Equal(0, Ui(() => lVorgaenge.Eintraege.Count));
            Assert.Empty(lGruppe.AktiveExportFilterItems);
            Assert.DoesNotContain("Artikel: Artikel-CSV->Artikel-CSV", AutomatisierteFilter());
        }

        [Fact]
        public void VorgangAusfuehrenSchreibtArtikelUndTransferHistorie()
        {
            Control lView = KonfigurationAnzeigen();
            // A new folder per run: the "N" format gives 32 hex digits without hyphens, so earlier
            // files cannot be counted.
            string lOrdner = Path.Combine(Path.GetTempPath(), "konf-artikel-" + Guid.NewGuid().ToString("N"));
            Ui(() =>
            {
                KnotenWaehlen(lView, "Artikel-CSV");
                WizardFertigstellen("NcInterfaceItemGroupWizardView", lOrdner);
                Klicken(lView, "btnItemInterfaceGroupKonfigurieren_Click");
            });
            VorgangHinzufuegen(lView);
            NiExportFilterItem lVorgang = NcEnvironment.Filter.SelectMany(f => f.FilterItemGroups).Single().AktiveExportFilterItems.Single();

            Ui(() =>
            {
                ((NiItem)((NiItem)NcEnvironment.HauptMenue.GetItem("Vorgaenge")).FindSubItemByName("Artikel-CSVBeispiel-Artikelexport")).Item_Click(null, EventArgs.Empty);
                Control lVorgangView = NcEnvironment.Design.Mitte.Tabs["ArtikelArtikel-CSVArtikel-CSV"].Control;
                Klicken(lVorgangView, "btnExportieren_Click");
            });

            // The file is read right after the UI call returns, so the export must have finished
            // by then.
            string[] lZeilen = File.ReadAllLines(Directory.GetFiles(lOrdner, "artikel*.csv").Single());
            // One header line plus three article rows gives 4 lines; the transfer history keys are
            // sorted before they are compared.
            Assert.Equal(4, lZeilen.Length);
            Assert.StartsWith("ArtikelNr;Bezeichnung;Nettopreis", lZeilen[0]);
            Assert.StartsWith("1001;Schraube M4;", lZeilen[1]);
            Assert.Equal(new[] { "1001", "1002", "1003" }, NcEnvironment.TransferHistorie.EintragAbrufen(lVorgang.ExportInterfaceItem, lVorgang.ImportInterfaceItem, lVorgang, lVorgang.ImportFilterItem, "Artikel").OrderBy(k => k));

            // zeitgesteuert: "Modul starten" in der Automatisierung und ein Tick des Timers schreiben je eine weitere Datei
            object lAutomatisiert = ((System.Collections.IEnumerable)Feld<object>(NcEnvironment.Automatisierung, "mAutomatisierteFilter")).Cast<object>().Select(e => e.GetType().GetProperty("Value").GetValue(e)).Single();
            // The automation entry's start timer is a System.Timers.Timer, which ticks on a
            // thread-pool thread, not on the UI thread.
            System.Timers.Timer lTimer = (System.Timers.Timer)lAutomatisiert.GetType().GetProperty("StartTimer").GetValue(lAutomatisiert);
            Ui(() =>
            {
                ((NiItem)NcEnvironment.HauptMenue.GetItem("Automatisierung")).Item_Click(null, EventArgs.Empty);
                DataGridView lGrid = Feld<DataGridView>(NcEnvironment.Design.Mitte.Control, "dgvAutomatisierung");
                // Exactly the first row is selected, because "Modul starten" works on the selected
                // entry.
                lGrid.ClearSelection();
                lGrid.Rows[0].Selected = true;
                Klicken(NcEnvironment.Design.Mitte.Control, "btnModulStarten_Click");
            });
            // The manual start writes the second file before the UI call returns.
            Assert.Equal(2, Directory.GetFiles(lOrdner, "artikel*.csv").Length);
            // The timer fires only once; if it is already running, setting Interval restarts its
            // countdown, so the third file follows after about 100 ms.
            lTimer.AutoReset = false;
            lTimer.Interval = 100;
            Warten(() => Directory.GetFiles(lOrdner, "artikel*.csv").Length == 3, "Datei des Timers");

            // Removes the process so later tests start without one, then deletes the folder with
            // its files.
            Ui(() => NcEnvironment.Filter.SelectMany(f => f.FilterItemGroups).Single().ExportFilterItemEntfernen(lVorgang));
            Directory.Delete(lOrdner, true);
        }

        [Fact]
        public void KonfigurationZeigtBeimErneutenAnzeigenDenAktuellenStatus()
        {
            Control lView = KonfigurationAnzeigen();
            // An empty folder makes the item group unconfigured; the checks keep using the first
            // view lView after each new display.
            NcEnvironment.AppSettings.SpeichereStringEinstellung("Beispiel", "Ordner", "Beispiel.Artikel-CSV", "");
            KonfigurationAnzeigen();
            Warten(() => Knoten(lView, "Artikel-CSV").ImageIndex == 1, "Kreuz ohne Ordner");

            // The temp path exists, so the same item group must now show the tick again.
            NcEnvironment.AppSettings.SpeichereStringEinstellung("Beispiel", "Ordner", "Beispiel.Artikel-CSV", Path.GetTempPath());
            KonfigurationAnzeigen();
            Warten(() => Knoten(lView, "Artikel-CSV").ImageIndex == 0, "Haken mit Ordner");
        }

        [Fact]
        public void ItemGroupMitDerBezeichnungDerSchnittstelleBekommtIhrenStatus()
        {
            Control lView = KonfigurationAnzeigen();
            NiInterface lInterface = NcEnvironment.Interface.Single();
            // Creates an item group that has the same name as the interface node.
            Ui(() => lInterface.NeueInterfaceItemGroupErstellen("Beispiel-Schnittstelle"));
            StatusAbwarten(lView);

            // A failure inside a status thread would show up here as an unhandled exception.
            Assert.Empty(mUnbehandelt);
            Assert.Equal(1, Ui(() => Knoten(lView, "Beispiel-Schnittstelle").ImageIndex));
            // Removes the extra group again so the other tests see only "Artikel-CSV".
            Ui(() => lInterface.InterfaceItemGroupEntfernen(lInterface.InterfaceItemGroups.Single(g => g.InterfaceItemGroupBezeichnung == "Beispiel-Schnittstelle")));
        }

        [Fact]
        public void VorgangWizardVerlassenOhneAuswahlErstelltKeinenVorgang()
        {
            Control lView = KonfigurationAnzeigen();
            Ui(() =>
            {
                DialogBedienen("SoldeLixVorgaengeWizardView", lWizard =>
                {
                    // Back and then Cancel, with nothing chosen, must leave the filter item group
                    // without any active process.
                    Klicken(lWizard, "btnZurueck_Click");
                    Klicken(lWizard, "btnAbbrechen_Click");
                });
                Klicken(lView, "btnVorgangHinzufuegen_Click");
            });

            Assert.Empty(NcEnvironment.Filter.SelectMany(f => f.FilterItemGroups).Single().AktiveExportFilterItems);
        }

        #endregion
    }

}
