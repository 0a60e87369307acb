/*
 * Signals a failed XML schema validation by deriving from NexXMLException, built from a caught
 * exception, a custom message, or the default message.
 */
using System;

namespace GalmeVio.Framework.General.Exceptions
{
    /// <summary>
    /// Eine Ausnahmebehandlung, wenn die Schemavalidierung eines XML-Dokumentes fehlschlägt.
    /// </summary>
    public class NexXMLSchemaValidierungFehlgeschlagen : NexXMLException
    {
        /// <summary>
        /// Keeps the caught exception as inner exception under the fixed default text.
        /// </summary>
        public NexXMLSchemaValidierungFehlgeschlagen(Exception pException) :
            base("Ungültiges XML Dokument!", pException)
        {
        }

        public NexXMLSchemaValidierungFehlgeschlagen(String pMeldung) : base(pMeldung)
        {
        }

        /// <summary>
        /// Uses the same text as the wrapping constructor, but with no inner exception.
        /// </summary>
        public NexXMLSchemaValidierungFehlgeschlagen() : base("Ungültiges XML Dokument!")
        {
        }
    }
}
