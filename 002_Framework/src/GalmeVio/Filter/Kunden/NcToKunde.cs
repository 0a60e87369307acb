/*
 * Holds one customer's data in private fields, each exposed through a plain get/set property with
 * no checks or side effects. Some properties carry attributes with a German label, and the two
 * string fields also carry a number. Only Tk is filled at construction; every other member starts
 * as null.
 */
using System.Collections.Generic;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;
using GalmeVio.Common.TOs;
using GalmeVio.Framework.Filter.TKs;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Framework.General.Attribute;
namespace GalmeVio.Filter.Kunden
{
    public class NcToKunde : NcTo, NiToKunde
    {
        private string _kundenNr;
        private string _ustId;
        private NiToAdresse _kundenAdresse;
        private List<NiToAdresse> _adressen;
        /// <summary>
        /// Keyed by NeAdressTyp, so it can hold at most one address per type. Nothing here ties its
        /// entries to those in _adressen.
        /// </summary>
        private Dictionary<NeAdressTyp, NiToAdresse> _standardAdressen;
        private NiToKundenGruppe _kundenGruppe;
        private NiToBankverbindung _bankverbindung;
        private NiToKreditkarte _kreditkarte;
        private NiTkKunde _tk;
        /// <summary>
        /// The label and the number 0 are attribute arguments; UstId below uses 1, so the two
        /// string fields get different numbers.
        /// </summary>
        [NaFeldInformation("Kunden-Nr.",0)]
        public string KundenNr
        {
            get { return _kundenNr; }
            set { _kundenNr = value; }
        }
        [NaFeldInformation("Ust.-Id.",1)]
        public string UstId
        {
            get { return _ustId; }
            set { _ustId = value; }
        }

        [NaInnerToInformation("Kundenadresse")]
        public NiToAdresse KundenAdresse
        {
            get { return _kundenAdresse; }
            set { _kundenAdresse = value;}
        }
        
        /// <summary>
        /// This property has no attribute and, like StandardAdressen, stays null until a caller
        /// assigns a list.
        /// </summary>
        public List<NiToAdresse> Adressen
        {
            get { return _adressen; }
            set { _adressen = value; }
        }
        
        public Dictionary<NeAdressTyp, NiToAdresse> StandardAdressen
        {
            get { return _standardAdressen; }
            set { _standardAdressen = value; }
        }
        
        [NaInnerToInformation("Kundengruppe")]
        public NiToKundenGruppe KundenGruppe
        {
            get { return _kundenGruppe; }
            set { _kundenGruppe = value; }
        }
        
        [NaInnerToInformation("Bankverbindung")]
        public NiToBankverbindung Bankverbindung
        {
            get { return _bankverbindung; }
            set { _bankverbindung = value; }
        }
        
        [NaInnerToInformation("Kreditkarte")]
        public NiToKreditkarte Kreditkarte
        {
            get { return _kreditkarte; }
            set { _kreditkarte = value; }
        }

        public NiTkKunde Tk
        {
            get { return _tk; }
            set { _tk = value; }
        }

        public NcToKunde()
        {
            // Goes through the Tk setter, so a new instance never starts with a null Tk, while the
            // other references do.
            Tk = new NcTkKunde();
        }
    }
}
