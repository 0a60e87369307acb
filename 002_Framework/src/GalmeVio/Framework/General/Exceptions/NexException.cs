/*
 * Exception type whose constructors can format the message with String.Format, and which can
 * render the whole inner-exception chain together with the innermost stack trace.
 */
using System;
using System.Text;

namespace GalmeVio.Framework.General.Exceptions
{
    public class NexException : Exception
    {
        public NexException(String pMessage)
            : base(pMessage)
        {

        }

        public NexException(String pMessage, Exception pException)
            : base(pMessage, pException)
        { }

        public NexException(String pMessage, params Object[] pArgs)
            : base((String.Format(pMessage, pArgs)))
        { }

        public NexException(Exception pException, String pMessage, params Object[] pArgs)
            : base((String.Format(pMessage, pArgs)), pException)
        { }

        /// <summary>
        /// Messages are joined outermost first, each after a blank line; lLast ends at the
        /// innermost exception.
        /// </summary>
        public String KompletteMessage()
        {
            Exception lE = InnerException;
            Exception lLast = this;
            StringBuilder lBuilder = new StringBuilder(Message);

            while(lE != null)
            {
                lBuilder.AppendFormat("\r\n\r\n{0}", lE.Message);
                lLast = lE;
                lE = lE.InnerException;
            }

            // Only the stack trace of the innermost exception is appended, because lLast holds the
            // last one visited.
            lBuilder.Append("\r\n----Stacktrace----\r\n");
            lBuilder.Append(lLast.StackTrace);

            return lBuilder.ToString();
        }
    }
}
