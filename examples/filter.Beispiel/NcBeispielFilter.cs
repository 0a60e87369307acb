using System.Linq;
using GalmeVio.Framework.Filter;
using GalmeVio.Framework.General;
using GalmeVio.Interface;

namespace GalmeVio.Beispiel.Filter
{
    /// <summary>
    /// Beispiel-Filter: eine Filter Item Gruppe für den ersten CSV-Ordner der Beispiel-Schnittstelle.
    /// </summary>
    public class NcBeispielFilter : SoldeLix
    {
        #region Konstruktoren

        /// <summary>
        /// Erstellt den Filter; ohne die Beispiel-Schnittstelle bleibt er leer.
        /// </summary>
        public NcBeispielFilter()
        {
            NiInterfaceItem lQuelle = NcEnvironment.InterfaceItems.FirstOrDefault(i => i.InterfaceItemGroup.Interface.InterfaceName == "Beispiel");
            if (lQuelle != null)
            {
                FilterItemGroups.Add(new NcBeispielFilterItemGroup(lQuelle));
            }
        }

        #endregion
    }
}
