using System.Linq;

namespace GalmeVio.Framework.Diagnose.Logging
{
	/// <summary>
	/// Wraps two log4net loggers. In every write method, pAutomatisiert false goes to the main log
	/// and true goes to the automation log.
	/// </summary>
	public class NcLogger : global::GalmeVio.Framework.Diagnose.Logging.NiLogger
	{
		private global::log4net.ILog mLogger;
		private global::log4net.ILog mLoggerAutomatisiert;

		// <summary>
		// Konstruktor.
		// </summary>
		public NcLogger() : base()
		{
			// log4net returns the same logger instance for the same name, so all NcLogger
			// instances write through the same two named loggers.
			this.LoggerErstellen();
		}
		
		private void LoggerErstellen()
		{
			// Puts a console appender on the root logger of the default repository and runs on
			// every construction. The two named loggers get no appenders of their own and reach
			// the root appender through additivity.
			global::log4net.Config.BasicConfigurator.Configure();
			this.mLogger = global::log4net.LogManager.GetLogger("OscWareHauptLog");
			this.mLoggerAutomatisiert = global::log4net.LogManager.GetLogger("OscWareAutomatisierungsLog");
		}
		
		// <summary>
		// Setzt den Level des Loggingsystems.
		// </summary>
		// <param name="loggerName">Name des Loggings, z.B. Logger-Name des log4net-Loggers.</param>
		// <param name="levelName">Name des Log-Levels, z.B. "DEBUG".</param>
		// <remarks>Es wird ein Systemintern konvertierter Wert des Level-Namens genutzt.</remarks>
		public static void SetLevel(string loggerName, string levelName)
		{
			global::log4net.ILog logger = global::log4net.LogManager.GetLogger(loggerName);
			// The cast assumes the default hierarchy repository. Any other repository type throws
			// InvalidCastException here.
			global::log4net.Repository.Hierarchy.Logger hierarchyLogger = (global::log4net.Repository.Hierarchy.Logger)logger.Logger;
			// An unknown level name makes the LevelMap indexer return null, which sets the level
			// to null. The logger then takes its effective level from its parent.
			hierarchyLogger.Level = hierarchyLogger.Hierarchy.LevelMap[levelName];
		}
		
		// <summary>
		// Fügt neuen Appender dem Logger hinzu.
		// </summary>
		// <param name="loggerName">Name des Loggings, z.B. Logger-Name des log4net-Loggers.</param>
		// <param name="appender">log4net-Appender.</param>
		// <remarks>Neue Appender kann man beim Laufen einführen, und eine Änderung quer den ganzen System wird dadurch verursacht.</remarks>
		public static void AddAppender(string loggerName, global::log4net.Appender.IAppender appender)
		{
			// GetLogger creates the logger if the name is new, so the appender is attached even to
			// a logger nobody has used yet.
			global::log4net.ILog logger = global::log4net.LogManager.GetLogger(loggerName);
			global::log4net.Repository.Hierarchy.Logger hierarchyLogger = (global::log4net.Repository.Hierarchy.Logger)logger.Logger;
			// Through additivity the appender also receives events from all descendant loggers of
			// this name.
			hierarchyLogger.AddAppender(appender);
		}
		
		// <summary>
		// Sucht den gegebenen Appender im Log4Net-System.
		// </summary>
		// <param name="appenderName">Name des gesuchten Appenders.</param>
		// <returns>Der gesuchte Appender, falls gefunden; sonst <see langword="null"/>.</returns>
		public static global::log4net.Appender.IAppender FindAppender(string appenderName)
		{
			// Searches only the default repository. If several appenders share the name, the first
			// one wins; with none it returns null.
			return global::log4net.LogManager.GetRepository().GetAppenders().Where(appender => appender.Name == appenderName).FirstOrDefault();
		}
		
		// <summary>
		// Erstellt einen neuen Appender für das Logging.
		// </summary>
		// <param name="name">Logisches Name des Appenders.</param>
		// <param name="fileName">Dateiname für den Appender.</param>
		// <returns>Der erstellter Appender.</returns>
		public static global::log4net.Appender.IAppender CreateFileAppender(string name, string fileName)
		{
			// The returned appender is not attached to any logger, so the caller still has to pass
			// it to AddAppender.
			global::log4net.Appender.RollingFileAppender appender = new global::log4net.Appender.RollingFileAppender();
			appender.Name = name;
			appender.File = fileName;
			// An existing file of this name is overwritten when the appender is activated.
			appender.AppendToFile = false;
			// Debug events are dropped by this appender even when the logger level lets them
			// through.
			appender.Threshold = global::log4net.Core.Level.Info;
			// Size is in bytes. With 10 backups the logs hold at most about 11 files of roughly
			// 5000 bytes each, about 55 kB.
			appender.MaxFileSize = 5000L;
			appender.MaxSizeRollBackups = 10;
			global::log4net.Layout.XmlLayoutSchemaLog4j layout = new global::log4net.Layout.XmlLayoutSchemaLog4j();
			// False means the XML layout writes the exception itself, so the appender does not
			// append a second plain-text copy.
			layout.IgnoresException = false;
			// The layout is activated before it is assigned. The appender is activated last,
			// because activation opens the file using File and Layout.
			layout.ActivateOptions();
			appender.Layout = layout;
			appender.ActivateOptions();
			return appender;
		}
		
