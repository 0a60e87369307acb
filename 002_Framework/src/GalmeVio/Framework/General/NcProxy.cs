/*
 * Holds HTTP proxy settings (address, port, user name, password and a use flag), fills them from
 * the application settings when constructed, writes them back on request and turns them into a
 * System.Net.WebProxy. EinstellungenLaden and EinstellungenSpeichern use the same five keys, so
 * saved values are what the next load reads. GetHTTPWebProxy reads only the current property
 * values, so it reflects any change made through the properties since loading, whether or not it
 * was saved.
 */
using System;
using System.Net;

namespace GalmeVio.Framework.General
{
	public class NcProxy : NiProxy
	{
		#region Private Member

		private string mHTTPAdresse;
		private int mHTTPPort;
		private string mHTTPBenutzername;
		private string mHTTPPasswort;

        /// <summary>
        /// GetHTTPWebProxy does not read this flag; it decides by the port alone.
        /// </summary>
        private bool mHTTPProxyVerwenden;
                

		#endregion

		#region Public Properties

        public string HTTPAdresse
        {
            get { try { return this.mHTTPAdresse; } catch (Exception ex) { throw; } }
            set { try { this.mHTTPAdresse = value; } catch (Exception ex) { throw; } }
        }

        public int HTTPPort
        {
            get { try { return this.mHTTPPort; } catch (Exception ex) { throw; } }
            set { try {this.mHTTPPort = value;} catch (Exception ex){ throw; } }
        }

        public string HTTPBenutzername
        {
            get { try { return this.mHTTPBenutzername; } catch (Exception ex) { throw; } }
            set { try { this.mHTTPBenutzername = value; } catch(Exception ex) { throw; } }
        }

        public string HTTPPasswort
        {
            get { try { return this.mHTTPPasswort; } catch(Exception ex) { throw; } }
            set { try { this.mHTTPPasswort = value; } catch(Exception ex) { throw; } }
        }

        public bool HTTPProxyVerwenden
        {
            get { try { return this.mHTTPProxyVerwenden; } catch (Exception ex) { throw; } }
            set { try { this.mHTTPProxyVerwenden = value; } catch (Exception ex) { throw; } }
        }

		#endregion

		#region Constructor

		public NcProxy()
		{
			try
			{
				// Loading here means a new instance starts from the stored configuration; a
				// missing key is absorbed inside EinstellungenLaden, while other failures leave
				// the constructor.
				this.EinstellungenLaden();
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		#endregion

		#region Public Methods

		public WebProxy GetHTTPWebProxy()
		{
			// wenn kein Port übergeben wurde (ist normal 0, also nicht zulässig), dann ist kein Wert gesetzt
			if (this.HTTPPort <= 0) return null;

			// Proxy initialisieren
			WebProxy Ergebnis = new WebProxy();
			Ergebnis.Address = new Uri(this.HTTPAdresse + ":" + this.HTTPPort);

			// wenn ein Benutzer übergeben wurde, dann gleich die Anmeldedaten mitgeben
			if (this.HTTPBenutzername.Length > 0 || this.HTTPPasswort.Length > 0)
			{
				// Credentials are attached when either value is non-empty, so a password with an
				// empty user name is still passed on; both strings must be non-null because Length
				// is read.
				Ergebnis.Credentials = new NetworkCredential(this.HTTPBenutzername, this.HTTPPasswort);
			}
			return Ergebnis;
		}

		public void ProxyEinstellungenAnzeigen()
		{
			try
			{
				NcFormProxyEinstellungen PrEinstellungen = new NcFormProxyEinstellungen(this);
				// ShowDialog is modal, so this call returns only when the dialog closes.
				PrEinstellungen.ShowDialog();
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// speichert die Proxy-Einstellungen in der App.config
		/// </summary>
		public void EinstellungenSpeichern()
		{
            try
            {
                // These key names must stay identical to those read in EinstellungenLaden, or
                // saved values will not be found on the next load.
                NcEnvironment.AppSettings.SpeichereStringEinstellung(this, "ProxyAdresse", this.HTTPAdresse);
                NcEnvironment.AppSettings.SpeichereIntEinstellung(this, "ProxyPort", this.HTTPPort);
                NcEnvironment.AppSettings.SpeichereStringEinstellung(this, "ProxyBenutzername", this.HTTPBenutzername);
                NcEnvironment.AppSettings.SpeichereStringEinstellung(this, "ProxyPasswort", this.HTTPPasswort);
                NcEnvironment.AppSettings.SpeichereBoolEinstellung(this, "ProxyVerwenden", this.HTTPProxyVerwenden);
            }
            catch (Exception ex)
            {
                throw;
            }
		}

		/// <summary>
		/// lädt die Proxy-Einstellungen aus der App.config
		/// </summary>
		public void EinstellungenLaden()
		{
			try
			{
                try
                {
                    // If any of these lookups reports a missing setting, the handler below resets
                    // all five properties, discarding values already read in this block.
                    this.HTTPAdresse = NcEnvironment.AppSettings.LadeStringEinstellung(this, "ProxyAdresse");
                    this.HTTPPort = NcEnvironment.AppSettings.LadeIntEinstellung(this, "ProxyPort");
                    this.HTTPBenutzername = NcEnvironment.AppSettings.LadeStringEinstellung(this, "ProxyBenutzername");
                    this.HTTPPasswort = NcEnvironment.AppSettings.LadeStringEinstellung(this, "ProxyPasswort");
                    this.HTTPProxyVerwenden = NcEnvironment.AppSettings.LadeBoolEinstellung(this, "ProxyVerwenden");
                }
                catch (Exceptions.NexAppSettingNichtGefunden) 
                {
                    this.HTTPAdresse = string.Empty;
                    // The fallback port 80 is positive, so GetHTTPWebProxy builds a proxy from
                    // these defaults instead of returning null.
                    this.HTTPPort = 80;
                    this.HTTPBenutzername = string.Empty;
                    this.HTTPPasswort = string.Empty;
                    this.HTTPProxyVerwenden = false;
                }
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		#endregion
	}
}
