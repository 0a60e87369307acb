namespace GalmeVio.Common.TKs
{
    using Enumerations;


    /// <summary>
    /// Holds one NeToMemberStatus per field of NiToAdresse, which carries it as its Tk property.
    /// The members here are statuses, not the address values, and share names with the NiToAdresse
    /// fields, so a field added on one side needs its counterpart on the other to stay aligned.
    /// </summary>
    public interface NiTkAdresse : NiTk
    {
        /// <summary>
        /// liefert oder setzt Firma der Adresse
        /// </summary>
        NeToMemberStatus Firma { get; set; }
        /// <summary>
        /// liefert oder setzt Anrede der Adresse
        /// </summary>
        NeToMemberStatus Anrede { get; set; }
        /// <summary>
        /// liefert oder setzt Vorname der Adresse
        /// </summary>
        NeToMemberStatus Vorname { get; set; }
        /// <summary>
        /// liefert oder setzt Nachname der Adresse
        /// </summary>        
        NeToMemberStatus Nachname { get; set; }
        /// <summary>
        /// liefert oder setzt Ansprechpartner der Adresse
        /// </summary>
        NeToMemberStatus Ansprechpartner { get; set; }        
        /// <summary>
        /// liefert oder setzt PLZ der Adresse
        /// </summary>
        NeToMemberStatus PLZ { get; set; }        
        /// <summary>
        /// liefert oder setzt Ort der Adresse
        /// </summary>
        NeToMemberStatus Ort { get; set; }        
        /// <summary>
        /// liefert oder setzt Strasse der Adresse
        /// </summary>
        NeToMemberStatus Strasse { get; set; }        
        /// <summary>
        /// liefert oder setzt Hausnummer der Adresse
        /// </summary>
        NeToMemberStatus Hausnummer { get; set; }        
        /// <summary>
        /// liefert oder setzt Postfach der Adresse
        /// </summary>
        NeToMemberStatus Postfach { get; set; }        
        /// <summary>
        /// liefert oder setzt Land der Adresse
        /// </summary>
        NeToMemberStatus Land { get; set; }
        /// <summary>
        /// liefert oder setzt Informationen zum Land
        /// </summary>
        NeToMemberStatus LaenderInfo { get; set; }
        /// <summary>
        /// liefert oder setzt Emailadresse der Adresse
        /// </summary>
        NeToMemberStatus Emailadresse { get; set; }        
        /// <summary>
        /// liefert oder setzt Telefon der Adresse
        /// </summary>
        NeToMemberStatus Telefon { get; set; }        
        /// <summary>
        /// liefert oder setzt Mobiltelefon der Adresse
        /// </summary>
        NeToMemberStatus Mobiltelefon { get; set; }        
        /// <summary>
        /// liefert oder setzt Fax der Adresse
        /// </summary>
        NeToMemberStatus Fax { get; set; }

        /// <summary>
        /// Status of AdressTyp, whose value on the NiToAdresse side comes from NeAdressTyp.
        /// </summary>
        NeToMemberStatus AdressTyp { get; set; }

    }
}
