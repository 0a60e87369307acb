using GalmeVio.Framework.Interface.DateiConnector;

namespace GalmeVio.Framework.Interface.MySQLConnector
{
    /// <summary>
    ///     Dialog, der die <see cref="NcMySQLConnectorView"/> mit OK und Abbrechen anzeigt.
    ///     OK speichert die Einstellungen über die View.
    /// </summary>
    internal class NcMySQLConnectorViewContainer : NcDateiConnectorViewContainer
    {
        /// <summary>
        ///     Erstellt den Dialog für die übergebene View.
        /// </summary>
        /// <param name="pView">Die View mit den Verbindungsdaten.</param>
        internal NcMySQLConnectorViewContainer(NcMySQLConnectorView pView)
            : base(pView, pView.EinstellungenSpeichern, "MySQL-Verbindung")
        {
        }
    }
}
