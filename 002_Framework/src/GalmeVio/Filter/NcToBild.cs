/*
 * Defines an image-bearing object with a settable name and a Tk set to a new NcTkBild on
 * construction. Bild and BildKopieren throw NexException here, so a subclass must override them
 * before an image can be read or copied.
 */
using System.Drawing;
using GalmeVio.Common.TKs;
using GalmeVio.Common.TOs;
using GalmeVio.Framework.Filter.TKs;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Filter {
    public class NcToBild : NcTo, NiToBild {

        #region Members

        [NcErrorTrace]
        public string Name { get; set; }

        [NcErrorTrace]
        public virtual Image Bild { 
            get {
                throw new NexException("Das Property um das Bild zu laden wurde nicht implementiert!");
            }
        }

        [NcErrorTrace]
        public NiTkBild Tk { get; set; }

        #endregion

        #region Construction

        [NcErrorTrace]
        public NcToBild() {
            Tk = new NcTkBild();
        }
        #endregion

        #region BildKopieren
        
        [NcErrorTrace]
        public virtual string BildKopieren(string pZielVerzeichnis) {
            // Subclasses return a string from the copy into pZielVerzeichnis.
            throw new NexException("Die Methode um Bilder zu kopieren wurde nicht implementiert!");
        }
        #endregion
    }
}
