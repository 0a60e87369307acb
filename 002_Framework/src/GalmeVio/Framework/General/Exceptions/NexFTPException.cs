/*
 * Defines the exception type for failures in calls over the FTP interface, derived from
 * NexException; both constructors just hand their arguments to the base constructor.
 */
using System;

namespace GalmeVio.Framework.General.Exceptions
{
    /// <summary>
    /// Handling von Ausnahmen bei Aufrufen über die FTP-Schnittstelle
    /// </summary>
    public class NexFTPException : NexException 
    {
        /// <summary>
        /// Passes the causing exception to the base constructor together with the message.
        /// </summary>
        public NexFTPException(string pMessage, Exception pException) : base(pMessage, pException)
        {
            try
            {
                
            }
            catch (Exception ex)
            {

                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Used for FTP failures without an underlying exception.
        /// </summary>
        public NexFTPException(string pMessage) : base(pMessage)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                
                throw;
            }
        }


    }
}