		// <summary>
		// Schreibt einen Debug-Meldung.
		// </summary>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		public void Debug(bool pAutomatisiert, object pMessage)
		{
			// All overloads below follow this split: false writes to the main log, true to the
			// automation log.
			if (!pAutomatisiert)
			{
				this.mLogger.Debug(pMessage);
			}
			else
			{
				this.mLoggerAutomatisiert.Debug(pMessage);
			}
		}
		
		// <summary>
		// Schreibt einen Debug-Meldung.
		// </summary>
		// <param name="pException">Ausnahme.</param>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		public void Debug(global::System.Exception pException, bool pAutomatisiert, object pMessage)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Debug(pMessage, pException);
			}
			else
			{
				this.mLoggerAutomatisiert.Debug(pMessage, pException);
			}
		}
		
		// <summary>
		// Schreibt einen Debug-Meldung.
		// </summary>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		// <param name="pArgs">Argumente.</param>
		public void Debug(bool pAutomatisiert, string pMessage, params object[] pArgs)
		{
			if (!pAutomatisiert)
			{
				// log4net formats the arguments only when Debug is enabled, and it reports a bad
				// pattern inside the log output instead of throwing.
				this.mLogger.DebugFormat(pMessage, pArgs);
			}
			else
			{
				this.mLoggerAutomatisiert.DebugFormat(pMessage, pArgs);
			}
		}
		
		// <summary>
		// Schreibt einen Debug-Meldung.
		// </summary>
		// <param name="pException">Ausnahme.</param>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		// <param name="pArgs">Argumente.</param>
		public void Debug(global::System.Exception pException, bool pAutomatisiert, string pMessage, params object[] pArgs)
		{
			if (!pAutomatisiert)
			{
				// string.Format runs before the level check even when Debug is disabled. A bad
				// pattern or a null pMessage throws to the caller.
				this.mLogger.Debug(string.Format(pMessage, pArgs), pException);
			}
			else
			{
				this.mLoggerAutomatisiert.Debug(string.Format(pMessage, pArgs), pException);
			}
		}
		
		// <summary>
		// Schreibt einen Informations-Meldung.
		// </summary>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		public void Info(bool pAutomatisiert, object pMessage)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Info(pMessage);
			}
			else
			{
				this.mLoggerAutomatisiert.Info(pMessage);
			}
		}
		
		// <summary>
		// Schreibt einen Informations-Meldung.
		// </summary>
		// <param name="pException">Ausnahme.</param>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		public void Info(global::System.Exception pException, bool pAutomatisiert, object pMessage)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Info(pMessage, pException);
			}
			else
			{
				this.mLoggerAutomatisiert.Info(pMessage, pException);
			}
		}
		
		// <summary>
		// Schreibt einen Informations-Meldung.
		// </summary>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		// <param name="pArgs">Argumente.</param>
		public void Info(bool pAutomatisiert, string pMessage, params object[] pArgs)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.InfoFormat(pMessage, pArgs);
			}
			else
			{
				this.mLoggerAutomatisiert.InfoFormat(pMessage, pArgs);
			}
		}
		
		// <summary>
		// Schreibt einen Informations-Meldung.
		// </summary>
		// <param name="pException">Ausnahme.</param>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		// <param name="pArgs">Argumente.</param>
		public void Info(global::System.Exception pException, bool pAutomatisiert, string pMessage, params object[] pArgs)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Info(string.Format(pMessage, pArgs), pException);
			}
			else
			{
				this.mLoggerAutomatisiert.Info(string.Format(pMessage, pArgs), pException);
			}
		}
		
		// <summary>
		// Schreibt einen Warn-Meldung.
		// </summary>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		public void Warn(bool pAutomatisiert, object pMessage)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Warn(pMessage);
			}
			else
			{
				this.mLoggerAutomatisiert.Warn(pMessage);
			}
		}
		
		// <summary>
		// Schreibt einen Warn-Meldung.
		// </summary>
		// <param name="pException">Ausnahme.</param>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		public void Warn(global::System.Exception pException, bool pAutomatisiert, object pMessage)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Warn(pMessage, pException);
			}
			else
			{
				this.mLoggerAutomatisiert.Warn(pMessage, pException);
			}
		}
		
		// <summary>
		// Schreibt einen Warn-Meldung.
		// </summary>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		// <param name="pArgs">Argumente.</param>
		public void Warn(bool pAutomatisiert, string pMessage, params object[] pArgs)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.WarnFormat(pMessage, pArgs);
			}
			else
			{
				this.mLoggerAutomatisiert.WarnFormat(pMessage, pArgs);
			}
		}
		
		// <summary>
		// Schreibt einen Warn-Meldung.
		// </summary>
		// <param name="pException">Ausnahme.</param>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		// <param name="pArgs">Argumente.</param>
		public void Warn(global::System.Exception pException, bool pAutomatisiert, string pMessage, params object[] pArgs)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Warn(string.Format(pMessage, pArgs), pException);
			}
			else
			{
				this.mLoggerAutomatisiert.Warn(string.Format(pMessage, pArgs), pException);
			}
		}
		
		// <summary>
		// Schreibt einen Fehler-Meldung.
		// </summary>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		public void Error(bool pAutomatisiert, object pMessage)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Error(pMessage);
			}
			else
			{
				this.mLoggerAutomatisiert.Error(pMessage);
			}
		}
		
		// <summary>
		// Schreibt einen Fehler-Meldung.
		// </summary>
		// <param name="pException">Ausnahme.</param>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		public void Error(global::System.Exception pException, bool pAutomatisiert, object pMessage)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Error(pMessage, pException);
			}
			else
			{
				this.mLoggerAutomatisiert.Error(pMessage, pException);
			}
		}
		
		// <summary>
		// Schreibt einen Fehler-Meldung.
		// </summary>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		// <param name="pArgs">Argumente.</param>
		public void Error(bool pAutomatisiert, string pMessage, params object[] pArgs)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.ErrorFormat(pMessage, pArgs);
			}
			else
			{
				this.mLoggerAutomatisiert.ErrorFormat(pMessage, pArgs);
			}
		}
		
		// <summary>
		// Schreibt einen Fehler-Meldung.
		// </summary>
		// <param name="pException">Ausnahme.</param>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		// <param name="pArgs">Argumente.</param>
		public void Error(global::System.Exception pException, bool pAutomatisiert, string pMessage, params object[] pArgs)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Error(string.Format(pMessage, pArgs), pException);
			}
			else
			{
				this.mLoggerAutomatisiert.Error(string.Format(pMessage, pArgs), pException);
			}
		}
		
		// <summary>
		// Schreibt einen Fatal-Meldung.
		// </summary>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		public void Fatal(bool pAutomatisiert, object pMessage)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Fatal(pMessage);
			}
			else
			{
				this.mLoggerAutomatisiert.Fatal(pMessage);
			}
		}
		
		// <summary>
		// Schreibt einen Fatal-Meldung.
		// </summary>
		// <param name="pException">Ausnahme.</param>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		public void Fatal(global::System.Exception pException, bool pAutomatisiert, object pMessage)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Fatal(pMessage, pException);
			}
			else
			{
				this.mLoggerAutomatisiert.Fatal(pMessage, pException);
			}
		}
		
		// <summary>
		// Schreibt einen Fatal-Meldung.
		// </summary>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		// <param name="pArgs">Argumente.</param>
		public void Fatal(bool pAutomatisiert, string pMessage, params object[] pArgs)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.FatalFormat(pMessage, pArgs);
			}
			else
			{
				this.mLoggerAutomatisiert.FatalFormat(pMessage, pArgs);
			}
		}
		
		// <summary>
		// Schreibt einen Fatal-Meldung.
		// </summary>
		// <param name="pException">Ausnahme.</param>
		// <param name="pAutomatisiert">Ist interne Nachricht?</param>
		// <param name="pMessage">Textnachricht.</param>
		// <param name="pArgs">Argumente.</param>
		public void Fatal(global::System.Exception pException, bool pAutomatisiert, string pMessage, params object[] pArgs)
		{
			if (!pAutomatisiert)
			{
				this.mLogger.Fatal(string.Format(pMessage, pArgs), pException);
			}
			else
			{
				this.mLoggerAutomatisiert.Fatal(string.Format(pMessage, pArgs), pException);
			}
		}
	
		// <summary>
		// Schreibt eine Ausnahme mit der Stelle, an der sie aufgetreten ist.
		// </summary>
		// <param name="pStelle">Stelle (Klasse/Eigenschaft), an der die Ausnahme auftrat.</param>
		// <param name="pException">Ausnahme.</param>
		public void WriteExceptionToLog(string pStelle, global::System.Exception pException)
		{
			// A string argument binds to the overload taking a string plus params arguments, so
			// pStelle goes through string.Format with no arguments and must not contain unescaped
			// braces. It always goes to the main log.
			this.Error(pException, false, pStelle);
		}
	}
}
