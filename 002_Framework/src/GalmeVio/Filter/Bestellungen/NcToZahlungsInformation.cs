/*
 * Plain mutable data holder that extends NcTo and implements NiToZahlungsInformation. Each
 * property reads and writes one private field with no checks, so values come back exactly as
 * assigned. The constructor fills Tk with a new NcTkZahlungsInformation, so a fresh instance
 * starts with a non-null Tk.
 */
using System;
using GalmeVio.Common.TOs;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.Filter.TKs;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Filter.Bestellungen
{
    public class NcToZahlungsInformation : NcTo, NiToZahlungsInformation
    {
        /// <summary>
        /// _eindeutigerName backs the Name property, so look for Name when tracing where this value
        /// is used.
        /// </summary>
        private String _eindeutigerName;
        private String _bezeichnung;
        private String _beschreibung;
        /// <summary>
        /// The brutto, netto and Steuersatz values are stored independently, and nothing here
        /// derives one from the others or keeps them consistent.
        /// </summary>
        private Double _zahlungsgebuehrenBrutto;
        private Double _zahlungsgebuehrenNetto;
        private Double _steuersatz;
        private String _zahlungsKondition;
        private NiTkZahlungsInformation _tk;

        [NaFeldInformation(false)]
        public String Name
        {
            get { return _eindeutigerName; }
            set { _eindeutigerName = value; }
        }

        public String Bezeichnung
        {
            get { return _bezeichnung; }
            set { _bezeichnung = value; }
        }

        public String Beschreibung
        {
            get { return _beschreibung; }
            set { _beschreibung = value; }
        }

        public Double ZahlungsgebuehrenBrutto
        {
            get { return _zahlungsgebuehrenBrutto; }
            set { _zahlungsgebuehrenBrutto = value; }
        }

        public Double ZahlungsgebuehrenNetto
        {
            get { return _zahlungsgebuehrenNetto; }
            set { _zahlungsgebuehrenNetto = value; }
        }

        public Double Steuersatz
        {
            get { return _steuersatz; }
            set { _steuersatz = value; }
        }
        /// <summary>
        /// The attribute's spelling Zahlungskondition differs in case from the property name
        /// ZahlungsKondition.
        /// </summary>
        [NaFeldInformation("Zahlungskondition")]
        public string ZahlungsKondition
        {
            get { return _zahlungsKondition; }
            set { _zahlungsKondition = value; }
        }
        public NiTkZahlungsInformation Tk
        {
            get { return _tk; }
            set { _tk = value; }
        }

        public NcToZahlungsInformation()
        {
            // Without this, Tk would stay null until a caller set it.
            Tk = new NcTkZahlungsInformation();
        }
    }
}
