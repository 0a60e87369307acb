/*
 * Keeps an in-memory list of e-mail accounts matched to the application settings. Each account is
 * stored as three string settings keyed by its FromName, and a list setting holds all FromNames.
 * The constructor rebuilds the list from those settings. Each handler changes the list and
 * per-account settings through EmailKontoLoeschen or EmailKontoAnlegen, rewrites the name list and
 * raises EmailKontenGeandertEvent.
 */
using System;
using System.Collections.Generic;
using GalmeVio.Common.Framework.Konfiguratoren;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.Konfiguratoren.EmailKonfigurator
{
    class NcEmailKonfiguratorModel
    {
        #region Properties

        /// <summary>
        /// Accounts held in memory; their order here is the order written to the EmailKonten name
        /// list on each save.
        /// </summary>
        List<NiEmailKonto> mEmailKonten;

        internal List<NiEmailKonto> EmailKonten
        {
            get { return mEmailKonten; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised without arguments after a change, so subscribers must read EmailKonten again to
        /// see the new state.
        /// </summary>
        internal delegate void NdEmailKontenGeandert();
        internal event NdEmailKontenGeandert EmailKontenGeandertEvent;

        #endregion

        #region Constructor

        public NcEmailKonfiguratorModel()
        {
            mEmailKonten = new List<NiEmailKonto>();

            // Loads saved accounts at construction; if no name list is saved, the list stays
            // empty.
            EmailKontenListeAusAppSeetingsLaden();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Event Handler, um eine Emailkonto zu löschen
        /// </summary>
        internal void EmailKontoLoeschenEventHandler(NcEmailKonto pEmailKonto)
        {
            EmailKontoLoeschen(pEmailKonto);
            // The name list is rewritten from the in-memory list after the removal, so it no
            // longer contains the deleted FromName.
            EmailKontenListeInAppSeetingsSpeichern();

            if (EmailKontenGeandertEvent != null)
            {
                EmailKontenGeandertEvent();
            }
        }

        /// <summary>
        /// Event Handler, um Emailkonfiguration zu ändern
        /// </summary>
        internal void EmailKontoAendernEventHandler(NcEmailKonto pEmailKonto)
        {
            // Deletion must come first: the changed account keeps its FromName, so
            // EmailKontoAnlegen would throw the duplicate exception while the old entry is still
            // listed. Editing the password of "a" removes "a" and its three settings, then stores
            // the new three values and appends "a" at the end.
            EmailKontoLoeschen(pEmailKonto);
            EmailKontoAnlegen(pEmailKonto);
            EmailKontenListeInAppSeetingsSpeichern();

            if (EmailKontenGeandertEvent != null)
            {
                EmailKontenGeandertEvent();
            }
        }

        /// <summary>
        /// Event Handler, um eine neue Emailkonto anzulegen
        /// </summary>
        internal void NeuesEmailKontoAnlegenEventHandler(NcEmailKonto pEmailKonto)
        {
            EmailKontoAnlegen(pEmailKonto);
            EmailKontenListeInAppSeetingsSpeichern();

            if (EmailKontenGeandertEvent != null)
            {
                EmailKontenGeandertEvent();
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Sucht nach einem Emailkonto mit der angegebenen Emailadresse. Wird keines gefunden,
        /// so wird eine Exception geworfen.
        /// </summary>
        internal NiEmailKonto FindeEmailKonto(string pEmailAdresse)
        {
            foreach (NcEmailKonto emailKonto in mEmailKonten)
            {
                if (emailKonto.FromName == pEmailAdresse)
                {
                    return emailKonto;
                }
            }

            throw new NexException(string.Format("Emailkonto {0} nicht gefunden!", pEmailAdresse));
        }

        /// <summary>
        /// Löscht eine Emailkonto aus der Liste und aus den AppSettings.
        /// </summary>
        internal void EmailKontoLoeschen(NcEmailKonto pEmailKonto)
        {
            // Stays null if no listed account has the same FromName; List.Remove(null) then
            // returns false and the list is unchanged.
            NcEmailKonto loeschKonto = null;

            // Settings are removed before the in-memory entry, using the FromName of the passed
            // object.
            EmailKontoAusAppSeetingsLoeschen(pEmailKonto);

            foreach (NcEmailKonto emailKonto in mEmailKonten)
            {
                if (emailKonto.FromName == pEmailKonto.FromName)
                {
                    loeschKonto = emailKonto;
                    break;
                }
            }

            mEmailKonten.Remove(loeschKonto);
        }

        /// <summary>
        /// Fügt ein neues Emailkonto hinzu. Falls das Emailkonto schon vorhanden ist,
        /// wird eine Exception geworfen.
        /// </summary>
        internal void EmailKontoAnlegen(NcEmailKonto pEmailKonto)
        {
            // A duplicate FromName throws before anything is written, so neither the settings nor
            // the list change.
            foreach (NcEmailKonto emailKonto in mEmailKonten)
            {
                if (emailKonto.FromName == pEmailKonto.FromName)
                {
                    throw new NexException(string.Format("Es ist bereits ein Emailkonto mit der Emailadresse {0} vorhanden!",
                        pEmailKonto.FromName));
                }
            }

            EmailKontoInAppSeetingsSpeichern(pEmailKonto);
            mEmailKonten.Add(pEmailKonto);
        }

        #region AppSetting

        /// <summary>
        /// Speichert ein Emailkonto in den AppSettings
        /// </summary>
        private void EmailKontoInAppSeetingsSpeichern(NcEmailKonto pEmailKonto)
        {
            // Each value is stored under its setting name with FromName as sub-key, which is how
            // EmailKontoAusAppSeetingsLaden and EmailKontoAusAppSeetingsLoeschen find it again.
            NcEnvironment.AppSettings.SpeichereStringEinstellung(this, "SMTPServer", pEmailKonto.FromName, pEmailKonto.SmtpServer);
            NcEnvironment.AppSettings.SpeichereStringEinstellung(this, "Benutzername", pEmailKonto.FromName, pEmailKonto.BenutzerName);
            NcEnvironment.AppSettings.SpeichereStringEinstellung(this, "Passwort", pEmailKonto.FromName, pEmailKonto.Passwort);
        }

        /// <summary>
        /// Speichert die Liste der Strings der Emailkonten in den AppSettings
        /// </summary>
        private void EmailKontenListeInAppSeetingsSpeichern()
        {
            // Only FromNames go into this list; the account details are in the per-name settings
            // written by EmailKontoInAppSeetingsSpeichern.
            List<string> liste = new List<string>();

            foreach (NcEmailKonto emailKontoIntern in mEmailKonten)
                liste.Add(emailKontoIntern.FromName);

            NcEnvironment.AppSettings.SpeichereListEinstellung(this, "EmailKonten", liste);
        }

        /// <summary>
        /// Lädt die Liste der Emailkonten aus den AppSettings
        /// </summary>
        private void EmailKontenListeAusAppSeetingsLaden()
        {
            try
            {
                // If NexAppSettingNichtGefunden is raised here or while loading one account, it is
                // caught below; accounts already added stay in the list and the rest are skipped.
                List<string> liste = NcEnvironment.AppSettings.LadeListEinstellung(this, "EmailKonten");

                foreach (string emailKontoIntern in liste)
                    EmailKontoAusAppSeetingsLaden(emailKontoIntern);

                if (EmailKontenGeandertEvent != null)
                {
                    EmailKontenGeandertEvent();
                }
            }
            catch (NexAppSettingNichtGefunden)
            { }
        }

        /// <summary>
        /// Lädt ein Emailkonto aus den Einstellungen
        /// </summary>
        private void EmailKontoAusAppSeetingsLaden(string pEmailKonto)
        {
            // Rebuilds an account from the three per-name settings; FromName comes from the name
            // list entry itself.
            NcEmailKonto emailKonto = new NcEmailKonto();

            emailKonto.SmtpServer = NcEnvironment.AppSettings.LadeStringEinstellung(this, "SMTPServer", pEmailKonto);
            emailKonto.BenutzerName = NcEnvironment.AppSettings.LadeStringEinstellung(this, "Benutzername", pEmailKonto);
            emailKonto.Passwort = NcEnvironment.AppSettings.LadeStringEinstellung(this, "Passwort", pEmailKonto);
            emailKonto.FromName = pEmailKonto;

            mEmailKonten.Add(emailKonto);
        }

        /// <summary>
        /// Löscht ein Emailkonto aus den Einstellungen
        /// </summary>
        private void EmailKontoAusAppSeetingsLoeschen(NcEmailKonto pEmailKonto)
        {
            // Each removal has its own try, so a missing or failing setting does not stop the
            // other two from being deleted; all errors are discarded.
            try
            {
                NcEnvironment.AppSettings.LoscheEinstellung(this, "SMTPServer", pEmailKonto.FromName);
            }
            catch
            { }

            try
            {
                NcEnvironment.AppSettings.LoscheEinstellung(this, "Benutzername", pEmailKonto.FromName);
            }
            catch
            { }

            try
            {
                NcEnvironment.AppSettings.LoscheEinstellung(this, "Passwort", pEmailKonto.FromName);
            }
            catch
            { }
        }

        #endregion

        #endregion
    }
}
