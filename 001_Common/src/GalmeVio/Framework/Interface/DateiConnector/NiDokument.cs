/*
 * A file name paired with its content as one string.
 */
namespace GalmeVio.Framework.Interface.DateiConnector
{
    public interface NiDokument
    {
        string DateiName { get; }
        string Dokument { get; }
    }
}
