using System;
using MySql.Data.MySqlClient;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.Interface.PHPDataProvider;
using System.Data;
using System.Data.Common;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Interface.MySQLConnector
{
    /// <summary>
    /// Basisklasse des GalmeVio- MySQL- Anbieters.
    /// Kapselt die MySQL- Datenbank- Funktionalität der GalmeVio.
    /// </summary>
    [NcErrorTrace]
	internal class NcMySQLConnector : NiSQLAnbieter
    {
        #region Felder
        /// <summary>
        /// Each instance owns both a PHP pipeline and a direct pipeline. Every call picks one
        /// through mModel.MySQLVerbindungsArt, so changing the shared model's type later also
        /// switches this connector.
        /// </summary>
        private NcMySQLConnectorModel mModel;

        //für die Abfrage über den PHP-Connector
        private NcPhpConnection mPhpConnection;
        private NcPhpCommand mPhpCommand;
        private NcPhpDataAdapter mPhpDataAdapter;

        //für die Abfrage über den Direktzugriff
        private MySqlConnection mMySQLConnection;
        private MySqlCommand mMySQLCommand;
        private MySqlDataAdapter mMySQLDataAdapter;
        private MySqlTransaction mMySQLTransaction;
        #endregion

        /// <summary>
        /// Das für die Abfrage zu nutzende SQL- Statement als String.
        /// </summary>
        public string SQLAnweisung { get; set; }

        /// <summary>
        /// Gets die PHP- Connection, die für MySQL- Datenbankabfragen genutzt wird.
        /// </summary>
        public NcPhpConnection PHPConnection
        {
            get { return mPhpConnection; }
        }

        /// <summary>
        /// Gets die Kernbasis der .Net-Verbindung, die für direkte SQL- Abfragen verwendet wird.
        /// </summary>
        public MySqlConnection MySQLConnection
        {
            get { return mMySQLConnection; }
        }

        /// <summary>
        /// Initialisiert eine neue Instanz des MySQL- Anbieters. 
        /// </summary>
        internal NcMySQLConnector(NcMySQLConnectorModel pModel)
        {
            mModel = pModel;

            // Both connections start without usable connection data. VerbindungOeffnen fills both
            // strings from the model before opening.
            mPhpConnection = new NcPhpConnection(String.Empty);
            mPhpCommand = new NcPhpCommand(mPhpConnection);
            mPhpDataAdapter = new NcPhpDataAdapter(mPhpCommand);

            mMySQLConnection = new MySqlConnection();
            // One command object is reused for all direct calls. Only CommandText and Parameters
            // change between executions, so parameters added through ParameterHinzufuegen apply to
            // the next execution only.
            mMySQLCommand = new MySqlCommand("", mMySQLConnection);
            mMySQLDataAdapter = new MySqlDataAdapter(mMySQLCommand);
        }

        #region Methoden
        /// <summary>
        /// Übermittelt den der Klasse vorliegenden SQL-String und führt ihn aus.
        /// Das im MyQL verwendete Encoding muss die SQL-Anweisung direkt serverseitig zurückgeben und muss mithilfe der Methode VerbindungsdatenSetzen()
        /// und im NcMySQLConnectorModel- Objekt angegeben werden.
        /// </summary>
        public DataTable SQLAbfrageAusfuehren()
        {
            // Returned unchanged when the statement yields no result set, so this method never
            // returns null.
            DataTable rErgebnis = new DataTable();

            switch (mModel.MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    try
                    {
                        DataSet ergebnisset = new DataSet();
                        mMySQLCommand.CommandText = this.SQLAnweisung;
                        mMySQLDataAdapter = new MySqlDataAdapter(mMySQLCommand);
                        mMySQLDataAdapter.Fill(ergebnisset);

                        // Only the first table is returned. Further result sets from a
                        // multi-statement query are dropped.
                        if (ergebnisset != null && ergebnisset.Tables.Count > 0)
                            rErgebnis = ergebnisset.Tables[0];
                    }
                    finally
                    {
                        // Clearing runs in finally, so a failed statement does not leave its
                        // parameters attached to the next one. Errors from clearing are swallowed
                        // so they cannot replace the original exception.
                        try
                        {
                            mMySQLCommand.Parameters.Clear();
                        }
                        catch { }
                    }
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    try
                    {
                        // The PHP path forces POST before every query, whatever method the
                        // connection held before.
                        mPhpConnection.ÜbertragungsMethode = NcPhpConnection.DatenÜbertragungsMethode.POST;
                        mPhpCommand.CommandText = this.SQLAnweisung;
                        mPhpDataAdapter = new NcPhpDataAdapter(mPhpCommand);
                        rErgebnis = mPhpDataAdapter.Fill();
                    }
                    finally
                    {
                        try
                        {
                            mPhpCommand.Parameters.Clear();
                        }
                        catch { }
                    }
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");

            }

            return rErgebnis;
        }

        /// <summary>
        /// Führt eine SQL-Anweisung aus, die keine Datensätze zurückgibt (INSERT, DELETE, UPDATE etc.).
        /// </summary>
        public bool SQLBefehlAusfuehren()
        {
            // Returns true only after the statement ran. Any failure propagates as an exception;
            // false is never returned.
            switch (mModel.MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    try
                    {
                        mMySQLCommand.CommandText = this.SQLAnweisung;
                        mMySQLCommand.ExecuteNonQuery();
                    }
                    finally
                    {
                        try
                        {
                            mMySQLCommand.Parameters.Clear();
                        }
                        catch { }
                    }
                    return true;
                case NeMySQLVerbindungsArt.PHPConnector:
                    try
                    {
                        mPhpCommand.CommandText = this.SQLAnweisung;
                        mPhpCommand.ExecuteNonQuery();
                    }
                    finally
                    {
                        try
                        {
                            mPhpCommand.Parameters.Clear();
                        }
                        catch { }
                    }
                    return true;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }

        /// <summary>
        /// Führt die übergebene Anweisung aus, die keine Datensätze zurückgibt (INSERT, DELETE, UPDATE etc.).
        /// <param name="pSQLStatement">Das SQL Statement, dass ausgeführt werden soll.</param>
        /// </summary>
        public bool SQLBefehlAusfuehren(string pSQLStatement)
        {
            // Same as the parameterless overload, but SQLAnweisung is left untouched.
            switch (mModel.MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    try
                    {
                        mMySQLCommand.CommandText = pSQLStatement;
                        mMySQLCommand.ExecuteNonQuery();
                    }
                    finally
                    {
                        try
                        {
                            mMySQLCommand.Parameters.Clear();
                        }
                        catch { }
                    }
                    return true;
                case NeMySQLVerbindungsArt.PHPConnector:
                    try
                    {
                        mPhpCommand.CommandText = pSQLStatement;
                        mPhpCommand.ExecuteNonQuery();
                    }
                    finally
                    {
                        try
                        {
                            mPhpCommand.Parameters.Clear();
                        }
                        catch { }
                    }
                    return true;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }

        /// <summary>
        /// Startet eine MySQL- Transaktion.
        /// Die Transaktion muss zum Schluss per Commit bzw. Rollback übergeben/verworfen werde.
        /// Die Verbindung darf während der Transaktion NICHT geschlossen werden.
        /// </summary>
        public void TransaktionStarten()
        {
            switch (mModel.MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    // BeginTransaction needs an open direct connection. The transaction is kept
                    // for the later Commit or Rollback.
                    mMySQLTransaction = mMySQLConnection.BeginTransaction();
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    // The PHP connector has no transaction support here. Start, commit and
                    // rollback are no-ops, and every statement takes effect on its own.
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }

        /// <summary>
        /// Bestätigt die beendete MySQL- Transaktion.
        /// Bei einem Fehler wird eine Exception geworfen.
        /// Die Verbindung wird nicht automatisch geschlossen.
        /// </summary>
        public void TransaktionBestaetigen()
        {
            switch (mModel.MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    // Requires a prior TransaktionStarten in Direkt mode; otherwise
                    // mMySQLTransaction is still null.
                    mMySQLTransaction.Commit();
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }

        /// <summary>
        /// Bricht die beendete MySQL- Transaktion ab.
        /// Bei einem Fehler wird eine Exception geworfen.
        /// Die Verbindung wird nicht automatisch geschlossen.
        /// </summary>
        public void TransaktionAbbrechen()
        {
            switch (mModel.MySQLVerbindungsArt)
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

        /// <summary>
        /// Öffnet eine Verbindung zur bei der Instanziierung des Models, bzw. der erweiterten Methode VerbindungssdatenSetzen() angegeben Datenbank.
        /// </summary>
        public void VerbindungOeffnen()
        {
            // Any state other than Closed leads to a close first, so the connection strings below
            // are rebuilt before the reopen.
            if (mMySQLConnection.State != ConnectionState.Closed) //Verbindung ist bereits offen
                VerbindungBeenden();

            // Both connection strings are rebuilt from the model's current settings on every open.
            // A string set earlier through VerbindungsdatenSetzen is overwritten here.
            mModel.VerbindungsStringErstellen(this);
            switch (mModel.MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    try
                    {
                        mMySQLConnection.Open();
                    }
                    catch (Exception ex)
                    {
                        // The helper always throws, so the break below is reached only after a
                        // successful Open.
                        this.MySQLDirektExceptionBehandlung(ex);
                    }

                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    // The PHP connection is opened without a prior state check.
                    mPhpConnection.Open();
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }

        /// <summary>
        /// Schließt eine geöffnete Verbindung zur MySQL-Datenbank.
        /// </summary>
        public void VerbindungBeenden()
        {
            switch (mModel.MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    // Closing twice is tolerated: an already closed connection is skipped.
                    if (mMySQLConnection.State != ConnectionState.Closed) //Verbindung ist noch nicht geschlossen
                    {
                        try
                        {
                            mMySQLConnection.Close();
                        }
                        catch (Exception ex)
                        {
                            this.MySQLDirektExceptionBehandlung(ex);
                        }
                    }
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    if (mPhpConnection.State != ConnectionState.Closed) //Verbindung ist noch nicht geschlossen
                    {
                        mPhpConnection.Close();
                    }
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }

        /// <summary>
        /// Setzt die interne Datenbankverbindung anhand des übergebenen Strings.
        /// </summary>
        /// <param name="pVerbindungsString">Der in einem DSN-kompatiblen String vorliegende Datenbankname</param>
        /// <exception cref="NexException">NexException bei unbekannter Verbindungsart</exception>
        public void VerbindungsdatenSetzen(string pVerbindungsString)
        {
            switch (mModel.MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    // Only the connection of the active type receives the string. It is replaced
                    // again on the next VerbindungOeffnen.
                    mMySQLConnection.ConnectionString = pVerbindungsString;
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    mPhpConnection.ConnectionString = pVerbindungsString;
                    break;
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }

        /// <summary>
        /// Die Connector Exceptions auf die Direktverbindung übersetzen und weitere Details herausstellen.
        /// </summary>
        /// <param name="pException">Die aufgetretene Exception</param>
        private void MySQLDirektExceptionBehandlung(Exception pException)
        {
            // Always throws. Error numbers 0, 1042 and 1045 map to dedicated exception types.
            // Every other MySqlException becomes a NexDBException carrying only the message, and
            // non-MySQL exceptions are rethrown.
            if (pException is MySqlException)
            {
                MySqlException mse = (pException as MySqlException);

                switch (mse.Number)
                {
                    case 0:
                        throw new NexDBNichtGefunden(mse);
                    case 1042:
                        throw new NexDBException("Der angegebene Server konnte nicht erreicht werden!", pException);
                    case 1045:
                        throw new NexUngueltigeDBZugangsdaten(mse);
                    default:
                        throw new NexDBException(pException.Message);
                }
            }
            else
                throw pException;
        }

        
        /// <summary>
        /// Fügt der aktuellen SQL-Transaktion den übergebenen
        /// Parameter inkl. Bezeichnung an geeigneter Stelle hinzu.
        /// </summary>
        /// <param name="pParameterName">Bezeichnung des Parameters</param>
        /// <param name="pParameterWert">Zu setzender Datenwert des Parameters</param>
        public void ParameterHinzufuegen(string pParameterName, object pParameterWert)
        {
            switch (mModel.MySQLVerbindungsArt)
            {
                case NeMySQLVerbindungsArt.Direkt:
                    // AddWithValue infers the database type from the runtime value. The parameter
                    // lives until the next execution finishes, when the finally block clears it.
                    mMySQLCommand.Parameters.AddWithValue(pParameterName, pParameterWert);
                    break;
                case NeMySQLVerbindungsArt.PHPConnector:
                    // Statements through the PHP connector can only carry values inside the SQL
                    // text itself.
                    throw new NexException("SQL Parameter durch den PHP-COnnector nicht unterstützt!");
                default:
                    throw new NexException("MySQL-Verbindungsart nicht bekannt!");
            }
        }
        #endregion
    }
}
