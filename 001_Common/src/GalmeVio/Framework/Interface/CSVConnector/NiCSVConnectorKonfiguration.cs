/*
 * CSV options: the separator text and whether column headers are used.
 */
namespace GalmeVio.Framework.Interface.CSVConnector
{
    public interface NiCSVConnectorKonfiguration
    {
        string CSVTrennzeichen { get; set; }
        bool SpaltenUeberschriftenVerwenden { get; set; }
    }
}
