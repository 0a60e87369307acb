/*
 * Prepares the database servers the SQL tests need on 127.0.0.1. MariaDB is started only if port
 * 3306 is closed. After that, the constructor always recreates both test databases, the test user
 * and the rights tables. It then starts the PhpDataProvider server for the shop and for the rights
 * server, each only if its port is free. Tests reach MariaDB directly through Ausfuehren and
 * NeueTabelle, and the shop through ShopUrl. Processes the fixture starts are recorded, so Dispose
 * stops only those, with MariaDB last and by SIGTERM.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using MySql.Data.MySqlClient;

namespace GalmeVio.Tests
{
    /// <summary>
    /// Startet die Server der SQL-Tests auf 127.0.0.1, wenn sie nicht laufen: MariaDB (als root) und den
    /// Stand-in des PHP-Datenproviders (stubs/PhpDataProvider) für den Shop und für den Rechteserver
    /// (RechteServerPfad in App.config). Legt die Testdatenbanken und den Testbenutzer neu an.
    /// Beendet beim Aufräumen nur die Prozesse, die sie selbst gestartet hat.
    /// </summary>
    public class NcSqlServerFixture : IDisposable
    {
        #region Konstanten

        public const string Datenbank = "oscware_test";
        public const string RechteDatenbank = "oscware_rechte";
        public const string Benutzer = "oscware";
        public const string Passwort = "oscware-geheim";

        public const int ShopPort = 18090;
        public const string ShopPfad = "/oscware/dataprovider.php";
        public const string ShopBenutzer = "shop";
        public const string ShopPasswort = "shop-geheim";
        public const int RechtePort = 18081;

        private const int mMariaDbPort = 3306;

        #endregion

        #region Felder

        /// <summary>
        /// Holds the provider processes this fixture started; providers found already listening are
        /// not added and so keep running after Dispose.
        /// </summary>
        private readonly List<Process> mProzesse = new List<Process>();
        /// <summary>
        /// Stays null when MariaDB was already running, which keeps Dispose from stopping it.
        /// </summary>
        private Process mMariaDb;

        #endregion

        #region Konstruktor

        public NcSqlServerFixture()
        {
            try
            {
                if (!PortOffen(mMariaDbPort))
                {
                    MariaDbStarten();
                }
                // Runs even when MariaDB was already up, so every run begins with freshly created
                // test databases.
                MariaDbEinrichten();

                // Both providers connect to MariaDB as the test user, not as root; the shop
                // provider also gets its own path, user and password.
                string lMysql = string.Format("Server=127.0.0.1;Uid={0};Pwd={1}", Benutzer, Passwort);
                DataProviderStarten(ShopPort, string.Format("--pfad {0} --mysql \"{1}\" --datenbank {2} --benutzer {3} --passwort {4}",
                    ShopPfad, lMysql, Datenbank, ShopBenutzer, ShopPasswort));
                DataProviderStarten(RechtePort, string.Format("--pfad /rechteverwaltung.php --mysql \"{0}\" --datenbank {1}",
                    lMysql, RechteDatenbank));
            }
            catch (Exception)
            {
                // xunit räumt eine Fixture, deren Konstruktor wirft, nicht auf
                Dispose();
                // The exception is rethrown with its stack trace after Dispose has stopped
                // whatever had been started.
                throw;
            }
        }

        #endregion

        #region Hilfen für die Tests

        /// <summary>URL des Shop-Datenproviders.</summary>
        public string ShopUrl
        {
            get { return string.Format("http://127.0.0.1:{0}{1}", ShopPort, ShopPfad); }
        }

        /// <summary>Führt SQL als Testbenutzer direkt auf MariaDB aus (Testdaten anlegen und prüfen).</summary>
        public object Ausfuehren(string pDatenbank, string pSql)
        {
            // Each call opens its own connection to the named database and returns ExecuteScalar's
            // result: the first column of the first row, or null when no row comes back. Several
            // statements separated by ";" run in one call, as NeueTabelle and MariaDbEinrichten
            // rely on.
            string lVerbindung = string.Format("Server=127.0.0.1;Database={0};Uid={1};Pwd={2}", pDatenbank, Benutzer, Passwort);
            using (MySqlConnection lConnection = new MySqlConnection(lVerbindung))
            using (MySqlCommand lCommand = new MySqlCommand(pSql, lConnection))
            {
                lConnection.Open();
                return lCommand.ExecuteScalar();
            }
        }

        /// <summary>Legt die Tabelle pName (ID, Name, Preis) in der Shop-Datenbank leer neu an.</summary>
        public void NeueTabelle(string pName)
        {
            // Dropping the table first gives each test an empty table whose AUTO_INCREMENT IDs
            // start at 1 again.
            Ausfuehren(Datenbank, string.Format("DROP TABLE IF EXISTS {0}; CREATE TABLE {0} (ID INT AUTO_INCREMENT PRIMARY KEY, " +
                "Name VARCHAR(100), Preis DECIMAL(10,2)) ENGINE=InnoDB", pName));
        }

        #endregion

        #region Server

        private static bool PortOffen(int pPort)
        {
            try
            {
                using (TcpClient lClient = new TcpClient())
                {
                    // Any failure counts as closed. That includes a refused connection, which
                    // arrives wrapped in an AggregateException, and a connect that takes over 1 s.
                    return lClient.ConnectAsync("127.0.0.1", pPort).Wait(1000) && lClient.Connected;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static void WarteAufPort(int pPort, string pName)
        {
            // Polls up to 60 times with 500 ms pauses, roughly 30 s plus probe time. It then
            // checks once more and throws with the server's name.
            for (int i = 0; i < 60 && !PortOffen(pPort); i++)
            {
                Thread.Sleep(500);
            }
            if (!PortOffen(pPort))
            {
                throw new InvalidOperationException(string.Format("{0} hört nicht auf Port {1}.", pName, pPort));
            }
        }

        private Process Starten(string pDatei, string pArgumente)
        {
            ProcessStartInfo lInfo = new ProcessStartInfo(pDatei, pArgumente);
            lInfo.UseShellExecute = false;
            lInfo.RedirectStandardOutput = true;
            lInfo.RedirectStandardError = true;
            Process lProzess = Process.Start(lInfo);
            // The empty handlers plus the asynchronous reads keep both redirected pipes drained,
            // so a server that writes a lot cannot block on a full pipe.
            lProzess.OutputDataReceived += (pSender, pEa) => { };
            lProzess.ErrorDataReceived += (pSender, pEa) => { };
            lProzess.BeginOutputReadLine();
            lProzess.BeginErrorReadLine();
            return lProzess;
        }

        /// <summary>Startet mariadbd (Debian: mariadb-server) als root mit dem Benutzer mysql.</summary>
        private void MariaDbStarten()
        {
            string lServer = File.Exists("/usr/sbin/mariadbd") ? "/usr/sbin/mariadbd" : "/usr/sbin/mysqld";
            // The server's runtime directory must exist and belong to mysql before it starts;
            // install -d creates it with that owner and group.
            Starten("install", "-d -o mysql -g mysql /run/mysqld").WaitForExit(10000);
            // --bind-address keeps the server on loopback, and --user makes a server started as
            // root run as mysql.
            mMariaDb = Starten(lServer, "--user=mysql --bind-address=127.0.0.1 --port=" + mMariaDbPort);
            WarteAufPort(mMariaDbPort, "MariaDB");
        }

        /// <summary>Legt als root (über den Socket) die Testdatenbanken und den Testbenutzer neu an.</summary>
        private void MariaDbEinrichten()
        {
            string lSql = string.Format(
                "DROP DATABASE IF EXISTS {0}; CREATE DATABASE {0}; DROP DATABASE IF EXISTS {1}; CREATE DATABASE {1}; " +
                "CREATE USER IF NOT EXISTS '{2}'@'localhost' IDENTIFIED BY '{3}'; CREATE USER IF NOT EXISTS '{2}'@'127.0.0.1' IDENTIFIED BY '{3}'; " +
                "GRANT ALL ON {0}.* TO '{2}'@'localhost', '{2}'@'127.0.0.1'; GRANT ALL ON {1}.* TO '{2}'@'localhost', '{2}'@'127.0.0.1';",
                Datenbank, RechteDatenbank, Benutzer, Passwort);
            // The mariadb client runs as root over the local socket without a password. The SQL is
            // passed to -e inside double quotes, so it uses only single quotes itself.
            Process lClient = Starten("mariadb", "-u root -e \"" + lSql + "\"");
            // A timeout or a nonzero exit code throws, and the constructor's catch then stops
            // anything already started.
            if (!lClient.WaitForExit(30000) || lClient.ExitCode != 0)
            {
                throw new InvalidOperationException("MariaDB ließ sich als root nicht einrichten (Testdatenbank, Testbenutzer).");
            }

            // Only the rights database gets tables here. It was just recreated, so a plain CREATE
            // TABLE cannot collide with old tables.
            Ausfuehren(RechteDatenbank,
                "CREATE TABLE Kunden (KundenID INT PRIMARY KEY, LizenzKey VARCHAR(64), TestLizenzDatum DATE); " +
                "CREATE TABLE KundenRechte (ID INT PRIMARY KEY, KundenID INT, KeyName VARCHAR(100), Value VARCHAR(20), ParentID INT); " +
                "CREATE TABLE ModuleGruppen (ID INT PRIMARY KEY, Name VARCHAR(64)); " +
                "CREATE TABLE ModulGruppeZuKunden (KundenID INT, ModulGruppenID INT); " +
                "CREATE TABLE Module (ID INT PRIMARY KEY, ModulGruppenID INT, ModulName VARCHAR(100), Pfad VARCHAR(100), Hashcode VARCHAR(32));");
        }

        /// <summary>Startet den Stand-in des PHP-Datenproviders, der neben der Test-DLL liegt.</summary>
        private void DataProviderStarten(int pPort, string pArgumente)
        {
            // A provider already listening on the port is reused and not recorded, so Dispose
            // leaves it running.
            if (PortOffen(pPort))
            {
                return;
            }
            // CodeBase statt Location: der Testlauf kann die Assemblies in einen Schattenordner kopieren
            string lExe = new Uri(typeof(PhpDataProvider.NcPhpDataProviderServer).Assembly.CodeBase).LocalPath;
            // The provider assembly runs under mono with its port first and the caller's arguments
            // after it.
            mProzesse.Add(Starten("mono", string.Format("\"{0}\" --port {1} {2}", lExe, pPort, pArgumente)));
            WarteAufPort(pPort, "PhpDataProvider");
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            foreach (Process lProzess in mProzesse)
            {
                if (!lProzess.HasExited)
                {
                    lProzess.Kill();
                    lProzess.WaitForExit(10000);
                }
            }
            if (mMariaDb != null)
            {
                // sanft beenden (SIGTERM), damit MariaDB beim nächsten Start keine Wiederherstellung braucht
                Starten("kill", "-TERM " + mMariaDb.Id).WaitForExit(10000);
                // Waits up to 30 s for MariaDB to finish its shutdown after the signal.
                mMariaDb.WaitForExit(30000);
            }
        }

        #endregion
    }
}
