using System.Drawing;
using GalmeVio.Common.Filter;
using GalmeVio.Framework.Filter.Export;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.GUI.Steuerelemente;

namespace GalmeVio.Beispiel
{
    /// <summary>
    /// Einstellungsseite mit einem Textwert, gespeichert in den AppSettings
    /// (Modul des Plug-ins, Variable = Schlüssel, Instanz z.B. Name der Interface Item Gruppe
    /// oder des Quell-Items). Beide Beispiel-Plug-ins übersetzen diese Datei; das Modul legt
    /// jedes in seinem Teil der Klasse fest.
    /// </summary>
    public partial class NcBeispielEinstellung : SoldeLixItemEinstellung
    {
        #region Felder

        private string mSchluessel;
        private string mInstanz;
        private NcLabel lbBezeichnung;
        private NcTextBox txtWert;

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erstellt die Seite.
        /// </summary>
        /// <param name="pSchluessel">Schlüssel der Einstellung (zugleich Name der Seite)</param>
        /// <param name="pInstanz">Instanz der Einstellung</param>
        /// <param name="pBezeichnung">Beschriftung des Eingabefelds</param>
        public NcBeispielEinstellung(string pSchluessel, string pInstanz, string pBezeichnung)
        {
            mSchluessel = pSchluessel;
            mInstanz = pInstanz;
            Name = pSchluessel;

            lbBezeichnung = new NcLabel();
            lbBezeichnung.AutoSize = true;
            lbBezeichnung.Location = new Point(10, 13);
            lbBezeichnung.Text = pBezeichnung + ":";
            txtWert = new NcTextBox();
            txtWert.Location = new Point(10, 32);
            txtWert.Width = 400;
            pnlEinstellungen.Controls.Add(lbBezeichnung);
            pnlEinstellungen.Controls.Add(txtWert);
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Lädt den gespeicherten Wert; leer, wenn er noch nicht eingestellt ist.
        /// </summary>
        public static string WertLaden(string pSchluessel, string pInstanz)
        {
            try
            {
                return NcEnvironment.AppSettings.LadeStringEinstellung(Modul, pSchluessel, pInstanz);
            }
            catch (NexAppSettingNichtGefunden)
            {
                return string.Empty;
            }
        }

        protected override void EinstellungenLaden()
        {
            txtWert.Text = WertLaden(mSchluessel, mInstanz);
        }

        public override void EinstellungenSpeichern()
        {
            NcEnvironment.AppSettings.SpeichereStringEinstellung(Modul, mSchluessel, mInstanz, txtWert.Text.Trim());
        }

        protected override void EventsRegistrieren()
        {
            txtWert.TextChanged += TextChangedEventHandler;
        }

        protected override void EventsDeRegistrieren()
        {
            txtWert.TextChanged -= TextChangedEventHandler;
        }

        public override void StatusErmitteln()
        {
            Status = string.IsNullOrEmpty(WertLaden(mSchluessel, mInstanz)) ? NeEinstellungenStatus.NichtKonfiguriert : NeEinstellungenStatus.Konfiguriert;
        }

        #endregion
    }
}
