/*
 * Describes one quantity price tier: a price group, the AbMenge threshold, and net and gross
 * prices.
 */
namespace GalmeVio.Common.TOs
{
    public interface NiToArtikelPreis : NiTo
    {
        #region Properties
        long ID { get; }    
        NiToPreisGruppe PreisGruppe { get; set; }
        double AbMenge { get; set; }
        double Nettopreis { get; set; }
        double Bruttopreis { get; set; }
        GalmeVio.Common.TKs.NiTkArtikelPreis Tk { get; set; }
        #endregion
    }
}
