using GalmeVio.Common.TOs;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.Filter.TKs;
using GalmeVio.Framework.Filter.TOs;

namespace GalmeVio.Filter.Bestellungen
{
    /// <summary>
    /// Transportobjekt für die Daten einer Versandinformation (NiTyp Versandinformation).
    /// </summary>
    public class NcToVersandInformation : NcTo, NiToVersandInformation
    {
        /// <summary>
        /// Der Versandinformationsname.
        /// </summary>
        private string name = "";

        [NaFeldInformation(false)]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // All string fields start as empty strings, but the setters store null as given.
                // Readers can count on a non-null Name only while it has never been set.
                this.name = value;
            }
        }

        /// <summary>
        /// Die Versandinformation Bezeichnung.
        /// </summary>
        private string bezeichnung = "";

        /// <summary>
        /// The title of the versandinformation.
        /// </summary>
        /// <value>The title of the versandinformation.</value>
        public string Bezeichnung
        {
            get
            {
                return this.bezeichnung;
            }
            set
            {
                this.bezeichnung = value;
            }
        }

        /// <summary>
        /// Die Versandinformationsbeschreibung.
        /// </summary>
        private string beschreibung = "";

        /// <summary>
        /// Die Versandinformationsbeschreibung.
        /// </summary>
        /// <value>The versandinformation beschreibung.</value>
        public string Beschreibung
        {
            get
            {
                return this.beschreibung;
            }
            set
            {
                this.beschreibung = value;
            }
        }

        /// <summary>
        /// Die Brutto-Versandgebühre.
        /// </summary>
        private double versandgebuehrenBrutto = 0;

        /// <summary>
        /// Die Brutto-Versandgebühre.
        /// </summary>
        /// <value>The brutto versand.</value>
        public double VersandgebuehrenBrutto
        {
            get
            {
                return this.versandgebuehrenBrutto;
            }
            // Brutto, netto and Steuersatz are stored independently, and no setter derives one
            // from the others. Whoever fills this object has to keep the three values consistent
            // with each other.
            set
            {
                this.versandgebuehrenBrutto = value;
            }
        }

        /// <summary>
        /// Die Netto-Versandgebühre.
        /// </summary>
        private double versandgebuehrenNetto = 0;

        /// <summary>
        /// Die Netto-Versandgebühre.
        /// </summary>
        /// <value>The netto versand.</value>
        public double VersandgebuehrenNetto
        {
            get
            {
                return this.versandgebuehrenNetto;
            }
            set
            {
                this.versandgebuehrenNetto = value;
            }
        }

        /// <summary>
        /// Der Steuersatz.
        /// </summary>
        private double steuersatz = 0;

        /// <summary>
        /// Der Steuersatz.
        /// </summary>
        /// <value>The steuersatz.</value>
        public double Steuersatz
        {
            get
            {
                return this.steuersatz;
            }
            // The rate is kept without a range check, so zero and negative values pass through
            // unchanged.
            set
            {
                this.steuersatz = value;
            }
        }

        /// <summary>
        /// Der Zugriff auf das Transportobjekt für den Versandinformationskatalog.
        /// </summary>
        private NiTkVersandInformation tk;

        /// <summary>
        /// Der Zugriff auf das Transportobjekt für den Versandinformationskatalog.
        /// </summary>
        /// <value>The tk versand.</value>
        public NiTkVersandInformation Tk
        {
            get
            {
                return this.tk;
            }
            set
            {
                this.tk = value;
            }
        }

        /// <summary>
        /// Constructor of class NcToVersandInformation.
        /// </summary>
        public NcToVersandInformation()
        {
            // Each instance gets its own catalog object, so Tk is never null right after
            // construction. The setter does no check, so a null assigned later is stored as given.
            this.Tk = new NcTkVersandInformation();
        }
    }
}
