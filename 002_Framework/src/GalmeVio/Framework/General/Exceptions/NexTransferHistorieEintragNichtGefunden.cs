using System;

namespace GalmeVio.Framework.General.Exceptions
{
    /// <summary>
    /// Derives from NexDBException, so handlers catching database errors also catch this. The
    /// parameterless constructor supplies a fixed default message.
    /// </summary>
    public class NexTransferHistorieEintragNichtGefunden : NexDBException
    {
        /// <summary>
        /// Erstellt eine neue NexTransferHistorieEintragNichtGefunden-Exception mit der angegebenen Meldung
        /// </summary>
        /// <param name="pMessage">Die anzuzeigende Meldung</param>
        public NexTransferHistorieEintragNichtGefunden(string pMessage) : base(pMessage) { }

        /// <summary>
        /// Erstellt eine neue NexTransferHistorieEintragNichtGefunden-Exception mit der Standard-Meldung
        /// </summary>
        public NexTransferHistorieEintragNichtGefunden() : base("Transferhistorie-Eintrag wurde nicht gefunden!") { }
    }
}
