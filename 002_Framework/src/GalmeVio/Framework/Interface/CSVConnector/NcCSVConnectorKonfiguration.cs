using GalmeVio.Framework.Interface.DateiConnector;

namespace GalmeVio.Framework.Interface.CSVConnector
{
    /// <summary>
    /// Enthält die Konfiguration eines CSV-Dateiconnectors. Kann als Basisklasse für weitere 
    /// Konfigurierbare Dateiconnectoren genutz werden.
    /// </summary>
    public class NcCSVConnectorKonfiguration : NcDateiConnectorKonfiguration, NiCSVConnectorKonfiguration
    {
        private bool spaltenUeberschriftenVerwenden; 
        /// <summary>
        /// Legt fest, ob die erste Zeile als Header verwendet werden kann (Spaltenüberschrift)
        /// </summary>
        public bool SpaltenUeberschriftenVerwenden
        {
            get { return spaltenUeberschriftenVerwenden; }
            set { spaltenUeberschriftenVerwenden = value; }
        }

        /// <summary>
        /// Passed unchanged to NcCSVDateiHelper.Delimiter for both reading and writing, and used
        /// there as a whole string, so it may be longer than one character.
        /// </summary>
        private string csvTrennzeichen;
        /// <summary>
        /// Liefert das für die Trennung der einzelnen Werte verwendete Trennzeichen
        /// </summary>
        public string CSVTrennzeichen
        {
            get { return csvTrennzeichen; }
            set { csvTrennzeichen = value; }
        }
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public NcCSVConnectorKonfiguration()
        {}  
    }
}
