using System;

namespace GalmeVio.Framework.General.Exceptions
{
    /// <summary>
    /// Wenn der Webcall ausgeführt wird, aber die Url im HEADER einen 404 Code zurück liefert.
    /// </summary>
    public class NexUrlNichtGefunden : NexWebException
    {
        /// <summary>
        /// Keeps the exception from the failed web call as the inner exception; the message is
        /// always the same fixed text.
        /// </summary>
        public NexUrlNichtGefunden(Exception pException)
            : base("Url nicht gefunden!", pException)
        {
            try
            {
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {

            }

        }

        /// <summary>
        /// For callers that have no underlying exception to pass on.
        /// </summary>
        public NexUrlNichtGefunden()
            : base("Url nicht gefunden!")
        {
            try
            {
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {

            }
        }
    }
}
