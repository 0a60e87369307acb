/*
 * An XML file exposed by name in both XDocument and XmlDocument form, with validation against a
 * schema.
 */
using System.Xml;
using System.Xml.Linq;

namespace GalmeVio.Framework.Interface.XMLConnector
{
    public interface NiXMLDatei
    {
        string DateiName { get; }
        XDocument LinqXMLDokument { get; }
        XmlDocument XMLDokument { get; }

        void ValidateXML(string pXMLSchema);
    }
}
