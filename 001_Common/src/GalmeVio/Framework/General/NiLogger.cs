/*
 * Log sink that takes messages with their sender object and raises events when an entry is added
 * or the log is cleared.
 */
using System;

namespace GalmeVio.Framework.General
{
    public delegate void NeuerLogeintragDelegate(DateTime time, string message, string senderName);
    public delegate void LogfileGeleertDelegate();

    public interface NiLogger
    {
        void AddMessage(string pNachricht, object pSender);
        void ClearLogfile();

        event NeuerLogeintragDelegate NeuerLogeintragEvent;
        event LogfileGeleertDelegate LogfileGeleertEvent;
    }
}
