/*
 * Loads one XML file from a directory, applies the model's optional transformation, validates the
 * result against the model's schema set and only then stores it as the current document. The
 * loading path is XMLDokumentEinlesen, then TransformXML, then ValidateXML. Malformed XML, a
 * failed transformation and schema or validation errors are all raised as exceptions. XMLDokument
 * stays null until a load succeeds, so LinqXMLDokument and the overloads that use XMLDokument need
 * a prior load.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Linq;

using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.Interface.XMLConnector
{

  public class NcXMLDatei : NiXMLDatei
  {
    #region Properties

    /// <summary>
    /// Name der XML Datei
    /// </summary>
    public string DateiName { get; private set; }

    /// <summary>
    /// Das Verzeichnis, in welchem die Datei liegt
    /// </summary>
    internal string Verzeichnis { get; set; }

    /// <summary>
    /// Referenz auf das Objekt, in dem sich die XML Datei befindet
    /// </summary>
    internal NcXMLConnectorModel XMLConnectorModel { get; private set; }

    /// <summary>
    /// Gibt die geladene XML Datei zurück
    /// </summary>
    public XDocument LinqXMLDokument
    {
      get
      {
        // An empty serialization yields null. Otherwise each get parses a fresh XDocument, so
        // edits to it do not reach XMLDokument.
        if (string.IsNullOrEmpty(XMLDokument.OuterXml))
          return null;
        else
          return XDocument.Parse(XMLDokument.OuterXml);
      }
    }

    /// <summary>
    /// Gibt die geladene XML Datei zurück
    /// </summary>
    public XmlDocument XMLDokument { get; private set; }

    #endregion

    #region Construction 

    internal NcXMLDatei(NcXMLConnectorModel pXMLConnectorModel, string pDateiName, string pVerzeichnis)
    {
      XMLConnectorModel = pXMLConnectorModel;
      DateiName = pDateiName;
      Verzeichnis = pVerzeichnis;
    }
    #endregion

    #region Methoden

    public void ValidateXML(string pXMLSchema)
    {
      StringReader lSchemaString = new StringReader(pXMLSchema);
      XmlSchemaSet schemas = new XmlSchemaSet();
      schemas.XmlResolver = new XmlUrlResolver();
      // XSDReadingError throws on the first schema read error, so a broken schema never reaches
      // validation.
      XmlSchema schema = XmlSchema.Read(lSchemaString, XSDReadingError);
      schemas.Add(schema);

      ValidateXML(XMLDokument, schemas);
    }

    public void ValidateXML(XmlDocument pXMLDokument)
    {
      ValidateXML(pXMLDokument, XMLConnectorModel.XMLSchema);
    }
    
    public void ValidateXML(XmlSchemaSet pXMLSchema)
    {
      ValidateXML(XMLDokument, pXMLSchema);
    }

    public void ValidateXML(XmlDocument pXMLDokument, XmlSchemaSet pXMLSchema)
    {
      // A null schema set skips validation, and the document is accepted unchecked.
      if (pXMLSchema != null)
      {
        // This replaces any schema set the document already had. ValidationError throws on the
        // first reported error or warning.
        pXMLDokument.Schemas = pXMLSchema;
        pXMLDokument.Validate(ValidationError);
      }
    }

    public void TransformXML(ref XmlDocument pXMLDokument)
    {
      // Without a transformation, the document passes through unchanged.
      if (XMLConnectorModel.XMLTransformation == null) return;
      try
      {
        using (System.IO.MemoryStream lStreamResult = new System.IO.MemoryStream())
        {
          XMLConnectorModel.XMLTransformation.Transform(pXMLDokument.CreateNavigator(), null, lStreamResult);
          // Rewinding is needed because the transform leaves the stream at its end. Load then
          // replaces the content of the same XmlDocument instance.
          lStreamResult.Seek(0, System.IO.SeekOrigin.Begin);
          pXMLDokument.Load(lStreamResult);
        }
      }
      catch (Exception ex)
      {      
        // The original exception is not attached; only its message is kept.
        throw new NexXMLSchemaValidierungFehlgeschlagen(string.Format("Die Transformation des XML Dokumentes {0} ist fehlgeschlagen: {1}", DateiName, ex.Message));
      }
    }

    public void XMLDokumentEinlesen()
    {
      string lPfadZurXMLDatei = System.IO.Path.Combine(Verzeichnis, DateiName);

      XmlDocument temporaeresXMLDokument = null;
      try
      {
        temporaeresXMLDokument = new XmlDocument();
        // With no resolver, external references are not fetched while loading.
        temporaeresXMLDokument.XmlResolver = null;
        temporaeresXMLDokument.Load(lPfadZurXMLDatei);
      }
      catch (XmlException ex)
      {
        // Only XmlException is wrapped here. Other failures, such as a missing file, propagate
        // unchanged.
        throw new NexXMLException(string.Format("Fehlerhaftes XML Dokument {0}: {1}",
                                               DateiName, ex.Message), ex);
      }
      TransformXML(ref temporaeresXMLDokument);
      ValidateXML(temporaeresXMLDokument);
      // Assigned last, so a failed transform or validation leaves the previous XMLDokument in
      // place.
      XMLDokument = temporaeresXMLDokument;
    }
    #endregion

    #region EventsHandler

    /// <summary>
    /// Eventhandling für das Einlesen des XSD Schemes - Im Fehlerfall wird eine Exception geworfen
    /// </summary>
    private static void XSDReadingError(object o, ValidationEventArgs pError)
    {
      throw new NexXMLException(string.Format("Fehler beim Einlesen des XML Schemas: {0}", pError.Message));
    }

    /// <summary>
    /// Eventhandling für die XML Validierung - Im Fehlerfall wird eine Exception geworfen
    /// </summary>
    private void ValidationError(object o, ValidationEventArgs pError)
    {
      throw new NexXMLSchemaValidierungFehlgeschlagen(string.Format("Die Validierung des XML Dokumentes {0} ist fehlgeschlagen: {1}", DateiName, pError.Message));
    }

    #endregion
  }
}
