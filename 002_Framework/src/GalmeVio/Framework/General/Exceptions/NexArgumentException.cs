using System;

namespace GalmeVio.Framework.General.Exceptions
{
    /// <summary>
    /// Exceptionklasse, welche verwendet wird, wenn die Methode ein ungültiges Argument erhält.
    /// </summary>
    public class NexArgumentException : NexException
    {
        /// <summary>
        /// Passes the message and the causing exception on to NexException; use this overload when
        /// wrapping a caught error.
        /// </summary>
        public NexArgumentException(string pMessage, Exception pException): base(pMessage, pException)
        {
        }

        /// <summary>
        /// Konstruktor mit der Angabe der Fehlermeldung
        /// </summary>
        /// <param name="pMessage"></param>
        public NexArgumentException(string pMessage) : base(pMessage)
        {
        }
    }
}
