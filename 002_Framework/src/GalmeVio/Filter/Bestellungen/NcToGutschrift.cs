/*
 * Carries the data of one credit note: name, designation, description, gross and net amount, tax
 * rate and a Tk object. Each property reads and writes its private field directly, with no checks
 * or conversions. The constructor fills Tk with a new NcTkGutschrift so a freshly created instance
 * never starts with a null Tk.
 */
using GalmeVio.Common.TOs;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Framework.Filter.TKs;

namespace GalmeVio.Filter.Bestellungen
{
    /// <summary>
    /// Transfer Objekt klasse für Gutschriften
    /// </summary>
    public class NcToGutschrift : NcTo, NiToGutschrift
    {

        #region attribute
        string name;
        string bezeichnung;
        string beschreibung;
        /// <summary>
        /// The gross amount, net amount and tax rate are stored independently, and setting one
        /// never recalculates the others.
        /// </summary>
        double gutschriftBrutto;
        double gutschriftNetto;
        double steuersatz;
        NiTkGutschrift tk;
        #endregion

        #region Get Set

        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public string Bezeichnung
        {
            set { bezeichnung = value; }
            get { return bezeichnung; }
        }

        public string Beschreibung
        {
            set { beschreibung = value; }
            get { return beschreibung; }
        }

        public double GutschriftBrutto
        {
            set { gutschriftBrutto = value; }
            get { return gutschriftBrutto; }
        }

        public double GutschriftNetto
        {
            set { gutschriftNetto = value; }
            get { return gutschriftNetto; }
        }

        public double Steuersatz
        {
            set { steuersatz = value; }
            get { return steuersatz; }
        }

        /// <summary>
        /// Typed as the NiTkGutschrift interface, so any implementation can be assigned, and the
        /// setter also accepts null.
        /// </summary>
        public NiTkGutschrift Tk
        {
            set { tk = value; }
            get { return tk; }
        }

        #endregion

        #region konst
        public NcToGutschrift()
        {
            Tk = new NcTkGutschrift();
        }
        #endregion
    }
}
