/*
 * Describes an article as a transfer object: identification texts and EAN, quantity and unit, tax
 * rate, weight, net and gross price, its group, quantity-based prices and images.
 */
using System.Collections.Generic;

namespace GalmeVio.Common.TOs
{
    public interface NiToArtikel : NiTo
    {
        #region Properties
        long ID { get; }
        string ArtikelNr { get; set; }
        string Bezeichnung { get; set; }
        double Menge { get; set; }
        string Einheit { get; set; }
        double Steuersatz { get; set; }
        double Gewicht { get; set; }
        double Nettopreis { get; set; }
        double Bruttopreis { get; set; }
        string EAN { get; set; }
        string Beschreibung { get; set; }
        NiToArtikelGruppe Gruppe { get; set; }
        /// <summary>
        /// Quantity-dependent prices; each NiToArtikelPreis entry carries its own AbMenge threshold
        /// and price group.
        /// </summary>
        List<NiToArtikelPreis> Preise { get; set; }
        NiToBild Bild { get; set; }
        NiToBild VorschauBild { get; set; }
        List<NiToBild> Bilder { get; set; }
        GalmeVio.Common.TKs.NiTkArtikel Tk { get; set; }
        #endregion

    }
}
