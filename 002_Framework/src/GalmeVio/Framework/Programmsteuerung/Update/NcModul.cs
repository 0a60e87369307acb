namespace GalmeVio.Framework.Programmsteuerung.Update
{
    /// <summary>
    /// Beschreibt ein Programmmodul (Datei) des Kunden, wie es der Updater mit dem Rechteserver abgleicht.
    /// </summary>
    public class NcModul
    {
        #region Eigenschaften

        /// <summary>
        /// Name der Modulgruppe des Kunden (Teil der Download-Adresse auf dem Updateserver)
        /// </summary>
        public static string ModulGruppenName { get; set; }

        /// <summary>
        /// Dateiname des Moduls
        /// </summary>
        public string Dateiname { get; set; }

        /// <summary>
        /// Unterverzeichnis des Moduls relativ zum Programmverzeichnis (leer = Programmverzeichnis)
        /// </summary>
        public string Unterverzeichnis { get; set; }

        /// <summary>
        /// MD5-Checksumme der aktuellen Datei laut Server (Hex-String)
        /// </summary>
        public string HashcodeServer { get; set; }

        /// <summary>
        /// Vollständiger lokaler Pfad: Programmverzeichnis + Unterverzeichnis + Dateiname
        /// </summary>
        public string KompletterLokalerDateiPfad { get; set; }

        /// <summary>
        /// Gibt an, ob die Datei lokal vorhanden ist
        /// </summary>
        public bool DateiOfflineVorhanden { get; set; }

        /// <summary>
        /// Gibt an, ob die lokale Datei die Checksumme des Servers hat
        /// </summary>
        public bool DateiAktuell { get; set; }

        #endregion
    }
}
