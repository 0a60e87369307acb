namespace GalmeVio.Common.TKs
{

    using Enumerations;

    /// <summary>
    /// Status set for an image: its name and the image data itself.
    /// </summary>
    public interface NiTkBild : NiTk
    {
        #region "Properties"
        /// <summary>
        /// liefert oder setzt den Bildnamen
        /// </summary>       
        NeToMemberStatus Name { get; set; }

        /// <summary>
        /// liefert oder setzt das eigentliche Bild
        /// </summary>
        NeToMemberStatus Bild { get; set; }
        #endregion
  
    }
}
