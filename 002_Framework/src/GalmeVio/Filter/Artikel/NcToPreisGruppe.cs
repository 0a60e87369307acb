/*
 * Holds three string properties and a Tk object, and the constructor fills Tk with a new
 * NcTkPreisGruppe so Tk is not null on a new instance.
 */
using GalmeVio.Common.TKs;
using GalmeVio.Common.TOs;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.Filter.TKs;
using GalmeVio.Framework.Filter.TOs;

namespace GalmeVio.Filter.Artikel
{
    public class NcToPreisGruppe : NcTo, NiToPreisGruppe
    {
        private string name;
        private string bezeichnung;
        private string beschreibung;
        private NiTkPreisGruppe tk;

        /// <summary>
        /// Name gets the false form of NaFeldInformation, while Bezeichnung and Beschreibung each
        /// get a string and the indexes 0 and 1.
        /// </summary>
        [NaFeldInformation(false)]
        public string Name
        {
	        get { return name; }
	          set { name = value; }
        }

        [NaFeldInformation("Bezeichnung", 0)]
        public string Bezeichnung
        {
	        get { return bezeichnung; }
	          set { bezeichnung = value; }
        }

        [NaFeldInformation("Beschreibung", 1)]
        public string Beschreibung
        {
	        get { return beschreibung; }
	          set { beschreibung = value; }
        }

        public NiTkPreisGruppe Tk
        {
	        get { return tk; }
	          set { tk = value; }
        }

        /// <summary>
        /// NcTk.MaximalesTKBestimmen reads Tk by reflection and calls New on the first object's Tk,
        /// so a null Tk there would make it return null.
        /// </summary>
        public NcToPreisGruppe()
        {
               Tk = new NcTkPreisGruppe();
        }
    }
}
