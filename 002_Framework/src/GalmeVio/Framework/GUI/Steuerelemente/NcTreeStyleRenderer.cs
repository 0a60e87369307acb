using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// beschreibt den Renderer für einen NcMenue mit der Ansicht
    /// vom Typ 'Tree'.
    /// </summary>
    /// <remarks>
    /// I = Implementierung
    /// V = Veröffentlicht
    /// U = Überarbeitung
    /// T = Test abgeschlossen
    /// P = Prüfung
    /// F = Freigegeben
    /// -
    /// I+T
    ///
    /// am: 26.10.2011
    /// </remarks>
    class NcTreeStyleRenderer : NiAdvancedMenueRenderer
    {
        /// <summary>
        /// Raised only after a selected node matched an item and that item's Item_Click has run;
        /// _selected is already updated when handlers see it.
        /// </summary>
        public event EventHandler SelectionChangedEvent;

        /// <summary>
        /// Referenz auf das NcMenü, mit dem der Renderer verknüpft ist
        /// </summary>
        private NcAdvancedMenue _parent;
        /// <summary>
        /// der Tree, welcher vom Renderer angezeigt wird
        /// </summary>
        private TreeView _control = new TreeView();
        /// <summary>
        /// merkt sich das aktuell ausgewählte Element
        /// </summary>
        private NiItemObject _selected;

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse NcTreeStyleRenderer
        /// </summary>
        /// <param name="parent">das NcMenü,
        /// mit dem der Renderer verknüpft ist</param>
        public NcTreeStyleRenderer(NcAdvancedMenue parent)
        {
            // _parent must be set before Initialize, which reads _parent.Controls.
            _parent = parent;
            Initialize();
        }


        /// <summary>
        /// reagiert darauf, dass im NcMenu ein Element ausgewählt
        /// wurde und wählt den Eintrag im Tree aus
        /// </summary>
        /// <param name="item"></param>
        public void DoClick(NiItem item)
        {
            // The search covers all levels; only the first node found with that name is selected.
            TreeNode[] node = _control.Nodes.Find(item.Name, true);
            if(node.Length > 0)
            {
                // Setting SelectedNode raises AfterSelect, so control_AfterSelect also runs and
                // calls Item_Click on the matching item.
                _control.SelectedNode = node[0];
            }
        }


        /// <summary>
        /// stellt die Initialisierung des Renderers zur Verfügung
        /// </summary>
        private void Initialize()
        {
            // Removes every control the menu already holds, so the tree is its only child and
            // fills it.
            _parent.Controls.Clear();
            _parent.Controls.Add(_control);
            _control.Dock = DockStyle.Fill;
            _control.ShowNodeToolTips = true;

            // Keeps tree selection and menu selection in step; see control_AfterSelect.
            _control.AfterSelect += new TreeViewEventHandler(control_AfterSelect);
        }

        /// <summary>
        /// setzt die Bearbeitung des Treecontrols zurück
        /// </summary>
        private void ResetControl()
        {
            _control.Nodes.Clear();
        }

        /// <summary>
        /// erstellt den Baum
        /// </summary>
        private void BuildNodes()
        {
            TreeNode node;
            // Only NiItem entries become nodes; other NiItemObject entries and their children are
            // skipped.
            foreach (NiItemObject item in _parent.Items)
            {
                if (item is NiItem)
                {
                    // ContainsNode searches the whole tree, not just the top level. An item whose
                    // name already exists anywhere reuses that node and merges its sub items under
                    // it instead of adding a duplicate.
                    if (ContainsNode(item.Name))
                    {
                        node = GetNode(item.Name);
                    }
                    else
                    {
                        node = CreateNode(item as NiItem);
                        _control.Nodes.Add(node);
                    }

                    foreach (NiItemObject subItem in (item as NiItem).SubItems)
                    {
                        if (subItem is NiItem)
                        {
                            BuildNodes(node, subItem as NiItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// erstellt den Baum für die Unterebenen der übergebenen NcMenuItems
        /// </summary>
        /// <param name="root">Wurzelknoten auf zu dem die neuen Nodes
        /// angehängt werden</param>
        /// <param name="item">das NcMenuItem</param>
        private void BuildNodes(TreeNode root, NiItem item)
        {
            TreeNode node;
            // The search covers all descendants of root, so a name already present deeper in this
            // branch is reused rather than added again as a direct child.
            if (ContainsNode(root, item.Name))
            {
                node = GetNode(root, item.Name);
            }
            else
            {
                node = CreateNode(item);
                root.Nodes.Add(node);
            }

            foreach (NiItemObject subItem in item.SubItems)
            {
                if (subItem is NiItem)
                {
                    BuildNodes(node, subItem as NiItem);
                }
            }
        }

        /// <summary>
        /// prüft, ob der Node bereits vorhanden ist.
        /// </summary>
        /// <param name="name">Schlüssel des Nodes</param>
        /// <returns>ja/nein</returns>
        private bool ContainsNode(string name)
        {
            //erste root-ebene
            foreach (TreeNode node in _control.Nodes)
            {
                // The comparison is case-insensitive via ToLower. For example "Kunden" matches
                // "KUNDEN". A null name throws NullReferenceException.
                if(node.Name.ToLower() == name.ToLower())
                {
                    return true;
                }
            }

            //unterebenen durchsuchen
            foreach (TreeNode node in _control.Nodes)
            {
                // Direct children of the top level are checked first, then each branch in depth.
                if(ContainsNode(node,name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// prüft, ob der Knoten einen unter-Knoten mit dem angegebenen Namen besitzt
        /// </summary>
        /// <param name="root">der zu prüfende Knoten</param>
        /// <param name="name">der Name, nach dem gesucht wird</param>
        /// <returns></returns>
        private bool ContainsNode(TreeNode root, string name)
        {
            foreach (TreeNode node in root.Nodes)
            {
                if (node.Name.ToLower() == name.ToLower())
                {
                    return true;
                }
            }

            foreach (TreeNode node in root.Nodes)
            {
                if (ContainsNode(node, name))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// gibt einen Knoten anhand des gesuchten Names zurück.
        /// </summary>
        /// <param name="name">der zu suchende Name</param>
        /// <returns>der gesuchte Knoten; ist er nicht vorhanden,
        /// wird eine KeyNotFoundException ausgelöst</returns>
        private TreeNode GetNode(string name)
        {
            //erste root-ebene
            foreach (TreeNode node in _control.Nodes)
            {
                if (node.Name.ToLower() == name.ToLower())
                {
                    return node;
                }
            }

            TreeNode n;
            //unterebenen durchsuchen
            foreach (TreeNode root in _control.Nodes)
            {
                n = GetNode(root, name);
                if(n != null)
                {
                    return n;
                }
            }

            // BuildNodes calls this only after ContainsNode returned true, so the throw is not
            // reached from there.
            throw new KeyNotFoundException();
        }
        

        /// <summary>
        /// gibt den unter-Knoten des übergebenen Knotens zurück,
        /// sofern dieser vorhanden ist, ansonsten null
        /// </summary>
        /// <param name="root">der zu durchsuchende Knoten</param>
        /// <param name="name">der Name des gesuchten Knotens</param>
        /// <returns>der gesuchte Knoten</returns>
        private TreeNode GetNode(TreeNode root, string name)
        {
            // Unlike GetNode(string), this returns null when nothing is found, so the caller can
            // go on with the next branch.
            foreach (TreeNode node in root.Nodes)
            {
                if (node.Name.ToLower() == name.ToLower())
                {
                    return node;
                }
            }

            TreeNode n;
            foreach (TreeNode node in root.Nodes)
            {
                n = GetNode(node, name);
                if (n != null)
                {
                    return n;
                }
            }

            return null;
        }


        /// <summary>
        /// erstellt einen TreeNode aus dem übergebenen NcMenuItem
        /// und gibt diesen zurück
        /// </summary>
        /// <param name="item">das NcMenuItem,
        /// auf dem der TreeNode basieren soll</param>
        /// <returns>der initialisierte TreeNode</returns>
        private TreeNode CreateNode(NiItem item)
        {
            TreeNode node = new TreeNode();
            node.Name = item.Name;
            node.Text = item.Text;
            node.ToolTipText = item.Beschreibung;
            // Removing before adding keeps exactly one handler per item, even though Invalidate
            // recreates every node and calls CreateNode again for the same items.
            item.DataChanged -= new EventHandler(item_DataChanged);
            item.DataChanged += new EventHandler(item_DataChanged);
            return node;
        }

        /// <summary>
        /// aktualisiert die Item-Informationen im Tree
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void item_DataChanged(object sender, EventArgs e)
        {
            // A change on any item is passed on to the whole menu, not only to its own node.
            _parent.Invalidate();
        }

        /// <summary>
        /// reagiert darauf, dass ein neuer Knoten im
        /// TreeView ausgewählt wurde und lässt das ausgewählte
        /// Item im NcMenu ausführen (Methode aufrufen).
        /// </summary>
        /// <remarks>
        /// muss gemacht werden, damit die Auswahl im NcMenue
        /// und TreeView synchronisiert wird.
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void control_AfterSelect(object sender, TreeViewEventArgs e)
        {
            NiItemObject item;
            // The first top-level item whose FindSubItemByName returns an NiItem wins, and the
            // search stops there. If nothing matches, _selected keeps its previous value and no
            // event is raised.
            foreach (NiItemObject item1 in _parent.Items)
            {
                if (item1 is NiItem)
                {
                    item = (item1 as NiItem).FindSubItemByName(e.Node.Name);
                    if (item != null && item is NiItem)
                    {
                        (item as NiItem).Item_Click(this, null);
                        _selected = item;
                        if (SelectionChangedEvent != null)
                        {
                            SelectionChangedEvent(this, new EventArgs());
                        }
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// löst eine Aktualisierung des Renderers aus
        /// </summary>
        public void Invalidate()
        {
            // BeginUpdate and EndUpdate suppress redrawing while the tree is emptied and rebuilt.
            // The new nodes do not carry over the selection or expansion state of the old ones.
            _control.BeginUpdate();
            ResetControl();
            BuildNodes();
            _control.EndUpdate();
            // Paints the rebuilt tree right away instead of waiting for the next paint message.
            _control.Update();
        }

        /// <summary>
        /// gibt das ausgewählte NcMenuItem zurück
        /// </summary>
        public NiItemObject SelectedItem
        {
            get { return _selected; }
        }
    }
}
