

/*
 * Runs SQL against one MySQL backend, reached either directly through MySql.Data or through a PHP
 * script over HTTP. MySQLVerbindungsArt decides which connection, command and adapter each public
 * method uses. Settings are loaded from and saved to an NcPropMySQLConnector bound to the source
 * item, and then turned into both connection strings, of which only the active mode's string is
 * assigned. Callers set SQLAnweisung, open the connection, run a query or command, and then close
 * it. Saving runs a live test first, which temporarily swaps the mode and the strings and restores
 * them afterwards.
 */
using MySql.Data.MySqlClient;

using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.Interface.PHPDataProvider;

using System;
using System.Data;
using System.Windows.Forms;
using GalmeVio.Common.Enumerations;

namespace GalmeVio.Framework.Interface.MySQLConnector
{
    /// <summary>
    /// Implements NiSQLAnbieter. Each operation switches on MySQLVerbindungsArt and throws
    /// NexException for a value that is neither Direkt nor PHPConnector.
    /// </summary>
    internal class NcMySQLConnectorModel : NiSQLAnbieter
    {
        // Initialisierung

        private object mQuellItem;

        /// <summary>
        /// PHP-side stack, created once in the constructor; SQLAbfrageAusfuehren replaces the
        /// command and the adapter on each PHP query.
        /// </summary>
        NcPhpConnection mPhpConnection;
        NcPhpCommand mPhpCommand;
        NcPhpDataAdapter mPhpDataAdapter;
        /// <summary>
        /// Direct stack: the connection lives as long as this model, while the command and the
        /// adapter are recreated on each call.
        /// </summary>
        MySqlConnection mMySQLConnection;
        MySqlCommand mMySQLCommand;
        MySqlDataAdapter mMySQLDataAdapter;
        /// <summary>
        /// Set only by TransaktionStarten in Direkt mode, and read by TransaktionBestaetigen and
        /// TransaktionAbbrechen, so those two need a prior start in that mode.
        /// </summary>
        MySqlTransaction mMySQLTransaction;

        
        /// <summary>
        /// Parameterless notification raised at the end of EinstellungenLaden and
        /// EinstellungenSpeichern, after the new connection string has been assigned.
        /// </summary>
        internal delegate void NdVerbindungsdatenGeandert();
        internal event NdVerbindungsdatenGeandert VerbindungsdatenGeandertEvent;
        /// <summary>
        /// Read by SQLAbfrageAusfuehren and the parameterless SQLBefehlAusfuehren; TestenVerbindung
        /// overwrites it with its test query and does not restore it.
        /// </summary>
        private string mSQLAnweisung;
        public string SQLAnweisung
        {
            get { return mSQLAnweisung; }
            set { mSQLAnweisung = value; }
        }
        /// <summary>
        /// Host used in both connection strings: as the SERVER value in direct mode and as the host
        /// part of the URL in PHP mode.
        /// </summary>
        private string mDomain;
        public string Domain
        {
            get { return mDomain; }
            internal set { mDomain = value; }
        }

        /// <summary>
        /// Chooses the backend for every public method; it comes from stored settings and is
        /// swapped temporarily while a connection test runs.
        /// </summary>
        private NeMySQLVerbindungsArt m_MySQLVerbindungsArt;
        public NeMySQLVerbindungsArt MySQLVerbindungsArt
        {
            get { return m_MySQLVerbindungsArt; }
            internal set { m_MySQLVerbindungsArt = value; }
        }

        private NeHttpProtokolle m_HTTPProtokoll;
        public NeHttpProtokolle HTTPProtokoll
        {
            get { return m_HTTPProtokoll; }
            internal set { m_HTTPProtokoll = value; }
        }

        /// <summary>
        /// Script name appended directly after HTTPVerzeichnis in the URL; it comes from the
        /// constructor and is not part of the stored settings.
        /// </summary>
        private string m_HTTPDateiName;
        public string HTTPDateiName
        {
            get { return m_HTTPDateiName; }
            internal set { m_HTTPDateiName = value; }
        }

        private string m_HTTPVerzeichnis;
        public string HTTPVerzeichnis
        {
            get { return m_HTTPVerzeichnis; }
            internal set { m_HTTPVerzeichnis = value; }
        }

