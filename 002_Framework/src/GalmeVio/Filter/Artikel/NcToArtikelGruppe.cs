/*
 * Holds an article group's name, Bezeichnung, Beschreibung and key as plain settable properties,
 * with field attributes on the three text values. The constructor fills the key with a new
 * NcTkArtikelGruppe, so Tk is not null until a caller replaces it through its setter.
 */
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Filter.Artikel {
    public class NcToArtikelGruppe : Framework.Filter.TOs.NcTo, Common.TOs.NiToArtikelGruppe {
        private string pv;
        private string pw;
        private string px;
        private Common.TKs.NiTkArtikelGruppe py;
        [NaFeldInformation(false)]
        public string Name {
            get {
                return pv;
            }
            set {
                pv = value;
            }
        }
        /// <summary>
        /// Bezeichnung and Beschreibung carry a label and the indices 0 and 1, while Name's
        /// attribute gets only false.
        /// </summary>
        [NaFeldInformation("Bezeichnung", 0)]
        public string Bezeichnung {
            get {
                return pw;
            }
            set {
                pw = value;
            }
        }
        [NaFeldInformation("Beschreibung", 1)]
        public string Beschreibung {
            get {
                return px;
            }
            set {
                px = value;
            }
        }
        public Common.TKs.NiTkArtikelGruppe Tk {
            get {
                return py;
            }
            set {
                py = value;
            }
        }
        public NcToArtikelGruppe() : base() {
            Tk = new Framework.Filter.TKs.NcTkArtikelGruppe();
        }
    }
}
