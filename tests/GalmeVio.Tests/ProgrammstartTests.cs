/*
 * Tests the program start end to end. Two tests compile a small driver from the cStartTreiber or
 * cSchliessTreiber source against a copy of solmevio.exe in a temp folder, run it under mono and
 * check its console output. One drives the licence dialog against a PhpDataProvider licence server
 * on a free port. The other builds the managers and closes the main window. The remaining tests
 * share one STA thread with its own message loop (AufUiThread), build the managers once per run
 * with a replaced rights service (HinterDerLizenzStarten), and work modal dialogs from a timer
 * (DialogBedienen).
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Framework;
using GalmeVio.Framework.Diagnose.Info;
using GalmeVio.Framework.Einstellungen;
using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI;
using GalmeVio.Framework.GUI.Design;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.Programmsteuerung.Rechteverwaltung;
using GalmeVio.Manager;
using Microsoft.CSharp;
using Xunit;

namespace GalmeVio.Tests
{
    /// <summary>
    /// Programmstart: Lizenzprüfung gegen den Stand-in des Lizenzservers; dahinter (Manager nach der
    /// Prüfung aufgebaut) Hauptfenster, Einstellungen, Info, Startseite, Proxy-Dialog und Plug-ins.
    /// </summary>
    public class ProgrammstartTests
    {
        #region Start gegen den Lizenzserver

        /// <summary>
        /// Treiber des echten Programmstarts (NcProgramm.Main) in einem eigenen Prozess: meldet die Zeile
        /// der Splashscreen, gibt im Lizenzdialog einen Schlüssel ein, meldet die Antwort und beendet.
        /// </summary>
        private const string cStartTreiber = @"
using System;
using System.Windows.Forms;
public static class NcStartTreiber
{
    private static int mSchritt;
    [STAThread]
    public static void Main()
    {
        Timer lTimer = new Timer();
        lTimer.Interval = 250;
        lTimer.Tick += delegate
        {
            foreach (Form lForm in new System.Collections.ArrayList(Application.OpenForms))
            {
                Form lDialog = lForm;
                if (lDialog.Name == ""NcUCSplashScreen"")
                {
                    Console.WriteLine(""Splash: "" + lDialog.Invoke(new Func<string>(() => lDialog.Controls[""mLblStatus""].Text)));
                }
                else if (lDialog.Name == ""NcFormRegKeyInput"" && lDialog.Visible && (mSchritt == 0 || mSchritt == 2))
                {
                    lDialog.Controls[""mTxtSchluessel""].Text = ""OSCW-0000-TEST"";
                    Button lKnopf = (Button)lDialog.Controls[mSchritt == 0 ? ""mBtnPruefen"" : ""mBtnBeenden""];
                    Console.WriteLine(""Dialog: "" + lKnopf.Text);
                    mSchritt++;
                    // wie ein Mausklick: erst bekommt der Knopf den Fokus
                    lKnopf.Focus();
                    lDialog.BeginInvoke(new MethodInvoker(lKnopf.PerformClick));
                }
                else if (lDialog.GetType().Name == ""MessageBoxForm"" && mSchritt == 1)
                {
                    Console.WriteLine(""Meldung: "" + lDialog.GetType().GetField(""msgbox_text"", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(lDialog));
                    mSchritt++;
                    lDialog.Close();
                }
            }
        };
        lTimer.Start();
        GalmeVio.Manager.NcProgramm.Main();
    }
}";

        [Fact]
        public void ProgrammstartLehntEingegebenenSchluesselAbUndEndetSauber()
        {
            // Der Stand-in auf einem freien Port; der Treiber bekommt die Konfiguration des Programms mit diesem Port
            TcpListener lFrei = new TcpListener(IPAddress.Loopback, 0);
            lFrei.Start();
            // Port 0 lets the operating system pick a free port. The port is read and the listener
            // stopped, so the licence server can bind that port right after.
            int lPort = ((IPEndPoint)lFrei.LocalEndpoint).Port;
            lFrei.Stop();
            // The folder four levels above the test binaries is the base under which the provider
            // build and the program build are looked up.
            string lRepo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            Process lLizenzserver = Starten(Path.Combine(lRepo, "stubs", "PhpDataProvider", "bin", "Debug", "PhpDataProvider.exe"), "--port " + lPort + " --lizenzserver");
            try
            {
                // WarteAufPort tries for roughly 20 s before the test fails.
                Assert.True(WarteAufPort(lPort), "Stand-in des Lizenzservers antwortet nicht");
                string lAusgabe;
                int lExitCode = TreiberAusfuehren(cStartTreiber, "127.0.0.1:" + lPort, out lAusgabe);

                // The driver prints the splash status and clicks "Prüfen" in step 0. In step 1 it
                // prints and closes the rejection message. In step 2 it clicks "Beenden". Exit
                // code 0 shows the program then ended normally.
                Assert.Contains("Splash: Prüfe Lizenz...", lAusgabe);
                Assert.Contains("Meldung: Der eingegebene Lizenzschlüssel ist ungültig.", lAusgabe);
                Assert.Contains("Dialog: Beenden", lAusgabe);
                Assert.Equal(0, lExitCode);
            }
            finally
            {
                // The licence server process is killed in every case, also after a failed
                // assertion.
                if (!lLizenzserver.HasExited)
                    lLizenzserver.Kill();
            }
        }

        /// <summary>
        /// Treiber hinter der Lizenz: baut die Manager wie HinterDerLizenzStarten auf (mit den Beispiel-Plug-ins
        /// in lib) und schließt das Hauptfenster wie sein Schließfeld (Form.Close).
        /// </summary>
        private const string cSchliessTreiber = @"
using System;
using System.Reflection;
using System.Windows.Forms;
public static class NcStartTreiber
{
    [STAThread]
    public static void Main()
    {
        int lTicks = 0;
        Timer lTimer = new Timer();
        lTimer.Interval = 250;
        lTimer.Tick += delegate
        {
            // wie ein Benutzer: zwei Sekunden nach dem Erscheinen (die Splashscreen ist dann ganz zu)
            Form lHauptfenster = Application.OpenForms[""MainForm""];
            if (lHauptfenster != null && lHauptfenster.Visible && ++lTicks > 8)
            {
                lTimer.Stop();
                Console.WriteLine(""Hauptfenster geschlossen"");
                lHauptfenster.Close();
            }
        };
        lTimer.Start();
        // der Aufbau läuft wie im UI-Thread der Tests in der Nachrichtenschleife (neben der der Splashscreen
        // stürzt Mono sonst unter X11 bisweilen nativ ab)
        Control lStart = new Control();
        lStart.CreateControl();
        lStart.BeginInvoke(new MethodInvoker(() => Assembly.LoadFrom(""GalmeVio.Tests.dll"").GetType(""GalmeVio.Tests.ProgrammstartTests"")
            .GetMethod(""HinterDerLizenzStarten"", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null)));
        Application.Run();
    }
}";

        [Fact]
        public void HauptfensterSchliessenBeendetDasProgrammSauber()
        {
            string lAusgabe;
            // 18080 is the address already in the copied config, so the replacement in
            // TreiberAusfuehren leaves the program's usual licence server address unchanged.
            int lExitCode = TreiberAusfuehren(cSchliessTreiber, "127.0.0.1:18080", out lAusgabe);

            // The driver writes this line just before it closes the main window. Exit code 0
            // within the 90 s limit shows that the close ended the process normally.
            Assert.Contains("Hauptfenster geschlossen", lAusgabe);
            Assert.Equal(0, lExitCode);
        }

        #endregion

        #region Hinter der Lizenz

        [Fact]
        public void HauptfensterZeigtMenueleisteHauptmenueUndLogreiter()
        {
            AufUiThread(() =>
            {
                HinterDerLizenzStarten();

                Form lHauptfenster = Application.OpenForms["MainForm"];
                Assert.True(lHauptfenster != null && lHauptfenster.Visible, "Hauptfenster nicht sichtbar");
                // Each menu bar entry is flattened to "Text: sub1,sub2", so the assertion fixes
                // both the order and the sub-item texts.
                Assert.Equal(new[] { "Service: Lokale DB-Verwaltung...", "Datei: Beenden", "Extras: Einstellungen...,Transfer Historie...", "Hilfe: Info..." },
                    NcEnvironment.Menueleiste.GetItems().Cast<NiItem>().Select(pItem => pItem.Text + ": " + string.Join(",", pItem.SubItems.Cast<NiItem>().Select(pUnter => pUnter.Text))).ToArray());
                Assert.Equal(new[] { "Start", "Konfiguration" }, NcEnvironment.HauptMenue.GetItems().Select(pItem => pItem.Name).ToArray());
                Assert.Equal("Start", ((NiAdvancedMenue)NcEnvironment.HauptMenue).SelectedItem.Name);

                NiTabControl lReiter = NcEnvironment.Design.Logging.Tabs;
                Assert.Equal(2, lReiter.Count);
                // A message in each log brings its tab to the front: the event log selects
                // "Ereignisausgabe" and the error log "Fehlerausgabe".
                NcEnvironment.FriendlyLog.AddMessage("Ereignis", this);
                Assert.Equal("Ereignisausgabe", lReiter.SelectedItem.Name);
                NcEnvironment.ErrorLog.AddMessage("Fehler", this);
                Assert.Equal("Fehlerausgabe", lReiter.SelectedItem.Name);
            });
        }

        [Fact]
        public void EinstellungenBehaltenIhreWerteNachDemWiederoeffnen()
        {
            AufUiThread(() =>
            {
                HinterDerLizenzStarten();
                NiItem lEinstellungen = Unterpunkt("Extras", "Einstellungen...");

                // The first opening changes values on the "Allgemein" page and saves. It then
                // switches to page 1 to set the timeout, saves again and returns to page 0.
                DialogBedienen<NcForm>("EinstellungenForm", () => lEinstellungen.Item_Click(null, EventArgs.Empty), pDialog =>
                {
                    ListBox lSeiten = ((NcPropertyControl)NcEnvironment.EinstellungenDesign.Mitte.Properties).lbxPropertyList;
                    Assert.Equal(new[] { "Allgemein", "Verbindungseinstellungen", "Emailkonten" }, lSeiten.Items.Cast<NiProperty>().Select(pSeite => pSeite.Name).ToArray());
                    ((NcComboBox)Suche(pDialog, "cbxMinimieren")).SetSelectedEnumEintrag(NeProgrammMinimierungsArten.TrayIconMode);
                    ((CheckBox)Suche(pDialog, "cbMinimiertStarten")).Checked = true;
                    ((CheckBox)Suche(pDialog, "cbAutomatisierung")).Checked = false;
                    ((Button)Suche(pDialog, "btnSpeichern")).PerformClick();
                    lSeiten.SelectedIndex = 1;
                    Suche(pDialog, "mtxtTimeoutSekunden").Text = "25";
                    ((Button)Suche(pDialog, "btnSpeichern")).PerformClick();
                    lSeiten.SelectedIndex = 0;
                });

                // The second opening only reads the controls back; the timeout is checked on
                // ProgrammEinstellungen after the dialog has closed.
                DialogBedienen<NcForm>("EinstellungenForm", () => lEinstellungen.Item_Click(null, EventArgs.Empty), pDialog =>
                {
                    Assert.Equal(NeProgrammMinimierungsArten.TrayIconMode, ((NcComboBox)Suche(pDialog, "cbxMinimieren")).GetSelectedEnumEintrag());
                    Assert.True(((CheckBox)Suche(pDialog, "cbMinimiertStarten")).Checked);
                    Assert.False(((CheckBox)Suche(pDialog, "cbAutomatisierung")).Checked);
                });
                Assert.Equal(25, NcEnvironment.ProgrammEinstellungen.VerbindungsTimeOut);
            });
        }

        [Fact]
        public void InfoDialogOeffnetSichOhneWindowsRegistry()
        {
            AufUiThread(() =>
            {
                HinterDerLizenzStarten();
                DialogBedienen<NcInfoView>("NcInfoView", () => Unterpunkt("Hilfe", "Info...").Item_Click(null, EventArgs.Empty), pDialog =>
                {
                    // The info text must name NcEnvironment.ProgrammVerzeichnis, which under the
                    // test host is the test host's folder.
                    Assert.Contains("Installationsverzeichnis: " + NcEnvironment.ProgrammVerzeichnis, Suche(pDialog, "txtInfo").Text);
                });
            });
        }

        [Fact]
        public void StartseiteErscheintBeimKlickAufStart()
        {
            AufUiThread(() =>
            {
                HinterDerLizenzStarten();
                NiAdvancedMenue lHauptmenue = (NiAdvancedMenue)NcEnvironment.HauptMenue;
                // Selecting Konfiguration first makes sure the check after selecting Start sees a
                // change caused by that selection and not the initial state.
                lHauptmenue.SelectedItem = lHauptmenue.GetItem("Konfiguration");
                Assert.IsNotType<NcStartseite>(NcEnvironment.Design.Mitte.Control);
                lHauptmenue.SelectedItem = lHauptmenue.GetItem("Start");
                Assert.IsType<NcStartseite>(NcEnvironment.Design.Mitte.Control);
            });
        }

        [Fact]
        public void ProxyDialogSpeichertSeineWerte()
        {
            AufUiThread(() =>
            {
                HinterDerLizenzStarten();
                DialogBedienen<NcFormProxyEinstellungen>("NcFormProxyEinstellungen", NcEnvironment.Proxy.ProxyEinstellungenAnzeigen, pDialog =>
                {
                    Suche(pDialog, "mTxtAdresse").Text = "http://127.0.0.1";
                    ((NumericUpDown)Suche(pDialog, "mNumPort")).Value = 3128;
                    ((Button)Suche(pDialog, "mBtnOK")).PerformClick();
                });

                // The values are checked on a newly created NcProxy, not on the dialog. The
                // proxy-use flag is expected to be false because the test never changes it.
                NcProxy lGeladen = new NcProxy();
                Assert.Equal("http://127.0.0.1", lGeladen.HTTPAdresse);
                Assert.Equal(3128, lGeladen.HTTPPort);
                Assert.False(lGeladen.HTTPProxyVerwenden);
            });
        }

        [Fact]
        public void PluginAusLibWirdGeladenUndLeeresLibGibtLeereListen()
        {
            AufUiThread(() =>
            {
                HinterDerLizenzStarten();
                string lLib = Path.Combine(NcTestUmgebung.Programmordner, "lib");
                Directory.CreateDirectory(lLib);
                try
                {
                    // A manager built while lib is empty is expected to leave both the interface
                    // list and the filter list empty.
                    new NcInterfaceManager();
                    Assert.Empty(NcEnvironment.Interface);
                    Assert.Empty(NcEnvironment.Filter);

                    // The compiled plug-in holds an NiInterface implementation and a
                    // GalmeVio.NcLoader implementing NiLoader. It is written to lib as
                    // interface.test.dll and built against the interface and framework assemblies.
                    Kompilieren(@"
public class NcTestSchnittstelle : GalmeVio.Interface.NiInterface
{
    public string InterfaceName { get { return ""Test""; } }
    public string InterfaceBezeichnung { get { return ""Test""; } }
    public Framework.General.NiEventList<GalmeVio.Interface.NiInterfaceItemGroup> InterfaceItemGroups { get { return null; } }
    public bool InterfaceItemGroupErstellenErlaubt { get { return false; } }
    public void NeueInterfaceItemGroupErstellen(string pName) { }
    public void InterfaceItemGroupEntfernen(GalmeVio.Interface.NiInterfaceItemGroup pGruppe) { }
}
namespace GalmeVio
{
    public class NcLoader : GalmeVio.Framework.Programmsteuerung.NiLoader
    {
        public object Load() { return this; }
    }
}", Path.Combine(lLib, "interface.test.dll"), typeof(GalmeVio.Interface.NiInterface).Assembly.Location, typeof(NcEnvironment).Assembly.Location);

                    // A second manager built after the DLL exists must find exactly one interface,
                    // named "Test"; LoadDll gets the file name without ".dll".
                    new NcInterfaceManager();
                    Assert.Equal("Test", NcEnvironment.Interface.Single().InterfaceName);
                    Assert.NotNull(NcModulManager.LoadDll("interface.test"));
                }
                finally
                {
                    // lib is removed even after a failure, so later tests and runs start without
                    // the test plug-in.
                    Directory.Delete(lLib, true);
                }
            });
        }

        #endregion

        #region Hilfen

        /// <summary>
        /// Set once per process. The managers register in NcEnvironment's static state, so all UI
        /// tests share one build.
        /// </summary>
        private static bool mGestartet;

        /// <summary>
        /// Baut die Manager wie NcModulManager nach der Lizenzprüfung auf (einmal je Testlauf)
        /// </summary>
        private static void HinterDerLizenzStarten()
        {
            if (mGestartet)
                return;
            mGestartet = true;

            // The first read of Programmordner deletes AppSettings.sdf, so the settings start
            // fresh before any manager reads them.
            NcTestUmgebung.Programmordner.ToString();
            // Replaces the private static rights service through reflection with
            // NcTestRechteverwaltung. By default it grants every right as OK and never reports a
            // licence.
            typeof(NcEnvironment).GetField("mRechteverwaltung", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, new NcTestRechteverwaltung());

            new NcMMIManager();
            new NcInterfaceManager();
            new SoldeLixManager();
            NcEnvironment.StartUpShutDown.Startup();
        }

        private static NiItem Unterpunkt(string pMenue, string pText)
        {
            // Single throws if the menu has no sub-item, or several, with this text, which fails
            // the test at once.
            return ((NiItem)NcEnvironment.Menueleiste.GetItem(pMenue)).SubItems.Cast<NiItem>().Single(pItem => pItem.Text == pText);
        }

        private static Control Suche(Control pIn, string pName)
        {
            // Searches all nested controls; Single demands exactly one control with this name.
            return pIn.Controls.Find(pName, true).Single();
        }

        /// <summary>
        /// Zeigt einen modalen Dialog über pOeffnen und bedient ihn aus einem Timer; bleibt er danach offen,
        /// wird er geschlossen. Erscheint er nicht binnen 20 s, schlägt der Test fehl.
        /// </summary>
        private static void DialogBedienen<T>(string pName, Action pOeffnen, Action<T> pBedienen) where T : Form
        {
            T lDialog = null;
            Exception lFehler = null;
            int lTicks = 0;
            System.Windows.Forms.Timer lTimer = new System.Windows.Forms.Timer();
            lTimer.Interval = 200;
            // The timer ticks on the UI thread, whose messages the modal dialog keeps pumping
            // while pOeffnen blocks in it.
            lTimer.Tick += delegate
            {
                lDialog = Application.OpenForms[pName] as T;
                // For up to 100 ticks of 200 ms, about 20 s, a tick only waits for a visible form
                // named pName. After that it goes on even when lDialog is null.
                if ((lDialog == null || !lDialog.Visible) && ++lTicks < 100)
                    return;

                lTimer.Stop();
                try
                {
                    // pBedienen runs only if the dialog appeared. Its exception is kept and
                    // rethrown on the caller's side once pOeffnen has returned.
                    if (lDialog != null)
                        pBedienen(lDialog);
                }
                catch (Exception lEx)
                {
                    lFehler = lEx;
                }
                // Closing every modal form makes the blocked call in pOeffnen return, whether or
                // not pBedienen already closed the dialog. ToList copies the forms first because
                // closing changes OpenForms.
                foreach (Form lForm in Application.OpenForms.Cast<Form>().Where(pForm => pForm.Modal).ToList())
                    lForm.Close();
            };
            lTimer.Start();
            pOeffnen();
            lTimer.Stop();

            // A null lDialog here means the 20 s wait ran out without the dialog showing.
            Assert.True(lDialog != null, "Dialog " + pName + " erscheint nicht");
            // Wrapping keeps the message and passes the caught exception on as the inner
            // exception.
            if (lFehler != null)
                throw new Exception(lFehler.Message, lFehler);
        }

        private static void Kompilieren(string pQuelle, string pAusgabe, params string[] pVerweise)
        {
            // System.dll and System.Windows.Forms.dll are always referenced; callers add the
            // program or plug-in assemblies.
            CompilerParameters lParameter = new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll" }.Concat(pVerweise).ToArray(), pAusgabe);
            // The output extension decides between an executable and a class library.
            lParameter.GenerateExecutable = pAusgabe.EndsWith(".exe");
            CompilerResults lErgebnis = new CSharpCodeProvider().CompileAssemblyFromSource(lParameter, pQuelle);
            // Compiler errors are joined into the assertion message, so a failed compile shows
            // what went wrong.
            Assert.False(lErgebnis.Errors.HasErrors, string.Join(Environment.NewLine, lErgebnis.Errors.Cast<CompilerError>()));
        }

        /// <summary>
        /// Kopiert das Programm mit den Beispiel-Plug-ins in einen eigenen Ordner, kompiliert dort pTreiber gegen solmevio.exe (mit der
        /// Konfiguration des Programms, der Lizenzserver auf pLizenzserver) und führt ihn aus, höchstens 90 s lang.
        /// </summary>
        private static int TreiberAusfuehren(string pTreiber, string pLizenzserver, out string pAusgabe)
        {
            string lRepo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            string lOrdner = Path.Combine(Path.GetTempPath(), "OscWareStart" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lOrdner);
            // Only .dll, .exe and .config files from the program's Debug build are copied, so each
            // run gets its own program folder.
            foreach (string lDatei in Directory.GetFiles(Path.Combine(lRepo, "003_solmevio", "bin", "Debug"), "*.*").Where(pDatei => pDatei.EndsWith(".dll") || pDatei.EndsWith(".exe") || pDatei.EndsWith(".config")))
            {
                File.Copy(lDatei, Path.Combine(lOrdner, Path.GetFileName(lDatei)));
            }
            // The test assembly is copied in so that cSchliessTreiber can load it with
            // Assembly.LoadFrom and call HinterDerLizenzStarten.
            File.Copy(typeof(ProgrammstartTests).Assembly.Location, Path.Combine(lOrdner, "GalmeVio.Tests.dll"));
            Directory.CreateDirectory(Path.Combine(lOrdner, "lib"));
            // Plug-in DLLs from the test output's lib folder go into lib beside the program copy.
            foreach (string lPlugin in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lib"), "*.dll"))
            {
                File.Copy(lPlugin, Path.Combine(lOrdner, "lib", Path.GetFileName(lPlugin)));
            }
            // .NET reads NcStartTreiber.exe.config for the driver executable. It therefore gets
            // the program's config with the licence server address replaced.
            File.WriteAllText(Path.Combine(lOrdner, "NcStartTreiber.exe.config"),
                File.ReadAllText(Path.Combine(lOrdner, "solmevio.exe.config")).Replace("127.0.0.1:18080", pLizenzserver));
            Kompilieren(pTreiber, Path.Combine(lOrdner, "NcStartTreiber.exe"), Path.Combine(lOrdner, "solmevio.exe"));

            Process lProgramm = Starten(Path.Combine(lOrdner, "NcStartTreiber.exe"), "");
            try
            {
                StringBuilder lAusgabe = new StringBuilder();
                // Output lines arrive on other threads, hence the lock. The null Data at stream
                // end adds one empty line.
                lProgramm.OutputDataReceived += (pSender, pZeile) => { lock (lAusgabe) lAusgabe.AppendLine(pZeile.Data); };
                lProgramm.BeginOutputReadLine();
                // WaitForExit with a timeout can return before the asynchronous output has been
                // read to the end; the call without a timeout also waits for that.
                Assert.True(lProgramm.WaitForExit(90000), "Programm endet nicht");
                lProgramm.WaitForExit();
                pAusgabe = lAusgabe.ToString();
                return lProgramm.ExitCode;
            }
            finally
            {
                // A process still running after a failed assertion is killed before its folder is
                // deleted.
                if (!lProgramm.HasExited)
                    lProgramm.Kill();
                Directory.Delete(lOrdner, true);
            }
        }

        private static Process Starten(string pProgramm, string pArgumente)
        {
            // Each program runs through mono with its own folder as the working directory, so
            // relative paths such as "GalmeVio.Tests.dll" in the driver resolve there.
            ProcessStartInfo lStart = new ProcessStartInfo("mono", "\"" + pProgramm + "\" " + pArgumente);
            lStart.UseShellExecute = false;
            lStart.RedirectStandardOutput = true;
            lStart.WorkingDirectory = Path.GetDirectoryName(pProgramm);
            return Process.Start(lStart);
        }

        private static bool WarteAufPort(int pPort)
        {
            // Up to 100 tries, with a 200 ms pause after each refused connection, roughly 20 s in
            // all.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (TcpClient lClient = new TcpClient("127.0.0.1", pPort))
                        return true;
                }
                catch (SocketException)
                {
                    Thread.Sleep(200);
                }
            }
            return false;
        }

        /// <summary>
        /// A control created on the UI thread; BeginInvoke on it runs work in that thread's message
        /// loop.
        /// </summary>
        private static Control mUiSteuerelement;

        /// <summary>
        /// Set when an action overran its 90 s. Every later AufUiThread call then fails at once,
        /// because the single UI thread may still be busy.
        /// </summary>
        private static bool mUiHaengt;

        /// <summary>
        /// Führt die Aktion auf dem einen UI-Thread der Tests aus (mit eigener Nachrichtenschleife),
        /// höchstens 90 s lang
        /// </summary>
        private static void AufUiThread(Action pAktion)
        {
            if (mUiSteuerelement == null)
            {
                ManualResetEvent lBereit = new ManualResetEvent(false);
                // The thread is STA as Windows Forms requires, and a background thread so it does
                // not keep the test process alive.
                Thread lThread = new Thread(() =>
                {
                    mUiSteuerelement = new Control();
                    mUiSteuerelement.CreateControl();
                    // The control's handle exists before lBereit is set, so BeginInvoke can be
                    // used as soon as the wait returns.
                    lBereit.Set();
                    Application.Run();
                });
                lThread.IsBackground = true;
                lThread.SetApartmentState(ApartmentState.STA);
                lThread.Start();
                Assert.True(lBereit.WaitOne(10000), "UI-Thread startet nicht");
            }

            Assert.False(mUiHaengt, "UI-Thread hängt seit einem früheren Test");
            Exception lFehler = null;
            IAsyncResult lErgebnis = mUiSteuerelement.BeginInvoke(new MethodInvoker(() =>
            {
                // The exception is caught on the UI thread and kept, so the test thread can
                // rethrow it after the wait.
                try { pAktion(); }
                catch (Exception lEx) { lFehler = lEx; }
            }));
            // The test thread waits up to 90 s for the action. On a timeout the flag stays set for
            // all following tests.
            mUiHaengt = !lErgebnis.AsyncWaitHandle.WaitOne(90000);
            Assert.False(mUiHaengt, "Zeitüberschreitung auf dem UI-Thread");
            if (lFehler != null)
                throw new Exception(lFehler.Message, lFehler);
        }

        #endregion
    }
}
