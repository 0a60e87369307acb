// Stand-in für BytesRoad.Net.Ftp (FtpErrorException, FtpResponse), das keine Registry anbietet.
// Trägt die Fehlerantwort (4xx/5xx) weiter, die System.Net.FtpWebRequest vom Server erhalten hat.
using System;

namespace BytesRoad.Net.Ftp
{
    /// <summary>
    /// Eine Antwort des FTP-Servers.
    /// </summary>
    public class FtpResponse
    {
        /// <summary>
        /// Legt eine Antwort aus dem Text an, den der Server gesendet hat.
        /// </summary>
        /// <param name="pRohText">Die Antwortzeile(n) des Servers, z. B. "530 Login incorrect.".</param>
        public FtpResponse(string pRohText)
        {
            RawString = (pRohText ?? string.Empty).Trim();
        }

        /// <summary>
        /// Die Antwort so, wie der Server sie gesendet hat (ohne abschließenden Zeilenumbruch).
        /// </summary>
        public string RawString { get; private set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            return RawString;
        }
    }

    /// <summary>
    /// Der FTP-Server hat einen Befehl mit einer Fehlerantwort (4xx/5xx) abgelehnt.
    /// </summary>
    public class FtpErrorException : Exception
    {
        /// <summary>
        /// Legt die Ausnahme an.
        /// </summary>
        /// <param name="pNachricht">Was misslungen ist.</param>
        /// <param name="pAntwort">Die Fehlerantwort des Servers.</param>
        /// <param name="pInnereAusnahme">Die auslösende Ausnahme (meist eine <see cref="System.Net.WebException"/>).</param>
        public FtpErrorException(string pNachricht, FtpResponse pAntwort, Exception pInnereAusnahme)
            : base(pNachricht, pInnereAusnahme)
        {
            Response = pAntwort;
        }

        /// <summary>
        /// Die Fehlerantwort des Servers.
        /// </summary>
        public FtpResponse Response { get; private set; }
    }
}
