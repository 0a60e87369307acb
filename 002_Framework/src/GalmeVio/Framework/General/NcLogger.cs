using System;
using System.IO;
using GalmeVio.Framework.General;


namespace GalmeVio.Framework.General
{
    /// <summary>
    /// Implementiert einen Logger, der Nachrichten in ein Textlogfile schreibt.
    /// Der Logger triggert ebenfalls das NeuerLogeintrag Event, welches von Abonnenten
    /// für Anzeige-Zwecke genutzt werden kann.
    /// </summary>
    [Serializable()]
    public class NcLogger :
                     NiLogger
    {
        #region Felder

		private string mDateiPfad;

        /// <summary>
        /// Das NeuerLogeintrag-Event wird ausgelöst, wenn AddMessage aufgerufen wird.
        /// </summary>
        public event NeuerLogeintragDelegate NeuerLogeintragEvent;
        /// <summary>
        /// Das LogfileGeleert-Event wird ausgelöst, wenn ClearLogfile aufgerufen wird.
        /// </summary>
        public event LogfileGeleertDelegate LogfileGeleertEvent;

        #endregion Felder



        #region  Constructors  

		public NcLogger(string pDateiPfad)
        {
            mDateiPfad = string.Empty;

            try
            {
                mDateiPfad = pDateiPfad;

                // The constructor rotates the log. An existing log becomes "<pfad>.backup" and the
                // previous backup is deleted, so only one earlier run is kept.
                this.ClearLogfile();
            }
            catch (Exception ex)
            {
                throw;
            }
		}


        #endregion  Constructors



        #region Methoden  

        private delegate void ThreadsichereNachrichtHinzufuegenDelegate(string nachricht,string senderName,DateTime sendeZeit);
        public void AddMessage(string pNachricht, object pSender)
		{
            try
            {
                // Any failure while writing or inside a subscriber is swallowed here, so logging
                // never throws to the caller. The outer catch only rethrows.
                try
                {
                    DateTime sendeZeit = DateTime.Now;
                    // A null sender throws here. The inner catch swallows that, so nothing is
                    // written and no event is raised.
                    string senderName = pSender.GetType().FullName;

                    // With an empty path nothing goes to disk, but subscribers still get the
                    // event.
                    if (!string.IsNullOrEmpty(mDateiPfad))
                    {
                        string formatiert = sendeZeit.ToString("dd.MM.yyyy hh:mm:ss:fff");
                        // A line reads as time, sender type and message, joined by tab-colon-tab:
                        // "<zeit>\t:\tNamespace.Klasse\t:\tNachricht".
                        formatiert = formatiert + "\t:\t" + senderName;
                        formatiert = formatiert + "\t:\t" + pNachricht;

                        // The file is opened in append mode and created if it does not exist yet.
                        StreamWriter schreiber = new StreamWriter(mDateiPfad, true);
                        schreiber.WriteLine(formatiert);
                        schreiber.Close();
                    }

                    // Event triggern
                    if (NeuerLogeintragEvent != null)
                    {
                        NeuerLogeintragEvent(sendeZeit, pNachricht, senderName);
                    }
                }
                catch (Exception ex)
                {
                    // Das Event soll keine Exception auslösen.
                }
            }
            catch (Exception ex)
            {
                throw;
            }
		}

        /// <summary>
        /// Schreibt eine Ausnahme mit der Stelle, an der sie aufgetreten ist.
        /// </summary>
        /// <param name="pStelle">Stelle (Klasse/Eigenschaft), an der die Ausnahme auftrat</param>
        /// <param name="pException">Ausnahme</param>
        public void WriteExceptionToLog(string pStelle, Exception pException)
        {
            // The text comes from Exception.ToString, so the type, message and stack trace are
            // written. The logger itself appears as the sender.
            AddMessage(string.Format("{0}: {1}", pStelle, pException), this);
        }

		public void ClearLogfile()
		{
            try
            {
                try
                {
                    if (!string.IsNullOrEmpty(mDateiPfad))
                    {
                        if (File.Exists(mDateiPfad + ".backup"))
                        {
                            // The old backup must be deleted first, because File.Move throws if
                            // the target file already exists.
                            File.Delete(mDateiPfad + ".backup");
                        }
                        if (File.Exists(mDateiPfad))
                        {
                            File.Move(mDateiPfad, mDateiPfad + ".backup");
                        }
                    }

                    // Event triggern
                    if (LogfileGeleertEvent != null)
                    {
                        // The event is raised even when no path is set and nothing was moved.
                        LogfileGeleertEvent();
                    }
                }
                catch (Exception ex)
                {
                    // Das Event soll keine Exception auslösen.
                }
            }
            catch (Exception ex)
            {
                throw;
            }

		}

        #endregion Methoden
    }


}
