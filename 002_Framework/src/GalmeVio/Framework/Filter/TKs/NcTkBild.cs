using System.Windows.Forms;

namespace GalmeVio.Framework.Filter.TKs
{
    /// <summary>
    /// GalmeVio-Bild TK
    /// Zur Verwendung in GalmeVio-Filter
    /// </summary>
    public class NcTkBild
        : NcTk, GalmeVio.Common.TKs.NiTkBild
    {
        #region NiTkBild - Implementierung

        /// <summary>
        /// Bildname
        /// </summary>
        public GalmeVio.Common.Enumerations.NeToMemberStatus Name { get; set; }

        /// <summary>
        /// Bild
        /// </summary>
        public GalmeVio.Common.Enumerations.NeToMemberStatus Bild { get; set; }
        #endregion
        
        #region NcTkBild - Implementierung

        /// <summary>
        /// GalmeVio-Bild TK
        /// Zur Verwendung in GalmeVio-Filter
        /// </summary>
        public NcTkBild()
        {

        }
        #endregion

        #region NcTk - Overrides

        #region New
        /// <summary>
        /// Neu
        /// </summary>
        /// <returns></returns>
        public override GalmeVio.Common.TKs.NiTk New()
        {
            // Returns a new NcTkBild. Name and Bild are auto-properties without initializers, so
            // both start at the enum's default value and none of this instance's statuses are
            // copied.
            return new NcTkBild();
        }
        #endregion

        #endregion
    }
}
