/*
 * Runs the SQL connectors end to end against a MariaDB database and an HTTP data provider, both
 * supplied by the shared NcSqlServerFixture. It covers the PHP adapter and command that send SQL
 * over HTTP, the MySQL connector controller configured through its real WinForms dialog in both
 * connection modes, and the NcSQLHelper insert, update and paging helpers. It also covers the
 * rights manager and the module updater. Tests that write data first call NeueTabelle or delete
 * the rows through the fixture. The dialog tests drive the modal dialog from WinForms timers,
 * because ShowDialog blocks the test thread. The updater test calls private methods by reflection
 * and serves downloads from a local HttpListener.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Framework;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General.Helper;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.Interface.MySQLConnector;
using GalmeVio.Framework.Interface.PHPDataProvider;
using GalmeVio.Framework.Programmsteuerung.Update;
using Xunit;

namespace GalmeVio.Tests
{
    /// <summary>
    /// SQL-Konnektoren gegen MariaDB und den Stand-in des PHP-Datenproviders (NcSqlServerFixture):
    /// SQL über HTTP, MySQL-Konnektor (Dialog, beide Verbindungsarten), SQL-Helfer, Rechte und Updater.
    /// </summary>
    public class SqlConnectorTests : IClassFixture<NcSqlServerFixture>
    {
        #region Felder

        /// <summary>
        /// Injected by xUnit through IClassFixture, so one instance is shared by all tests in this
        /// class; tests keep apart by using differently named tables.
        /// </summary>
        private readonly NcSqlServerFixture mServer;

        #endregion

        #region Konstruktor

        public SqlConnectorTests(NcSqlServerFixture pServer)
        {
            // The result is discarded; the property is only read so that NcTestUmgebung is
            // initialised before the test body runs.
            NcTestUmgebung.Programmordner.ToString();
            mServer = pServer;
        }

        #endregion

        #region SQL über HTTP (NcPHPAdapterInterface)

        /// <summary>
        /// Builds a semicolon-separated key=value connection string with POST transfer and the
        /// fixture's shop user, then opens it. The password is a parameter so the failure test can
        /// pass a wrong one.
        /// </summary>
        private NcPHPAdapterInterface PhpAdapter(string pUrl, string pPasswort)
        {
            NcPHPAdapterInterface lAnbieter = new NcPHPAdapterInterface();
            lAnbieter.VerbindungsdatenSetzen(string.Format("Url={0}; ÜbertragungsMethode=post; Benutzername={1}; Passwort={2}",
                pUrl, NcSqlServerFixture.ShopBenutzer, pPasswort));
            lAnbieter.VerbindungOeffnen();
            return lAnbieter;
        }

        /// <summary>
        /// The article name mixes a doubled SQL quote with &amp; and +, which have special meaning
        /// in URL encoding; the assertions show they come back unchanged.
        /// </summary>
        [Fact]
        public void PhpAdapterFuehrtBefehleUndAbfragenUeberHttpAus()
        {
            mServer.NeueTabelle("ArtikelHttp");
            NcPHPAdapterInterface lAnbieter = PhpAdapter(mServer.ShopUrl, NcSqlServerFixture.ShopPasswort);

            // Uses the overload that takes the statement directly; the next two steps use the
            // other style, setting SQLAnweisung and then calling without an argument.
            Assert.True(lAnbieter.SQLBefehlAusfuehren("INSERT INTO ArtikelHttp (Name, Preis) VALUES ('O''Reilly & Sons + Co', 9.99), ('Rest', 1)"));
            lAnbieter.SQLAnweisung = "UPDATE ArtikelHttp SET Preis = 12.5 WHERE Name LIKE 'O''Reilly%'";
            Assert.True(lAnbieter.SQLBefehlAusfuehren());
            lAnbieter.SQLAnweisung = "SELECT Name, Preis FROM ArtikelHttp WHERE Preis = 12.5";
            DataTable lErgebnis = lAnbieter.SQLAbfrageAusfuehren();

            // Columns come back named and ordered as in the SELECT list.
            Assert.Equal(new[] { "Name", "Preis" }, lErgebnis.Columns.Cast<DataColumn>().Select(pSpalte => pSpalte.ColumnName));
            // Assert.Single returns the only matching row; the doubled quote in the SQL literal is
            // stored as a single apostrophe.
            Assert.Equal("O'Reilly & Sons + Co", Assert.Single(lErgebnis.Rows.Cast<DataRow>())["Name"]);

            // Datumswerte als MySQL-Text, wie ein PHP-Skript sie liefert, auch das Nulldatum einer Volllizenz
            lAnbieter.SQLBefehlAusfuehren("ALTER TABLE ArtikelHttp ADD Lizenz DATE, ADD Geaendert DATETIME");
            // Row 'Rest' gets the zero date '0000-00-00', the other row a real date; both get the
            // same DATETIME.
            lAnbieter.SQLBefehlAusfuehren("UPDATE ArtikelHttp SET Lizenz = IF(Name = 'Rest', '0000-00-00', '2030-01-31'), Geaendert = '2030-01-31 08:05:09'");
            lAnbieter.SQLAnweisung = "SELECT Lizenz, Geaendert FROM ArtikelHttp ORDER BY ID";
            // Values are compared as concatenated text. The expected strings show that DATE and
            // DATETIME come back in MySQL text form, including the zero date, in ID (insertion)
            // order.
            Assert.Equal(new[] { "2030-01-31|2030-01-31 08:05:09", "0000-00-00|2030-01-31 08:05:09" },
                lAnbieter.SQLAbfrageAusfuehren().Rows.Cast<DataRow>().Select(pZeile => pZeile[0] + "|" + pZeile[1]));
        }

        /// <summary>
        /// Three kinds of failure are expected to surface as three distinct exception types.
        /// </summary>
        [Fact]
        public void PhpAdapterMeldetFalschesSqlUnbekannteUrlUndFalscheZugangsdaten()
        {
            NcPHPAdapterInterface lAnbieter = PhpAdapter(mServer.ShopUrl, NcSqlServerFixture.ShopPasswort);
            lAnbieter.SQLAnweisung = "SELEKT * FROM Nirgendwo";
            Exception lFehler = Assert.Throws<NcExecuteException>(() => lAnbieter.SQLAbfrageAusfuehren());
            Assert.Contains("SQL syntax", lFehler.Message);

            // PhpAdapter already opened this connection without throwing, so a missing script is
            // only detected when the first statement is sent.
            lAnbieter = PhpAdapter(mServer.ShopUrl.Replace("dataprovider.php", "fehlt.php"), NcSqlServerFixture.ShopPasswort);
            Assert.Throws<NexUrlNichtGefunden>(() => lAnbieter.SQLBefehlAusfuehren("SELECT 1"));

            // A wrong password likewise passes VerbindungOeffnen and fails on the first statement.
            lAnbieter = PhpAdapter(mServer.ShopUrl, "falsch");
            Assert.Throws<NexUngueltigeWebZugangsdaten>(() => lAnbieter.SQLBefehlAusfuehren("SELECT 1"));
        }

        [Fact]
        public void PhpBefehlFuehrtVorbereitetesSqlEinmalAusUndLiefertSkalarOderFehler()
        {
            mServer.NeueTabelle("ArtikelSkalar");
            NcPhpCommand lBefehl = PhpBefehl(mServer.ShopUrl);

            // vorbereitet, dann ausgeführt: jeder Befehl läuft genau einmal
            lBefehl.CommandText = "INSERT INTO ArtikelSkalar (Name, Preis) VALUES ('Vorbereitet', 1)";
            // Prepare then ExecuteNonQuery, then Prepare then ExecuteScalar on the same INSERT. A
            // count of 2 shows that Prepare sends nothing itself; if it did, the count would be 4.
            lBefehl.Prepare();
            lBefehl.ExecuteNonQuery();
            lBefehl.Prepare();
            lBefehl.ExecuteScalar();
            lBefehl.CommandText = "SELECT COUNT(*) FROM ArtikelSkalar";
            // The scalar comes back as the string "2", not as a number.
            Assert.Equal("2", lBefehl.ExecuteScalar());

            // keine Zeile: null
            lBefehl.CommandText = "SELECT Name FROM ArtikelSkalar WHERE Preis < 0";
            // An empty result gives null rather than DBNull.
            Assert.Null(lBefehl.ExecuteScalar());

            // Zeitüberschreitung und Fehler des Abfrage-Threads erreichen den Aufrufer
            lBefehl.CommandText = "SELECT SLEEP(3)";
            lBefehl.CommandTimeout = 300;
            Assert.Throws<NexException>(() => lBefehl.ExecuteScalar());
            // A fresh command against a missing script raises the same NexUrlNichtGefunden as the
            // adapter does.
            lBefehl = PhpBefehl(mServer.ShopUrl.Replace("dataprovider.php", "fehlt.php"));
            lBefehl.CommandText = "SELECT 1";
            Assert.Throws<NexUrlNichtGefunden>(() => lBefehl.ExecuteScalar());
        }

        /// <summary>
        /// Uses the same connection-string format as PhpAdapter. No Open call is made; the test
        /// relies on the command working with the connection as constructed.
        /// </summary>
        private static NcPhpCommand PhpBefehl(string pUrl)
        {
            return new NcPhpCommand(new NcPhpConnection(string.Format("Url={0}; ÜbertragungsMethode=post; Benutzername={1}; Passwort={2}",
                pUrl, NcSqlServerFixture.ShopBenutzer, NcSqlServerFixture.ShopPasswort)));
        }

        #endregion

        #region MySQL-Konnektor (NcMySQLConnectorController)

        /// <summary>
        /// Searches all nested child controls. Single throws if the name is missing or occurs more
        /// than once, so a renamed or duplicated field fails the test at once.
        /// </summary>
        private static T Feld<T>(Control pAnsicht, string pName) where T : Control
        {
            return (T)pAnsicht.Controls.Find(pName, true).Single();
        }

        /// <summary>
        /// Zeigt den Dialog des Controllers und führt pSchritte darin aus (aus einem Timer); ein zweiter Timer
        /// schließt die Meldungen des Verbindungstests und merkt sich ihre Titel. Nach 60 s wird alles geschlossen.
        /// </summary>
        private static DialogResult DialogBedienen(NcMySQLConnectorController pController, Action<Form> pSchritte, List<string> pMeldungen)
        {
            // Measures the 60-second limit after which the message timer closes every open form.
            Stopwatch lUhr = Stopwatch.StartNew();
            // WinForms timers tick on the thread running the message loop, which ShowDialog
            // provides. Both handlers therefore run on the test thread while the modal dialog is
            // open.
            using (System.Windows.Forms.Timer lSchritte = new System.Windows.Forms.Timer { Interval = 200 })
            using (System.Windows.Forms.Timer lMeldungen = new System.Windows.Forms.Timer { Interval = 100 })
            {
                lSchritte.Tick += (pSender, pEa) =>
                {
                    // Before the dialog is shown, no visible form has this name; the tick returns
                    // and retries 200 ms later.
                    Form lDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(pForm => pForm.Name == "NcMySQLConnectorViewContainer" && pForm.Visible);
                    if (lDialog == null) return;
                    // Stopped before running the steps so they run only once. The steps open
                    // further forms that pump messages, during which this timer could otherwise
                    // tick again.
                    lSchritte.Stop();
                    pSchritte(lDialog);
                };
                lMeldungen.Tick += (pSender, pEa) =>
                {
                    // Copied with ToList because closing a form removes it from OpenForms during
                    // the loop.
                    foreach (Form lForm in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Closes forms whose title starts with "Verbindungstest" and records the
                        // titles in closing order for the callers' assertions. After 60 s every
                        // form is closed, including the dialog, so a stuck test still ends.
                        if (lForm.Text.StartsWith("Verbindungstest") || lUhr.Elapsed > TimeSpan.FromSeconds(60))
                        {
                            pMeldungen.Add(lForm.Text);
                            lForm.Close();
                        }
                    }
                };
                lSchritte.Start();
                lMeldungen.Start();
                // The using blocks dispose both timers only after the dialog has closed.
                return pController.ShowDialog();
            }
        }

        /// <summary>
        /// Richtet die Verbindung im Dialog ein wie ein Anwender: Felder setzen, Verbindung mit falschem und mit
        /// richtigem Passwort testen, mit OK speichern. Öffnet den Dialog dann mit einem neuen Controller erneut
        /// und gibt diesen zurück, samt den Feldwerten, die der Dialog beim zweiten Öffnen zeigt.
        /// </summary>
        private static NcMySQLConnectorController VerbindungEinrichten(string pQuellItem, string pDomain, NeMySQLVerbindungsArt pArt,
            Dictionary<string, string> pFelder, string pPasswortFeld, string pPasswort, out List<string> pMeldungen, out Dictionary<string, string> pWiedergelesen)
        {
            // One list collects titles from both dialog sessions.
            List<string> lMeldungen = new List<string>();
            DialogResult lErgebnis = DialogBedienen(new NcMySQLConnectorController(pQuellItem, pDomain, "dataprovider.php"), pDialog =>
            {
                Feld<NcComboBox>(pDialog, "cbxVerbindungsart").SetSelectedEnumEintrag(pArt);
                foreach (KeyValuePair<string, string> lFeld in pFelder)
                {
                    Feld<Control>(pDialog, lFeld.Key).Text = lFeld.Value;
                }
                // First tests with the wrong password, then with the real one. Callers therefore
                // expect exactly "fehlgeschlagen" then "erfolgreich".
                Feld<Control>(pDialog, pPasswortFeld).Text = "falsch";
                Feld<Button>(pDialog, "btnVerbindungsTest").PerformClick();
                Feld<Control>(pDialog, pPasswortFeld).Text = pPasswort;
                Feld<Button>(pDialog, "btnVerbindungsTest").PerformClick();
                // OK closes the dialog with DialogResult.OK, asserted next. The second session
                // shows the values were stored.
                Feld<Button>(pDialog, "btnOK").PerformClick();
            }, lMeldungen);
            Assert.Equal(DialogResult.OK, lErgebnis);

            // A new controller with the same source item and domain must show what the first
            // session saved.
            NcMySQLConnectorController lWieder = new NcMySQLConnectorController(pQuellItem, pDomain, "dataprovider.php");
            Dictionary<string, string> lGelesen = new Dictionary<string, string>();
            DialogBedienen(lWieder, pDialog =>
            {
                lGelesen["Verbindungsart"] = Feld<NcComboBox>(pDialog, "cbxVerbindungsart").GetSelectedEnumEintrag().ToString();
                // Also reads the password field and txtServer, which the caller never typed into,
                // so the server derived from pDomain can be checked.
                foreach (string lName in pFelder.Keys.Concat(new[] { pPasswortFeld, "txtServer" }))
                {
                    lGelesen[lName] = Feld<Control>(pDialog, lName).Text;
                }
                // Cancel, so the second session stores nothing.
                Feld<Button>(pDialog, "btnAbbrechen").PerformClick();
            }, lMeldungen);

            pMeldungen = lMeldungen;
            pWiedergelesen = lGelesen;
            // Returns the second controller, which callers use directly as an NiSQLAnbieter.
            return lWieder;
        }

        /// <summary>Schreibt und liest über NiSQLAnbieter, mit einer bestätigten und einer abgebrochenen Transaktion.</summary>
        private static List<string> SqlUeberAnbieter(NiSQLAnbieter pAnbieter, string pTabelle)
        {
            // Writes a plain row, a committed row and a rolled-back row, then reads them in ID
            // order. A connection that honours transactions yields Erster, Bestaetigt; one that
            // ignores them also yields Abgebrochen.
            pAnbieter.VerbindungOeffnen();
            Assert.True(pAnbieter.SQLBefehlAusfuehren(string.Format("INSERT INTO {0} (Name) VALUES ('Erster')", pTabelle)));
            pAnbieter.TransaktionStarten();
            pAnbieter.SQLAnweisung = string.Format("INSERT INTO {0} (Name) VALUES ('Bestaetigt')", pTabelle);
            pAnbieter.SQLBefehlAusfuehren();
            pAnbieter.TransaktionBestaetigen();
            pAnbieter.TransaktionStarten();
            pAnbieter.SQLBefehlAusfuehren(string.Format("INSERT INTO {0} (Name) VALUES ('Abgebrochen')", pTabelle));
            pAnbieter.TransaktionAbbrechen();
            pAnbieter.SQLAnweisung = string.Format("SELECT Name FROM {0} ORDER BY ID", pTabelle);
            List<string> lNamen = pAnbieter.SQLAbfrageAusfuehren().Rows.Cast<DataRow>().Select(pZeile => pZeile["Name"].ToString()).ToList();
            pAnbieter.VerbindungBeenden();
            return lNamen;
        }

        [Fact]
        public void MySqlKonnektorDirektWirdImDialogEingerichtetUndFuehrtSqlAus()
        {
            mServer.NeueTabelle("ArtikelDirekt");
            Dictionary<string, string> lFelder = new Dictionary<string, string>
            {
                { "txtDatenbank", NcSqlServerFixture.Datenbank }, { "txtBenutzer", NcSqlServerFixture.Benutzer }
            };
            List<string> lMeldungen;
            Dictionary<string, string> lGelesen;
            NcMySQLConnectorController lController = VerbindungEinrichten("SqlTestShopDirekt", "127.0.0.1", NeMySQLVerbindungsArt.Direkt, lFelder,
                "txtPasswort", NcSqlServerFixture.Passwort, out lMeldungen, out lGelesen);

            Assert.Equal(new[] { "Verbindungstest fehlgeschlagen", "Verbindungstest erfolgreich" }, lMeldungen);
            Assert.Equal("Direkt", lGelesen["Verbindungsart"]);
            Assert.Equal("127.0.0.1", lGelesen["txtServer"]);
            Assert.Equal(NcSqlServerFixture.Datenbank, lGelesen["txtDatenbank"]);
            Assert.Equal(NcSqlServerFixture.Passwort, lGelesen["txtPasswort"]);
            // The controller itself acts as the SQL provider here.
            Assert.Equal(new[] { "Erster", "Bestaetigt" }, SqlUeberAnbieter(lController, "ArtikelDirekt"));

            // SQLInterfaceErstellen: jeder Anbieter hat seine eigene Verbindung
            NiSQLAnbieter lErster = lController.SQLInterfaceErstellen();
            NiSQLAnbieter lZweiter = lController.SQLInterfaceErstellen();
            // Two open connections from the same controller.
            lErster.VerbindungOeffnen();
            lZweiter.VerbindungOeffnen();
            lErster.TransaktionStarten();
            lErster.SQLBefehlAusfuehren("INSERT INTO ArtikelDirekt (Name) VALUES ('Offen')");
            lZweiter.SQLAnweisung = "SELECT Name FROM ArtikelDirekt WHERE Name = 'Offen'";
            // The second connection does not see the first one's uncommitted insert. After the
            // commit it sees exactly one row.
            Assert.Empty(lZweiter.SQLAbfrageAusfuehren().Rows);
            lErster.TransaktionBestaetigen();
            Assert.Single(lZweiter.SQLAbfrageAusfuehren().Rows);
        }

        [Fact]
        public void MySqlKonnektorPhpWirdImDialogEingerichtetUndFuehrtSqlAus()
        {
            mServer.NeueTabelle("ArtikelPhp");
            Dictionary<string, string> lFelder = new Dictionary<string, string>
            {
                { "txtHTTPVerzeichnis", "oscware/" }, { "txtHTTPBenutzer", NcSqlServerFixture.ShopBenutzer }
            };
            List<string> lMeldungen;
            Dictionary<string, string> lGelesen;
            // For the PHP connector the domain carries the HTTP port; directory and HTTP user
            // replace database and database user.
            NcMySQLConnectorController lController = VerbindungEinrichten("SqlTestShopPhp", "127.0.0.1:" + NcSqlServerFixture.ShopPort, NeMySQLVerbindungsArt.PHPConnector, lFelder,
                "txtHTTPPasswort", NcSqlServerFixture.ShopPasswort, out lMeldungen, out lGelesen);

            // The message sequence matches the direct connection: wrong password fails, right one
            // succeeds.
            Assert.Equal(new[] { "Verbindungstest fehlgeschlagen", "Verbindungstest erfolgreich" }, lMeldungen);
            Assert.Equal("PHPConnector", lGelesen["Verbindungsart"]);
            Assert.Equal("oscware/", lGelesen["txtHTTPVerzeichnis"]);
            Assert.Equal(NcSqlServerFixture.ShopPasswort, lGelesen["txtHTTPPasswort"]);
            // über HTTP ist jede Anweisung eine eigene Anfrage: Transaktionen sind dort wirkungslos
            Assert.Equal(new[] { "Erster", "Bestaetigt", "Abgebrochen" }, SqlUeberAnbieter(lController, "ArtikelPhp"));
        }

        #endregion

        #region SQL-Helfer (NcSQLHelper)

        [Fact]
        public void SqlHelferSchreibtAusDictionaryMitParameternUndLiestSeitenweise()
        {
            mServer.NeueTabelle("ArtikelHelfer");
            // Verbindungsdaten über die eingebettete Konfigurationsansicht des Konnektors speichern
            NcMySQLConnectorController lController = new NcMySQLConnectorController("SqlTestHelfer", "127.0.0.1", "dataprovider.php");
            // Uses the embedded configuration view without a dialog. The fields must be filled and
            // EinstellungenSpeichern called before SQLInterfaceErstellen, which builds the
            // provider from the stored settings.
            Control lAnsicht = lController.KonfigurationsView;
            Feld<NcComboBox>(lAnsicht, "cbxVerbindungsart").SetSelectedEnumEintrag(NeMySQLVerbindungsArt.Direkt);
            Feld<Control>(lAnsicht, "txtDatenbank").Text = NcSqlServerFixture.Datenbank;
            Feld<Control>(lAnsicht, "txtBenutzer").Text = NcSqlServerFixture.Benutzer;
            Feld<Control>(lAnsicht, "txtPasswort").Text = NcSqlServerFixture.Passwort;
            lController.EinstellungenSpeichern();
            NiSQLAnbieter lAnbieter = lController.SQLInterfaceErstellen();
            lAnbieter.VerbindungOeffnen();

            // Inserts 25 rows, so IDs run 1 to 25. Names contain a quote and an ampersand and pass
            // through the parameterised insert; the provider goes in by ref.
            for (int i = 1; i <= 25; i++)
            {
                Dictionary<string, object> lWerte = new Dictionary<string, object> { { "Name", "Artikel O'Neil & Co " + i }, { "Preis", i } };
                lAnbieter.SQLBefehlAusfuehren(NcSQLHelper.SqlInsertFromDictionaryParam("ArtikelHelfer", lWerte, ref lAnbieter));
            }
            // The WHERE clause is appended directly to the helper's output, so the generated text
            // must end in a separator. 99.5m is a decimal and is checked as one below.
            lAnbieter.SQLBefehlAusfuehren(NcSQLHelper.SqlUpdateFromDictionaryParam("ArtikelHelfer",
                new Dictionary<string, object> { { "Name", "Geändert" }, { "Preis", 99.5m } }, ref lAnbieter) + "WHERE ID = 3");
            List<int> lSeiten = new List<int>();
            // The query is read in pages of 10: 25 rows give pages of 10, 10 and 5, so the
            // callback runs three times.
            DataTable lAlle = NcSQLHelper.SchrittweiseDatensaetzeAbrufen(lAnbieter, "SELECT ID, Name, Preis FROM ArtikelHelfer", 10,
                NcSQLHelper.NeDatenbankTyp.MySQL, lSeiten.Add);

            Assert.Equal(3, lSeiten.Count);
            // IDs are sorted before comparing, so page order does not matter. Each of 1..25
            // appearing exactly once shows no row was lost or repeated at a page boundary.
            Assert.Equal(Enumerable.Range(1, 25), lAlle.Rows.Cast<DataRow>().Select(pZeile => Convert.ToInt32(pZeile["ID"])).OrderBy(pId => pId));
            Assert.Equal("Artikel O'Neil & Co 1", lAlle.Select("ID = 1")[0]["Name"]);
            Assert.Equal("Geändert", lAlle.Select("ID = 3")[0]["Name"]);
            // Preis comes back as decimal 99.5, not as double or text.
            Assert.Equal(99.5m, lAlle.Select("ID = 3")[0]["Preis"]);
        }

        #endregion

        #region Rechte und Updater (hinter der Lizenzprüfung)

        // Der Rechteserver (RechteServerPfad) ist hier der Stand-in mit echtem SQL. Ohne gespeicherten
        // Lizenzschlüssel findet die Rechteverwaltung keinen Kunden (KundenID 0) und die Lizenzprüfung lehnt weiter ab;
        // die Tests bauen die Schritte nach der Prüfung für den Kunden 0 auf.

        [Fact]
        public void RechteverwaltungSetztKundenRechteZuPfadenZusammen()
        {
            // Builds a tree through ParentID: Artikel(1) has children Export(2, OK) and Preise(3,
            // VERSTECKT), and Preise has child Ansicht(4, OK). Bestellungen(5, VERWEIGERT) has
            // child Stornieren(6, VERSTECKT). Fremd belongs to customer 1.
            mServer.Ausfuehren(NcSqlServerFixture.RechteDatenbank, "DELETE FROM KundenRechte; " +
                "INSERT INTO KundenRechte (ID, KundenID, KeyName, Value, ParentID) VALUES (1, 0, 'Artikel', 'OK', 0), " +
                "(2, 0, 'Export', 'OK', 1), (3, 0, 'Preise', 'VERSTECKT', 1), (4, 0, 'Ansicht', 'OK', 3), " +
                "(5, 0, 'Bestellungen', 'VERWEIGERT', 0), (6, 0, 'Stornieren', 'VERSTECKT', 5), (7, 1, 'Fremd', 'OK', 0)");
            NiRechteverwaltung lRechte = NcEnvironment.Rechteverwaltung;

            // With no stored licence key the customer is 0, matching the rows above.
            Assert.Equal(0, lRechte.KundenID);
            Assert.Equal(NeRechteStatus.OK, lRechte.PruefeRecht("Artikel->Export", "Test"));
            // Ansicht itself is OK, but the path passes through hidden Preise, so the result is
            // VERSTECKT.
            Assert.Equal(NeRechteStatus.VERSTECKT, lRechte.PruefeRecht("Artikel->Preise->Ansicht", "Test"));
            // The leaf is VERSTECKT, but its parent is VERWEIGERT, and the result is VERWEIGERT.
            Assert.Equal(NeRechteStatus.VERWEIGERT, lRechte.PruefeRecht("Bestellungen->Stornieren", "Test"));
            // Fremd exists only for customer 1; for customer 0 the answer is VERWEIGERT.
            Assert.Equal(NeRechteStatus.VERWEIGERT, lRechte.PruefeRecht("Fremd", "Test"));
            // Lists Artikel's children: Export is returned, while hidden Preise and grandchild
            // Ansicht are not.
            Assert.Equal(new[] { "Export" }, lRechte.GetRechte("Artikel"));
        }

        /// <summary>
        /// Lowercase hex without dashes, the form in which the Module rows below store checksums.
        /// </summary>
        private static string Md5(byte[] pInhalt)
        {
            using (MD5 lMd5 = MD5.Create())
            {
                return BitConverter.ToString(lMd5.ComputeHash(pInhalt)).Replace("-", "").ToLowerInvariant();
            }
        }

        [Fact]
        public void UpdaterLaedtNurVeralteteModuleVomUpdateserver()
        {
            string lOrdner = Path.Combine(NcTestUmgebung.Programmordner, "sqltest_update");
            Directory.CreateDirectory(lOrdner);
            // aktuell.dll matches its stored hash, while veraltet.dll is stored with the hash of
            // the new content and differs locally. neu.dll does not exist yet, and its folder is
            // created by the update.
            byte[] lAktuell = Encoding.UTF8.GetBytes("Modul, aktuelle Fassung");
            byte[] lNeu = Encoding.UTF8.GetBytes("Modul, neue Fassung");
            File.WriteAllBytes(Path.Combine(lOrdner, "aktuell.dll"), lAktuell);
            File.WriteAllText(Path.Combine(lOrdner, "veraltet.dll"), "Modul, alte Fassung");
            // Group 7 'Standard' is assigned to customer 0. Each module row holds ID, group, file
            // name, folder and expected MD5.
            mServer.Ausfuehren(NcSqlServerFixture.RechteDatenbank, string.Format(
                "DELETE FROM ModuleGruppen; DELETE FROM ModulGruppeZuKunden; DELETE FROM Module; " +
                "INSERT INTO ModuleGruppen VALUES (7, 'Standard'); INSERT INTO ModulGruppeZuKunden VALUES (0, 7); " +
                "INSERT INTO Module VALUES (1, 7, 'aktuell.dll', 'sqltest_update', '{0}'), (2, 7, 'veraltet.dll', 'sqltest_update', '{1}'), " +
                "(3, 7, 'neu.dll', 'sqltest_update_neu', '{1}')",
                Md5(lAktuell), Md5(lNeu)));

            List<string> lAbgerufen = new List<string>();
            // Local update server that answers every request with the new content and records the
            // requested path.
            HttpListener lUpdateServer = new HttpListener();
            lUpdateServer.Prefixes.Add("http://127.0.0.1:18082/");
            lUpdateServer.Start();
            Thread lBeantworten = new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext lKontext;
                    // GetContext throws once the listener is stopped in finally, which ends the
                    // loop.
                    try { lKontext = lUpdateServer.GetContext(); }
                    catch (Exception) { return; }
                    lAbgerufen.Add(lKontext.Request.Url.AbsolutePath);
                    lKontext.Response.OutputStream.Write(lNeu, 0, lNeu.Length);
                    lKontext.Response.Close();
                }
            });
            // Background thread, so it cannot keep the process alive.
            lBeantworten.IsBackground = true;
            lBeantworten.Start();
            try
            {
                // die Schritte von Update() nach der Prüfung der Testlizenz
                NcUpdater lUpdater = new NcUpdater();
                // Calls the private steps in their required order: read the customer's modules,
                // then update them. A renamed method breaks the test at run time.
                object lModule = typeof(NcUpdater).GetMethod("ModuleDesKundenAuslesen", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lUpdater, null);
                typeof(NcUpdater).GetMethod("ModuleUpdaten", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lUpdater, new[] { lModule });

                // ein Modul in einem neuen Ordner kommt direkt an seinen Platz (nicht über update/ und einen Neustart)
                Assert.Equal(new[] { "/Standard/sqltest_update/veraltet.dll", "/Standard/sqltest_update_neu/neu.dll" }, lAbgerufen);
                // The outdated local file now holds the bytes the server sent.
                Assert.Equal(lNeu, File.ReadAllBytes(Path.Combine(lOrdner, "veraltet.dll")));
                Assert.Equal(lNeu, File.ReadAllBytes(Path.Combine(lOrdner + "_neu", "neu.dll")));
            }
            finally
            {
                // Stopping the listener ends the answering thread; both folders are removed even
                // when an assertion fails.
                lUpdateServer.Stop();
                Directory.Delete(lOrdner, true);
                Directory.Delete(lOrdner + "_neu", true);
            }
        }

        #endregion
    }
}
