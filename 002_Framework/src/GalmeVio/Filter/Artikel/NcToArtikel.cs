/*
 * Holds one article's data as plain fields behind get/set properties that neither validate nor
 * copy what they are given. Scalar properties carry NaFeldInformation with a label and an integer.
 * The single object-valued properties Gruppe, Bild and VorschauBild carry NaInnerToInformation
 * instead. The two lists and Tk carry no attribute. A fresh instance has only Tk set.
 */
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Common.TKs;
using GalmeVio.Common.TOs;
using System.Collections.Generic;
using GalmeVio.Framework.Filter.TKs;
namespace GalmeVio.Filter.Artikel
{
    /// <summary>
    /// Implements NiToArtikel through the properties below, and inherits from NcTo.
    /// </summary>
    public class NcToArtikel : NcTo, NiToArtikel
    {
        private string _ArtikelNr;
        private string _Bezeichnung;
        private double _Menge;
        private string _Einheit;
        private double _Steuersatz;
        private double _Gewicht;
        private double _Nettopreis;
        private double _Bruttopreis;
        private string _EAN;
        private string _Beschreibung;
        private NeArtikelStatus _Status;
        private NiToArtikelGruppe _Gruppe;
        /// <summary>
        /// Preise and Bilder are never created in this class, so they stay null until a caller
        /// assigns a list; code that adds items must create the list first.
        /// </summary>
        private List<NiToArtikelPreis> _Preise;
        private NiToBild _Bild;
        private NiToBild _VorschauBild;
        private List<NiToBild> _Bilder;
        private NiTkArtikel _Tk;

        /// <summary>
        /// The integers given to NaFeldInformation here run from 0 to 10, each used once, but not
        /// in declaration order: Menge has 6 while Steuersatz, declared after it, has 5. A new
        /// field would take 11 to keep the run unbroken.
        /// </summary>
        [NaFeldInformation("Artikel-Nr.", 0)]
        public string ArtikelNr
        {
            get { return _ArtikelNr; }
            set { _ArtikelNr = value; }
        }

        [NaFeldInformation("Bezeichnung", 1)]
        public string Bezeichnung
        {
            get { return _Bezeichnung; }
            set { _Bezeichnung = value; }
        }


        [NaFeldInformation("Menge", 6)]
        public double Menge
        {
            get { return _Menge; }
            set { _Menge = value; }
        }

        [NaFeldInformation("Einheit", 7)]
        public string Einheit
        {
            get { return _Einheit; }
            set { _Einheit = value; }
        }

        [NaFeldInformation("Steuersatz", 5)]
        public double Steuersatz
        {
            get { return _Steuersatz; }
            set { _Steuersatz = value; }
        }
        
        [NaFeldInformation("Gewicht", 8)]
        public double Gewicht
        {
            get { return _Gewicht; }
            set { _Gewicht = value; }
        }

        [NaFeldInformation("Netto-Preis", 2)]
        public double Nettopreis
        {
            get { return _Nettopreis; }
            set { _Nettopreis = value; }
        }

        [NaFeldInformation("Brutto-Preis", 3)]
        public double Bruttopreis
        {
            get { return _Bruttopreis; }
            set { _Bruttopreis = value; }
        }

        [NaFeldInformation("EAN", 9)]
        public string EAN
        {
            get { return _EAN; }
            set { _EAN = value; }
        }

        [NaFeldInformation("Beschreibung", 4)]
        public string Beschreibung
        {
            get { return _Beschreibung; }
            set { _Beschreibung = value; }
        }

        /// <summary>
        /// Status is an enum, so an unset instance holds that enum's zero value rather than null.
        /// </summary>
        [NaFeldInformation("Status", 10)]
        public NeArtikelStatus Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        [NaInnerToInformation("Gruppe")]
        public NiToArtikelGruppe Gruppe
        {
            get { return _Gruppe; }
            set { _Gruppe = value; }
        }
        
        public List<NiToArtikelPreis> Preise
        {
            get { return _Preise; }
            set { _Preise = value; }
        }

        [NaInnerToInformation("Bild")]
        public NiToBild Bild
        {
            get { return _Bild; }
            set { _Bild = value; }
        }

        [NaInnerToInformation("Vorschaubild")]
        public NiToBild VorschauBild
        {
            get { return _VorschauBild; }
            set { _VorschauBild = value; }
        }

        public List<NiToBild> Bilder
        {
            get { return _Bilder; }
            set { _Bilder = value; }
        }

        public NiTkArtikel Tk
        {
            get { return _Tk; }
            set { _Tk = value; }
        }

        /// <summary>
        /// Tk is the only member set here, so it is non-null on a new instance, while the strings,
        /// Gruppe, Bild, VorschauBild and both lists start null and the doubles start at 0.
        /// </summary>
        public NcToArtikel()
        {
            Tk = new NcTkArtikel();
        }

    }



}
