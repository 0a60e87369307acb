/*
 * Tests the program's local settings database: startup creation and version update, the stores
 * AppSettings and AppData, NcEinstellungen subclasses, the local database admin view and raw SQL
 * on TransferHistorie. The Einstellungen property reads NcTestUmgebung.Programmordner before
 * NcEnvironment.AppSettings, and most tests read it first just to have the database ready. Private
 * startup code is reached through reflection, and InDerZeit bounds those calls so that a hang
 * fails the test instead of blocking the run. Small test types (NcTestInterface, NcTestGruppe,
 * NcTestItem) build the interface–group–item chains that key the stored values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalmeVio.Filter;
using GalmeVio.Framework.Einstellungen;
using GalmeVio.Framework.Filter.Export.Artikel;
using GalmeVio.Framework.Filter.Export.Bestellungen;
using GalmeVio.Framework.Filter.Export.Kunden;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General.Speicher;
using GalmeVio.Framework.Interface;
using GalmeVio.Interface;
using Xunit;

namespace GalmeVio.Tests
{
    /// <summary>
    /// Die lokale Einstellungsdatenbank AppSettings.sdf: Anlegen und Aktualisieren beim Start,
    /// AppSettings, AppData, NcEinstellungen, die lokale DB-Verwaltung und die SQL-Aufrufe der Transferhistorie.
    /// </summary>
    public class EinstellungenDatenbankTests
    {
        #region Hilfen

        /// <summary>
        /// Wie lange ein Programmstart höchstens dauern darf.
        /// </summary>
        private static readonly TimeSpan mStartZeit = TimeSpan.FromSeconds(30);

        /// <summary>
        /// Die Einstellungsdatenbank des Programms, frisch im Programmordner der Tests.
        /// </summary>
        private static NiAppSettings Einstellungen
        {
            get
            {
                // The result is discarded; the call only makes sure the test program folder is
                // evaluated before AppSettings is fetched.
                NcTestUmgebung.Programmordner.ToString();
                return NcEnvironment.AppSettings;
            }
        }

        /// <summary>
        /// Führt pAktion in einem eigenen Thread aus und wartet höchstens mStartZeit.
        /// </summary>
        /// <returns>true, wenn pAktion rechtzeitig fertig wurde.</returns>
        private static bool InDerZeit(ThreadStart pAktion)
        {
            // A background thread does not keep the process alive if it is still hanging when Join
            // gives up.
            Thread lThread = new Thread(pAktion);
            lThread.IsBackground = true;
            lThread.Start();
            // Join returns false once 30 seconds have passed without the thread finishing; the
            // thread itself keeps running.
            return lThread.Join(mStartZeit);
        }

        /// <summary>
        /// Das Update nach dem Start, wie es der NcAppDataController beim StartupFinishedEvent ausführt.
        /// Gespeicherte "Aktive...Zielfilter" anderer Tests sind solange umbenannt: mit ihnen startet das 2.0-Update das Programm neu.
        /// </summary>
        private static bool UpdateNachDemStart()
        {
            // Evaluated first so that the database exists before the raw SQL below.
            Einstellungen.ToString();
            // The startup-finished handler is not public, so it is looked up with NonPublic |
            // Instance and invoked on NcEnvironment.AppData.
            MethodInfo lNachDemStart = typeof(NcAppDataController).GetMethod("StartUpShutDown_StartupFinishedEvent", BindingFlags.NonPublic | BindingFlags.Instance);
            // Appends '#' to every name matching "%Aktive%Zielfilter", for example
            // "X.AktiveZielfilter" becomes "X.AktiveZielfilter#", so the update does not find
            // them; || and substr are SQLite syntax.
            NcSQLCompactServerInterfaceController.Instance.SQLBefehlAusfuehren("UPDATE AppSettings SET Name = Name || '#' WHERE Name LIKE '%Aktive%Zielfilter'");
            try
            {
                return InDerZeit(() => lNachDemStart.Invoke(NcEnvironment.AppData, null));
            }
            finally
            {
                // Cuts the last character from names ending in "#", turning "X.AktiveZielfilter#"
                // back into "X.AktiveZielfilter"; it sits in finally so the names are restored
                // even after a timeout or an exception.
                NcSQLCompactServerInterfaceController.Instance.SQLBefehlAusfuehren("UPDATE AppSettings SET Name = substr(Name, 1, length(Name) - 1) WHERE Name LIKE '%Aktive%Zielfilter#'");
            }
        }

        /// <summary>
        /// Die Tabellen der lokalen Datenbank.
        /// </summary>
        private static List<string> Tabellen()
        {
            return Einstellungen.SQLAbfrageAusfuehren("SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES")
                .Rows.Cast<DataRow>().Select(r => r["TABLE_NAME"].ToString()).ToList();
        }

        /// <summary>
        /// Die höchste Version in DatenbankInfo.
        /// </summary>
        private static string DatenbankVersion()
        {
            // An aggregate without GROUP BY always yields one row, so Rows[0] exists even for an
            // empty table; the value is then DBNull, whose ToString gives an empty string.
            return Einstellungen.SQLAbfrageAusfuehren("SELECT MAX(DBVersion) AS DBVersion FROM DatenbankInfo").Rows[0]["DBVersion"].ToString();
        }

        /// <summary>
        /// No member has the value 0, so a loaded Zweite or Dritte cannot come from
        /// default(NeTestArt).
        /// </summary>
        private enum NeTestArt
        {
            Erste = 1,
            Zweite = 2,
            Dritte = 3
        }

        private class NcTestInterface : NcInterface
        {
            /// <summary>
            /// The name is passed as both base arguments.
            /// </summary>
            public NcTestInterface(string pName) : base(pName, pName) { }
        }

        private class NcTestGruppe : NcInterfaceItemGroup
        {
            public NcTestGruppe(string pName, NiInterface pInterface) : base(pName, pName, pInterface) { }
        }

        /// <summary>
        /// Only Name and InterfaceItemGroup carry values; every other member returns null.
        /// </summary>
        private class NcTestItem : NiInterfaceItem
        {
            public NcTestItem(string pName, NiInterfaceItemGroup pGruppe) { Name = pName; InterfaceItemGroup = pGruppe; }
            public string Name { get; private set; }
            public NiInterfaceItemGroup InterfaceItemGroup { get; private set; }
            public Image Icon16x16 { get { return null; } }
            public Image Icon24x24 { get { return null; } }
            public Image Icon72x72 { get { return null; } }
            public Dictionary<Type, NdNeueImportFilterInstanz> VerfuegbareImportFilter { get { return null; } }
            public RegionInfo Herkunftsland { get { return null; } }
            public List<NiKundenGruppe> KundenGruppen { get { return null; } }
            public List<NiArtikelGruppe> ArtikelGruppen { get { return null; } }
            public List<NiEinheit> Einheiten { get { return null; } }
            public List<NiPreisGruppe> PreisGruppen { get { return null; } }
            public List<NiSteuersatz> Steuersaetze { get { return null; } }
            public List<NiBestellStatus> BestellStatus { get { return null; } }
        }

        /// <summary>
        /// Einstellungen je Quelle (Shop) und je Quelle und Ziel.
        /// </summary>
        private class NcTestShopEinstellungen : NcEinstellungen
        {
            /// <summary>
            /// The base class receives the source, and ZielItem holds the target.
            /// </summary>
            public NcTestShopEinstellungen(object pQuelle, NiInterfaceItem pZiel) : base(pQuelle) { ZielItem = pZiel; }

            [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Quell)]
            public string[] Kategorien { get; set; }

            [NaEinstellung(NaEinstellung.NeEinstellungsTyp.QuellZiel)]
            public Dictionary<string, string> Zuordnung { get; set; }
        }

        #endregion

        #region Anlegen und Aktualisieren

        [Fact]
        public void ErsterStartLegtAlleTabellenAnUndZweiterStartFindetSieOhneSchleife()
        {
            // Superset allows extra tables, but all four named ones must exist.
            Assert.Superset(new HashSet<string> { "AppSettings", "DatenbankInfo", "TransferHistorie", "AppData" }, new HashSet<string>(Tabellen()));
            // Fails if the update has not finished within mStartZeit.
            Assert.True(UpdateNachDemStart(), "Das Update nach dem Start kommt nicht zum Ende.");
            Assert.Equal("2.0", DatenbankVersion());

            // zweiter Start auf der vorhandenen Datenbank, wie nach einem Start, der vor dem Ende abbrach (Version 1.2,
            // AppData schon angelegt), in einer Kultur mit "/" im Datum
            NcSQLCompactServerInterfaceController.Instance.SQLBefehlAusfuehren("DELETE FROM DatenbankInfo WHERE DBVersion = '2.0'");
            CultureInfo lKultur = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                Type lVersionModelTyp = typeof(NcAppDataModel).Assembly.GetType("GalmeVio.Framework.General.Speicher.NcAppDataVersionModel");
                // The version model is looked up by its full name and created with a new
                // NcAppDataModel as its constructor argument.
                object lVersionModel = Activator.CreateInstance(lVersionModelTyp, new NcAppDataModel());
                // Same order as a start: read the database version, update before startup, then
                // update after startup under a time limit.
                Einstellungen.AktualisiereDatenbankVersion();
                lVersionModelTyp.GetMethod("AktualisiereDatenbankVorStartUp").Invoke(lVersionModel, null);
                Assert.True(InDerZeit(() => lVersionModelTyp.GetMethod("AktualisiereDatenbankNachStartUp").Invoke(lVersionModel, null)), "Der zweite Start kommt nicht zum Ende.");

                // fand das Update vor dem Start keine Version, endet das Update nach dem Start ebenso
                object lOhneVersion = Activator.CreateInstance(lVersionModelTyp, new NcAppDataModel());
                Assert.True(InDerZeit(() => lVersionModelTyp.GetMethod("AktualisiereDatenbankNachStartUp").Invoke(lOhneVersion, null)), "Ohne Version kommt der Start nicht zum Ende.");
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = lKultur;
            }
            Assert.Equal("2.0", DatenbankVersion());
            // Exactly one "2.0" row: repeating the update must not insert the version twice.
            Assert.Single(Einstellungen.SQLAbfrageAusfuehren("SELECT * FROM DatenbankInfo WHERE DBVersion = '2.0'").Rows);
        }

        #endregion

        #region AppSettings

        [Fact]
        public void EinstellungenJeModulVariableUndInstanzSpeichernLadenUndLoeschen()
        {
            NiAppSettings lEinstellungen = Einstellungen;
            // The value contains a backslash and an apostrophe, which must survive storage
            // unchanged.
            lEinstellungen.SpeichereStringEinstellung("DbTest", "Pfad", "C:\\Daten's");
            lEinstellungen.SpeichereStringEinstellung("DbTest", "Pfad", "Shop A", "/srv/a");
            lEinstellungen.SpeichereIntEinstellung("DbTest", "Anzahl", 7);
            // Saving again overwrites the value, so 8 is expected and not 7.
            lEinstellungen.SpeichereIntEinstellung("DbTest", "Anzahl", 8);
            lEinstellungen.SpeichereBoolEinstellung("DbTest", "Aktiv", "Shop A", true);
            lEinstellungen.SpeichereEnumEinstellung("DbTest", "Art", NeTestArt.Dritte);
            lEinstellungen.SpeichereListEinstellung("DbTest", "Liste", "Shop A", new List<string> { "x", "y" });

            Assert.Equal("C:\\Daten's", lEinstellungen.LadeStringEinstellung("DbTest", "Pfad"));
            Assert.Equal("/srv/a", lEinstellungen.LadeStringEinstellung("DbTest", "Pfad", "Shop A"));
            Assert.Equal(8, lEinstellungen.LadeIntEinstellung("DbTest", "Anzahl"));
            Assert.True(lEinstellungen.LadeBoolEinstellung("DbTest", "Aktiv", "Shop A"));
            // LadeEnumEinstellung takes the enum type and must return the member itself.
            Assert.Equal(NeTestArt.Dritte, lEinstellungen.LadeEnumEinstellung("DbTest", "Art", typeof(NeTestArt)));
            Assert.Equal(new[] { "x", "y" }, lEinstellungen.LadeListEinstellung("DbTest", "Liste", "Shop A"));

            // Deleting the "Shop A" entry must leave the entry without an instance untouched, and
            // loading the deleted entry throws NexAppSettingNichtGefunden.
            lEinstellungen.LoscheEinstellung("DbTest", "Pfad", "Shop A");
            Assert.Throws<NexAppSettingNichtGefunden>(() => lEinstellungen.LadeStringEinstellung("DbTest", "Pfad", "Shop A"));
            Assert.Equal("C:\\Daten's", lEinstellungen.LadeStringEinstellung("DbTest", "Pfad"));
        }

        [Fact]
        public void ArrayOhneInstanzLaesstDieInstanzenStehen()
        {
            NiAppSettings lEinstellungen = Einstellungen;
            lEinstellungen.SpeichereArrayEinstellung("DbTest", "Felder", "Shop A", new[] { "a1", "a2" });
            lEinstellungen.SpeichereArrayEinstellung("DbTest", "Felder", new[] { "o1" });
            // The second save without an instance replaces "o1" and leaves the "Shop A" array
            // alone.
            lEinstellungen.SpeichereArrayEinstellung("DbTest", "Felder", new[] { "o2" });

            Assert.Equal(new[] { "a1", "a2" }, lEinstellungen.LadeArrayEinstellung("DbTest", "Felder", "Shop A"));
            Assert.Equal(new[] { "o2" }, lEinstellungen.LadeArrayEinstellung("DbTest", "Felder"));
        }

        #endregion

        #region NcEinstellungen

        [Fact]
        public void ProgrammEinstellungenWerdenGespeichertUndZurueckGeladen()
        {
            Einstellungen.ToString();
            NcPropEinstellungen lGespeichert = new NcPropEinstellungen();
            lGespeichert.MinimierungsArt = NeProgrammMinimierungsArten.Traybar;
            lGespeichert.MinimiertStarten = true;
            lGespeichert.AutomatisierungStarten = false;
            lGespeichert.VerbindungsTimeOut = 42;
            lGespeichert.EinstellungenSpeichern();

            NcPropEinstellungen lGeladen = new NcPropEinstellungen();
            lGeladen.EinstellungenLaden(false);

            Assert.Equal(NeProgrammMinimierungsArten.Traybar, lGeladen.MinimierungsArt);
            Assert.True(lGeladen.MinimiertStarten);
            Assert.False(lGeladen.AutomatisierungStarten);
            Assert.Equal(42, lGeladen.VerbindungsTimeOut);
        }

        [Fact]
        public void EinstellungenJeQuelleUndZielBleibenGetrennt()
        {
            Einstellungen.ToString();
            // Both shops share this target, so only the source tells their QuellZiel values apart.
            NiInterfaceItem lZiel = new NcTestItem("Warenwirtschaft", new NcTestGruppe("WaWi", new NcTestInterface("Datei")));
            NcTestShopEinstellungen lShopA = new NcTestShopEinstellungen("Shop A", lZiel);
            lShopA.Kategorien = new[] { "Hosen", "Hemden" };
            lShopA.Zuordnung = new Dictionary<string, string> { { "Hosen", "100" } };
            lShopA.EinstellungenSpeichern();
            NcTestShopEinstellungen lShopB = new NcTestShopEinstellungen("Shop B", lZiel);
            lShopB.Kategorien = new[] { "Schuhe" };
            lShopB.Zuordnung = new Dictionary<string, string> { { "Schuhe", "200" } };
            lShopB.EinstellungenSpeichern();

            NcTestShopEinstellungen lGeladen = new NcTestShopEinstellungen("Shop A", lZiel);
            lGeladen.EinstellungenLaden(false);

            Assert.Equal(new[] { "Hosen", "Hemden" }, lGeladen.Kategorien);
            Assert.Equal("100", lGeladen.Zuordnung["Hosen"]);
            // Single proves that Shop B's "Schuhe" entry did not end up in Shop A's mapping.
            Assert.Single(lGeladen.Zuordnung);
        }

        #endregion

        #region AppData

        [Fact]
        public void AppDataHaeltWerteJeInterfaceItemGruppeUndItemAuseinander()
        {
            Einstellungen.ToString();
            NiAppData lAppData = NcEnvironment.AppData;
            NcTestInterface lShop = new NcTestInterface("Shop");
            // Both items are named "Haupt" but belong to different groups, so the stored key must
            // include the group.
            NiInterfaceItem lExport = new NcTestItem("Haupt", new NcTestGruppe("Deutschland", lShop));
            NiInterfaceItem lExportAndereGruppe = new NcTestItem("Haupt", new NcTestGruppe("Schweiz", lShop));
            NiInterfaceItem lImport = new NcTestItem("Lager", new NcTestGruppe("WaWi", new NcTestInterface("Datei")));

            lAppData.EinstellungSpeichern("Filter", "AktiveVorgaenge", lExport, lImport, new List<string> { "Artikel", "Kunden" });
            lAppData.EinstellungSpeichern("Filter", "AktiveVorgaenge", lExportAndereGruppe, lImport, new List<string> { "Bestellungen" });

            Assert.Equal(new[] { "Artikel", "Kunden" }, lAppData.EinstellungLaden<List<string>>("Filter", "AktiveVorgaenge", lExport, lImport));
            Assert.Equal(new[] { "Bestellungen" }, lAppData.EinstellungLaden<List<string>>("Filter", "AktiveVorgaenge", lExportAndereGruppe, lImport));

            // Deleting removes only the entry for lExport; the entry for the other group must
            // still load.
            lAppData.EinstellungLoeschen("Filter", "AktiveVorgaenge", lExport, lImport);
            Assert.Throws<NexAppSettingNichtGefunden>(() => lAppData.EinstellungLaden<List<string>>("Filter", "AktiveVorgaenge", lExport, lImport));
            Assert.Equal(new[] { "Bestellungen" }, lAppData.EinstellungLaden<List<string>>("Filter", "AktiveVorgaenge", lExportAndereGruppe, lImport));
        }

        [Fact]
        public void AppDataLaedtArrayDictionaryEnumZahlUndTextZurueck()
        {
            Einstellungen.ToString();
            NiAppData lAppData = NcEnvironment.AppData;
            NiInterface lShop = new NcTestInterface("Shop");
            lAppData.EinstellungSpeichern("DbTest", "Felder", lShop, new[] { "a", "b" });
            lAppData.EinstellungSpeichern("DbTest", "Zuordnung", lShop, new Dictionary<string, string> { { "k", "v" } });
            lAppData.EinstellungSpeichern("DbTest", "Art", lShop, NeTestArt.Zweite);
            lAppData.EinstellungSpeichern("DbTest", "Anzahl", 5);
            lAppData.EinstellungSpeichern("DbTest", "Name", "Hauptshop");

            Assert.Equal(new[] { "a", "b" }, lAppData.EinstellungLaden<string[]>("DbTest", "Felder", lShop));
            // Eleven entries, e1 to e11, so the test also fails if the loaded list does not keep
            // its saved order once past e9.
            List<string> lElf = Enumerable.Range(1, 11).Select(i => "e" + i).ToList();
            lAppData.EinstellungSpeichern("DbTest", "Elf", lShop, lElf);
            Assert.Equal(lElf, lAppData.EinstellungLaden<List<string>>("DbTest", "Elf", lShop));
            Assert.Equal("v", lAppData.EinstellungLaden<Dictionary<string, string>>("DbTest", "Zuordnung", lShop)["k"]);
            Assert.Equal(NeTestArt.Zweite, lAppData.EinstellungLaden<NeTestArt>("DbTest", "Art", lShop));
            Assert.Equal(5, lAppData.EinstellungLaden<int>("DbTest", "Anzahl"));
            Assert.Equal("Hauptshop", lAppData.EinstellungLaden<string>("DbTest", "Name"));
            // "Name" was saved without an interface; loading it with lShop must throw, so entries
            // with and without an interface are separate keys.
            Assert.Throws<NexAppSettingNichtGefunden>(() => lAppData.EinstellungLaden<string>("DbTest", "Name", lShop));
        }

        #endregion

        #region Lokale DB-Verwaltung und SQL

        [Fact]
        public void LokaleDbVerwaltungZeigtTabellenZeilenUndFuehrtSqlAus()
        {
            // Der Menüpunkt "Service -> Lokale DB-Verwaltung..." liegt hinter der Rechteverwaltung:
            // Modell und Maske direkt, dazu die Aufrufe des NcSQLCompactServerInterfaceController
            Einstellungen.SpeichereStringEinstellung("Verwaltung", "Sichtbar", "ja");
            // The admin model wraps a fresh interface model, and the view is built on that model.
            NcSQLCompactServerInterfaceAdminModel lModel = new NcSQLCompactServerInterfaceAdminModel(new NcSQLCompactServerInterfaceModel());
            using (NcSQLCompactServerInterfaceAdminView lView = new NcSQLCompactServerInterfaceAdminView(lModel))
            {
                // Shown so that its controls exist before they are filled and read.
                lView.Show();
                lModel.TabellenAuslesen();
                List<string> lTabellen = lView.cbxTabellenAuswahl.Items.Cast<object>().Select(o => o.ToString()).ToList();
                Assert.Contains("AppSettings", lTabellen);
                Assert.Contains("TransferHistorie", lTabellen);

                lView.cbxTabellenAuswahl.SelectedItem = "AppSettings";
                // The table name is bracket-quoted with every "]" doubled, for example "a]b"
                // becomes "[a]]b]".
                lModel.SQLAusfuehren(string.Format("SELECT * FROM [{0}]", lView.cbxTabellenAuswahl.SelectedItem.ToString().Replace("]", "]]")));
                DataTable lZeilen = (DataTable)lView.sgSqlTabelle.DataSource;
                // The setting saved above is expected under the name "Verwaltung.Sichtbar", the
                // module and variable joined with a dot.
                Assert.Contains(lZeilen.Rows.Cast<DataRow>(), r => r["Name"].ToString() == "Verwaltung.Sichtbar" && r["Value"].ToString() == "ja");
                // The grid must show as many rows as the table, not counting the empty row for new
                // input.
                Assert.Equal(lZeilen.Rows.Count, lView.sgSqlTabelle.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));

                lView.txtSQL.Text = "SELECT DBVersion FROM DatenbankInfo WHERE DBVersion = '1.0'";
                lModel.SQLAusfuehren(lView.txtSQL.Text);
                Assert.Equal("1.0", ((DataTable)lView.sgSqlTabelle.DataSource).Rows.Cast<DataRow>().Single()["DBVersion"].ToString());

                lView.txtSQL.Text = "SELECT * FROM GibtEsNicht";
                lModel.SQLAusfuehren(lView.txtSQL.Text);
                // A failing query leaves the grid's DataSource null instead of throwing.
                Assert.Null(lView.sgSqlTabelle.DataSource);
            }
        }

        [Fact]
        public void SqlBefehleDerTransferHistorie()
        {
            Einstellungen.ToString();
            NcSQLCompactServerInterfaceController lDb = NcSQLCompactServerInterfaceController.Instance;
            // GETDATE() fills Datum; below, the stored time must lie between five minutes before
            // and one minute after the local time now.
            lDb.SQLBefehlAusfuehren("INSERT INTO TransferHistorie (QuelLSystem, QuellInstanz, ZielSystem, ZielInstanz, Transferart, TransferKey, Datum) VALUES ('Shop', 'Haupt', 'WaWi', 'Lager', 'Artikel', 'DbTest-1', GETDATE())");

            DataTable lTreffer = lDb.SQLAbfrageAusfuehren("SELECT ID, QuellInstanz, Datum FROM TransferHistorie WHERE QuelLSystem = 'Shop' AND TransferKey = 'DbTest-1'");
            DataRow lZeile = lTreffer.Rows.Cast<DataRow>().Single();
            Assert.Equal("Haupt", lZeile["QuellInstanz"].ToString());
            Assert.InRange(Convert.ToDateTime(lZeile["Datum"]), DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(1));

            // Deleted by the ID read back above, so only the row inserted here is removed.
            lDb.SQLBefehlAusfuehren(string.Format("DELETE FROM TransferHistorie WHERE ID = {0}", lZeile["ID"]));
            Assert.Empty(lDb.SQLAbfrageAusfuehren("SELECT * FROM TransferHistorie WHERE TransferKey = 'DbTest-1'").Rows);

            // On a missing table the query returns null while the command throws, so the two calls
            // handle errors differently.
            Assert.Null(lDb.SQLAbfrageAusfuehren("SELECT * FROM GibtEsNicht"));
            Assert.ThrowsAny<Exception>(() => lDb.SQLBefehlAusfuehren("DELETE FROM GibtEsNicht"));
        }

        #endregion
    }
}
