/*
 * Runs text commands against a database reached through an HTTP endpoint described by an
 * NcPhpConnection, behind the IDbCommand interface. ExecuteCommand sends the command text and
 * database name through NcHTTPTools.GetPage and stores the returned page in _preparedResult. Each
 * Execute method takes that string once, passes it to NcPhpConnection.ParseErrors and then reads
 * it as XML. Prepare and ExecuteScalar run ExecuteCommand on a worker thread, and
 * AusfuehrungAbwarten joins that thread and rethrows its stored error before any result is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.XPath;
using System.Threading;
using System.Runtime.ExceptionServices;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Interface.PHPDataProvider
{
    public class NcPhpCommand : IDbCommand
    {
        NcPhpConnection _connection;
        string _command;
        int _timeout;
        CommandType _commandType;
        Thread _executionThread;
        ThreadStart _executionThreadStart;
        /// <summary>
        /// Holds the raw response of the last run until an Execute method takes it and sets it back
        /// to null, so a prefetched result is used only once.
        /// </summary>
        string _preparedResult;
        /// <summary>
        /// Set by the worker thread when ExecuteCommand throws; read and cleared by
        /// AusfuehrungAbwarten on the calling thread.
        /// </summary>
        Exception _executionException;

        #region Constructors

        [NcErrorTrace]
        public NcPhpCommand()
        {
            // Milliseconds passed to Thread.Join in ExecuteScalar, so the default allows 100
            // seconds; the other Execute methods run the request on the caller's thread and do not
            // use it.
            _timeout = 100000;
            _commandType = CommandType.Text;

            // One ThreadStart is reused for every worker thread that Prepare or ExecuteScalar
            // creates.
            _executionThreadStart = new ThreadStart(this.BefehlImThreadAusfuehren);
        }

        [NcErrorTrace]
        public NcPhpCommand(NcPhpConnection connection)
        {
            _timeout = 100000;
            _commandType = CommandType.Text;

            _executionThreadStart = new ThreadStart(this.BefehlImThreadAusfuehren);

            _connection = connection;
        }

        #endregion // Constructors

        #region Public methods

        [NcErrorTrace]
        public void Cancel()
        {
            // Aborts only the most recent worker thread; an ExecuteCommand running directly on the
            // caller's thread is not affected.
            if (_executionThread != null)
                _executionThread.Abort();
        }

        #endregion // Public methods

        #region Properties

        [NcErrorTrace]
        public string CommandText
        {
            get { return _command; }
            set { _command = value; }
        }

        [NcErrorTrace]
        public int CommandTimeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        [NcErrorTrace]
        public CommandType CommandType
        {
            get { return _commandType; }
            set { _commandType = value; }
        }

        [NcErrorTrace]
        public IDbConnection Connection
        {
            get { return _connection; }
            set
            {
                // Values of any other IDbConnection type, and null, are ignored and the previous
                // connection stays.
                if (value is NcPhpConnection)
                    _connection = value as NcPhpConnection;
            }
        }

        [NcErrorTrace]
        public IDbDataParameter CreateParameter()
        {
            return null;
        }

        [NcErrorTrace]
        public int ExecuteNonQuery()
        {
            int result;
            // Waits for a worker started by Prepare; if it produced a response, that response is
            // used instead of sending the command again.
            AusfuehrungAbwarten();
            if (_preparedResult == null)
                this.ExecuteCommand();
            string resultHelper = _preparedResult.Clone() as string;
            _preparedResult = null;
            NcPhpConnection.ParseErrors(resultHelper, NcPhpConnection.InternalCommand.ExecuteCommand);
            XPathDocument doc = new XPathDocument(new System.IO.StringReader(resultHelper));
            XPathNavigator nav = doc.CreateNavigator();
            // The return value is the number of Reihe elements under CommandResult, e.g. a
            // response with three Reihe rows yields 3.
            result = nav.Select("/CommandResult/Reihe").Count;
            return result;
        }

        [NcErrorTrace]
        public IDataReader ExecuteReader(CommandBehavior behavior)
        {
            IDataReader result;
            AusfuehrungAbwarten();
            if (_preparedResult == null)
                this.ExecuteCommand();
            string resultHelper = _preparedResult.Clone() as string;
            _preparedResult = null;
            NcPhpConnection.ParseErrors(resultHelper, NcPhpConnection.InternalCommand.ExecuteCommand);
            // behavior is not passed on; the reader is built from the whole response text.
            result = new NcPhpDataReader(resultHelper);
            return result;
        }

        [NcErrorTrace]
        public IDataReader ExecuteReader()
        {
            IDataReader result;
            result = this.ExecuteReader(CommandBehavior.Default);
            return result;
        }

        [NcErrorTrace]
        public object ExecuteScalar()
        {
            object result;
            AusfuehrungAbwarten();

            if (_preparedResult == null)
            {
                _executionThread = new Thread(_executionThreadStart);
                _executionThread.Start();
                // Join returns false once _timeout milliseconds pass without the worker finishing;
                // the worker is then aborted and a timeout exception raised.
                if (!_executionThread.Join(_timeout))
                {
                    Cancel();
                    throw new GalmeVio.Framework.General.Exceptions.NexException("Zeitüberschreitung beim Ausführen des Befehls");
                }
                // Rethrows any error the worker stored, so a failed request surfaces here.
                AusfuehrungAbwarten();
            }

            string resultHelper = _preparedResult.Clone() as string;
            _preparedResult = null;
            NcPhpConnection.ParseErrors(resultHelper, NcPhpConnection.InternalCommand.ExecuteCommand);

            XPathDocument doc = new XPathDocument(new System.IO.StringReader(resultHelper));
            XPathNavigator nav = doc.CreateNavigator();
            XPathNodeIterator xni = nav.Select("/CommandResult/Reihe/Spalte");
            // Only the first Spalte of the first Reihe counts. With no Spalte at all the result is
            // null; otherwise it is that element's text as a string, e.g. "42" rather than an int.
            if (!xni.MoveNext())
                return null;
            result = xni.Current.Value;
            return result;
        }

        [NcErrorTrace]
        public IDataParameterCollection Parameters
        {
            get { return null; }
        }

        [NcErrorTrace]
        public void Prepare()
        {
            // Starts the request early without waiting; the next Execute call joins this thread
            // and uses its response.
            _executionThread = new Thread(_executionThreadStart);
            _executionThread.Start();
        }

        [NcErrorTrace]
        public IDbTransaction Transaction
        {
            get { return null; }
            set { /* do nothing */ }
        }

        [NcErrorTrace]
        public UpdateRowSource UpdatedRowSource
        {
            get { return UpdateRowSource.None; }
            set { /* do nothing */ }
        }

        #endregion // Properties

        [NcErrorTrace]
        public void Dispose()
        {
            // Stops any running worker thread; no other resources are released here.
            Cancel();
        }
        #region Internal methods

        [NcErrorTrace]
        void ExecuteCommand()
        {
            Dictionary<string, string> dataOne = new Dictionary<string, string>();
            Dictionary<string, string> dataTwo = null;

            // GET sends every field in dataOne. POST keeps only submitMethod in dataOne and moves
            // command, database and command string to dataTwo. Any other value leaves dataOne
            // empty and dataTwo null.
            if (_connection.ÜbertragungsMethode == NcPhpConnection.DatenÜbertragungsMethode.GET)
            {
                dataOne.Add("submitMethod", "get");
                dataOne.Add("command", "executeCommand");
                dataOne.Add("database", _connection.Datenbank);
                dataOne.Add("commandString", _command);
            }
            else if (_connection.ÜbertragungsMethode == NcPhpConnection.DatenÜbertragungsMethode.POST)
            {
                dataOne.Add("submitMethod", "post");
                dataTwo = new Dictionary<string, string>();
                dataTwo.Add("command", "executeCommand");
                dataTwo.Add("database", _connection.Datenbank);
                dataTwo.Add("commandString", _command);
            }

            string pageSource = "";
            try
            {
                pageSource = NcHTTPTools.GetPage(_connection.Url, dataOne, dataTwo,
                                                       _connection.Benutzername, _connection.Passwort);
                // Line feeds in the response are replaced by the platform line separator before
                // the text is stored.
                pageSource = pageSource.Replace("\n", Environment.NewLine);
            }
            catch (System.Net.WebException webex)
            {
                // Only the message of the web error is carried into the NexException.
                throw new GalmeVio.Framework.General.Exceptions.NexException(webex.Message);
            }
            _preparedResult = pageSource;
        }

        /// <summary>
        /// Führt den Befehl im Ausführungs-Thread aus und hält seinen Fehler für den Aufrufer fest
        /// </summary>
        [NcErrorTrace]
        void BefehlImThreadAusfuehren()
        {
            try
            {
                ExecuteCommand();
            }
            catch (ThreadAbortException)
            {
                // abgebrochen (Cancel, Zeitüberschreitung)
            }
            catch (Exception ex)
            {
                // Stored rather than thrown, because an exception on the worker thread would not
                // reach the caller; AusfuehrungAbwarten rethrows it there.
                _executionException = ex;
            }
        }

        /// <summary>
        /// Wartet auf einen laufenden Ausführungs-Thread (auch den von Prepare) und gibt seinen Fehler an den Aufrufer weiter
        /// </summary>
        [NcErrorTrace]
        void AusfuehrungAbwarten()
        {
            // Join has no timeout here, so a worker from Prepare can block this call for as long
            // as the request takes.
            if ((_executionThread != null) && _executionThread.IsAlive)
                _executionThread.Join();

            Exception fehler = _executionException;
            _executionException = null;
            // ExceptionDispatchInfo rethrows the worker's exception with its original stack trace;
            // the field is cleared first so each error is thrown only once.
            if (fehler != null)
                ExceptionDispatchInfo.Capture(fehler).Throw();
        }

        #endregion // Internal methods
    }
}
