/*
 * Layout contract for a host form. Initialize takes the form Control, SetLayout accepts an untyped
 * layout object, and layout sections named by string can be activated, deactivated and queried.
 * Panels, tab groups, their tabs and property tabs are added and deleted inside a named section,
 * mostly addressed by key strings with display names. Every method except Initialize and New
 * returns a bool.
 */
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Designs
{
    public interface NiDesign
    {
        #region Methods
        void Initialize(Control neueDesignForm);
        bool FocusPanel(string Panelname, string Layoutabschnitt);
        bool AktivierePanel(string Panelname, string Layoutabschnitt);
        bool DeaktivierePanel(string Panelname, string Layoutabschnitt);
        bool SetLayout(object Layout);
        bool AktiviereLayoutabschnitt(string Layoutabschnitt);
        bool DeaktiviereLayoutabschnitt(string Layoutabschnitt);
        bool IstLayoutabschnittAktiviert(string Layoutabschnitt);
        NiDesign New();

        /// <summary>
        /// The obsolete overload takes only a panel name; its message directs callers to the
        /// key-and-name overloads, such as the four-argument AddPanel.
        /// </summary>
        [System.Obsolete("Eine der anderen Add-Methoden für Panels benutzen die einen Key und einen Namen besitzen")]
        bool AddPanel(UserControl Panel, string Panelname, string pLayoutAbschnitt);
        bool AddPanel(UserControl pPanel, string PanelKey, string pPanelName, string LayoutAbschnitt);
        bool DeletePanel(string pPanelKey, string Layoutabschnitt); 

        bool AddTabGroupPropertyTab(string pTabGroupKey, string pTabGroupName, string pTabKey, string pTabName, string LayoutAbschnitt);
        bool AddTabGroupPropertyTabProperty(UserControl pPanel, string pTabGroupKey, string pTabGroupName, string pTabKey, string pTabName, string pPropertyKey, string pPropertyName, string LayoutAbschnitt);
        bool DeleteTabGroupPropertyTab(string pTabGroupKey, string pTabKey, string LayoutAbschnitt);

        bool AddTabGroupTab(UserControl pPanel, string pTabGroupKey, string pTabGroupName, string pTabKey, string pTabName, string pLayoutAbschnitt);
        bool DeleteTabGroupTab(string pTabGroupKey, string pTabKey, string LayoutAbschnitt);

        bool DeleteTabGroup(string pTabGroupKey, string pLayoutAbschnitt);
        #endregion
    }
}
