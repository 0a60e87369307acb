using GalmeVio.Common.Filter;
using GalmeVio.Framework.Interface;
using GalmeVio.Interface;

namespace GalmeVio.Beispiel.Schnittstelle
{
    /// <summary>
    /// Interface Item Gruppe des Beispiels: ein CSV-Ordner, dessen Verzeichnis im Wizard
    /// der Gruppe eingestellt wird.
    /// </summary>
    public class NcBeispielInterfaceItemGroup : NcInterfaceItemGroup
    {
        #region Konstanten

        /// <summary>
        /// Schlüssel der Einstellung "Ordner" (Instanz: Name der Gruppe)
        /// </summary>
        public const string EinstellungOrdner = "Ordner";

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erstellt die Gruppe (Name "Schnittstelle.Bezeichnung") mit einem CSV-Ordner, der wie die Gruppe heißt.
        /// </summary>
        /// <param name="pBezeichnung">angezeigte Bezeichnung der Gruppe</param>
        /// <param name="pInterface">die Schnittstelle</param>
        public NcBeispielInterfaceItemGroup(string pBezeichnung, NiInterface pInterface)
            : base(pInterface.InterfaceName + "." + pBezeichnung, pBezeichnung, pInterface)
        {
            InterfaceItemGroupEinstellungen.Add(EinstellungOrdner, EinstellungErzeugen);
            InterfaceItems.Add(new NcBeispielCSVOrdner(pBezeichnung, this));
        }

        #endregion

        #region Methoden

        private NiFilterItemEinstellung EinstellungErzeugen(string pName, NiInterfaceItemGroup pInterfaceItemGroup)
        {
            return new NcBeispielEinstellung(pName, pInterfaceItemGroup.InterfaceItemGroupName, "Verzeichnis der CSV-Dateien");
        }

        #endregion
    }
}