        /// <summary>
        /// HTTP credentials go only into the PHP connection string, and the Direkt database and
        /// credentials go only into the direct one.
        /// </summary>
        private string m_HTTPBenutzer;
        public string HTTPBenutzer
        {
            get { return m_HTTPBenutzer; }
            internal set { m_HTTPBenutzer = value; }
        }

        private string m_HTTPPasswort;
        public string HTTPPasswort
        {
            get { return m_HTTPPasswort; }
            internal set { m_HTTPPasswort = value; }
        }

        private string m_DirektDB;
        public string DirektDB
        {
            get { return m_DirektDB; }
            internal set { m_DirektDB = value; }
        }

        private string m_DirektBenutzer;
        public string DirektBenutzer
        {
            get { return m_DirektBenutzer; }
            internal set { m_DirektBenutzer = value; }
        }

        private string m_DirektPasswort;
        public string DirektPasswort
        {
            get { return m_DirektPasswort; }
            internal set { m_DirektPasswort = value; }
        }


        /// <summary>
        /// Builds both transport stacks up front so either mode can be switched to later. Domain
        /// and the script name are set before EinstellungenLaden because the connection strings
        /// built there read both. Any handler for VerbindungsdatenGeandertEvent can only attach
        /// after construction, so the event raised during loading here reaches no one.
        /// </summary>
        internal NcMySQLConnectorModel(object pQuellItem, string pDomain, string pHTTPDateiName)
        {
            mQuellItem = pQuellItem;
            mPhpConnection = new NcPhpConnection(string.Empty);
            mPhpCommand = new NcPhpCommand(mPhpConnection);
            mPhpDataAdapter = new NcPhpDataAdapter(mPhpCommand);
            mMySQLConnection = new MySqlConnection();
            // This adapter is only a placeholder, because each direct query builds a new adapter
            // around a fresh command.
            mMySQLDataAdapter = new MySqlDataAdapter(mMySQLCommand);

            Domain = pDomain;
            HTTPDateiName = pHTTPDateiName;

            EinstellungenLaden();
        }


