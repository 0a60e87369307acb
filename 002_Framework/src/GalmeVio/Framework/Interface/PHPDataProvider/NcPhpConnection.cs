/*
 * Implements IDbConnection for a database reached through a PHP page on a web server, so no socket
 * or session is held here. The connection only stores the URL, database name, credentials and
 * transfer method (GET or POST), and hands itself to NcPhpCommand through CreateCommand. These
 * settings come from the constructors, the individual properties or a semicolon-separated
 * connection string. XML replies from the server are checked by ParseErrors, which turns an error
 * element into a typed exception. Nearly every member wraps its body in a try/catch that logs
 * through NcEnvironment.Log and rethrows.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.XPath;
using GalmeVio.Framework.General;


#endregion

namespace GalmeVio.Framework.Interface.PHPDataProvider
{
	/// <summary>
	/// The connection state lives only in _state and changes only through Close, so Open, Close and
	/// Dispose make no network calls.
	/// </summary>
	public class NcPhpConnection : IDbConnection
	{
		#region Fields (6)

		#region Private Fields (6)

		/// <summary>
		/// Settings that NcPhpCommand reads back through the public properties; any not supplied
		/// stay null.
		/// </summary>
		private string _url;
		private string _datenbank;
		private string _benutzername;
		private string _passwort;
		/// <summary>
		/// Defaults to POST when not set, because POST is the first member of the enum and so has
		/// value 0.
		/// </summary>
		private DatenÜbertragungsMethode _übertragungsMethode;
		/// <summary>
		/// Starts as ConnectionState.Closed, since Closed is the zero value of ConnectionState.
		/// </summary>
		private ConnectionState _state;

		#endregion Private Fields (6)

		#endregion Fields

		#region Constructors (3)

		/// <summary>
		/// Sets up a new connection to a given php file on a web server.
		/// </summary>
		/// <param name="url">Url to some php file on a web server.</param>
		/// <param name="datenbank">Database to work on</param>
		public NcPhpConnection(string url, string datenbank)
		{
			// Same pattern as every member: log the method name and message, then use a bare throw
			// so the caller gets the original exception with its stack trace.
			try
			{
				_url = url;
				_datenbank = datenbank;
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
		}

		/// <summary>
		/// Sets up a new connection to a given php file on a web server.
		/// </summary>
		/// <param name="url">Url to some php file on a web server.</param>
		/// <param name="datenbank">Database to work on</param>
		/// <param name="übertragungsMethode">The data transfer method to PHP.</param>
		public NcPhpConnection(string url, string datenbank, DatenÜbertragungsMethode übertragungsMethode)
		{
			try
			{
				_url = url;
				_datenbank = datenbank;
				// Unlike the two-argument constructor, this one sets the transfer method
				// explicitly instead of leaving it at POST.
				_übertragungsMethode = übertragungsMethode;
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
		}

		/// <summary>
		/// Sets up an new connection to a given php file on a web server.
		/// </summary>
		/// <param name="connectionString">Such as: Url=http://www.example.com/responsefile.php;Datenbank=DatabaseName</param>
		public NcPhpConnection(string connectionString)
		{
			try
			{
				// Goes through the ConnectionString setter, so keys missing from the string leave
				// their fields null.
				ConnectionString = connectionString;
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
		}

		#endregion Constructors

		#region Methods

		// Public Methods

		public IDbTransaction BeginTransaction()
		{
			try
			{
				IDbTransaction transaction = null;
				return transaction;
				// NotSupported
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
			return null;
		}

		public IDbTransaction BeginTransaction(IsolationLevel il)
		{
			try
			{
				IDbTransaction transaction = null;
				return transaction;
				// NotSupported
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
			return null;
		}

		public void ChangeDatabase(string databaseName)
		{
			try
			{
				// Only replaces the stored name; later commands use it, and no request is made
				// here.
				Datenbank = databaseName;
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
		}

		public void Close()
		{
			try
			{
				_state = ConnectionState.Closed;
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
		}

		/// <summary>
		/// Creates a new NcPhpCommand object with this NcPhpDataProvider instance to interact.
		/// </summary>
		/// <returns>A new NcPhpCommand instance.</returns>
		public IDbCommand CreateCommand()
		{
			try
			{
				// The command keeps a reference to this instance, so changes made here afterwards
				// are visible to commands already created.
				return new NcPhpCommand(this);
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
			return null;
		}

		public void Dispose()
		{
			try
			{
				// Close only resets _state, so calling Dispose more than once is harmless.
				if (_state != ConnectionState.Closed)
				{
					Close();
				}
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
		}

		/// <summary>
		/// Opens the connection to the PHP webserver.
		/// </summary>
		public void Open()
		{
			try
			{}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
		}

		// Private Methods

		private void Reconnect()
		{
			try
			{
				Close();
				Open();
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
		}

		/// <summary>
		/// Reads the reply to a connection test and returns true only if both PhpTest and
		/// DatabaseTest hold a true value ("true" or "1").
		/// </summary>
		private bool ParseConnectionTest(string result)
		{
			try
			{
				bool phpTest = false;
				bool databaseTest = false;
				try
				{
					// An XmlException from malformed XML is swallowed below, so an unreadable
					// reply yields false instead of an exception.
					XPathDocument myXPathDoc = new XPathDocument(new StringReader(result));
					XPathNavigator myXPathNav = myXPathDoc.CreateNavigator();

					// The XPath paths are absolute, so the second lookup works even though the
					// navigator was moved onto the first flag's text node.
					if (myXPathNav.MoveTo(myXPathNav.SelectSingleNode("/ConnectionTest/PhpTest")))
					{
						if (myXPathNav.HasChildren)
						{
							myXPathNav.MoveToFirstChild();
							// ValueAsBoolean throws FormatException for text such as "yes". That
							// is not an XmlException, so it reaches the outer catch and is
							// rethrown.
							phpTest = myXPathNav.ValueAsBoolean;
						}
					}

					if (myXPathNav.MoveTo(myXPathNav.SelectSingleNode("/ConnectionTest/DatabaseTest")))
					{
						if (myXPathNav.HasChildren)
						{
							myXPathNav.MoveToFirstChild();
							databaseTest = myXPathNav.ValueAsBoolean;
						}
					}

					// With a failed flag, ParseErrors normally throws the server's specific error.
					// That exception is not an XmlException, so it passes the inner catch and is
					// logged again here. It only falls through to return false if the reply has no
					// Errors entry.
					if (!phpTest || !databaseTest)
					{
						ParseErrors(result, InternalCommand.ConnectionTest);
					}
				}
				catch (XmlException)
				{
				}

				if (phpTest && databaseTest)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
			return false;
		}

		/// <summary>
		/// Connection state.
		/// </summary>
		public ConnectionState State
		{
			get
			{
				try
				{
					return _state;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
				return ConnectionState.Closed;
			}
		}

		/// <summary>
		/// Parses through a (php) result from a webserver for errors.
		/// </summary>
		/// <param name="result">The php (XML) response string from the webserver.</param>
		/// <param name="command">The command that created the response.</param>
		/// <returns>Success or false result.</returns>
		public static bool ParseErrors(string result, InternalCommand command)
		{
			try
			{
				XPathDocument myXPathDoc = new XPathDocument(new StringReader(result));
				XPathNavigator myXPathNav = myXPathDoc.CreateNavigator();

				string root = "";

				// The root element depends on which request produced the reply. For any other
				// command value root stays empty, and the lookup becomes "/Errors".
				switch (command)
				{
					case InternalCommand.ConnectionTest:
						root = "/ConnectionTest";
						break;
					case InternalCommand.ExecuteCommand:
						root = "/CommandResult";
						break;
				}

				// If no Errors element exists, or it has no children, the reply counts as
				// error-free and false is returned.
				if (myXPathNav.MoveTo(myXPathNav.SelectSingleNode(root + "/Errors")) && myXPathNav.HasChildren)
				{
					// Only the first child of Errors is examined. Its element name picks the
					// exception type, and its text becomes the message.
					myXPathNav.MoveToFirstChild();
					// The name is lowercased, so "ExecuteError" and "executeerror" both match.
					switch (myXPathNav.Name.ToLower())
					{
						case "executeerror":
							throw new NcExecuteException(myXPathNav.Value);
						case "databasemissederror":
							throw new DatabaseMissedException(myXPathNav.Value);
						case "phptesterror":
							throw new PhpTestException(myXPathNav.Value);
						case "connectionerror":
							throw new ConnectionException(myXPathNav.Value);
						case "databaseconnectionerror":
							throw new DatabaseConnectionException(myXPathNav.Value);
						default:
							// Any error element with an unknown name still produces an exception,
							// so a reported error is never silently ignored.
							throw new Exception("Undefined php error!");
					}
				}
				else
				{
					return false;
				}
			}
			catch (Exception exception)
			{
				NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
			}
			return false;
		}

		#region IDbConnection Member

		/// <summary>
		/// URL to PHP webserver
		/// </summary>
		public string Url
		{
			get
			{
				try
				{
					return _url;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
				return null;
			}
			set
			{
				try
				{
					_url = value;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
			}
		}

		/// <summary>
		/// Database to connect
		/// </summary>
		public string Datenbank
		{
			get
			{
				try
				{
					return _datenbank;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
				return null;
			}
			set
			{
				try
				{
					_datenbank = value;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
			}
		}

		/// <summary>
		/// User for database permissions.
		/// </summary>
		public string Benutzername
		{
			get
			{
				try
				{
					return _benutzername;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
				return null;
			}
			set
			{
				try
				{
					_benutzername = value;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
			}
		}

		/// <summary>
		/// Password for database user
		/// </summary>
		public string Passwort
		{
			get
			{
				try
				{
					return _passwort;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
				return null;
			}
			set
			{
				try
				{
					_passwort = value;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
			}
		}

		/// <summary>
		/// The data transfer method between PHP and the NcPhpDataProvider dataprovider.
		/// </summary>
		public DatenÜbertragungsMethode ÜbertragungsMethode
		{
			get
			{
				try
				{
					return _übertragungsMethode;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
				return DatenÜbertragungsMethode.GET;
			}
			set
			{
				try
				{
					_übertragungsMethode = value;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
			}
		}

		/// <summary>
		/// Url|Datenbank
		/// </summary>
		public string ConnectionString
		{
			get
			{
				try
				{
					// Uses "; " between pairs; the setter trims keys and values, so this output
					// can be parsed back. For example, with only Url and Datenbank set it gives
					// "Url=u; Datenbank=d; ÜbertragungsMethode=POST; Benutzername=; Passwort=".
					return string.Format("Url={0}; Datenbank={1}; ÜbertragungsMethode={2}; Benutzername={3}; Passwort={4}", _url, _datenbank, _übertragungsMethode, _benutzername, _passwort);
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
				return null;
			}
			set
			{
				try
				{
					// Parts without an '=' are skipped, such as the empty part after a trailing
					// semicolon.
					string[] cnStringTrennung = value.Split(';');
					Dictionary<string,string> dictionaryKeyValue = new Dictionary<string,string>();
					foreach (string part in cnStringTrennung)
					{
						string[] keyValue = part.Split(new[] { '=' }, 2);
						if (keyValue.Length == 2)
						{
							// Keys are case-insensitive through ToLower. A key given twice makes
							// Add throw ArgumentException; this happens before any field is
							// assigned, and the exception is logged and rethrown. A null value
							// throws NullReferenceException at the Split above.
							dictionaryKeyValue.Add(keyValue[0].Trim().ToLower(), keyValue[1].Trim());
						}
					}
					try
					{
						// A missing key throws KeyNotFoundException, which is caught, so that
						// field keeps its previous value. An empty value such as "Benutzername="
						// sets the field to "", not null.
						if (dictionaryKeyValue["url"] != null) _url = dictionaryKeyValue["url"];
					}
					catch (KeyNotFoundException) {}
					try
					{
						if (dictionaryKeyValue["datenbank"] != null) _datenbank = dictionaryKeyValue["datenbank"];
					}
					catch (KeyNotFoundException) {}
					try
					{
						if (dictionaryKeyValue["übertragungsmethode"] != null)
						{
							// Only "get", in any case, selects GET. Any other value, including a
							// misspelling, selects POST.
							if (dictionaryKeyValue["übertragungsmethode"].ToLower() == "get")
							{
								_übertragungsMethode = DatenÜbertragungsMethode.GET;
							}
							else
							{
								_übertragungsMethode = DatenÜbertragungsMethode.POST;
							}
						}
					}
					catch (KeyNotFoundException) {}
					try
					{
						if (dictionaryKeyValue["benutzername"] != null) _benutzername = dictionaryKeyValue["benutzername"];
					}
					catch (KeyNotFoundException) {}
					try
					{
						if (dictionaryKeyValue["passwort"] != null) _passwort = dictionaryKeyValue["passwort"];
					}
					catch (KeyNotFoundException) {}
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
			}
		}

		/// <summary>
		/// Current Database
		/// </summary>
		public string Database
		{
			get
			{
				try
				{
					// Forwards to Datenbank, so ChangeDatabase and the connection string both show
					// up here.
					return Datenbank;
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
				return null;
			}
		}

		/// <summary>
		/// Would be the connection timeout, but it is not supported.
		/// </summary>
		public int ConnectionTimeout
		{
			get
			{
				try
				{
					// Thrown inside the try on purpose, so even this unsupported access is logged
					// before it reaches the caller.
					throw new NotSupportedException();
				}
				catch (Exception exception)
				{
					NcEnvironment.Log.Error(exception, false, "{0}: {1}", MethodBase.GetCurrentMethod().Name, exception.Message); throw;
				}
				return 0;
			}
		}

		#endregion

		#endregion Methods

		#region Support Classes

		/// <summary>
		/// Purpose of HTTP request to server.
		/// </summary>
		public enum InternalCommand
		{
			/// <summary>
			/// Selects the /ConnectionTest root in ParseErrors.
			/// </summary>
			ConnectionTest,
			/// <summary>
			/// Selects the /CommandResult root in ParseErrors.
			/// </summary>
			ExecuteCommand
		}

		/// <summary>
		/// The possible data transfer methods to PHP.
		/// </summary>
		public enum DatenÜbertragungsMethode
		{
			/// <summary>
			/// Must stay first so that POST remains the default transfer method.
			/// </summary>
			POST,
			GET
		}

		#endregion Support Classes
	}
}
