/*
 * Shows a menu whose drawing and selection are handled by a renderer object, chosen by the Style
 * value. When items are added to or removed from the collection, this menu is added to or removed
 * from the Parents list of that item and of every NiItem below it. Every collection change then
 * asks the renderer to redraw. Selection changes from the renderer are raised again as this
 * control's own SelectionChangedEvent, with the menu as sender. SelectedItem and Invalidate call
 * the renderer directly, so a renderer must already have been built by ChangeStyle.
 */
using System;
using System.Windows.Forms;

using System.Collections.Generic;



using GalmeVio.Framework.General;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public class NcAdvancedMenue : UserControl, NiAdvancedMenue
    {
        #region Fields
        /// <summary>
        /// Stores the last value given to the hidden Visible property; the getter returns this
        /// field, not base.Visible.
        /// </summary>
        private bool _visible = true;
        private NiAdvancedMenueRenderer _renderer;
        private NcItemObjectCollection _items = new NcItemObjectCollection();
        private NeMenueStyle _style;
        /// <summary>
        /// Only stored and returned here; nothing in this class sets it.
        /// </summary>
        private NiItem _lastClicked;
        #endregion

        #region Events
        public event EventHandler SelectionChangedEvent;
        #endregion

        #region Constructors
        public NcAdvancedMenue()
            : base()
        {
            // The layout settings come before ChangeStyle, and ChangeStyle runs before the
            // collection events are wired, so a renderer exists when the first item handler calls
            // Invalidate on it.
            this.Padding = new Padding(5);

            this.Dock = DockStyle.Fill;

            this.BorderStyle = BorderStyle.None;
            this.ChangeStyle();
            // The added and removed handlers read the affected item from the collection's
            // LastUsedItem property, because the event itself carries no item.
            this._items.ItemAddedEvent+=new EventHandler(_items_ItemAddedEvent);
            this._items.ItemRemovedEvent += new EventHandler(_items_ItemRemovedEvent);
            this._items.ItemChangedEvent += new EventHandler(_items_ItemChangedEvent);
            this._items.CollectionClearedEvent += new EventHandler(_items_CollectionClearedEvent);

            this.Invalidate();
        }
        #endregion

        #region Properties
        public NiItemObjectCollection Items
        {
            get
            {
                return this._items;
            }
        }

        /// <summary>
        /// The getter returns the renderer's selection. The setter acts like a click on the item,
        /// so the renderer updates the selection and raises its own event. Values that are not
        /// NiItem are ignored.
        /// </summary>
        public NiItemObject SelectedItem
        {
            get
            {
                return this._renderer.SelectedItem;
            }
            set
            {
                if (value is NiItem)
                {
                    this._renderer.DoClick(value as NiItem);
                }
            }
        }

        public NiItem LastClickedItem
        {
            get
            {
                return this._lastClicked;
            }
            set
            {
                this._lastClicked = value;
            }
        }

        public NiAdvancedMenueRenderer Renderer
        {
            get
            {
                return this._renderer;
            }
        }

        public NeMenueStyle Style
        {
            get
            {
                return this._style;
            }
            set
            {
                // Any assignment, even of the current value, makes ChangeStyle build a new
                // renderer.
                this._style = value;
                this.ChangeStyle();
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Tree and Lexware each create a new renderer bound to this menu and subscribe to its
        /// selection event. Any other value leaves _renderer as it was.
        /// </summary>
        private void ChangeStyle()
        {
            switch (this._style)
            {
                case NeMenueStyle.Tree:
                    this._renderer = new NcTreeStyleRenderer(this);
                    this._renderer.SelectionChangedEvent += new EventHandler(_renderer_SelectionChangedEvent);
                    break;
                case NeMenueStyle.Lexware:
                    this._renderer = new NcLexwareStyleRenderer(this);
                    this._renderer.SelectionChangedEvent += new EventHandler(_renderer_SelectionChangedEvent);
                    break;
            }
        }

        /// <summary>
        /// The new EventArgs and the sender this mean subscribers see the menu, never the renderer.
        /// </summary>
        private void _renderer_SelectionChangedEvent(object sender, EventArgs e)
        {
            if (this.SelectionChangedEvent != null)
            {
                this.SelectionChangedEvent(this, new EventArgs());
            }
        }

        private void _items_CollectionClearedEvent(object sender, EventArgs e)
        {
            this._renderer.Invalidate();
        }

        private void _items_ItemChangedEvent(object sender, EventArgs e)
        {
            this._renderer.Invalidate();
        }

        /// <summary>
        /// Parent links are removed only when the sender is the concrete collection type. The
        /// redraw happens in either case.
        /// </summary>
        private void _items_ItemRemovedEvent(object sender, EventArgs e)
        {
            if (sender is NcItemObjectCollection)
            {
                NcItemObjectCollection listen = sender as NcItemObjectCollection;

                this.RemoveMeAsParent(listen.LastUsedItem);
            }
            this._renderer.Invalidate();
        }

        private void _items_ItemAddedEvent(object sender, EventArgs e)
        {
            if (sender is NcItemObjectCollection)
            {
                NcItemObjectCollection listen = sender as NcItemObjectCollection;

                this.AddMeAsParent(listen.LastUsedItem);
            }
            this._renderer.Invalidate();
        }

        #region Me Parent
        /// <summary>
        /// Walks all top-level items again. The Contains check in AddMeAsParent means repeated
        /// calls never add this menu twice.
        /// </summary>
        private void RefreshMeAsParent()
        {
            foreach (NiItemObject item in this._items)
            {
                this.AddMeAsParent(item);
            }
        }

        /// <summary>
        /// Handles sub-items depth-first before the item itself. Objects that are not NiItem are
        /// skipped, and so is anything below them.
        /// </summary>
        private void AddMeAsParent(NiItemObject item)
        {
            if (item is NiItem)
            {
                NiItem itemVal = item as NiItem;

                foreach (NiItemObject subItem in itemVal.SubItems)
                {
                    if (subItem is NiItem)
                    {
                        this.AddMeAsParent(subItem as NiItem);
                    }
                }

                if (!itemVal.Parents.Contains(this))
                {
                    itemVal.Parents.Add(this);
                }
            }
        }

        private void RemoveMeAsParent(NiItemObject item)
        {
            if (item is NiItem)
            {
                NiItem itemVal = item as NiItem;

                foreach (NiItemObject subItem in itemVal.SubItems)
                {
                    if (subItem is NiItem)
                    {
                        this.RemoveMeAsParent(subItem as NiItem);
                    }
                }

                if (itemVal.Parents.Contains(this))
                {
                    itemVal.Parents.Remove(this);
                }
            }
        }
        #endregion

        /// <summary>
        /// legt ein neues Item im Menue an
        /// </summary>
        /// <param name="item"></param>
        public void AddItem(NiItemObject item)
        {
            this._items.Add(item);
        }

        /// <summary>
        /// Returns a new, empty menu with default settings. Items are not copied.
        /// </summary>
        public NiMenue New()
        {
            return new NcAdvancedMenue();
        }

        public void RemoveItem(NiItemObject item)
        {
            this._items.Remove(item);
        }

        public void RemoveItem(int index)
        {
            this._items.RemoveAt(index);
        }

        public NiItemObject GetItem(int index)
        {
            return this._items[index];
        }

        /// <summary>
        /// gibt Item mit Namen 'name' zurück
        /// Suche Itemname immer erst in direkten Kindern. Suche in Unterkindern erst wenn das Item in den direkten Kindern nicht gefunden wurde.
        /// </summary>
        /// <param name="name"></param>
        /// <returns>NiItemObject</returns>
        public NiItemObject GetItem(string name)
        {
            // Looks in the direct children first, through the indexer, which throws
            // KeyNotFoundException when the name is missing. After that it tries FindSubItemByName
            // on each top-level NiItem in collection order, and the first non-null match wins.
            // Example: if both the first and the second item have a sub-item with that name, the
            // first item's sub-item is returned. If the name is found nowhere, the result is null.
            NiItemObject item;
            
            //Suche an erster Ebene
            try
            {
                return this._items[name];
            }
            catch (KeyNotFoundException)
            {
                item = null;
                //die Suche an erster Ebene brachte keinen Erfolg
                foreach(NiItemObject testeObjekt in this._items)
                {
                    if (testeObjekt is NiItem)
                    {
                        item = ((testeObjekt) as NiItem).FindSubItemByName(name);
                    }
                    if (item != null)
                    {
                        break;
                    }
                }

                return item;
            }
        }

        public NiItemObject[] GetItems()
        {
            return this._items.ToArray();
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
        /// Hides the base method and does not call base.Invalidate. It restores the parent links
        /// for all items before the renderer redraws.
        /// </summary>
        public new void Invalidate()
        {
            this.RefreshMeAsParent();
            this._renderer.Invalidate();
        }

        public new bool Visible
        {
            get
            {
                return this._visible;
            }
            set
            {
                // Sets base.Visible first, then calls Show or Hide, which pass straight to the
                // base methods.
                this._visible = value;
                base.Visible = value;
                if (value)
                {
                    this.Show();
                }
                else
                {
                    this.Hide();
                }
            }
        }

        #endregion
    }
}
