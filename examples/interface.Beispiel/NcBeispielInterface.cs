using System.Linq;
using GalmeVio.Framework.Interface;
using GalmeVio.Interface;

namespace GalmeVio.Beispiel.Schnittstelle
{
    /// <summary>
    /// Beispiel-Schnittstelle: CSV-Ordner, in die Artikel geschrieben werden.
    /// Sie bringt eine Interface Item Gruppe mit und erlaubt, weitere anzulegen.
    /// </summary>
    public class NcBeispielInterface : NcInterface
    {
        #region Konstanten

        /// <summary>
        /// Name der Schnittstelle (die Filter des Beispiels suchen ihre Quelle darüber)
        /// </summary>
        public const string Schnittstellenname = "Beispiel";

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erstellt die Schnittstelle mit der Interface Item Gruppe "Artikel-CSV".
        /// </summary>
        public NcBeispielInterface()
            : base(Schnittstellenname, "Beispiel-Schnittstelle")
        {
            InterfaceItemGroupErstellenErlaubt = true;
            NeueInterfaceItemGroupErstellen("Artikel-CSV");
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Legt eine neue Interface Item Gruppe mit einem CSV-Ordner gleichen Namens an.
        /// </summary>
        /// <param name="pName">Bezeichnung der neuen Gruppe</param>
        public override void NeueInterfaceItemGroupErstellen(string pName)
        {
            if (InterfaceItemGroups.Any(g => g.InterfaceItemGroupBezeichnung == pName))
            {
                return;
            }

            InterfaceItemGroups.Add(new NcBeispielInterfaceItemGroup(pName, this));
        }

        /// <summary>
        /// Entfernt die Interface Item Gruppe samt ihren Items.
        /// </summary>
        /// <param name="pInterfaceItemGroup">die zu entfernende Gruppe</param>
        public override void InterfaceItemGroupEntfernen(NiInterfaceItemGroup pInterfaceItemGroup)
        {
            foreach (NiInterfaceItem lItem in pInterfaceItemGroup.InterfaceItems.ToList())
            {
                pInterfaceItemGroup.InterfaceItems.Remove(lItem);
            }

            InterfaceItemGroups.Remove(pInterfaceItemGroup);
        }

        #endregion
    }
}
