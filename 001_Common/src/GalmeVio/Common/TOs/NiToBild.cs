/*
 * Describes a named image whose Image is read-only; BildKopieren takes a target directory and
 * returns a string.
 */
using System.Drawing;

namespace GalmeVio.Common.TOs
{
    public interface NiToBild : NiTo
    {
        #region Properties
        string Name { get; set; }
        Image Bild { get; } 
        GalmeVio.Common.TKs.NiTkBild Tk { get; set; }
        #endregion

        #region Methods
        string BildKopieren(string pZielVerzeichnis);
        #endregion
    }
}
