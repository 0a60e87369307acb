/*
 * An interface item describing a company by name and id, with the folder path for its images.
 */
using GalmeVio.Framework.Filter.Export.Artikel;
using GalmeVio.Framework.Filter.Export.Bestellungen;
using GalmeVio.Framework.Filter.Export.Kunden;

namespace GalmeVio.Interface
{
    public interface NiFirma : NiInterfaceItem
    {
        string FirmenName { get; }
        string FirmenId { get; }
        string BilderVerzeichnis { get; }
    }
}
