/*
 * Logging contract with five levels, Debug, Error, Fatal, Info and Warn, each offered in four
 * overloads. The overloads take either a format string with params arguments or a plain object
 * message, each with or without a leading exception. Every level overload also takes the
 * pAutomatisiert flag, while WriteExceptionToLog takes neither a level nor that flag.
 */
using System;

namespace GalmeVio.Framework.Diagnose.Logging
{
    public  interface NiLogger
    {
        #region Methods
        /// <summary>
        /// Debug(false, "done") binds here rather than to the object overload, because string to
        /// string is a better conversion than string to object; Debug(false, 5) can only use the
        /// object overload.
        /// </summary>
        void Debug(bool pAutomatisiert, string pMessage, params object[] pArgs);
        void Debug(Exception pException, bool pAutomatisiert, string pMessage, params object[] pArgs);
        void Debug(bool pAutomatisiert, object pMessage);
        void Debug(Exception pException, bool pAutomatisiert, object pMessage);

        void Error(bool pAutomatisiert, string pMessage, params object[] pArgs);
        void Error(Exception pException, bool pAutomatisiert, string pMessage, params object[] pArgs);
        void Error(bool pAutomatisiert, object pMessage);
        void Error(Exception pException, bool pAutomatisiert, object pMessage);

        void Fatal(bool pAutomatisiert, string pMessage, params object[] pArgs);
        void Fatal(Exception pException, bool pAutomatisiert, string pMessage, params object[] pArgs);
        void Fatal(bool pAutomatisiert, object pMessage);
        void Fatal(Exception pException, bool pAutomatisiert, object pMessage);

        void Info(bool pAutomatisiert, string pMessage, params object[] pArgs);
        void Info(Exception pException, bool pAutomatisiert, string pMessage, params object[] pArgs);
        void Info(bool pAutomatisiert, object pMessage);
        void Info(Exception pException, bool pAutomatisiert, object pMessage);

        void Warn(bool pAutomatisiert, string pMessage, params object[] pArgs);
        void Warn(Exception pException, bool pAutomatisiert, string pMessage, params object[] pArgs);
        void Warn(bool pAutomatisiert, object pMessage);
        void Warn(Exception pException, bool pAutomatisiert, object pMessage); 

        /// <summary>
        /// Schreibt eine Ausnahme mit der Stelle, an der sie aufgetreten ist.
        /// </summary>
        void WriteExceptionToLog(string pStelle, Exception pException);
        #endregion
    }
}
