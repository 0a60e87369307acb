/*
 * Holds the settings of one SMTP account: server, port, user name, password and sender name. Each
 * call to NeueEmail builds a fresh SmtpClient from the current settings, then passes this account
 * to a new NcEmail. Building the client requires a server and a user name. If either check or any
 * other step fails, the error is written to NcEnvironment.ErrorLog and rethrown. The catch blocks
 * around the property accessors rethrow unchanged, so exceptions pass through as if no handler
 * were there.
 */
using System;
using System.Net.Sockets;
using Microsoft.Win32;
using GalmeVio.Common.Interface;
using GalmeVio.Framework.General.Exceptions;
using System.Net;
using System.Net.Mail;

namespace GalmeVio.Framework.General
{
    public class NcEmailKonto : Common.Framework.Konfiguratoren.NiEmailKonto
    {
        private string mSmtpServer;
        private int mPort;
        private string mBenutzerName;
        private string mPasswort;
        private string mFromName;
        /// <summary>
        /// Stays null until the first NeueEmail call or the internal setter. It is replaced on
        /// every NeueEmail call.
        /// </summary>
        private SmtpClient mSmtpClient;

        public string SmtpServer
        {
            get
            {
                try
                {
                    return mSmtpServer;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    mSmtpServer = value;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public int Port
        {
            get
            {
                try
                {
                    return mPort;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    mPort = value;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public string BenutzerName
        {
            get
            {
                try
                {
                    return mBenutzerName;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    mBenutzerName = value;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public string Passwort
        {
            get
            {
                try
                {
                    return mPasswort;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    mPasswort = value;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        public string FromName
        {
            get
            {
                try
                {
                    return mFromName;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    mFromName = value;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can read or swap the client that the account has
        /// built.
        /// </summary>
        internal SmtpClient SmtpClient
        {
            get
            {
                try
                {
                    return mSmtpClient;
                }
                catch (Exception)
                {
                    throw;
                }
            }
            set
            {
                try
                {
                    mSmtpClient = value;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The client is built before the NcEmail is created, so the new email sees a client made
        /// from the settings as they are at this moment. If validation fails, no email is created.
        /// </summary>
        public NiEmail NeueEmail()
        {
            try
            {
                CreateSmtpClient();
                NiEmail email = new NcEmail(this);
                return email;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void CreateSmtpClient()
        {
            try
            {
                try
                {
                    String meldung = String.Empty;
                    // The new client is assigned before validation, so a failed call still
                    // replaces any earlier client with an unconfigured one.
                    mSmtpClient = new SmtpClient();

                    // Null and empty are treated alike. The constructor sets an empty server, so
                    // this throws until SmtpServer is set.
                    if (String.IsNullOrEmpty(mSmtpServer))
                    {
                        meldung = "Smtp-Server wurde nicht gesetzt!";
                        throw new NexException(meldung);
                    }

                    if (String.IsNullOrEmpty(mBenutzerName))
                    {
                        meldung = "Benutzer-Name wurde nicht gesetzt!";
                        throw new NexException(meldung);
                    }

                    //Daten zuweisen
                    mSmtpClient.Host = mSmtpServer;
                    // The port is not range-checked. It is 25 unless Port was changed.
                    mSmtpClient.Port = mPort;

                    NetworkCredential Credential = new NetworkCredential();
                    Credential.UserName = mBenutzerName;
                    // The password is not validated, so an empty password is passed on as is.
                    Credential.Password = mPasswort;
                    // This must come before Credentials is assigned. Setting UseDefaultCredentials
                    // on SmtpClient replaces the Credentials value, so doing it afterwards would
                    // discard the credential.
                    mSmtpClient.UseDefaultCredentials = false;
                    mSmtpClient.Credentials = Credential;
                }
                catch (Exception ex)
                {
                    // For example, a missing server is logged as "Email: Fehler beim Erstellen des
                    // Smtp-Konto: Smtp-Server wurde nicht gesetzt!". The bare throw keeps the
                    // original exception and its stack trace.
                    String meldung = String.Format("{0}: {1}", "Email: Fehler beim Erstellen des Smtp-Konto", ex.Message);
                    NcEnvironment.ErrorLog.AddMessage(meldung, this);
                    throw;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        public override String ToString()
        {
            try
            {
                // Returns the sender name as the display text. This is empty for a new account, or
                // null if FromName was set to null.
                return FromName;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Empty strings rather than null make the checks in CreateSmtpClient fail with clear
        /// messages until the values are set. Port 25 is the standard SMTP port.
        /// </summary>
        public NcEmailKonto()
        {
            mSmtpServer = String.Empty;
            mPort = 25;
            mBenutzerName = String.Empty;
            mPasswort = String.Empty;
            mFromName = String.Empty;
        }
    }
}
