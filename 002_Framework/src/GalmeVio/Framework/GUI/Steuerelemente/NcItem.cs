/*
 * Models one menu entry that holds its display data, a tree of child entries and the menus it
 * belongs to, and reports changes through events. Property setters and the Show, Hide and
 * Invalidate methods raise DataChanged so listeners can refresh. Item_Click tracks the last
 * clicked entry in each parent menu and fires ItemLeaved on the previous one before raising Click.
 * The New overloads act as factories for further entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GalmeVio.Framework.General;
using GalmeVio.Common.Enumerations;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public class NcItem : NiItem
    {
        # region Properties

        private Shortcut _shortcut;
        private string _name = "";
        private string _text = "";
        private string _beschreibung = "";
        private Image _icon;
        private List<NiItemObject> _subItems = new List<NiItemObject>();
        /// <summary>
        /// Menus that contain this entry; Item_Click updates the LastClickedItem of every one of
        /// them.
        /// </summary>
        private List<NiAdvancedMenue> _parents = new List<NiAdvancedMenue>();
        private bool _visible = true;
        private NiItemObject _contextMenue = null;
        /// <summary>
        /// When false, Item_Click leaves the parents' LastClickedItem untouched, fires no
        /// ItemLeaved and only raises Click.
        /// </summary>
        private bool _executeLeaveEvent = true;

        /// <summary>
        /// Key for the rights check in RechteStatus; an empty key means no check is made.
        /// </summary>
        private string mRechteVerwaltung = string.Empty;

        # endregion
        # region Constructors

        public NcItem()
        {
            // Goes through the Name setter, but no handler can be attached during construction, so
            // DataChanged reaches no one here.
            Name = "MainItem (Note: Please do not attache!)";
        }
        /// <summary>
        /// With only a name given, the name is also used as the display text.
        /// </summary>
        public NcItem(string name)
        {
            _name = name;
            _text = name;
        }
        public NcItem(string name, string text)
        {
            _name = name;
            _text = text;
        }
        public NcItem(string name, string text, string beschreibung)
        {
            _name = name;
            _text = text;
            _beschreibung = beschreibung;
        }
        public NcItem(string name, Shortcut shortcut)
        {
            _name = name;
            _shortcut = shortcut;
        }
        public NcItem(string name, Image icon)
        {
            _name = name;
            _icon = icon;
        }
        public NcItem(string name, NiItem contextMenue)
        {
            _name = name;
            _contextMenue = contextMenue;
        }
        public NcItem(string name, string beschreibung, Shortcut shortcut, Image icon, NiItem contextMenue)
        {
            _name = name;
            _beschreibung = beschreibung;
            _shortcut = shortcut;
            _icon = icon;
            _contextMenue = contextMenue;
        }

        # endregion
        # region Get-/Setter

        public string RechteVerwaltung
        {
            get
            {
                return mRechteVerwaltung;
            }
            set
            {
                mRechteVerwaltung = value;
            }
        }

        /// <summary>
        /// Returns ignoriert without a lookup when no rights key is set; otherwise asks the global
        /// rights service, passing the key and the current display text.
        /// </summary>
        public NeRechteStatus RechteStatus
        {
            get
            {
                if (String.IsNullOrEmpty(RechteVerwaltung))
                {
                    return NeRechteStatus.ignoriert;
                }

                return NcEnvironment.Rechteverwaltung.PruefeRecht(RechteVerwaltung, this.Text.ToString());
            }
        }

        /// <summary>
        /// Each setter raises DataChanged on every assignment, even when the value is unchanged,
        /// with the item as sender and null arguments.
        /// </summary>
        public string Name { get { return _name; } set { _name = value; if (DataChanged != null) DataChanged(this, null); } }
        public string Text { get { return _text; } set { _text = value; if (DataChanged != null) DataChanged(this, null); } }
        public string Beschreibung { get { return _beschreibung; } set { _beschreibung = value; if (DataChanged != null) DataChanged(this, null); } }
        public Shortcut Shortcut { get { return _shortcut; } set { _shortcut = value; if (DataChanged != null) DataChanged(this, null); } }
        public Image Icon { get { return _icon; } set { _icon = value; if (DataChanged != null) DataChanged(this, null); } }
        public NiItemObject ContextMenue { get { return _contextMenue; } set { _contextMenue = value; if (DataChanged != null) DataChanged(this, null); } }
        public List<NiItemObject> SubItems { get { return _subItems; } }
        /// <summary>
        /// Assigning true or false goes through Show or Hide, so the whole subtree follows and
        /// DataChanged fires.
        /// </summary>
        public bool Visible { get { return _visible; } set { if (value) Show(); else Hide(); } }

        /// <summary>
        /// True as soon as at least one Click handler is attached.
        /// </summary>
        public bool HasAction { get { return Click != null; } }
        public bool ExecuteLeaveEvent { get { return _executeLeaveEvent; } set { _executeLeaveEvent = value; } }
        public List<NiAdvancedMenue> Parents { get { return _parents; } }

        # endregion
        # region Methods

        /// <summary>
        /// Depth-first, case-insensitive search that checks this entry first and only descends into
        /// children that are NiItem. Example: searching "datei" on an entry named "Datei" returns
        /// the entry itself. A null name throws NullReferenceException.
        /// </summary>
        public NiItemObject FindSubItemByName(string name)
        {
            if (this.Name.ToLower() == name.ToLower())
                return this;

            NiItemObject rc = null;
            foreach (NiItemObject o in _subItems)
            {
                if (o is NiItem)
                {
                    rc = ((NiItem)o).FindSubItemByName(name);
                    if (rc != null)
                        return rc;
                }
            }
            return null;
        }
        /// <summary>
        /// Sets this entry visible, then calls Show on each direct child, which recurses further
        /// down. DataChanged fires after the children, so listeners see the final state. Every
        /// sub-item must be an NiSteuerelement for the cast to succeed.
        /// </summary>
        public void Show()
        {
            _visible = true;

            foreach (NiItemObject o in _subItems)
            {
                ((NiSteuerelement)o).Show();
            }

            if (DataChanged != null)
                DataChanged(this, null);
        }
        public void Hide()
        {
            _visible = false;

            foreach (NiItemObject o in _subItems)
            {
                ((NiSteuerelement)o).Hide();
            }

            if (DataChanged != null)
                DataChanged(this, null);
        }
        /// <summary>
        /// Raises DataChanged without changing state. Changes made directly to the SubItems list
        /// raise nothing on their own.
        /// </summary>
        public void Invalidate()
        {
            if (DataChanged != null)
                DataChanged(this, null);
        }

        /// <summary>
        /// In each parent, the previously clicked NcItem gets ItemLeaved, then this entry becomes
        /// the last clicked one, and only after that is Click raised. Example: clicking the same
        /// entry twice makes it fire ItemLeaved on itself and then Click on the second click.
        /// </summary>
        public void Item_Click(Object sender, EventArgs e)
        {
            if (_executeLeaveEvent)
            {
                foreach (NiAdvancedMenue parent in _parents)
                {
                    if (parent.LastClickedItem != null && parent.LastClickedItem is NcItem)
                        (parent.LastClickedItem as NcItem).DoItemLeaved();

                    parent.LastClickedItem = this;
                }
            }

            if (Click != null)
                Click(this, null);
        }
        private void DoItemLeaved()
        {
            if (ItemLeaved != null)
                ItemLeaved(this, null);
        }

        # endregion
        # region NiItem

        /// <summary>
        /// Factory overloads that create a new, independent entry; it is neither added to SubItems
        /// nor given this entry's state.
        /// </summary>
        public NiItemObject New(string name)
        {
            return new NcItem(name);
        }
        public NiItem New(string name, string text)
        {
            return new NcItem(name, text);
        }
        public NiItem New(string name, string text, string beschreibung)
        {
            return new NcItem(name, text, beschreibung);
        }
        public NiItem New(string name, Shortcut shortcut)
        {
            return new NcItem(name, shortcut);
        }
        public NiItem New(string name, Image icon)
        {
            return new NcItem(name, icon);
        }
        public NiItem New(string name, NiItem contextMenue)
        {
            return new NcItem(name, contextMenue);
        }
        public NiItem New(string name, string beschreibung, Shortcut shortcut, Image icon, NiItem contextMenue)
        {
            return new NcItem(name, beschreibung, shortcut, icon, contextMenue);
        }

        public event EventHandler Click;
        public event EventHandler ItemLeaved;
        /// <summary>
        /// Raised with this entry as sender and null arguments by setters, Show, Hide and
        /// Invalidate.
        /// </summary>
        public event EventHandler DataChanged;

        # endregion
    }
}
