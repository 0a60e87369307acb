using System;

namespace GalmeVio.Framework.General.Exceptions
{
    /// <summary>
    /// Eine CSV-Exception
    /// </summary>
    public class NexCSVException : NexException
    {
        /// <summary>
        /// Erstellt eine neue NexCSVException-Exception mit der angegebenen Meldung und Exception
        /// </summary>
        /// <param name="pMessage">Zeigt die Exception an</param>
        /// <param name="pException">Die übergebene Exception</param>
        public NexCSVException(string pMessage, System.Exception pException) : base(pMessage, pException)
        {
        }

        /// <summary>
        /// Erstellt eine neue NexCSVException-Exception mit der angegebenen Meldung
        /// </summary>
        /// <param name="pMessage">Zeigt die Exception an</param>
        public NexCSVException(string pMessage) : base(pMessage)
        {
        }
    }
}
