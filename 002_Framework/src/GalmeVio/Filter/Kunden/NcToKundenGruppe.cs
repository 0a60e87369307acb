/*
 * Holds the data of one customer group as a transfer object: three plain string properties plus a
 * key object behind the NiToKundenGruppe interface. Bezeichnung and Beschreibung carry
 * NaFeldInformation with a label and an index (0 and 1), while Name carries it with false.
 */
using GalmeVio.Framework.Filter.TKs;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Common.TOs;

namespace GalmeVio.Filter.Kunden
{
    /// <summary>
    /// TransferObjekt für eine Kundengruppe
    /// </summary>
    public class NcToKundenGruppe : NcTo, NiToKundenGruppe
    {
        #region Felder

        private string _name;
        private string _bezeichnung;
        private string _beschreibung;
        private NiTkKundenGruppe _tk;

        #endregion //Felder

        #region Konstruktoren

        public NcToKundenGruppe()
        {
            // Each new instance starts with its own fresh NcTkKundenGruppe key, so Tk is non-null
            // until a caller assigns another value.
            Tk = new NcTkKundenGruppe();
        }

        #endregion //Konstruktoren

        #region Eigenschaften

        /// <summary>
        /// Gibt den Namen der Kundengruppe zurück
        /// </summary>
        [NaFeldInformation(false)]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }


        /// <summary>
        /// Gibt die Bezeichnung der Kundengruppe zurück
        /// </summary>
        [NaFeldInformation("Bezeichnung", 0)]
        public string Bezeichnung
        {
            get { return _bezeichnung; }
            set { _bezeichnung = value; }
        }


        /// <summary>
        /// Gibt die Beschreibung der Kundengruppe zurück
        /// </summary>
        [NaFeldInformation("Beschreibung", 1)]
        public string Beschreibung
        {
            get { return _beschreibung; }
            set { _beschreibung = value; }
        }


        /// <summary>
        /// The setter takes any NiTkKundenGruppe, null included; unlike the three strings, Tk has
        /// no NaFeldInformation attribute.
        /// </summary>
        public NiTkKundenGruppe Tk
        {
            get { return _tk; }
            set { _tk = value; }
        }


        #endregion //Eigenschaften
    }
}
