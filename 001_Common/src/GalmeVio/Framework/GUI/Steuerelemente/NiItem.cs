/*
 * Clickable menu item built on NiItemObject, with text, description, shortcut, icon, context menu,
 * sub-items, the advanced menus it sits in, and a rights key with a read-only status. New
 * overloads create items from a name plus text, description, shortcut, icon or context menu.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalmeVio.Common.Enumerations;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public interface NiItem : NiItemObject, NiSteuerelement
    {
        #region Properties
        string Text { get; set; }
        string Beschreibung { get; set; }
        Shortcut Shortcut { get; set; }
        Image Icon { get; set; }
        NiItemObject ContextMenue { get; set; }
        List<NiItemObject> SubItems { get; }
        bool HasAction { get; }
        bool ExecuteLeaveEvent { get; set; }
        List<NiAdvancedMenue> Parents { get; }

        string RechteVerwaltung { get; set; }
        NeRechteStatus RechteStatus { get; }
        #endregion
        #region Methods
        NiItemObject FindSubItemByName(string name);
        void Item_Click(object sender, EventArgs e);

        #region New
        NiItem New(string name, string text);
        NiItem New(string name, string text, string beschreibung);
        NiItem New(string name, Shortcut shortcut);
        NiItem New(string name, Image icon);
        NiItem New(string name, NiItem contextMenue);
        NiItem New(string name, string beschreibung, Shortcut shortcut, Image icon, NiItem contextMenue);

        #endregion
        #endregion

        #region Events
        event EventHandler Click;
        event EventHandler ItemLeaved;
        /// <summary>
        /// Declared again with the same signature as on NiItemObject, so this member hides the
        /// inherited event; one implementing event can satisfy both.
        /// </summary>
        event EventHandler DataChanged;
        #endregion

    }
}
