using System.Collections.Generic;
using System.Data;

namespace GalmeVio.Framework.General.Speicher
{
    /// <summary>
    /// Wird aufgerufen, wenn neue Daten vorhanden sind.
    /// </summary>
    public delegate void NeueDatenVorhandenDelegate(DataTable pAppSettings);

    /// <summary>
    /// Wird aufgerufen, wenn neue Tabellen vorhanden sind.
    /// </summary>
    public delegate void NeueTabellenVorhandenDelegate(List<string> pTabellenName);
}
