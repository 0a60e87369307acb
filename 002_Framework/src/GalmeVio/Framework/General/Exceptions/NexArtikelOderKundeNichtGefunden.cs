/*
 * Exception that carries the articles and customers that could not be found, under a fixed
 * message. Both lists are kept as the references passed in, so handlers read the missing items
 * from FehlendeArtikel and FehlendeKunden.
 */
using System.Collections.Generic;
using GalmeVio.Common.TOs;

namespace GalmeVio.Framework.General.Exceptions
{
    public class NexArtikelOderKundeNichtGefunden : NexException
    {
        public List<NiToArtikel> FehlendeArtikel { get; private set; }
        public List<NiToKunde> FehlendeKunden { get; private set; }

        public NexArtikelOderKundeNichtGefunden(List<NiToArtikel> pFehlendeArtikel, List<NiToKunde> pFehlendeKunden)
            : base("Artikel und/oder Kunden wurden nicht gefunden!")
        {
            FehlendeArtikel = pFehlendeArtikel;
            FehlendeKunden = pFehlendeKunden;
        }
    }
}
