using GalmeVio.Framework.Interface.DateiConnector;

namespace GalmeVio.Framework.Interface.XMLConnector
{
    /// <summary>
    ///     Dialog, der die <see cref="NcXMLConnectorView"/> mit OK und Abbrechen anzeigt.
    ///     OK speichert die Einstellungen über die View.
    /// </summary>
    internal class NcXMLConnectorViewContainer : NcDateiConnectorViewContainer
    {
        /// <summary>
        ///     Erstellt den Dialog für die übergebene View.
        /// </summary>
        /// <param name="pView">Die View mit den Verbindungsdaten.</param>
        internal NcXMLConnectorViewContainer(NcXMLConnectorView pView)
            : base(pView, pView.EinstellungenSpeichern, "XML-Verbindung")
        {
        }
    }
}
