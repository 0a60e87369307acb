/*
 * NexException subtype taking a message, optionally with an inner exception, passed unformatted to
 * the base constructors.
 */
using System;

namespace GalmeVio.Framework.General.Exceptions
{
    public class NexXMLException : NexException
    {
        public NexXMLException(String pMessage, Exception pException)
            : base(pMessage, pException)
        { }

        public NexXMLException(String pMessage)
            : base(pMessage)
        {
        }
    }
}