        #region Selects
        /// <summary>
        /// Runs SQLAnweisung as a query and returns its rows. In Direkt mode the MySqlDataAdapter
        /// fills the new local table. In PHP mode the table returned by NcPhpDataAdapter.Fill
        /// replaces it, so the result is whatever that adapter returns.
        /// </summary>
        public DataTable SQLAbfrageAusfuehren()
        {
            DataTable lDatenTabelle = new DataTable();

            switch (MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    mMySQLCommand = mMySQLConnection.CreateCommand();
                    mMySQLCommand.CommandText = SQLAnweisung;

                    mMySQLDataAdapter = new MySqlDataAdapter(mMySQLCommand);
                    mMySQLDataAdapter.Fill(lDatenTabelle);
                    return lDatenTabelle;
                case NeMySQLVerbindungsArt.PHPConnector:
                    // The command is kept in mPhpCommand, and the connection is set to POST before
                    // every PHP query.
                    mPhpCommand = mPhpConnection.CreateCommand() as NcPhpCommand;

                    mPhpConnection.ÜbertragungsMethode = NcPhpConnection.DatenÜbertragungsMethode.POST;

                    mPhpCommand.CommandText = SQLAnweisung;

                    mPhpDataAdapter = new NcPhpDataAdapter(mPhpCommand);
                    lDatenTabelle = mPhpDataAdapter.Fill();
                    return lDatenTabelle;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }
        #endregion

        #region Datenmanipulation
        /// <summary>
        /// Executes SQLAnweisung without a result set. It returns true whenever nothing throws;
        /// failures arrive as exceptions from ExecuteNonQuery, never as false. In Direkt mode the
        /// connection must already be open, because ExecuteNonQuery does not open it.
        /// </summary>
        public bool SQLBefehlAusfuehren()
        {
            switch (MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    mMySQLCommand = mMySQLConnection.CreateCommand();
                    mMySQLCommand.CommandText = SQLAnweisung;

                    mMySQLCommand.ExecuteNonQuery();
                    return true;
                case NeMySQLVerbindungsArt.PHPConnector:
                    // Uses a local command, so mPhpCommand still holds the command of the last PHP
                    // query.
                    NcPhpCommand lPhpCommand = mPhpConnection.CreateCommand() as NcPhpCommand;

                    lPhpCommand.CommandText = SQLAnweisung;

                    lPhpCommand.ExecuteNonQuery();
                    return true;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }
        /// <summary>
        /// Same as the parameterless overload, but executes the given text and leaves SQLAnweisung
        /// unchanged.
        /// </summary>
        public bool SQLBefehlAusfuehren(string pSQLStatement)
        {
            switch (MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    mMySQLCommand = mMySQLConnection.CreateCommand();
                    mMySQLCommand.CommandText = pSQLStatement;

                    mMySQLCommand.ExecuteNonQuery();
                    return true;
                case NeMySQLVerbindungsArt.PHPConnector:
                    NcPhpCommand lPhpCommand = mPhpConnection.CreateCommand() as NcPhpCommand;

                    lPhpCommand.CommandText = pSQLStatement;

                    lPhpCommand.ExecuteNonQuery();
                    return true;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }
        #endregion

        #region Transaktionen
        /// <summary>
        /// In Direkt mode, begins a transaction on the connection and stores it for commit or
        /// rollback; the connection must be open for this. In PHP mode nothing is started.
        /// </summary>
        public void TransaktionStarten()
        {
            switch (MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    mMySQLTransaction = mMySQLConnection.BeginTransaction();
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }
        /// <summary>
        /// In Direkt mode, commits the stored transaction from TransaktionStarten; in PHP mode it
        /// does nothing.
        /// </summary>
        public void TransaktionBestaetigen()
        {
            switch (MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    mMySQLTransaction.Commit();
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }
        /// <summary>
        /// In Direkt mode, rolls back the stored transaction from TransaktionStarten; in PHP mode
        /// it does nothing.
        /// </summary>
        public void TransaktionAbbrechen()
        {
            switch (MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    mMySQLTransaction.Rollback();
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }
        #endregion

        #region Verbindungsinformationen
        /// <summary>
        /// In Direkt mode the connection opens only when it is not already open, so a second call
        /// on an open connection does nothing. Any exception goes through
        /// MySQLDirektExceptionBehandlung, which always throws a converted or the original
        /// exception. The PHP connection is opened without a state check.
        /// </summary>
        public void VerbindungOeffnen()
        {
            switch (MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    try
                    {
                        if (mMySQLConnection.State != ConnectionState.Open)
                            mMySQLConnection.Open();
                    }
                    catch (Exception e)
                    {
                        MySQLDirektExceptionBehandlung(e);
                    }
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    mPhpConnection.Open();
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }
        /// <summary>
        /// In both modes it closes only when the connection is not already closed, so the finally
        /// block of TestenVerbindung can call it even after opening failed.
        /// </summary>
        public void VerbindungBeenden()
        {
            switch (MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    if (mMySQLConnection.State != ConnectionState.Closed)
                    {
                        try
                        {
                            mMySQLConnection.Close();
                        }
                        catch (Exception e)
                        {
                            MySQLDirektExceptionBehandlung(e);
                        }
                    }
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    if (mPhpConnection.State != ConnectionState.Closed)
                        mPhpConnection.Close();
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }
        /// <summary>
        /// Assigns a ready-made string to the active mode's connection only; the other connection
        /// keeps its current string.
        /// </summary>
        public void VerbindungsdatenSetzen(string pVerbindungsString)
        {
            switch (MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    mMySQLConnection.ConnectionString = pVerbindungsString;
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    mPhpConnection.ConnectionString = pVerbindungsString;
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }
        #endregion

        #region Einstellungen

        /// <summary>
        /// Tests the candidate values before anything is stored. TestenVerbindung throws
        /// NexWebException on failure, and then nothing is saved or applied. On success the values
        /// are persisted through NcPropMySQLConnector, copied into this model's properties, turned
        /// into the active connection string, and the change event is raised.
        /// </summary>
        internal void EinstellungenSpeichern(NeMySQLVerbindungsArt pMySQLVerbindungsArt, NeHttpProtokolle pHTTPProtokoll, string pHTTPVerzeichnis, string pHTTPBenutzer, string pHTTPPasswort, string pDirektDB, string pDirektBenutzer, string pDirektPasswort)
        {
            TestenVerbindung(pMySQLVerbindungsArt, pHTTPProtokoll, pHTTPVerzeichnis, pHTTPBenutzer, pHTTPPasswort, pDirektDB, pDirektBenutzer, pDirektPasswort);

            NcPropMySQLConnector lPropMySQLConnection = new NcPropMySQLConnector(mQuellItem);
            lPropMySQLConnection.MySQLVerbindungsArt = pMySQLVerbindungsArt;
            lPropMySQLConnection.HTTPProtokoll = pHTTPProtokoll;
            lPropMySQLConnection.HTTPVerzeichnis = pHTTPVerzeichnis;
            lPropMySQLConnection.HTTPBenutzer = pHTTPBenutzer;
            lPropMySQLConnection.HTTPPasswort = pHTTPPasswort;
            lPropMySQLConnection.DirektDatenbank = pDirektDB;
            lPropMySQLConnection.DirektBenutzer = pDirektBenutzer;
            lPropMySQLConnection.DirektPasswort = pDirektPasswort;

            lPropMySQLConnection.EinstellungenSpeichern();

            // Properties change only after persisting succeeded, so a failed save leaves the model
            // on its previous settings.
            MySQLVerbindungsArt = pMySQLVerbindungsArt;
            HTTPProtokoll = pHTTPProtokoll;
            HTTPVerzeichnis = pHTTPVerzeichnis;
            HTTPBenutzer = pHTTPBenutzer;
            HTTPPasswort = pHTTPPasswort;
            DirektDB = pDirektDB;
            DirektBenutzer = pDirektBenutzer;
            DirektPasswort = pDirektPasswort;

            VerbindungsStringErstellen(pMySQLVerbindungsArt, pHTTPProtokoll, pHTTPVerzeichnis, pHTTPBenutzer, pHTTPPasswort, pDirektDB, pDirektBenutzer, pDirektPasswort);

            if (VerbindungsdatenGeandertEvent != null)
                VerbindungsdatenGeandertEvent();
        }

        /// <summary>
        /// Tests the current settings and turns any exception into false, so the failure message
        /// does not reach the caller.
        /// </summary>
        internal bool TesteVerbindung()
        {
            try
            {
                TestenVerbindung(MySQLVerbindungsArt, HTTPProtokoll, HTTPVerzeichnis, HTTPBenutzer, HTTPPasswort, DirektDB, DirektBenutzer, DirektPasswort);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Live test of a candidate configuration. It saves the current direct string, PHP string
        /// and mode, installs the candidate, opens the connection, runs SELECT NOW() and requires
        /// at least one row. Every failure is rethrown as NexWebException with the message
        /// prefixed, so an empty result ends as "Verbindungstest fehlgeschlagen: Verbindungstest
        /// fehlgeschlagen!". The finally block closes the connection and restores all three saved
        /// values, whatever happened.
        /// </summary>
        internal void TestenVerbindung(NeMySQLVerbindungsArt pMySQLVerbindungsArt, NeHttpProtokolle pHTTPProtokoll, string pHTTPVerzeichnis, string pHTTPBenutzer, string pHTTPPasswort, string pDirektDB, string pDirektBenutzer, string pDirektPasswort)
        {
            string pAltDirectConnectionString = string.Empty;

            try
            {
                // Reading is wrapped so that a failure here leaves the saved value empty instead
                // of aborting the test.
                pAltDirectConnectionString = mMySQLConnection.ConnectionString;
            }
            catch
            { }
            string pAltPhpConnectionString = mPhpConnection.ConnectionString;

            NeMySQLVerbindungsArt pAltMySQLVerbindungsArt = MySQLVerbindungsArt;

            // The candidate string is assigned before the mode changes, and VerbindungOeffnen and
            // SQLAbfrageAusfuehren then read the candidate mode.
            VerbindungsStringErstellen(pMySQLVerbindungsArt, pHTTPProtokoll, pHTTPVerzeichnis, pHTTPBenutzer, pHTTPPasswort, pDirektDB, pDirektBenutzer, pDirektPasswort);
            MySQLVerbindungsArt = pMySQLVerbindungsArt;

            try
            {
                VerbindungOeffnen();

                SQLAnweisung = "SELECT NOW()";

                DataTable lDatenTabelle = SQLAbfrageAusfuehren();

                if (lDatenTabelle == null || lDatenTabelle.Rows.Count <= 0)
                    throw new NexWebException("Verbindungstest fehlgeschlagen!");

            }
            catch (Exception e)
            {
                throw new NexWebException(string.Format("Verbindungstest fehlgeschlagen: {0}", e.Message));
            }
            finally
            {
                // Closing runs under the candidate mode, because MySQLVerbindungsArt is restored
                // only after it.
                VerbindungBeenden();

                mMySQLConnection.ConnectionString = pAltDirectConnectionString;
                mPhpConnection.ConnectionString = pAltPhpConnectionString;
                MySQLVerbindungsArt = pAltMySQLVerbindungsArt;
            }
        }
        /// <summary>
        /// Rebuilds the active connection string from the current properties and assigns it.
        /// </summary>
        internal void VerbindungsStringErstellen()
        {
            VerbindungsStringErstellen(MySQLVerbindungsArt, HTTPProtokoll, HTTPVerzeichnis, HTTPBenutzer, HTTPPasswort, DirektDB, DirektBenutzer, DirektPasswort);
        }
        /// <summary>
        /// Builds both strings from the current properties and assigns both to the given
        /// connector's PHP and MySQL connections, whatever the mode.
        /// </summary>
        internal void VerbindungsStringErstellen(NcMySQLConnector mMySQLConnector)
        {
            string pMySQLConnectionString = string.Empty;
            string pPhpConnectionString = string.Empty;

            VerbindungsStringErstellen(MySQLVerbindungsArt, HTTPProtokoll, HTTPVerzeichnis, HTTPBenutzer, HTTPPasswort, DirektDB, DirektBenutzer, DirektPasswort, out pMySQLConnectionString, out pPhpConnectionString);

            mMySQLConnector.PHPConnection.ConnectionString = pPhpConnectionString;
            mMySQLConnector.MySQLConnection.ConnectionString = pMySQLConnectionString;
        }
        /// <summary>
        /// Computes both strings but assigns only the one for the given mode. An unknown mode
        /// throws NexWebException here, not NexException as in the other switches.
        /// </summary>
        private void VerbindungsStringErstellen(NeMySQLVerbindungsArt pMySQLVerbindungsArt, NeHttpProtokolle pHTTPProtokoll, string pHTTPVerzeichnis, string pHTTPBenutzer, string pHTTPPasswort, string pDirektDB, string pDirektBenutzer, string pDirektPasswort)
        {
            string pDirektConnectionString = string.Empty;
            string pPHPConnectionString = string.Empty;

            VerbindungsStringErstellen(pMySQLVerbindungsArt, pHTTPProtokoll, pHTTPVerzeichnis, pHTTPBenutzer, pHTTPPasswort, pDirektDB, pDirektBenutzer, pDirektPasswort, out pDirektConnectionString, out pPHPConnectionString);

            switch (pMySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    mMySQLConnection.ConnectionString = pDirektConnectionString;
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    mPhpConnection.ConnectionString = pPHPConnectionString;
                    break;
                default:
                    throw new NexWebException("MySQL-Verbindungsart unbekannt!");
            }
        }
        /// <summary>
        /// Only builds strings: the direct string always uses Domain, database, user and password,
        /// even in PHP mode. For example, Domain "srv", DB "app", user "u" and password "p" give
        /// "SERVER=srv;DATABASE=app;UID=u;Pwd=p;".
        /// </summary>
        private void VerbindungsStringErstellen(NeMySQLVerbindungsArt pMySQLVerbindungsArt, NeHttpProtokolle pHTTPProtokoll, string pHTTPVerzeichnis, string pHTTPBenutzer, string pHTTPPasswort, string pDirektDB, string pDirektBenutzer, string pDirektPasswort, out string pDirektConnectionString, out string pPHPConnectionString)
        {
            pDirektConnectionString = string.Format("SERVER={0};DATABASE={1};UID={2};Pwd={3};", Domain, pDirektDB, pDirektBenutzer, pDirektPasswort);
            // Joins the protocol enum's name, Domain, the directory and HTTPDateiName with no
            // separator between the last two. Directory "api/" and file "q.php" therefore give
            // "<protocol>://srv/api/q.php", so the directory needs its own trailing slash.
            string lHTTPAddressString = string.Format("{0}://{1}/{2}{3}", pHTTPProtokoll, Domain, pHTTPVerzeichnis, HTTPDateiName);
            // The transfer method is always written as post, which matches the POST that
            // SQLAbfrageAusfuehren sets on each query.
            pPHPConnectionString = string.Format("Url={0}; ÜbertragungsMethode=post; Benutzername={1}; Passwort={2}", lHTTPAddressString, pHTTPBenutzer, pHTTPPasswort);
        }

        /// <summary>
        /// Reads the stored settings for the source item into the properties, assigns the active
        /// mode's connection string and raises the change event. The false argument is passed
        /// unchanged to NcPropMySQLConnector.EinstellungenLaden.
        /// </summary>
        internal void EinstellungenLaden()
        {
            NcPropMySQLConnector lPropMySQLConnection = new NcPropMySQLConnector(mQuellItem);

            lPropMySQLConnection.EinstellungenLaden(false);

            MySQLVerbindungsArt = lPropMySQLConnection.MySQLVerbindungsArt;
            HTTPProtokoll = lPropMySQLConnection.HTTPProtokoll;
            HTTPVerzeichnis = lPropMySQLConnection.HTTPVerzeichnis;
            HTTPBenutzer = lPropMySQLConnection.HTTPBenutzer;
            HTTPPasswort = lPropMySQLConnection.HTTPPasswort;
            DirektDB = lPropMySQLConnection.DirektDatenbank;
            DirektBenutzer = lPropMySQLConnection.DirektBenutzer;
            DirektPasswort = lPropMySQLConnection.DirektPasswort;

            VerbindungsStringErstellen(MySQLVerbindungsArt, HTTPProtokoll, HTTPVerzeichnis, HTTPBenutzer, HTTPPasswort, 
                DirektDB, DirektBenutzer, DirektPasswort);

            if (VerbindungsdatenGeandertEvent != null)
                VerbindungsdatenGeandertEvent();
        }

        /// <summary>
        /// Converts a failure on the direct connection and always throws; it never returns
        /// normally. MySqlException numbers 0, 1042 and 1045 map to NexDBNichtGefunden, to
        /// NexDBException with a fixed text, and to NexUngueltigeDBZugangsdaten. Any other number
        /// becomes NexDBException carrying only the original message. Exceptions that are not
        /// MySqlException are rethrown unchanged.
        /// </summary>
        private void MySQLDirektExceptionBehandlung(Exception pException)
        {
            if (pException is MySqlException)
            {
                MySqlException lMySqlException = pException as MySqlException;

                switch (lMySqlException.Number)
                {
                    case 0:
                        throw new NexDBNichtGefunden(lMySqlException);
                    case 1042:
                        throw new NexDBException("Der angegebene Server konnte nicht erreicht werden!", pException);
                    case 1045:
                        throw new NexUngueltigeDBZugangsdaten(lMySqlException);
                    default:
                        throw new NexDBException(pException.Message);
                }
            }
            else
                throw pException;
        }
        #endregion

        /// <summary>
        /// Erstellt ein neues SQL-Interface instanzierung von: <see cref="T:GalmeVio.NiSQLAnbieter"/>
        /// </summary>
        public NiSQLAnbieter SQLInterfaceErstellen()
        {
            // Passes this model to the new connector.
            return new NcMySQLConnector(this);
        }

        /// <summary>
        /// Parameters are never supported: every call throws NotSupportedException, so statements
        /// must arrive as complete text.
        /// </summary>
        public void ParameterHinzufuegen(string pParameterName, object pParameterWert)
        {
            throw new NotSupportedException("Parameter werden nicht unterstützt!");
        }
    }
}
