/*
 * Exceptions for PHP data provider failures, each carrying the given description as its message so
 * callers can catch each failure by type. NcExecuteException derives from NexException, the rest
 * from System.Exception. All except UrlNotFoundException set Source to "DataProvider.php".
 */
using System;
using GalmeVio.Framework.General.Exceptions;

using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Interface.PHPDataProvider
{
    public class NcExecuteException : NexException
    {
        /// <summary>
        /// The trace aspect wraps only this constructor body, so it logs errors raised while the
        /// exception is being built, not the later throw of the finished exception.
        /// </summary>
        [NcErrorTrace]
        public NcExecuteException(string description)
            : base(description)
        {
            Source = "DataProvider.php";
        }
    }

    public class DatabaseMissedException : Exception
    {
        [NcErrorTrace]
        public DatabaseMissedException(string description)
            : base(description)
        {
            Source = "DataProvider.php"; 
        }
    }

    public class ConnectionException : Exception
    {
        [NcErrorTrace]
        public ConnectionException(string description)
            : base(description)
        {
            Source = "DataProvider.php";
        }
    }

    public class DatabaseConnectionException : Exception
    {
        [NcErrorTrace]
        public DatabaseConnectionException(string description)
            : base(description)
        {
            Source = "DataProvider.php";
        }
    }

    public class PhpTestException : Exception
    {
        [NcErrorTrace]
        public PhpTestException(string description)
            : base(description)
        {
            Source = "DataProvider.php";
        }
    }

    /// <summary>
    /// Source is left at its default here, unlike the other exceptions in this file.
    /// </summary>
    public class UrlNotFoundException : Exception
    {
        [NcErrorTrace]
        public UrlNotFoundException(string description)
            : base(description)
        {

        }
    }
}
