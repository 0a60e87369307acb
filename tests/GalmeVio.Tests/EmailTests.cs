/*
 * These xUnit tests drive email account upkeep, sending, log-data dispatch and start-page feedback
 * through the real GUI classes. They reach private fields and click handlers by reflection, then
 * check what the local SMTP receiver captured. The constructor empties the receiver and closes the
 * splash screen, so each test starts with no mails and its dialogs can take input. Tests that need
 * an unlicensed rights manager save the previous static values first, and Dispose puts them back.
 * MitDialogen runs the action under test while a WinForms timer serves each new window and
 * collects message boxes as "title: text" strings for the asserts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GalmeVio.Common.Framework.Konfiguratoren;
using GalmeVio.Common.Interface;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General.Speicher;
using GalmeVio.Framework.GUI;
using GalmeVio.Framework.Konfiguratoren.EmailKonfigurator;
using GalmeVio.Framework.Programmsteuerung.Rechteverwaltung;
using GalmeVio.Framework.Programmsteuerung.StartupShutdown;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace GalmeVio.Tests
{
    /// <summary>
    /// Emailkonten, Emailversand mit gepackten Anlagen, "Logdaten senden" und das Feedback der Startseite.
    /// Gesendet wird an den <see cref="NcSmtpEmpfaenger"/> auf 127.0.0.1:25.
    /// </summary>
    public class EmailTests : IDisposable
    {
        #region Felder

        /// <summary>
        /// Private static fields of the rights management. They are looked up once and always used
        /// as a pair: saved and replaced in RechteverwaltungOhneLizenz, restored in Dispose.
        /// </summary>
        private static readonly FieldInfo mHandleFeld = typeof(NcRechteverwaltung).GetField("mHandle", BindingFlags.NonPublic | BindingFlags.Static);

        private static readonly FieldInfo mRechteverwaltungFeld = typeof(NcEnvironment).GetField("mRechteverwaltung", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// Rechteverwaltung vor <see cref="RechteverwaltungOhneLizenz"/> (Handle und die von NcEnvironment gehaltene)
        /// </summary>
        private object[] mRechteverwaltungVorher;

        #endregion

        #region Konstruktor

        public EmailTests()
        {
            // Reading the property is enough to run NcTestUmgebung's setup before anything else;
            // the string itself is discarded.
            NcTestUmgebung.Programmordner.ToString();
            // The receiver is a shared instance, so it is emptied here; the Single() and Count
            // asserts then see only this test's mails.
            NcSmtpEmpfaenger.Instanz.Leeren();
            SplashscreenSchliessen();
        }

        /// <summary>
        /// Gibt den anderen Tests die Rechteverwaltung zurück, die vor diesem Test galt.
        /// </summary>
        public void Dispose()
        {
            // Null means this test never swapped the rights manager. Index 0 is the Handle and
            // index 1 is NcEnvironment's field, in the order RechteverwaltungOhneLizenz saved
            // them.
            if (mRechteverwaltungVorher != null)
            {
                mHandleFeld.SetValue(null, mRechteverwaltungVorher[0]);
                mRechteverwaltungFeld.SetValue(null, mRechteverwaltungVorher[1]);
            }
        }

        #endregion

        #region Tests

        [Fact]
        public void EmailkontenUeberEinstellungsseiteUndDialogPflegen()
        {
            NiEmailKonten lKonten = NcEnvironment.EmailKonten;
            NcEmailKonfiguratorView lSeite = (NcEmailKonfiguratorView)NcEnvironment.EinstellungenDesign.Mitte.Properties["Emailkonten"].Control;
            NcEmailKontoSelektor lSelektor = new NcEmailKontoSelektor();

            // The new account is created and applied on the settings page itself, and the selector
            // is then pointed at it.
            Klick(lSeite, "btnNeu_Click");
            KontoEingeben(lSeite, "info@shop.test", "127.0.0.1", "info", "geheim");
            Klick(lSeite, "btnUebernehmen_Click");
            lSelektor.SetEmailKonto("info@shop.test");

            // Inside the account dialog, the existing account's server is changed and applied,
            // then a second account is started and cancelled; only the first account may survive.
            List<string> lMeldungen = MitDialogen(lKonten.ShowDialog, pForm =>
            {
                NcEmailKonfiguratorView lView = (NcEmailKonfiguratorView)pForm.Controls[0];
                Feld<TextBox>(lView, "txtSMTPServer").Text = "localhost";
                Klick(lView, "btnUebernehmen_Click");
                Klick(lView, "btnNeu_Click");
                KontoEingeben(lView, "zweit@shop.test", "127.0.0.1", "zweit", "");
                Klick(lView, "btnAbbrechen_Click");
            });

            // No message box appeared, so neither applying nor cancelling produced a warning.
            Assert.Empty(lMeldungen);
            // The settings page still shows the same view instance after the dialog closed.
            Assert.Same(lSeite, NcEnvironment.EinstellungenDesign.Mitte.Properties["Emailkonten"].Control);
            Assert.Equal("localhost", lKonten.FindeEmailKonto("info@shop.test").SmtpServer);
            Assert.Equal(new object[] { "info@shop.test" }, SelektorEintraege(lSelektor));
            Assert.Equal("info@shop.test", lSelektor.GetEmailKonto());
            // Reloading from storage proves that the cancelled second account was not stored and
            // that the edited server and the password were.
            NiEmailKonto lGeladen = NachNeustart().Single();
            Assert.Equal(new[] { "info@shop.test", "localhost", "info", "geheim" },
                new[] { lGeladen.FromName, lGeladen.SmtpServer, lGeladen.BenutzerName, lGeladen.Passwort });

            // The delete handler works on the selected list entry, so the only account is selected
            // first.
            Feld<ListBox>(lSeite, "lbxEmailKonten").SelectedIndex = 0;
            Klick(lSeite, "btnLoeschen_Click");

            // For an unknown address, FindeEmailKonto throws instead of returning null.
            Assert.Throws<NexException>(() => lKonten.FindeEmailKonto("info@shop.test"));
            Assert.Empty(SelektorEintraege(lSelektor));
            Assert.Empty(NachNeustart());
        }

        [Fact]
        public void EmailMitGepacktenAnlagenKommtAn()
        {
            // The send must succeed even when NcEnvironment's temp directory does not exist yet.
            if (Directory.Exists(NcEnvironment.TempVerzeichnis))
            {
                Directory.Delete(NcEnvironment.TempVerzeichnis, true);
            }

            NcEmailKonto lKonto = new NcEmailKonto { FromName = "info@shop.test", SmtpServer = "127.0.0.1", BenutzerName = "info", Passwort = "geheim" };
            NiEmail lEmail = lKonto.NeueEmail();
            lEmail.Empfaenger.Add("kunde@shop.test");
            lEmail.EmpfaengerCC.Add("chef@shop.test");
            lEmail.Betreff = "Export vom Montag";
            lEmail.Text = "Anbei der Export.";
            lEmail.Anlagen.Add(TestDatei("Artikel.csv", "Nr;Name\n1;Tisch"));
            lEmail.Anlagen.Add(TestDatei("Kunden.xml", "<Kunden />"));
            // With packing on, the two files must arrive as a single Anhang.zip, which is checked
            // below.
            lEmail.AnlagenPacken = true;

            lEmail.Senden();

            NcEmpfangeneEmail lEmpfangen = NcSmtpEmpfaenger.Instanz.Emails.Single();
            Assert.Equal("info@shop.test", lEmpfangen.Absender);
            // The envelope lists the To recipient first, then the CC recipient; the Cc header
            // holds only the CC recipient.
            Assert.Equal(new[] { "kunde@shop.test", "chef@shop.test" }, lEmpfangen.Empfaenger);
            Assert.Equal("chef@shop.test", lEmpfangen.Kopfzeile("Cc"));
            Assert.Equal("Export vom Montag", lEmpfangen.Kopfzeile("Subject"));
            Assert.Equal("Anbei der Export.", lEmpfangen.Text);
            // Dictionary equality compares the whole set of entries, so an extra or missing zip
            // entry fails as well as wrong content.
            Assert.Equal(new Dictionary<string, string> { { "Artikel.csv", "Nr;Name\n1;Tisch" }, { "Kunden.xml", "<Kunden />" } },
                ZipLesen(lEmpfangen.Anlage("Anhang.zip")));
        }

        [Fact]
        public void OhneBenutzernameMeldetDasKontoDenFehlerUndSendetNichts()
        {
            List<string> lFehler = new List<string>();
            NeuerLogeintragDelegate lMitschreiben = (pZeit, pNachricht, pSender) => lFehler.Add(pNachricht);
            // The handler is removed in finally, so a failing assert does not leave it attached to
            // the shared error log for later tests.
            NcEnvironment.ErrorLog.NeuerLogeintragEvent += lMitschreiben;

            try
            {
                NcEmailKonto lKonto = new NcEmailKonto { FromName = "info@shop.test", SmtpServer = "127.0.0.1" };

                // A missing user name makes NeueEmail throw; the logged text and the empty
                // receiver are checked after the handler is removed.
                Assert.Throws<NexException>(() => lKonto.NeueEmail());
            }
            finally
            {
                NcEnvironment.ErrorLog.NeuerLogeintragEvent -= lMitschreiben;
            }

            Assert.Contains("Email: Fehler beim Erstellen des Smtp-Konto: Benutzer-Name wurde nicht gesetzt!", lFehler);
            Assert.Empty(NcSmtpEmpfaenger.Instanz.Emails);
        }

        [Fact]
        public void LogdatenSendenImInfoDialogSchicktSysteminfoUndGepackteLogs()
        {
            // With the license-free rights manager the customer stays empty, which gives the blank
            // name and number in the subject checked below.
            RechteverwaltungOhneLizenz();
            // This marker must later show up inside the zipped error.log, which proves the current
            // log was packed.
            NcEnvironment.ErrorLog.AddMessage("Marke fuer die Logdaten", this);

            // zweimal in einer Sitzung: das Anhang.zip des ersten Versands ist wieder frei
            List<string> lMeldungen = MitDialogen(() => NcEnvironment.SystemInfo.ZeigeSystemInfo(null),
                pForm => { Klick(pForm, "btnLogdatenSenden_Click"); Klick(pForm, "btnLogdatenSenden_Click"); });

            // Each click produces its own success box, so two identical messages mean both sends
            // worked.
            Assert.Equal(new[] { "Email versendet: Email erfolgreich versendet!", "Email versendet: Email erfolgreich versendet!" }, lMeldungen);
            Assert.Equal(2, NcSmtpEmpfaenger.Instanz.Emails.Count);
            NcEmpfangeneEmail lEmpfangen = NcSmtpEmpfaenger.Instanz.Emails.Last();
            Assert.Equal("error@support.example", lEmpfangen.Absender);
            Assert.Equal(new[] { "error@support.example" }, lEmpfangen.Empfaenger);
            Assert.Equal("Logging-Bericht des Kunden ,  ()", lEmpfangen.Kopfzeile("Subject"));
            Assert.Contains("\nInstallationsVerzeichnis: " + NcEnvironment.ProgrammVerzeichnis, lEmpfangen.Text);
            Dictionary<string, string> lZip = ZipLesen(lEmpfangen.Anlage("Anhang.zip"));
            Assert.Contains("Marke fuer die Logdaten", lZip["error.log"]);
        }

        [Fact]
        public void FeedbackDerStartseiteKommtMitDemKundenImBetreffAn()
        {
            RechteverwaltungOhneLizenz();
            NcStartseite lStartseite = new NcStartseite();
            Feld<TextBox>(lStartseite, "txtFeedback").Text = "Bitte einen Filter fuer den Lagerbestand.";

            // No handler is passed, because only message boxes are expected; any other form would
            // just be closed unserved.
            List<string> lMeldungen = MitDialogen(() => Klick(lStartseite, "btnFeedbackSenden_Click"), null);

            Assert.Equal(new[] { "Senden erfolgreich: Feedback erfolgreich gesendet!" }, lMeldungen);
            NcEmpfangeneEmail lEmpfangen = NcSmtpEmpfaenger.Instanz.Emails.Single();
            Assert.Equal("feedback@mailhost.example", lEmpfangen.Absender);
            Assert.Equal(new[] { "feedback@mailhost.example" }, lEmpfangen.Empfaenger);
            Assert.Equal("RenviTia Feedback des Kunden ,  ()", lEmpfangen.Kopfzeile("Subject"));
            Assert.Equal("Bitte einen Filter fuer den Lagerbestand.", lEmpfangen.Text);
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Schließt den Splashscreen wie am Ende des Programmstarts. Er läuft mit eigener Nachrichtenschleife in einem
        /// eigenen Thread und nimmt unter Mono den Dialogen Ereignisse des X-Servers weg (ShowDialog bleibt dann hängen).
        /// </summary>
        private static void SplashscreenSchliessen()
        {
            // The splash screen and its form are held in private fields of the startup object.
            NiSplashScreen lSplash = Feld<NiSplashScreen>(NcEnvironment.StartUpShutDown, "mSplashScreen");
            Form lFenster = Feld<Form>(lSplash, "mSplashScreenUC");
            DateTime lFrist = DateTime.Now.AddSeconds(10);

            // Waits at most ten seconds for the splash form's window handle before closing it;
            // with no form there is no wait.
            while (lFenster != null && !lFenster.IsHandleCreated && DateTime.Now < lFrist)
            {
                Thread.Sleep(50);
            }

            lSplash.Close();
        }

        /// <summary>
        /// Rechteverwaltung ohne Lizenz: direkt gebaut, ohne Rechteserver; der Kunde bleibt leer.
        /// </summary>
        private void RechteverwaltungOhneLizenz()
        {
            // Both static values are saved before anything is replaced, so Dispose can restore
            // them.
            mRechteverwaltungVorher = new[] { mHandleFeld.GetValue(null), mRechteverwaltungFeld.GetValue(null) };
            // The non-public constructor is used via Activator with nonPublic set to true.
            NcRechteverwaltung.Handle = (NcRechteverwaltung)Activator.CreateInstance(typeof(NcRechteverwaltung), true);
            mRechteverwaltungFeld.SetValue(null, null);
        }

        /// <summary>
        /// Startet den Einstellungsspeicher neu und lädt die Emailkonten wie beim Programmstart.
        /// </summary>
        private static List<NiEmailKonto> NachNeustart()
        {
            // Clearing the cached controller and settings means the next access cannot reuse the
            // in-memory instances, so the accounts must come from storage.
            typeof(NcSQLCompactServerInterfaceController).GetField("mInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            typeof(NcEnvironment).GetField("mAppSettings", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);

            // The model type is not public, so it is fetched by full name from the view's
            // assembly, and its non-public EmailKonten property is read.
            Type lModelTyp = typeof(NcEmailKonfiguratorView).Assembly.GetType("GalmeVio.Framework.Konfiguratoren.EmailKonfigurator.NcEmailKonfiguratorModel");
            object lModel = Activator.CreateInstance(lModelTyp, true);
            return (List<NiEmailKonto>)lModelTyp.GetProperty("EmailKonten", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(lModel);
        }

        private static void KontoEingeben(NcEmailKonfiguratorView pView, string pAdresse, string pSmtpServer, string pBenutzer, string pPasswort)
        {
            Feld<TextBox>(pView, "txtEmailAdresse").Text = pAdresse;
            Feld<TextBox>(pView, "txtSMTPServer").Text = pSmtpServer;
            Feld<TextBox>(pView, "txtBenutzername").Text = pBenutzer;
            Feld<TextBox>(pView, "txtPasswort").Text = pPasswort;
        }

        private static object[] SelektorEintraege(NcEmailKontoSelektor pSelektor)
        {
            // Returns an array, so Assert.Equal compares the combo box entries one by one.
            return Feld<ComboBox>(pSelektor, "cbxEmailKonten").Items.Cast<object>().ToArray();
        }

        private static T Feld<T>(object pObjekt, string pName)
        {
            // Only non-public instance fields declared on the object's runtime type are found; a
            // wrong name ends in a NullReferenceException.
            return (T)pObjekt.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pObjekt);
        }

        /// <summary>
        /// Ruft den Click-Handler eines Buttons auf, wie ein Klick es tut.
        /// </summary>
        private static void Klick(object pObjekt, string pHandler)
        {
            // The object itself is passed as sender and EventArgs.Empty as the arguments, the same
            // shape a button's Click event delivers.
            pObjekt.GetType().GetMethod(pHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pObjekt, new object[] { pObjekt, EventArgs.Empty });
        }

        /// <summary>
        /// Führt pAktion aus; ein Timer bedient dabei jedes neu geöffnete Fenster mit pBedienung und schließt es danach,
        /// Meldungsfenster schließt er gleich. Nach 30 Sekunden schließt er alles. Gibt "Titel: Text" der Meldungen zurück.
        /// </summary>
        private static List<string> MitDialogen(Action pAktion, Action<Form> pBedienung)
        {
            List<string> lMeldungen = new List<string>();
            // Forms already open before the call are excluded, so only windows opened by pAktion
            // are served.
            List<Form> lVorher = Application.OpenForms.Cast<Form>().ToList();
            List<Form> lBedient = new List<Form>();
            DateTime lFrist = DateTime.Now.AddSeconds(30);
            // A WinForms timer ticks on the UI thread. Its ticks run inside the message loop of
            // any modal dialog that pAktion opens, so the dialog can be served while ShowDialog
            // blocks.
            System.Windows.Forms.Timer lTimer = new System.Windows.Forms.Timer();
            lTimer.Interval = 100;
            lTimer.Tick += delegate
            {
                // The list is copied because closing forms changes Application.OpenForms during
                // the loop.
                foreach (Form lForm in Application.OpenForms.Cast<Form>().Except(lVorher).ToList())
                {
                    // After the deadline every new form is recorded as timed out and closed, so
                    // the test fails on its messages instead of hanging.
                    if (DateTime.Now > lFrist)
                    {
                        lMeldungen.Add("Frist abgelaufen: " + lForm.Text);
                        lForm.Hide();
                        lForm.Close();
                    }
                    else if (!lBedient.Contains(lForm))
                    {
                        lBedient.Add(lForm);
                        // Only message box forms have the msgbox_text field. Their title and text
                        // give entries such as "Email versendet: Email erfolgreich versendet!".
                        FieldInfo lText = lForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

                        if (lText != null)
                        {
                            lMeldungen.Add(lForm.Text + ": " + lText.GetValue(lForm));
                            lForm.Close();
                        }
                        else
                        {
                            Form lDialog = lForm;
                            // BeginInvoke lets the tick handler return first. Message boxes that
                            // the served dialog opens are then caught by later ticks.
                            lDialog.BeginInvoke(new MethodInvoker(() =>
                            {
                                pBedienung?.Invoke(lDialog);
                                // Closing the dialog after serving it ends its ShowDialog call, so
                                // pAktion can continue.
                                lDialog.Close();
                            }));
                        }
                    }
                }
            };

            lTimer.Start();

            try
            {
                pAktion();
            }
            finally
            {
                // The timer is disposed even if pAktion throws, so it does not keep serving forms
                // in later tests.
                lTimer.Dispose();
            }

            return lMeldungen;
        }

        private static string TestDatei(string pName, string pInhalt)
        {
            // All test files go into one fixed subfolder of the system temp path; a later run
            // overwrites them.
            string lOrdner = Path.Combine(Path.GetTempPath(), "EmailTests");
            Directory.CreateDirectory(lOrdner);
            string lPfad = Path.Combine(lOrdner, pName);
            // WriteAllText writes UTF-8 by default, which matches the UTF-8 decoding in ZipLesen.
            File.WriteAllText(lPfad, pInhalt);
            return lPfad;
        }

        private static Dictionary<string, string> ZipLesen(byte[] pZip)
        {
            Dictionary<string, string> lInhalt = new Dictionary<string, string>();

            using (ZipInputStream lZip = new ZipInputStream(new MemoryStream(pZip)))
            {
                ZipEntry lEintrag;

                // GetNextEntry returns null after the last entry.
                while ((lEintrag = lZip.GetNextEntry()) != null)
                {
                    MemoryStream lDaten = new MemoryStream();
                    // Reading the ZipInputStream yields the current entry's uncompressed bytes up
                    // to that entry's end.
                    lZip.CopyTo(lDaten);
                    // Dictionary.Add throws on a duplicate entry name.
                    lInhalt.Add(lEintrag.Name, Encoding.UTF8.GetString(lDaten.ToArray()));
                }
            }

            return lInhalt;
        }

        #endregion
    }
}
