/*
 * Contracts for email account settings: a collection that exposes its accounts, finds one by
 * address, shows a settings dialog and signals changes, and single accounts holding SMTP login
 * data that create new emails.
 */
namespace GalmeVio.Common.Framework.Konfiguratoren
{
    using System.Collections.Generic;

    public delegate void NdEmailKontenGeandert();

    public interface NiEmailKonten
    {
        event NdEmailKontenGeandert EmailKontenGeandertEvent;

        List<NiEmailKonto> EmailKonten { get; }

        NiEmailKonto FindeEmailKonto(string pEmailAdresse);

        /// <summary>
        /// Zeigt die Einstellungen der Emailkonten an.
        /// </summary>
        void ShowDialog();
    }

    public interface NiEmailKonto
    {
        string SmtpServer { get; set; }

        string BenutzerName { get; set; }

        string Passwort { get; set; }

        string FromName { get; set; }

        Interface.NiEmail NeueEmail();
    }
}
