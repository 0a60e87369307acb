namespace GalmeVio.Common.TOs
{
    /// <summary>
    /// Transfer von TA nach TA
    /// Toplevel-TO für alle TO2TO
    /// 
    /// </summary>
    public interface NiTo
    {
        /// <summary>
        /// Read-only 64-bit identifier shared by every transfer object.
        /// </summary>
        long ID { get; }
    }
}
