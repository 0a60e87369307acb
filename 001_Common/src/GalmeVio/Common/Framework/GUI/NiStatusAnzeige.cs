namespace GalmeVio.Common.Framework.GUI
{
    /// <summary>
    /// Dieses Interface stellt aus einem Formular eine
    /// Statusanzeige zur verfügung. 
    /// </summary>
    public interface NiStatusAnzeige
    {
        #region "Eigenschaften"
        /// <summary>
        /// liefert oder setzt den Statustext
        ///     dieser Text wird z.B. im Ladefenster angezeigt
        /// </summary>
        string StatusText { get; set; }

        /// <summary>
        /// liefert oder setzt den Titeltext
        /// </summary>
        string TitelText { get; set; }
        #endregion
        #region "Ereignisse"

        /// <summary>
        /// Event gibt an, das der Anwender die Anzeige des
        /// Status abgebrochen hat. 
        /// <see cref="NdVorgangAbbrechen"/>
        /// </summary>
        event NdVorgangAbbrechen VorgangAbbrechenEvent;

        #endregion

        #region "Methoden"
        /// <summary>
        /// Zeigt dieses Interface in einem Fenster an.
        /// </summary>
        /// <param name="pTitelText">Titel des Fensters</param>
        /// <param name="pStatusText">Text der im Fenster ausgegeben wird</param>
        void Anzeigen(string pTitelText, string pStatusText);

        /// <summary>
        /// Schließt dieses Interface innerhlab eines Fensters.
        /// </summary>
        void Schliessen();
        #endregion
    }
}
