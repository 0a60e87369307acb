namespace GalmeVio.Common.TOs
{
    using TKs;

	using Enumerations;

    /// <summary>
    /// Address transfer object holding the actual values. ID is declared again here and hides
    /// NiTo.ID; one property in an implementing class can serve both. LaenderInfo is a RegionInfo
    /// beside the free-text Land.
    /// </summary>
    public interface NiToAdresse:NiTo
    {
        /// <summary>
        /// liefert die ID
        /// </summary>
        long ID { get; }        
        /// <summary>
        /// liefert oder setzt Firma der Adresse
        /// </summary>
        string Firma { get; set; } 
        /// <summary>
        /// liefert oder setzt Anrede der Adresse
        /// </summary>
        string Anrede { get; set; }        
        /// <summary>
        /// liefert oder setzt Vorname der Adresse
        /// </summary>
        string Vorname { get; set; }        
        /// <summary>
        /// liefert oder setzt Nachname der Adresse
        /// </summary>
        string Nachname { get; set; }        
        /// <summary>
        /// liefert oder setzt Ansprechpartner der Adresse
        /// </summary>
        string Ansprechpartner { get; set; }        
        /// <summary>
        /// liefert oder setzt PLZ der Adresse
        /// </summary>
        string PLZ { get; set; }        
        /// <summary>
        /// liefert oder setzt Ort der Adresse
        /// </summary>
        string Ort { get; set; }        
        /// <summary>
        /// liefert oder setzt Strasse der Adresse
        /// </summary>
        string Strasse { get; set; }        
        /// <summary>
        /// liefert oder setzt Hausnummer der Adresse
        /// </summary>
        string Hausnummer { get; set; }        
        /// <summary>
        /// liefert oder setzt Postfach der Adresse
        /// </summary>
        string Postfach { get; set; }        
        /// <summary>
        /// liefert oder setzt Land der Adresse
        /// </summary>
        string Land { get; set; }
        /// <summary>
        /// liefert oder setzt Informationen zum Land
        /// </summary>
        System.Globalization.RegionInfo LaenderInfo { get; set; }
        /// <summary>
        /// liefert oder setzt Emailadresse der Adresse
        /// </summary>
        string Emailadresse { get; set; }        
        /// <summary>
        /// liefert oder setzt Telefon der Adresse
        /// </summary>
        string Telefon { get; set; }        
        /// <summary>
        /// liefert oder setzt Mobiltelefon der Adresse
        /// </summary>
        string Mobiltelefon { get; set; }        
        /// <summary>
        /// liefert oder setzt Fax der Adresse
        /// </summary>
        string Fax { get; set; }

        /// <summary>
        /// Typed by NeAdressTyp, whose members are 10, 20 and 30.
        /// </summary>
        NeAdressTyp AdressTyp { get; set; }

        /// <summary>
        /// The matching NiTkAdresse, holding one status per field of this address.
        /// </summary>
        NiTkAdresse Tk { get; set; }
    }
}
