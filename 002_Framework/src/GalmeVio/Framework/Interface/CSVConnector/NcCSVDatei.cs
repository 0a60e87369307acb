/*
 * Holds one CSV file, read through the file connector, as a DataSet and exposes it as XML for
 * schema validation. XMLDokumentEinlesen must run first: it reads the raw document via the base
 * class, parses it with the helper using the connector's delimiter and header setting, and stores
 * one table. Until then CSVDokument is null and the XML views cannot be built. Each XML property
 * builds a fresh document from DataSet.GetXml on every access.
 */
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Interface.CSVConnector
{
    public class NcCSVDatei : DateiConnector.NcDokument, NiCSVDatei
    {
        #region private Variablen
        /// <summary>
        /// Replaced as a whole by each call to XMLDokumentEinlesen.
        /// </summary>
        private DataSet mCSVDokument;
        #endregion

        #region Eigenschaften
        #region Eigenschaften des Dokuments
        public DataSet CSVDokument
        {
            [NcErrorTrace]
            get
            {
                return mCSVDokument;
            }
            [NcErrorTrace]
            private set
            {
                mCSVDokument = value;
            }
        }

        /// <summary>
        /// Gibt die eingelesene CSV-Datei als XML zurück
        /// </summary>
        public XmlDocument XMLDokument
        {
            [NcErrorTrace]
            get
            {
                XmlDocument lXMLDokument = new XmlDocument();
                // A new XmlDocument is built on every access, so changes to it do not reach the
                // DataSet.
                lXMLDokument.LoadXml(CSVDokument.GetXml());
                return lXMLDokument;
            }
        }

        /// <summary>
        /// Gibt die eingelesene CSV-Datei als XML zurück
        /// </summary>
        public XDocument LinqXMLDokument
        {
            [NcErrorTrace]
            get
            {
                return XDocument.Parse(CSVDokument.GetXml());
            }
        }
        #endregion
        #endregion

        #region Konstruktoren
        [NcErrorTrace]
        internal NcCSVDatei(NcCSVConnectorModel pCSVConnectorModel, string pDateiName, string pVerzeichnis)
            : base(pCSVConnectorModel, pDateiName, pVerzeichnis)
        {
        }
        #endregion

        #region Methoden des Dokuments


        [NcErrorTrace]
        public void XMLDokumentEinlesen()
        {
            DokumentEinlesen();
            Framework.Interface.CSVConnector.NcCSVDateiHelper vCSVHelper = new Framework.Interface.CSVConnector.NcCSVDateiHelper(this.Dokument);

            // The configuration has to be a NcCSVConnectorKonfiguration, otherwise this cast
            // throws.
            NcCSVConnectorKonfiguration lKonfiguration = (NcCSVConnectorKonfiguration)DateiConnectorModel.DateiControllerKonfiguration;
            vCSVHelper.Delimiter = lKonfiguration.CSVTrennzeichen;
            if (lKonfiguration.SpaltenUeberschriftenVerwenden)
            {
                vCSVHelper.HeaderRow = 0;
                vCSVHelper.DataRow1 = 1;
            }

            CSVDokument = new DataSet();
            CSVDokument.Tables.Add(vCSVHelper.CSVToTable());
        }

        /// <summary>
        /// Prüft die eingelesene CSV-Datei (als XML) gegen das übergebene XML-Schema
        /// </summary>
        [NcErrorTrace]
        public void ValidateXML(string pXMLSchema)
        {
            XmlDocument lXMLDokument = XMLDokument;
            // Reading the schema without a handler lets a malformed schema throw
            // XmlSchemaException before validation starts.
            lXMLDokument.Schemas.Add(XmlSchema.Read(new StringReader(pXMLSchema), null));
            lXMLDokument.Validate(ValidationError);
        }

        #endregion

        #region EventsHandler

        /// <summary>
        /// Eventhandling für die XML Validierung - Im Fehlerfall wird eine Exception geworfen
        /// </summary>
        private void ValidationError(object pSender, ValidationEventArgs pError)
        {
            // Throws on the first event of any severity, warnings included, so validation stops at
            // the first problem.
            throw new NexXMLSchemaValidierungFehlgeschlagen(string.Format("Die Validierung der CSV-Datei {0} ist fehlgeschlagen: {1}", DateiName, pError.Message));
        }

        #endregion
    }
}
