/*
 * A customer group made of three settable strings: name, designation and description.
 */
namespace GalmeVio.Framework.Filter.Export.Kunden
{
    public class NcKundenGruppe : NiKundenGruppe
    {
        private string sName;
        private string sBezeichnung;
        private string sBeschreibung;

        public string Name
        {
            get => sName;
            set => sName = value;
        }

        public string Bezeichnung
        {
            get => sBezeichnung;
            set => sBezeichnung = value;
        }

        public string Beschreibung
        {
            get => sBeschreibung;
            set => sBeschreibung = value;
        }

        /// <summary>
        /// Shows the group by its designation, so a list of groups displays Bezeichnung; this
        /// returns null if Bezeichnung was never set.
        /// </summary>
        public override string ToString()
        {
            return Bezeichnung;
        }
    }
}
