/*
 * A user control that keeps a flat list of menu items and rebuilds a TreeView from that list on
 * every Invalidate. Style decides the display: Baumansicht puts the tree into the control, while
 * Toolbar removes it and builds no nodes. Items whose names match an existing node
 * case-insensitively are merged into that node, so their sub-items end up under one entry. Each
 * generated node subscribes the menu to its item's DataChanged event, so any item change triggers
 * a full rebuild. Selecting a node looks the item up by node name and calls its Item_Click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Allgemeines Menü für Anwendungen
    /// </summary>
    public class NcMenue : UserControl, NiMenue
    {
        #region Felder

        private NeMenueStyle _style;
        /// <summary>
        /// This list is the only lasting state; tree nodes are thrown away and regenerated from it
        /// on each Invalidate.
        /// </summary>
        private List<NiItemObject> _items = new List<NiItemObject>();

        private TreeView _baumansicht = new TreeView();

        #endregion //Felder

        #region Konstruktor

        public NcMenue()
        {
            // This runs with _style still at its enum default, so the tree is only added here if
            // that default is Baumansicht.
            RefreshStyle();

            _baumansicht.Dock = DockStyle.Fill;
            _baumansicht.ShowNodeToolTips = true;
            _baumansicht.AfterSelect += new TreeViewEventHandler(_baumansicht_AfterSelect);
        }

        #endregion //Konstruktor

        #region Eigenschaften

        public NeMenueStyle Style
        {
            get
            {
                return _style;
            }
            set
            {
                // Only a real change rebuilds; assigning the current style again does nothing.
                if (value != _style)
                {
                    _style = value;
                    RefreshStyle();
                }
            }
        }

        private void RefreshStyle()
        {
            switch (_style)
            {
                case NeMenueStyle.Baumansicht:
                    Controls.Add(_baumansicht);
                    break;
                case NeMenueStyle.Toolbar:
                    if (Controls.Contains(_baumansicht))
                    {
                        Controls.Remove(_baumansicht);
                    }
                    break;
            }
            // This is the class's own new Invalidate, so every style switch also rebuilds the tree
            // from _items.
            Invalidate();
        }

        #endregion //Eigenschaften

        #region Methoden
        #region Allgemein

        /// <summary>
        /// Fügt einen neuen MenueItem ans Ende der Collection
        /// </summary>
        /// <param name="item">das zu Fügende Item</param>
        public void AddItem(NiItemObject item)
        {
            _items.Add(item);
            Invalidate();
        }

        /// <summary>
        /// The returned menu is built with its parameterless constructor, so none of this menu's
        /// items are carried over.
        /// </summary>
        public NiMenue New()
        {
            return new NcAdvancedMenue();
        }

        /// <summary>
        /// Entfernt einen Menueitem aus der Collection raus
        /// </summary>
        /// <param name="item">der gewünschte zu entfernende Menueitem</param>
        public void RemoveItem(NiItemObject item)
        {
            _items.Remove(item);
            Invalidate();
        }

        /// <summary>
        /// Entfernt einen Menueitem aus der Collection raus
        /// </summary>
        /// <param name="index">Position des gewünschten Menueitems</param>
        public void RemoveItem(int index)
        {
            // An invalid index throws ArgumentOutOfRangeException before any rebuild happens.
            _items.RemoveAt(index);
            Invalidate();
        }

        public NiItemObject GetItem(int index)
        {
            return _items[index];
        }

        public NiItemObject GetItem(string name)
        {
            foreach (NiItemObject item in _items)
            {
                // Returns the first case-insensitive match, for example "Datei" for "DATEI", or
                // null if no item matches.
                if (item.Name.ToLower() == name.ToLower())
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Gibt ein Array der MenueItems zurück, die aktuell in der Collection enthalten sind
        /// </summary>
        /// <returns>NiItemObject[]</returns>
        public NiItemObject[] GetItems()
        {
            // The array is a fresh copy of the references, so callers can reorder or resize it
            // without touching _items, though the items themselves are shared.
            NiItemObject[] items = new NiItemObject[_items.Count];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = _items[i];
            }
            return items;
        }

        public new void Show()
        {
            base.Show();
        }

        public new void Hide()
        {
            base.Hide();
        }

        /// <summary>
        /// Baut das Menue neu
        /// </summary>
        public new void Invalidate()
        {
            base.Invalidate();

            // Every rebuild starts from an empty tree; nodes from earlier runs are not reused.
            _baumansicht.Nodes.Clear();


            foreach (NiItemObject item in _items)
            {
                AddRealItem(item);
            }

            // In Toolbar mode AddRealItem adds nothing, and visibility is left unchanged.
            if (_style == NeMenueStyle.Toolbar)
            {
                return;
            }

            if (_style == NeMenueStyle.Baumansicht)
            {
                // An empty tree, for example when every item is hidden or is a separator, hides
                // the whole control; a later rebuild that produces nodes shows it again.
                if (_baumansicht.Nodes.Count == 0)
                {
                    Hide();
                    return;
                }
                Show();
            }
        }

        bool NiSteuerelement.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        private void AddRealItem(NiItemObject item)
        {
            // Separators, progress bars and hidden items never get a tree node.
            if (item is NiSeparator)
            {
                return;
            }
            if (item is NiProgressBar)
            {
                return;
            }
            if (item.Visible == false)
            {
                return;
            }
            if (_style == NeMenueStyle.Toolbar)
            {
                if (item is NiItem)
                {
                    return;
                }
            }
            if (_style == NeMenueStyle.Baumansicht)
            {
                AddTreeviewItem(item);
            }
        }

        private void AddTreeviewItem(NiItemObject item)
        {
            TreeNode node;
            // The item's Name is compared with node Text, so an item named "datei" merges into an
            // existing node whose text is "Datei".
            if (HasSubItemWithName(item.Name))
            {
                node = GetSubItemWithName(item.Name);
            }
            else
            {
                node = GenerateRealItem(item as NiItem);
            }

            // Children are attached before the node itself goes into the tree, recursing through
            // AddRealItem(TreeNode, ...).
            foreach (NiItemObject subItem in ((NiItem)item).SubItems)
            {
                AddRealItem(node, subItem);
            }

            // A merged node is already in the tree, so only a newly generated node is appended.
            if (HasSubItemWithName(item.Name) == false)
            {
                _baumansicht.Nodes.Add(node);
            }

        }

        private void AddRealItem(TreeNode parent, NiItemObject item)
        {
            // This applies the same filter as the top level; it is reached only in tree mode, so
            // no style check is needed.
            if (item is NiSeparator || item is NiProgressBar || item.Visible == false)
            {
                return;
            }

            TreeNode node;
            // Merging works the same way one level down, comparing only the direct children of
            // parent.
            if (HasSubItemWithName(parent, item.Name))
            {
                node = GetSubItemWithName(parent, item.Name);
            }
            else
            {
                node = GenerateRealItem(item as NiItem);
            }

            foreach (NiItemObject subItem in ((NiItem)item).SubItems)
            {
                AddRealItem(node, subItem);
            }

            if (HasSubItemWithName(parent, item.Name) == false)
            {
                parent.Nodes.Add(node);
            }


        }

        /// <summary>
        /// Each of these name helpers scans only direct children, compares case-insensitively and
        /// stops at the first hit.
        /// </summary>
        private bool HasSubItemWithName(TreeNode parent, string name)
        {
            foreach (TreeNode node in parent.Nodes)
            {
                if (node.Text.ToLower() == name.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        private bool HasSubItemWithName(string name)
        {
            foreach (TreeNode node in _baumansicht.Nodes)
            {
                if (node.Text.ToLower() == name.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        private TreeNode GetSubItemWithName(TreeNode parent, string name)
        {
            foreach (TreeNode node in parent.Nodes)
            {
                if (node.Text.ToLower() == name.ToLower())
                {
                    return node;
                }
            }
            return null;
        }

        private TreeNode GetSubItemWithName(string name)
        {
            foreach (TreeNode node in _baumansicht.Nodes)
            {
                if (node.Text.ToLower() == name.ToLower())
                {
                    return node;
                }
            }
            return null;
        }

        private TreeNode GenerateRealItem(NiItem item)
        {
            TreeNode node = new TreeNode(item.Text);
            node.Name = item.Name;
            // The tooltip is shown because ShowNodeToolTips is enabled in the constructor.
            node.ToolTipText = item.Beschreibung;

            // Removing before adding keeps exactly one handler per item, even though every rebuild
            // calls this again; otherwise three rebuilds would make one change trigger three
            // rebuilds.
            item.DataChanged -= new EventHandler(item_DataChanged);
            item.DataChanged += new EventHandler(item_DataChanged);

            return node;
        }

        private void item_DataChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        void _baumansicht_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The top-level items are searched in order, and the first one whose FindSubItemByName
            // finds an NiItem gets the click, with this as sender and null arguments.
            foreach (NiItemObject itemObject in _items)
            {
                if (itemObject is NiItem)
                {
                    NiItemObject item = ((NiItem)itemObject).FindSubItemByName(e.Node.Name);
                    if (item != null && item is NiItem)
                    {
                        ((NiItem)item).Item_Click(this, null);
                        break;
                    }
                }
            }
        }

        #endregion //Allgemein
        #endregion //Methoden



    }
}
