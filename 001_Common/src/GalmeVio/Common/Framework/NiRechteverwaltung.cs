namespace GalmeVio.Common.Framework
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Common;
    using Enumerations;

    /// <summary>
    /// Diese Interface dient zur Kommunikation mit der Rechteverwaltung.
    /// Über die RechteverwaltungC4 wird die Verwaltung
    /// der Rechte global geregelt.
    /// 
    /// </summary>
    public interface NiRechteverwaltung
    {   

        #region "Properties"
   
        /// <summary>
        /// liefert den Registrierungsschlüssel zurück
        /// </summary>
        string Registrierungsschluessel { get; }

        /// <summary>
        /// NiKunde has a KundenID of its own as well; both are read-only.
        /// </summary>
        int KundenID { get; }

        #endregion

        #region "Methoden"
        /// <summary>
        /// diese Methode deactiviert, activiert Steuerelemente
        /// Schema: "Registerkartenname/Gruppenname/Steuerelementname   
        /// 
        /// </summary>
        NeRechteStatus PruefeRecht(string pRechtePfad, string pNameSteuerelement);

        /// <summary>
        /// prüft, ob der gesetzte Lizenzschlüssel gültig ist
        /// </summary>
        /// <returns>
        /// Schlüssel nicht gültig: false
        /// Schlüssel gültig    : true
        /// </returns>
        bool PruefeLizenzSchluessel();

        /// <summary>
        /// Returns the rights for the given key as a list of strings.
        /// </summary>
        List<string> GetRechte(string pSchluessel);
        #endregion
        #region "Eigenschaften"
        /// <summary>
        /// liefert den Kunden dieer Verwaltung
        /// </summary>
        NiKunde Kunde { get; }
        #endregion
        #region ZPs_667_20161104_TestLizenz
        /// <summary>
        /// The test licence check is split in two, both keyed by licence key: whether one exists,
        /// then whether it is still valid.
        /// </summary>
        bool PruefeTestlizenzVorhanden(string pLizenzschluessel);
        bool PruefeTestlizenzGueltig(string pLizenzschluessel);
        #endregion
    }



    /// <summary>
    /// Diese Interface wird an Controls zur Verfügung gestellt,
    /// die an die Rechteverwaltung gebunden werden soll.
    /// Mit diesem Interface kann der externe Rechtepfad gesetzt werden.
    /// </summary>
    public interface NiRechteVerwaltedControl : NiControl
    {
        /// <summary>
        /// External rights path, following the PruefeRecht schema
        /// "Registerkartenname/Gruppenname/Steuerelementname".
        /// </summary>
        string RechteVerwaltung { get; set; }

    }
}
