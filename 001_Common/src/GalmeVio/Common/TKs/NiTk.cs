namespace GalmeVio.Common.TKs
{
    /// <summary>
    /// Transfer von TO nach TO
    /// Toplevel-TO für alle Member-TOs => siehe: TKAdresse, TKArtikel, TOBankverbindung usw.
    /// </summary>
    public interface NiTk
    {
        /// <summary>
        /// New yields another NiTk; Clone hands its copy back through a ref parameter instead.
        /// </summary>
        NiTk New();

        /// <summary>
        /// creats a Clone of this Tk class
        /// </summary>
        void Clone(ref NiTk pCloneTk);

        NiTk MaximalesTKBestimmen(object[] TOs);

    }
}
