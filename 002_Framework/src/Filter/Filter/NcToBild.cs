using System.Drawing;
using GalmeVio.Common.Objekte;
using GalmeVio.Common.TKs;
using GalmeVio.Common.TOs;
using GalmeVio.Framework.Filter.TKs;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.OrientierungNeu;
using PostSharp.Laos;

namespace GalmeVio.Filter {
    public class NcToBild : NcTo, NiToBild {

        #region Members

        [Property()]
        public string Name { get; set; }

        [Property()]
        public virtual Image Bild { 
            get {
                throw new NexException("Das Property um das Bild zu laden wurde nicht implementiert!");
            }
        }

        [Property()]
        public NiTkBild Tk { get; set; }

        #endregion

        #region Construction

        [Entry()]
        public NcToBild() {
            Tk = new NcTkBild();
        }
        #endregion

        #region BildKopieren
        
        [Entry()]
        public virtual string BildKopieren(string pZielVerzeichnis) {
            throw new NexException("Die Methode um Bilder zu kopieren wurde nicht implementiert!");
        }
        #endregion
    }
}
