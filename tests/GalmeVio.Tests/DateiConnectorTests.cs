/*
 * Tests the file, XML and CSV connectors against local folders and against an FTP server, and
 * tests the FTP client NcFTP. Every test gets fresh folders from Ordner, which records them in
 * mAngelegteOrdner so that Dispose can delete them after the test. For FTP, the folder also lies
 * on disk under mFtp.Wurzel, so the tests check both kinds of connection the same way, by reading
 * the disk with Dateien. Konfiguration points a connector's source, backup and error folders at
 * the first three paths that Ordner returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General.Kommunikation;
using GalmeVio.Framework.Interface.CSVConnector;
using GalmeVio.Framework.Interface.DateiConnector;
using GalmeVio.Framework.Interface.XMLConnector;
using Xunit;

namespace GalmeVio.Tests
{
    /// <summary>
    /// Datei-, XML- und CSV-Connector (lokal und per FTP) und der FTP-Client NcFTP.
    /// </summary>
    public class DateiConnectorTests : IClassFixture<NcFtpServerFixture>, IDisposable
    {
        #region Felder

        /// <summary>
        /// xUnit shares this fixture across all tests of the class; it supplies the FTP
        /// credentials, NeuerOrdner for unique folder names, and Wurzel, the disk path that the
        /// server exposes.
        /// </summary>
        private readonly NcFtpServerFixture mFtp;
        /// <summary>
        /// Disk paths created by Ordner during the current test; Dispose deletes each one
        /// recursively.
        /// </summary>
        private readonly List<string> mAngelegteOrdner = new List<string>();

        #endregion

        #region Konstruktoren

        public DateiConnectorTests(NcFtpServerFixture pFtp)
        {
            mFtp = pFtp;

            // der Temp-Ordner des Programms, in den die FTP-Connectoren herunterladen
            Directory.CreateDirectory(Path.Combine(NcTestUmgebung.Programmordner, "temp"));
        }

        #endregion

        #region Datei-Connector

        /// <summary>
        /// Runs once per connection type; Ordner returns FTP-relative paths for FTP, so the same
        /// disk assertions on lPlatte hold for both runs.
        /// </summary>
        [Theory]
        [InlineData(NeDateiVerbindungsArten.Lokal)]
        [InlineData(NeDateiVerbindungsArten.FTP)]
        public void DateiConnectorSchreibtLiestQuittiertUndWeistZurueck(NeDateiVerbindungsArten pArt)
        {
            string lPlatte;
            string[] lOrdner = Ordner(pArt, out lPlatte, "ein", "sicherung", "fehler");
            // Index 0 of lOrdner becomes the source folder, index 1 the backup folder and index 2
            // the error folder.
            NcDateiConnectorController lConnector = new NcDateiConnectorController("Shop", Konfiguration(new NcDateiConnectorKonfiguration(), pArt, "auftrag*.txt", lOrdner));

            // Two writes with the pattern "auftrag*.txt" are expected to produce auftrag.txt and
            // then auftrag1.txt, as asserted below.
            lConnector.XMLDokumenteSchreiben("Grüße 1");
            lConnector.XMLDokumenteSchreiben("Grüße 2");
            // Sorted by name so that index 0 is auftrag.txt and index 1 is auftrag1.txt, whatever
            // order the connector returns.
            List<NiDokument> lDokumente = lConnector.DokumenteEinlesen().OrderBy(pDokument => pDokument.DateiName).ToList();

            Assert.Equal(new[] { "auftrag.txt: Grüße 1", "auftrag1.txt: Grüße 2" }, lDokumente.Select(pDokument => pDokument.DateiName + ": " + pDokument.Dokument));

            // Acknowledging moves the first file to the backup folder; error handling moves the
            // second to the error folder together with the message.
            lConnector.XMLDateiQuittieren(lDokumente[0]);
            lConnector.FehlerhafteXMLDateiBehandeln(lDokumente[1], "Menge fehlt");

            Assert.Empty(Dateien(lPlatte, "ein"));
            // The backup keeps the base name and gains a hyphen and exactly 14 digits before the
            // extension.
            Assert.Matches(@"^auftrag-\d{14}\.txt$", Dateien(lPlatte, "sicherung").Single());
            string[] lFehler = Dateien(lPlatte, "fehler");
            // Dateien sorts ordinally, so the data file comes before its ".log" twin, which must
            // hold the error message and nothing else.
            Assert.Matches(@"^auftrag1-\d{14}\.txt$", lFehler[0]);
            Assert.Equal(lFehler[0] + ".log", lFehler[1]);
            Assert.Equal("Menge fehlt", File.ReadAllText(Path.Combine(lPlatte, "fehler", lFehler[1])));
        }

        /// <summary>
        /// Saved settings are keyed by source name: saving "Shop B" must not overwrite "Shop A",
        /// and the XML connector of "Shop A" keeps its own values.
        /// </summary>
        [Fact]
        public void EinstellungenDerMaskeBleibenJeQuelleErhalten()
        {
            NcDateiConnectorKonfiguration lShopA = new NcDateiConnectorKonfiguration { DateiVerbindungsArt = NeDateiVerbindungsArten.FTP, DateiNamenMuster = "auftrag*.txt", FTPServer = "127.0.0.1", FTPVerzeichnis = "ein", FTPBenutzer = "oscware", FTPPasswort = "geheim", DateiEncoding = NeDateiEncodings.ASCII };
            new NcDateiConnectorController("Shop A", lShopA).EinstellungenSpeichern();
            new NcDateiConnectorController("Shop B", new NcDateiConnectorKonfiguration { DateiVerbindungsArt = NeDateiVerbindungsArten.Lokal, DateiNamenMuster = "kunde.txt", LokalesVerzeichnis = "/daten", DateiEncoding = NeDateiEncodings.ANSI }).EinstellungenSpeichern();
            NcXMLConnectorKonfiguration lXMLShopA = new NcXMLConnectorKonfiguration { XMLSchnittstellenTyp = "Bestellungen", DateiVerbindungsArt = NeDateiVerbindungsArten.Lokal, DateiNamenMuster = "bestellung*.xml", LokalesVerzeichnis = "/daten/xml" };
            new NcXMLConnectorController("Shop A", lXMLShopA).EinstellungenSpeichern();

            // Fresh, empty configurations are filled only from what was saved; the XML one gets
            // the same XMLSchnittstellenTyp as the saved one.
            NcDateiConnectorKonfiguration lGeladen = new NcDateiConnectorKonfiguration();
            new NcDateiConnectorController("Shop A", lGeladen).EinstellungenLaden();
            NcXMLConnectorKonfiguration lXMLGeladen = new NcXMLConnectorKonfiguration { XMLSchnittstellenTyp = "Bestellungen" };
            new NcXMLConnectorController("Shop A", lXMLGeladen).EinstellungenLaden();

            // Compared as object arrays, so one assertion checks all seven values and a failure
            // shows the whole list.
            Assert.Equal(new object[] { NeDateiVerbindungsArten.FTP, "auftrag*.txt", "127.0.0.1", "ein", "oscware", "geheim", NeDateiEncodings.ASCII },
                new object[] { lGeladen.DateiVerbindungsArt, lGeladen.DateiNamenMuster, lGeladen.FTPServer, lGeladen.FTPVerzeichnis, lGeladen.FTPBenutzer, lGeladen.FTPPasswort, lGeladen.DateiEncoding });
            Assert.Equal(new object[] { NeDateiVerbindungsArten.Lokal, "bestellung*.xml", "/daten/xml" },
                new object[] { lXMLGeladen.DateiVerbindungsArt, lXMLGeladen.DateiNamenMuster, lXMLGeladen.LokalesVerzeichnis });
        }

        [Fact]
        public void DateiWirdInDerEingestelltenKodierungGelesen()
        {
            string lPlatte;
            string[] lOrdner = Ordner(NeDateiVerbindungsArten.Lokal, out lPlatte, "ein", "sicherung", "fehler");
            NcDateiConnectorKonfiguration lKonfiguration = Konfiguration(new NcDateiConnectorKonfiguration(), NeDateiVerbindungsArten.Lokal, "kunde.txt", lOrdner);
            lKonfiguration.DateiEncoding = NeDateiEncodings.ASCII;
            // Byte 0xFC lies outside ASCII; with ASCII encoding the test expects it to come back
            // as '?', so the bytes M, 0xFC, l, l, e, r must read as "M?ller".
            File.WriteAllBytes(Path.Combine(lPlatte, "ein", "kunde.txt"), new byte[] { (byte)'M', 0xFC, (byte)'l', (byte)'l', (byte)'e', (byte)'r' });

            Assert.Equal("M?ller", new NcDateiConnectorController("Shop", lKonfiguration).DokumenteEinlesen().Single().Dokument);
        }

        /// <summary>
        /// The source is on FTP, there is no backup folder, and the error folder is local.
        /// </summary>
        [Fact]
        public void FTPDateiWirdOhneFTPSicherungsUndFehlerordnerVomServerEntfernt()
        {
            string lPlatte;
            string[] lOrdner = Ordner(NeDateiVerbindungsArten.FTP, out lPlatte, "ein");
            string lLokal;
            string[] lLokaleOrdner = Ordner(NeDateiVerbindungsArten.Lokal, out lLokal, "fehler");
            // The empty string in the backup slot means no backup folder; the error folder is the
            // local path from the second call to Ordner.
            NcDateiConnectorKonfiguration lKonfiguration = Konfiguration(new NcDateiConnectorKonfiguration(), NeDateiVerbindungsArten.FTP, "*.txt", new[] { lOrdner[0], string.Empty, lLokaleOrdner[0] });
            // Konfiguration sets all three connection types to FTP, so only the error folder is
            // switched back to local here.
            lKonfiguration.FehlerVerzeichnisVerbindungsArt = NeDateiVerbindungsArten.Lokal;
            File.WriteAllText(Path.Combine(lPlatte, "ein", "a.txt"), "a");
            File.WriteAllText(Path.Combine(lPlatte, "ein", "b.txt"), "b");
            NcDateiConnectorController lConnector = new NcDateiConnectorController("Shop", lKonfiguration);
            List<NiDokument> lDokumente = lConnector.DokumenteEinlesen().OrderBy(pDokument => pDokument.DateiName).ToList();

            lConnector.XMLDateiQuittieren(lDokumente[0]);
            lConnector.FehlerhafteXMLDateiBehandeln(lDokumente[1], "Menge fehlt");

            // Both files must leave the server, the acknowledged one even though no backup folder
            // is set.
            Assert.Empty(Dateien(lPlatte, "ein"));
            // Two files are expected in the local error folder, which matches one data file plus
            // its ".log" as in the first test.
            Assert.Equal(2, Dateien(lLokal, "fehler").Length);
        }

        #endregion

        #region XML-Connector

        /// <summary>
        /// Only files with a trigger file ending in ".ok" are read; the XSLT is applied while
        /// reading, and acknowledging also backs up the trigger.
        /// </summary>
        [Theory]
        [InlineData(NeDateiVerbindungsArten.Lokal)]
        [InlineData(NeDateiVerbindungsArten.FTP)]
        public void XMLConnectorLiestNurMitTriggerWendetXSLTAnUndQuittiert(NeDateiVerbindungsArten pArt)
        {
            string lPlatte;
            string[] lOrdner = Ordner(pArt, out lPlatte, "ein", "sicherung", "fehler", "xslt");
            NcXMLConnectorKonfiguration lKonfiguration = new NcXMLConnectorKonfiguration
            {
                XMLSchnittstellenTyp = "Bestellungen", DateiNamenMuster = "bestellung*.xml",
                DateiVerbindungsArt = pArt, SicherungsVerzeichnisVerbindungsArt = pArt, FehlerVerzeichnisVerbindungsArt = pArt,
                LokalesVerzeichnis = lOrdner[0], FTPVerzeichnis = lOrdner[0], SicherungsVerzeichnis = lOrdner[1], FehlerVerzeichnis = lOrdner[2],
                FTPServer = NcFtpServerFixture.Server, FTPBenutzer = NcFtpServerFixture.Benutzer, FTPPasswort = NcFtpServerFixture.Passwort,
                TriggerDateienVerwenden = true, TriggerDateiNamenEndung = ".ok", TriggerDateienSichern = true,
                XSLTVerwenden = true, XSLTVerzeichnis = lOrdner[3], XSLTDateiName = "auftrag.xslt"
            };
            // The stylesheet turns the root /bestellung into an empty auftrag element with nummer
            // set from nr; for nr 7 this gives nummer="7".
            File.WriteAllText(Path.Combine(lPlatte, "xslt", "auftrag.xslt"),
                "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/bestellung\"><auftrag nummer=\"{nr}\"/></xsl:template></xsl:stylesheet>");
            NcXMLConnectorController lConnector = new NcXMLConnectorController("Shop", lKonfiguration);

            lConnector.XMLDokumenteSchreiben("<bestellung><nr>7</nr></bestellung>");
            // Written without a trigger file, so the connector must skip it and leave it in the
            // input folder.
            File.WriteAllText(Path.Combine(lPlatte, "ein", "bestellung9.xml"), "<bestellung><nr>9</nr></bestellung>");
            // Single only succeeds because bestellung9.xml is ignored; the file written by the
            // connector is expected to come with its trigger.
            NiXMLDatei lDatei = lConnector.XMLDokumenteEinlesen().Single();

            Assert.Equal("bestellung.xml", lDatei.DateiName);
            // OuterXml writes an empty element with a space before "/>".
            Assert.Equal("<auftrag nummer=\"7\" />", lDatei.XMLDokument.DocumentElement.OuterXml);

            lConnector.XMLDateiQuittieren(lDatei);

            Assert.Equal(new[] { "bestellung9.xml" }, Dateien(lPlatte, "ein"));
            string[] lSicherung = Dateien(lPlatte, "sicherung");
            Assert.Matches(@"^bestellung-\d{14}\.xml$", lSicherung[0]);
            // Because TriggerDateienSichern is true, the backup folder holds exactly the backed-up
            // file and its ".ok" trigger with the same name.
            Assert.Equal(new[] { lSicherung[0], lSicherung[0] + ".ok" }, lSicherung);
        }

        [Fact]
        public void FehlerhaftesXMLWirdMitMeldungInDenFehlerordnerVerschoben()
        {
            string lPlatte;
            string[] lOrdner = Ordner(NeDateiVerbindungsArten.Lokal, out lPlatte, "ein", "fehler");
            NcXMLConnectorKonfiguration lKonfiguration = new NcXMLConnectorKonfiguration
            {
                DateiNamenMuster = "*.xml", DateiVerbindungsArt = NeDateiVerbindungsArten.Lokal, FehlerVerzeichnisVerbindungsArt = NeDateiVerbindungsArten.Lokal,
                LokalesVerzeichnis = lOrdner[0], FehlerVerzeichnis = lOrdner[1]
            };
            // nr is never closed, so the document does not parse.
            File.WriteAllText(Path.Combine(lPlatte, "ein", "kaputt.xml"), "<bestellung><nr>7</bestellung>");

            // Reading fails with NexXMLException, but the assertions below require that the broken
            // file has already been moved to the error folder by then.
            Assert.Throws<NexXMLException>(() => new NcXMLConnectorController("Shop", lKonfiguration).XMLDokumenteEinlesen());

            Assert.Empty(Dateien(lPlatte, "ein"));
            string[] lFehler = Dateien(lPlatte, "fehler");
            Assert.Matches(@"^kaputt-\d{14}\.xml$", lFehler[0]);
            // The log names the original file, kaputt.xml, and not the renamed copy.
            Assert.StartsWith("Fehlerhaftes XML Dokument kaputt.xml", File.ReadAllText(Path.Combine(lPlatte, "fehler", lFehler[0] + ".log")));
        }

        #endregion

        #region CSV-Connector

        /// <summary>
        /// Runs with and without a header line in the CSV files.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void CSVConnectorSchreibtLiestQuittiertUndWeistZurueck(bool pSpaltenUeberschriften)
        {
            string lPlatte;
            string[] lOrdner = Ordner(NeDateiVerbindungsArten.Lokal, out lPlatte, "ein", "sicherung", "fehler");
            NcCSVConnectorKonfiguration lKonfiguration = Konfiguration(new NcCSVConnectorKonfiguration(), NeDateiVerbindungsArten.Lokal, "artikel*.csv", lOrdner);
            lKonfiguration.CSVTrennzeichen = ";";
            lKonfiguration.SpaltenUeberschriftenVerwenden = pSpaltenUeberschriften;
            DataTable lArtikel = new DataTable();
            lArtikel.Columns.Add("Nr");
            lArtikel.Columns.Add("Name");
            lArtikel.Rows.Add("1", "Apfel");
            lArtikel.Rows.Add("2", "Birne");
            NcCSVConnectorController lConnector = new NcCSVConnectorController("Shop", lKonfiguration);

            // Two writes give artikel.csv and artikel1.csv; after sorting, index 1 is the second
            // file.
            lConnector.CSVDokumenteSchreiben(lArtikel);
            lConnector.CSVDokumenteSchreiben(lArtikel);
            List<NiCSVDatei> lDateien = lConnector.CSVDokumenteEinlesen().OrderBy(pDatei => pDatei.DateiName).ToList();

            // The cast to NcCSVDatei exposes CSVDokument, whose first table holds the parsed rows.
            DataTable lGelesen = ((NcCSVDatei)lDateien[1]).CSVDokument.Tables[0];
            // Without headers, the columns are expected to be named ColName_0 and ColName_1; both
            // runs expect exactly two data rows, so without headers no header line may be written
            // and none skipped.
            Assert.Equal(pSpaltenUeberschriften ? new[] { "Nr", "Name" } : new[] { "ColName_0", "ColName_1" }, lGelesen.Columns.Cast<DataColumn>().Select(pSpalte => pSpalte.ColumnName));
            // Each row's values are joined with ";" so that whole rows can be compared as strings.
            Assert.Equal(new[] { "1;Apfel", "2;Birne" }, lGelesen.Rows.Cast<DataRow>().Select(pZeile => string.Join(";", pZeile.ItemArray)));

            lConnector.CSVDateiQuittieren(lDateien[0]);
            lConnector.FehlerhafteCSVDateiBehandeln(lDateien[1], "Preis fehlt");

            Assert.Empty(Dateien(lPlatte, "ein"));
            Assert.Matches(@"^artikel-\d{14}\.csv$", Dateien(lPlatte, "sicherung").Single());
            // Index 1, because the ordinal sort puts the data file before its ".log" file.
            Assert.Matches(@"^artikel1-\d{14}\.csv\.log$", Dateien(lPlatte, "fehler")[1]);
        }

        #endregion

        #region FTP-Client

        [Fact]
        public void FTPClientVerwaltetDateienUndOrdner()
        {
            string lPlatte;
            // Without subfolders, Ordner creates the folder itself and returns its name relative
            // to the FTP login folder.
            string lOrdner = Ordner(NeDateiVerbindungsArten.FTP, out lPlatte)[0];
            string lLokal;
            Ordner(NeDateiVerbindungsArten.Lokal, out lLokal, "hoch", "runter");
            File.WriteAllText(Path.Combine(lLokal, "hoch", "a.txt"), "A");
            File.WriteAllText(Path.Combine(lLokal, "hoch", "b.txt"), "B");
            File.WriteAllText(Path.Combine(lLokal, "hoch", "ctxt"), "C");
            NcFTP lFtp = new NcFTP();

            lFtp.Verbinden(NcFtpServerFixture.Server, NcFtpServerFixture.Benutzer, NcFtpServerFixture.Passwort);
            lFtp.VerzeichnisWechseln(lOrdner);
            lFtp.VerzeichnisErstellen("unter");
            Assert.Equal(new[] { "unter" }, lFtp.VerzeichnisseAuflisten());
            lFtp.UploadDatei("unter", Path.Combine(lLokal, "hoch", "a.txt"));
            lFtp.UploadDatei(Path.Combine(lLokal, "hoch", "b.txt"));
            lFtp.UploadDatei(Path.Combine(lLokal, "hoch", "ctxt"));
            // der Punkt des Musters ist ein Punkt: "ctxt" passt nicht auf "*.txt"
            Assert.Equal(new[] { "a.txt", "b.txt" }, lFtp.DateienAuflisten("*.txt").OrderBy(pName => pName));

            // DownloadDatei returns the local path of the downloaded file, which is read back
            // directly here.
            Assert.Equal("A", File.ReadAllText(lFtp.DownloadDatei("a.txt", Path.Combine(lLokal, "runter"))));
            // Only a.txt and b.txt match the pattern, so two downloads are expected; b.txt keeps
            // its name locally.
            Assert.Equal(2, lFtp.DownloadDateien("*.txt", Path.Combine(lLokal, "runter")).Count);
            Assert.Equal("B", File.ReadAllText(Path.Combine(lLokal, "runter", "b.txt")));

            lFtp.DateiUmbenennen("b.txt", "d.txt");
            lFtp.DateiLoeschen("a.txt");
            // After the rename and the delete, only "ctxt" and "d.txt" are left in the listing
            // without a pattern.
            Assert.Equal(new[] { "ctxt", "d.txt" }, lFtp.DateienAuflisten().OrderBy(pName => pName));
            lFtp.DateiLoeschen("ctxt");
            lFtp.DateiLoeschen("d.txt");
            lFtp.VerzeichnisWechseln("..");
            lFtp.VerzeichnisLoeschen("unter");
            Assert.Empty(lFtp.VerzeichnisseAuflisten());
            lFtp.VerbindungBeenden();
        }

        [Fact]
        public void FTPAnmeldungMitFalschemPasswortMeldetDieAntwortDesServers()
        {
            // The wrong password must raise NexFTPException rather than some other error.
            NexFTPException lFehler = Assert.Throws<NexFTPException>(() => new NcFTP().Verbinden(NcFtpServerFixture.Server, NcFtpServerFixture.Benutzer, "falsch"));

            // 530 is the FTP reply code for a failed login; the message must pass on the server's
            // reply.
            Assert.Contains("530", lFehler.Message);
        }

        #endregion

        #region Hilfsmethoden

        /// <summary>
        /// Legt einen Ordner mit den Unterordnern an: lokal im Temp-Ordner, per FTP unter der Wurzel des FTP-Servers.
        /// Gibt die Unterordner so zurück, wie die Konfiguration sie nennt (FTP: relativ zum Anmeldeordner),
        /// und in pPlatte den Ordner auf der Platte. Ohne Unterordner: der Ordner selbst.
        /// </summary>
        private string[] Ordner(NeDateiVerbindungsArten pArt, out string pPlatte, params string[] pUnterordner)
        {
            // FTP names come from the fixture; local names get a GUID in "N" format, 32 hex digits
            // without hyphens, so test runs do not collide.
            string lName = pArt == NeDateiVerbindungsArten.FTP ? mFtp.NeuerOrdner() : "lauf-" + Guid.NewGuid().ToString("N");
            // FTP folders live on disk under the server root, so the tests can check server-side
            // contents with ordinary file calls.
            pPlatte = pArt == NeDateiVerbindungsArten.FTP ? Path.Combine(mFtp.Wurzel, lName) : Path.Combine(Path.GetTempPath(), "OscWareDateiTests", lName);
            // Recorded before any directory is created, so Dispose also cleans up after partial
            // creation.
            mAngelegteOrdner.Add(pPlatte);

            List<string> lOrdner = new List<string>();
            foreach (string lUnterordner in pUnterordner)
            {
                Directory.CreateDirectory(Path.Combine(pPlatte, lUnterordner));
                // For FTP, the path is relative with "/", for example lName + "/ein"; for local,
                // it is the full disk path.
                lOrdner.Add(pArt == NeDateiVerbindungsArten.FTP ? lName + "/" + lUnterordner : Path.Combine(pPlatte, lUnterordner));
            }
            // With no subfolders, the folder is created itself, and lName is returned for both
            // kinds, not a full path; the only such caller uses FTP.
            if (pUnterordner.Length == 0)
            {
                Directory.CreateDirectory(pPlatte);
                lOrdner.Add(lName);
            }
            return lOrdner.ToArray();
        }

        /// <summary>
        /// Stellt einen Datei-Connector auf Quell-, Sicherungs- und Fehlerordner (pOrdner) der Verbindungsart ein, UTF-8.
        /// </summary>
        private static T Konfiguration<T>(T pKonfiguration, NeDateiVerbindungsArten pArt, string pMuster, string[] pOrdner) where T : NcDateiConnectorKonfiguration
        {
            // All three folders get the same connection type; tests that need mixed types change
            // them afterwards.
            pKonfiguration.DateiVerbindungsArt = pArt;
            pKonfiguration.SicherungsVerzeichnisVerbindungsArt = pArt;
            pKonfiguration.FehlerVerzeichnisVerbindungsArt = pArt;
            pKonfiguration.DateiNamenMuster = pMuster;
            // The source folder is set both as the local and as the FTP folder, so one helper
            // serves both kinds; pOrdner needs at least three entries.
            pKonfiguration.LokalesVerzeichnis = pOrdner[0];
            pKonfiguration.FTPVerzeichnis = pOrdner[0];
            pKonfiguration.SicherungsVerzeichnis = pOrdner[1];
            pKonfiguration.FehlerVerzeichnis = pOrdner[2];
            pKonfiguration.FTPServer = NcFtpServerFixture.Server;
            pKonfiguration.FTPBenutzer = NcFtpServerFixture.Benutzer;
            pKonfiguration.FTPPasswort = NcFtpServerFixture.Passwort;
            // Defaults to UTF-8; the encoding test overrides it with ASCII.
            pKonfiguration.DateiEncoding = NeDateiEncodings.UTF8;
            return pKonfiguration;
        }

        /// <summary>
        /// Die Namen der Dateien eines Unterordners, sortiert.
        /// </summary>
        private static string[] Dateien(string pPlatte, string pUnterordner)
        {
            // An ordinal sort places "x.txt" before "x.txt.log" and does not depend on the current
            // culture.
            return Directory.GetFiles(Path.Combine(pPlatte, pUnterordner)).Select(Path.GetFileName).OrderBy(pName => pName, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// xUnit calls Dispose after each test; each folder is deleted with its contents, and
        /// folders that no longer exist are skipped.
        /// </summary>
        public void Dispose()
        {
            foreach (string lOrdner in mAngelegteOrdner)
            {
                if (Directory.Exists(lOrdner))
                {
                    Directory.Delete(lOrdner, true);
                }
            }
        }

        #endregion
    }
}
