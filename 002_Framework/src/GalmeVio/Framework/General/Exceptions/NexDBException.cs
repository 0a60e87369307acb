/*
 * Database exceptions derived from NexException, plus a not-found subtype that always carries the
 * same fixed German message and may wrap the exception that caused it.
 */
using System;

namespace GalmeVio.Framework.General.Exceptions
{
    public class NexDBException : NexException
    {
        public NexDBException(string pMessage, Exception pException) : base(pMessage, pException)
        { 
        }

        public NexDBException(string pMessage)
            : base(pMessage)
        {
        }
    }

    /// <summary>
    /// Both constructors pass the same message, so only the inner exception differs.
    /// </summary>
    public class NexDBNichtGefunden : NexDBException
    {
        public NexDBNichtGefunden(Exception pException)
            : base("Datenbank nicht gefunden!", pException)
        {
        }
        public NexDBNichtGefunden()
            : base("Datenbank nicht gefunden!")
        {
        }
    }
}
