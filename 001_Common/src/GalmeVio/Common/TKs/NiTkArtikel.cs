namespace GalmeVio.Common.TKs
{
    using Enumerations;

    /// <summary>
    /// Per-field status set for an article, derived from NiTk. Each property holds a
    /// NeToMemberStatus for the matching field, not the field's value, so setting one changes only
    /// how that field is marked. Members that stand for collections, such as Preise, get a single
    /// status like the rest.
    /// </summary>
    public interface NiTkArtikel : NiTk
    {

        #region "Properties"
        /// <summary>
        /// liefert oder setzt die Artikelnummer
        /// </summary>
        NeToMemberStatus ArtikelNr { get; set; }
        /// <summary>
        /// liefert oder setzt die Artikelbezeichnung
        /// </summary>
        NeToMemberStatus Bezeichnung { get; set; }
        /// <summary>
        /// liefert oder setzt die Menge des Artikels
        /// </summary>
        NeToMemberStatus Menge { get; set; }
        /// <summary>
        /// liefert oder setzt die Mengeneinheit des Artikels
        /// </summary>
        NeToMemberStatus Einheit { get; set; }
        /// <summary>
        /// liefert oder setzt den Steuersatz des Artikels
        /// </summary>
        NeToMemberStatus Steuersatz { get; set; }
        /// <summary>
        /// liefert oder setzt das Gewicht des Artikel
        /// </summary>
        NeToMemberStatus Gewicht { get; set; }
        /// <summary>
        /// liefert oder setzt den Nettopreis
        /// </summary>
        NeToMemberStatus Nettopreis { get; set; }
        /// <summary>
        /// liefert oder setzt den Bruttopreis
        /// </summary>
        NeToMemberStatus Bruttopreis { get; set; }
        /// <summary>
        /// liefert oder setzt den EAN-Code
        /// </summary>
        NeToMemberStatus EAN { get; set; }
        /// <summary>
        /// liefert oder setzt die Artikelbeschreibung
        /// </summary>
        NeToMemberStatus Beschreibung { get; set; }
        /// <summary>
        /// liefert oder setzt den Status des Artikels
        /// </summary>
        NeToMemberStatus Status { get; set; }
        /// <summary>
        /// liefert oder setzt die Gruppe zu der dieser 
        /// Artikel gehört
        /// </summary>
        NeToMemberStatus Gruppe { get; set; }
        /// <summary>
        /// liefert oder setzt die Preisgruppen, auf die dieser 
        /// Artikel vorhanden ist
        /// </summary>
        NeToMemberStatus Preise { get; set; }
        /// <summary>
        /// liefert oder setzt das Bild
        /// </summary>
        NeToMemberStatus Bild { get; set; }
        /// <summary>
        /// liefert oder setzt das letzte Vorschaubild
        /// </summary>
        NeToMemberStatus VorschauBild { get; set; }

        /// <summary>
        /// Status for the collection of pictures, kept apart from the single Bild and the
        /// VorschauBild status.
        /// </summary>
        NeToMemberStatus Bilder { get; set; }

        #endregion

    }
}
