/*
 * Holds one credit card's kind, number, check digit and expiry date as plain settable properties,
 * each tagged with an NaFeldInformation text; construction also attaches a new NcTkKreditkarte as
 * Tk.
 */
using System;
using GalmeVio.Common.TOs;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.Filter.TKs;

namespace GalmeVio.Filter.Bestellungen
{
    public class NcToKreditkarte : NcTo, NiToKreditkarte
    {
        private NeKreditkartenArten kartenart;
        private long kartenNr;
        private int pruefziffer;
        private DateTime gueltigBis;
        private NiTkKreditkarte tk;


        [NaFeldInformation("Kartenart")]
        public NeKreditkartenArten Kartenart { get => kartenart; set => kartenart = value; }
        [NaFeldInformation("KartenNr")]
        public long KartenNr { get => kartenNr; set => kartenNr = value; }
        [NaFeldInformation("Prüfziffer")]
        public int Pruefziffer { get => pruefziffer; set => pruefziffer = value; }
        [NaFeldInformation("Gültig bis")]
        public DateTime GueltigBis { get => gueltigBis; set => gueltigBis = value; }
        /// <summary>
        /// Tk has no NaFeldInformation tag, and its setter accepts any value, null included.
        /// </summary>
        public NiTkKreditkarte Tk { get => tk; set => tk = value; }

        public NcToKreditkarte() : base()
        {
            // This runs after the NcTo base constructor, so Tk is non-null on every newly built
            // object.
            Tk = new NcTkKreditkarte();
        }
    }
}
