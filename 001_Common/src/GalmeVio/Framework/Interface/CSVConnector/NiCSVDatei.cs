/*
 * A read CSV file exposed by name as both an XDocument and an XmlDocument, checkable against a
 * schema.
 */
using System.Xml;
using System.Xml.Linq;

namespace GalmeVio.Framework.Interface.CSVConnector
{
    public interface NiCSVDatei
    {
        string DateiName { get; }
        XDocument LinqXMLDokument { get;  }
        XmlDocument XMLDokument { get; }

        void ValidateXML(string pXMLSchema);
    }
}
