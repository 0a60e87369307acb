/*
 * Shows a host control's item tree as a column of gradient buttons docked along its bottom, with a
 * content area above that shows a titled panel of collapsible sections and link labels for the
 * chosen top-level item. Invalidate runs the whole rebuild: it empties both panels, BuildItems
 * makes one button per distinct top-level text, and DoClick replays the stored selection. A button
 * click disposes the old content and builds a new panel, section list, sections (second level) and
 * links (third level) from the host's Items. Section and link clicks go through SelectItem, which
 * finds the item by name, calls its Item_Click, stores it in _selected and raises
 * SelectionChangedEvent. The renderer and its nested controls share _selected, _lastSelectedButton
 * and _selectedSectionList, and the constructor must run before any rebuild because it installs
 * the two panels in the host.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Framework.General;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Takes over the host's child controls completely: the constructor removes whatever the host
    /// held and puts in the button and content panels.
    /// </summary>
    class NcLexwareStyleRenderer : NiAdvancedMenueRenderer
    {
        /// <summary>
        /// Host control; its Items collection, indexed by item name, supplies the whole tree, and
        /// its Controls now hold only the two panels.
        /// </summary>
        private NcAdvancedMenue _parent;
        /// <summary>
        /// Last chosen item at any level: button_Click stores a top-level item, SelectItem a nested
        /// one, and DoClick a third-level one. Invalidate replays it so the selection survives a
        /// rebuild.
        /// </summary>
        private NiItemObject _selected;
        /// <summary>
        /// Bottom button that is highlighted now; the Selected setter and the button click handler
        /// clear the earlier one through this field, so at most one is highlighted.
        /// </summary>
        private LexwareStyleButton _lastSelectedButton;
        
        /// <summary>
        /// Section list inside the current content panel; null until the first button click.
        /// DoClick and both DataChanged handlers search only this list, so they reach only the
        /// sections on screen.
        /// </summary>
        private LexwareStyleSectionList _selectedSectionList;
        
        private Panel _buttons = new Panel();
        private Panel _content = new Panel();

        /// <summary>
        /// Default builds a new theme object on each read, so this renderer gets its own instance.
        /// Only the bottom buttons read it; the content panel builds its own default theme and its
        /// sections copy that one.
        /// </summary>
        private LexwareStyleTheme _theme = LexwareStyleTheme.Default;

        public NcLexwareStyleRenderer(NcAdvancedMenue parent)
        {
            _parent = parent;
            Initialize();            
        }
        /// <summary>
        /// Order matters for docking: WinForms lays out docked children from the last index to the
        /// first, so the bottom panel (added last) claims its strip first and the fill panel takes
        /// what is left.
        /// </summary>
        private void Initialize()
        {
            _parent.Controls.Clear();
            _parent.Controls.Add(_content);
            _parent.Controls.Add(_buttons);
            
            _buttons.Dock = DockStyle.Bottom;
            // Lets the bottom panel's height follow the stacked buttons instead of a fixed size.
            _buttons.AutoSize = true;
            
            _content.Dock = DockStyle.Fill;
            _content.AutoSize = true;
        }

        #region Events
        /// <summary>
        /// Raised at the end of button_Click, after the content is rebuilt, and by SelectItem when
        /// a nested item is picked.
        /// </summary>
        public event EventHandler SelectionChangedEvent;
        #endregion

        #region Properties
        public LexwareStyleTheme Theme
        {
            get { return _theme; }
            set
            {
                _theme = value;
                // Rebuilds every button, because a button reads ButtonHeight only in its
                // constructor; colours and fonts are read again on each paint.
                Invalidate();
            }
        }

        public NiItemObject SelectedItem
        {
            get { return _selected; }
        }
        #endregion      

        #region Private Methoden
        /// <summary>
        /// Empties both panels so that BuildItems and the selection replay start from nothing.
        /// </summary>
        private void ResetControl()
        {
            _buttons.Controls.Clear();
            _content.Controls.Clear();
        }

        /// <summary>
        /// Walks only the host's top-level items. Entries that are not NiItem get no button, and an
        /// item whose text matches an existing button (ignoring case) gets no button of its own.
        /// Its sections are merged in when that button is clicked, because button_Click collects
        /// every item with the same text. With docking from the last index first, the first item in
        /// Items ends up topmost in the stack.
        /// </summary>
        private void BuildItems()
        {
            foreach (NiItemObject b in _parent.Items)
            {
                if(b is NiItem)
                {
                    LexwareStyleButton nb;
                    // Text comparison uses ToLower on both sides, so items with texts that differ
                    // only in case share one button.
                    if (ContainsButton((b as NiItem).Text))
                    {
                        nb = GetButton((b as NiItem).Text);                    
                    }
                    else
                    {
                        nb = CreateButton(b as NiItem);
                        // Only newly created buttons are added; the Items order decides the
                        // stacking as described above.
                        _buttons.Controls.Add(nb);
                    }            
                }
            }
        }
        /// <summary>
        /// Linear, case-insensitive scan of the bottom panel. The cast in the foreach holds because
        /// BuildItems is the only code that adds controls to that panel.
        /// </summary>
        private bool ContainsButton(string text)
        {
            foreach (LexwareStyleButton b in _buttons.Controls)
            {
                if(b.Text.ToLower() == text.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same scan as ContainsButton, but it returns the control. It throws KeyNotFoundException
        /// when nothing matches, so BuildItems calls it only after ContainsButton returned true.
        /// </summary>
        private LexwareStyleButton GetButton(string text)
        {
            foreach (LexwareStyleButton b in _buttons.Controls)
            {
                if (b.Text.ToLower() == text.ToLower())
                {
                    return b;
                }
            }
            throw new System.Collections.Generic.KeyNotFoundException();
        }

        /// <summary>
        /// The button's Name is the key that button_Click and DoClick later use to index the host's
        /// Items, and its Text is what groups duplicate items.
        /// </summary>
        private LexwareStyleButton CreateButton(NiItem item)
        {
            LexwareStyleButton button = new LexwareStyleButton(this);
            button.Name = item.Name;
            button.Text = item.Text;
            button.Image = item.Icon;
            button.Click += new EventHandler(button_Click);
            // Removing before adding keeps one subscription per item even though each Invalidate
            // creates the button again. Removal works on a new delegate because delegates compare
            // equal by target and method.
            item.DataChanged -= new EventHandler(item_DataChanged);
            item.DataChanged +=new EventHandler(item_DataChanged);
            return button;
        }

        /// <summary>
        /// Replays a selection for an item at any of three depths by its name, ignoring case. At
        /// depth one it clicks the button with that name. At depth two it clicks the owning button
        /// and opens the matching section. At depth three it also clicks the link at the item's
        /// position. The first button that leads to a match ends the search; an unknown name
        /// changes nothing.
        /// </summary>
        public void DoClick(NiItem item)
        {
            foreach (LexwareStyleButton b in _buttons.Controls)
            {
                if (b.Name.ToLower() == item.Name.ToLower())
                {
                    // Calls the renderer's handler directly, so the button's own click handler
                    // does not run; setting Selected next does the highlighting instead.
                    button_Click(b, new EventArgs());
                    b.Selected = true;
                    return;
                }
                else if(_parent.Items[b.Name] is NiItem)
                {
                    foreach (NiItemObject nio in (_parent.Items[b.Name] as NiItem).SubItems)
                    {
                        if (nio.Name.ToLower() == item.Name.ToLower())
                        {
                            button_Click(b, new EventArgs());
                            b.Selected = true;
                            // _selectedSectionList has just been replaced by button_Click, so it
                            // holds the sections built for this button.
                            foreach (LexwareStyleSection s in _selectedSectionList.Sections)
                            {
                                if (s != null && s.Name.ToLower() == item.Name.ToLower())
                                {
                                    // The section's DoClick raises SectionClickedEvent, which
                                    // reaches SelectItem and sets _selected to the section's item,
                                    // and it toggles the section open (a new section starts
                                    // closed).
                                    s.DoClick();
                                    item.Item_Click(this, new EventArgs());
                                    break;
                                }
                            }
                            return;
                        }
                        else if(nio is NiItem)
                        {
                            // Counts the entries of nio.SubItems before the match; the count is
                            // then used as the index into that section's Links.
                            int j = 0;                            
                            foreach (NiItemObject l in (nio as NiItem).SubItems)
                            {
                                if (l.Name.ToLower() == item.Name.ToLower())
                                {
                                    button_Click(b, new EventArgs());
                                    b.Selected = true;
                                    foreach (LexwareStyleSection s in _selectedSectionList.Sections)
                                    {
                                        if (s != null && s.Name.ToLower() == nio.Name.ToLower())
                                        {
                                            s.DoClick();
                                            // The link's DoClick runs only its highlight handler
                                            // and does not raise Click, so linkButton_Click is not
                                            // reached and _selected is set by hand two lines
                                            // below.
                                            s.Links[j].DoClick();
                                            item.Item_Click(this, new EventArgs());
                                            _selected = item;
                                            break;
                                        }
                                    }
                                    return;
                                }
                                j++;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Rebuilds the content area for the clicked button. The top-level item is looked up by the
        /// button's Name, and all top-level items whose text equals the button's text (ignoring
        /// case) feed one shared section list. Sections with equal text are merged, and each
        /// third-level NiItem becomes a link in its section. Each matching item's Item_Click runs
        /// after its sections are built, and SelectionChangedEvent follows once all are done.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            // Stores the item found by Name, so a button with duplicate text still selects the
            // first item that created it.
            _selected = _parent.Items[(sender as LexwareStyleButton).Name];
            LexwareStylePanel panel = new LexwareStylePanel((sender as LexwareStyleButton).Text);
            panel.Dock = DockStyle.Fill;            
            // Disposing a control also removes it from its parent's collection, so the count drops
            // on each pass and the loop ends when the panel is empty.
            while (_content.Controls.Count > 0)
            {
                _content.Controls[0].Dispose();
            }
            _content.Controls.Add(panel);

            // Ensures only one section list is created per click even when several top-level items
            // share the button's text.
            bool sectionListAdded = false;
          
            foreach (NiItemObject b in _parent.Items)
            {
                if(b is NiItem && (b as NiItem).Text.ToLower() == (sender as LexwareStyleButton).Text.ToLower())
                {
                    LexwareStyleSectionList sectionList;
                    if (sectionListAdded)
                    {
                        sectionList = _selectedSectionList;
                    }
                    else
                    {
                        sectionList = new LexwareStyleSectionList(panel);
                        sectionList.Dock = DockStyle.Fill;
                        _selectedSectionList = sectionList;
                        // The list goes into the panel's content area below its title label.
                        panel.Content.Controls.Add(sectionList);                        
                        sectionListAdded = true;
                    }
                    
                    
                    foreach (NiItemObject m in (b as NiItem).SubItems)
                    {
                        if(m is NiItem)
                        {
                            LexwareStyleSection section = null;
                            // Reuses a section whose text matches (ignoring case), so second-level
                            // items with equal text under merged top-level items share one section
                            // and their links are appended to it.
                            foreach (LexwareStyleSection o in sectionList.Sections)
                            {
                                if (o.Text.ToLower() == (m as NiItem).Text.ToLower())
                                {
                                    section = o;
                                    break;
                                }
                            }
                            if (section == null)
                            {
                                section = new LexwareStyleSection(sectionList);
                                section.Name = (m as NiItem).Name;
                                section.Text = (m as NiItem).Text;
                                // Same remove-then-add pattern as CreateButton, which keeps one
                                // handler per item across repeated clicks.
                                m.DataChanged -= new EventHandler(subItem_DataChanged);
                                m.DataChanged += new EventHandler(subItem_DataChanged);
                                // Header clicks are routed to SelectItem by the section's Name.
                                section.SectionClickedEvent += new EventHandler(section_SectionClickedEvent);
                                sectionList.Sections.Add(section);
                                // Moving each new section to the front of the z-order docks it
                                // after the earlier ones, so sections appear top to bottom in item
                                // order.
                                section.BringToFront();                                
                            }                            

                            // Third-level entries that are not NiItem are skipped, so Links holds
                            // only NiItem entries.
                            foreach (NiItemObject n in (m as NiItem).SubItems)
                            {   
                                if (n is NiItem)
                                {
                                    LexwareStyleLinkButton linkButton = new LexwareStyleLinkButton(section);
                                    linkButton.Name = (n as NiItem).Name;
                                    linkButton.Text = (n as NiItem).Text;
                                    linkButton.Image = (n as NiItem).Icon;
                                    n.DataChanged -= new EventHandler(link_DataChanged);
                                    n.DataChanged += new EventHandler(link_DataChanged);
                                    linkButton.Click += new EventHandler(linkButton_Click);                                    
                                    
                                    // Adding to Links makes the section lay itself out again. A
                                    // new section is closed, so its links are not shown until it
                                    // is opened.
                                    section.Links.Add(linkButton);
                                }
                            }
                        }
                    }
                    (b as NiItem).Item_Click(this, new EventArgs());
                }
            }
            // Raised once per click, after every matching item has been built and clicked.
            if(SelectionChangedEvent != null)
            {
                SelectionChangedEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Updates the text of every link with the changed item's name in the visible section list.
        /// The break leaves only the current section's loop, so matching links in later sections
        /// are updated too. Links in other buttons' panels are rebuilt from item data on their next
        /// click.
        /// </summary>
        private void link_DataChanged(object sender, EventArgs e)
        {
            if (sender is NiItem)
            {
                NiItem item = sender as NiItem;
                if (_selectedSectionList != null)
                {
                    foreach (LexwareStyleSection section in _selectedSectionList.Sections)
                    {
                        foreach (LexwareStyleLinkButton b in section.Links)
                        {
                            if (b.Name.ToLower() == item.Name.ToLower())
                            {
                                {
                                    b.Text = item.Text;
                                    b.Invalidate();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the header text of every visible section whose name matches. The section's Text
        /// setter also recomputes its layout.
        /// </summary>
        private void subItem_DataChanged(object sender, EventArgs e)
        {
            if (sender is NiItem)
            {
                NiItem item = sender as NiItem;
                if (_selectedSectionList != null)
                {
                    foreach (LexwareStyleSection section in _selectedSectionList.Sections)
                    {
                        if (section.Name.ToLower() == item.Name.ToLower())
                        {
                            section.Text = item.Text;
                            section.Invalidate();
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// The link's Name is the item name given in button_Click.
        /// </summary>
        private void linkButton_Click(object sender, EventArgs e)
        {
            SelectItem((sender as LexwareStyleLinkButton).Name);
        }

        /// <summary>
        /// The section's Name is the second-level item name, read through the section's own Name
        /// property.
        /// </summary>
        private void section_SectionClickedEvent(object sender, EventArgs e)
        {
            SelectItem((sender as LexwareStyleSection).Name);
        }

        /// <summary>
        /// Only asks the host to repaint; this handler rebuilds none of the renderer's controls.
        /// </summary>
        private void item_DataChanged(object sender, EventArgs e)
        {
            _parent.Invalidate();
        }

        /// <summary>
        /// Searches the subtree of each top-level NiItem in Items order, and the first hit ends the
        /// search. If no item has that name, the selection, _selected and the event are all
        /// unchanged. Item_Click receives null event arguments on this path.
        /// </summary>
        private void SelectItem(string name)
        {
            foreach (NiItemObject i in _parent.Items)
            {
                if (i is NiItem )
                {
                    NiItemObject sitem = ((NiItem)i).FindSubItemByName(name);
                    if (sitem != null && sitem is NiItem)
                    {
                        (sitem as NiItem).Item_Click(this, null);
                        _selected = sitem;
                        if (SelectionChangedEvent != null)
                        {
                            SelectionChangedEvent(this, new EventArgs());
                        }
                        break;
                    }
                }
            }
        }
        #endregion

        #region Public Methoden
        /// <summary>
        /// Rebuilds the buttons from the host's items and then replays the stored selection.
        /// Because DoClick checks button names first, a stored top-level item re-clicks its own
        /// button. A stored item that no longer exists leaves the content area empty.
        /// </summary>
        public void Invalidate()
        {
            ResetControl();
            BuildItems();
            if (SelectedItem != null && SelectedItem is NiItem)
            {
                DoClick(SelectedItem as NiItem);
            }
        }
        #endregion

        #region Internal Classes
        /// <summary>
        /// Custom-painted label used as a bottom button. Its colours, font and border come from the
        /// renderer's theme on each paint, and its height is read once in the constructor.
        /// </summary>
        private class LexwareStyleButton : Label
        {
            private NcLexwareStyleRenderer _parent;
            private bool _selected;
            private bool _hovered;
            private Image _image;
            
            public LexwareStyleButton(NcLexwareStyleRenderer parent)
            {
                _parent = parent;
                // Several buttons docked to the bottom stack on top of one another in the bottom
                // panel.
                Dock = DockStyle.Bottom;
                Height = _parent.Theme.Button.ButtonHeight;
                MouseEnter += new EventHandler(LexwareStyleButton_MouseEnter);
                MouseLeave += new EventHandler(LexwareStyleButton_MouseLeave);
                Click += new EventHandler(LexwareStyleButton_Click);
                Paint += new PaintEventHandler(LexwareStyleButton_Paint);
                Invalidate();
            }

            /// <summary>
            /// The colour set is chosen with hover taking priority over selection, so a selected
            /// button under the mouse shows the hover colours. The fill is a vertical gradient from
            /// the light colour at the top to the dark colour at the bottom.
            /// </summary>
            private void LexwareStyleButton_Paint(object sender, PaintEventArgs e)
            {
                Graphics g = e.Graphics;

                Color lightColor;
                Color darkColor;
                Color foreColor;
                Point location = new Point(0, 0);
                Padding padding = new Padding(2);
                Padding imagePadding = new Padding(5);
                Font font = _parent.Theme.Button.ButtonFont;

                if (_hovered)
                {                    
                    lightColor = _parent.Theme.Button.LightHoverColor;                    
                    darkColor = _parent.Theme.Button.DarkHoverColor;                    
                    foreColor = _parent.Theme.Button.HoverForeColor;
                }
                else if (_selected)
                {
                    lightColor = _parent.Theme.Button.LightSelectedColor;
                    darkColor = _parent.Theme.Button.DarkSelectedColor;
                    foreColor = _parent.Theme.Button.SelectedForeColor;
                }
                else 
                {
                    lightColor = _parent.Theme.Button.LightColor;
                    darkColor = _parent.Theme.Button.DarkColor;
                    foreColor = _parent.Theme.Button.ForeColor;
                }
                LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, Height), lightColor, darkColor);
                g.FillRectangle(brush, new Rectangle(0, 0, Width, Height));
                float f = 0.5f;
                // A 0.5 pen with width Width - 1 and height Height - 1 keeps the right and bottom
                // edges of the border inside the control.
                g.DrawRectangle(new Pen(new SolidBrush(_parent.Theme.Button.BorderColor), f), 0, 0, Convert.ToSingle(Width)-2*f, Convert.ToSingle(Height)-2*f);
                
                int imageOffset = 0;
                if (_image != null)
                {
                    // The icon is a square of side Height - 10 at x = 5, y = 6. With the default
                    // height 30 this gives a 20 by 20 icon, imageOffset 25, and text starting at x
                    // = 27.
                    Rectangle rm = new Rectangle(location.X + imagePadding.Left, location.Y + imagePadding.Top + 1, Height - 2* (location.Y + imagePadding.Top), Height - 2 * (location.Y + imagePadding.Top));
                    imageOffset = rm.Left + rm.Width;
                    g.DrawImage(_image, rm);
                }
                
                Size textSize = TextRenderer.MeasureText(Text, font);
                
                // The vertical position uses integer division: with height 30 and a 13-pixel text
                // height, y = 15 - 6 = 9.
                PointF textPoint = new PointF(
                    Convert.ToSingle(location.X + imageOffset + padding.Left), 
                    Convert.ToSingle(Height / 2 - textSize.Height / 2));
                g.DrawString(Text, font, new SolidBrush(foreColor), textPoint);
            }

            #region Properties
            /// <summary>
            /// Setting true clears the previous holder's field directly and records this button.
            /// Setting false clears the record even when another button held it.
            /// </summary>
            public bool Selected
            {
                get { return _selected; }
                set 
                {
                    if (value)
                    {
                        if (_parent._lastSelectedButton != null)
                        {
                            // Writes the field instead of the property so the previous button's
                            // setter does not run and clear _lastSelectedButton again.
                            _parent._lastSelectedButton._selected = false;
                            _parent._lastSelectedButton.Invalidate();
                        }
                        _selected = true;
                        Invalidate();
                        _parent._lastSelectedButton = this;
                    }
                    else
                    {
                        _selected = false;
                        Invalidate();
                        _parent._lastSelectedButton = null;
                    }
                }
            }        
            public Image Image
            {
                get { return _image; }
                set
                {
                    _image = value;
                    Invalidate();
                }
            }
            #endregion

            #region Label Events
            /// <summary>
            /// Runs on a real mouse click before the renderer's button_Click, because the
            /// constructor subscribes it first; the highlight is set before the content is rebuilt.
            /// </summary>
            private void LexwareStyleButton_Click(object sender, EventArgs e)
            {
                if (_parent._lastSelectedButton != null)
                {
                    _parent._lastSelectedButton._selected = false;
                    _parent._lastSelectedButton.Invalidate();
                }
                (sender as LexwareStyleButton)._selected = true;
                (sender as LexwareStyleButton).Invalidate();
                _parent._lastSelectedButton = sender as LexwareStyleButton;
            }
            private void LexwareStyleButton_MouseLeave(object sender, EventArgs e)
            {
                (sender as LexwareStyleButton)._hovered = false;
                (sender as LexwareStyleButton).Invalidate();                
            }
            private void LexwareStyleButton_MouseEnter(object sender, EventArgs e)
            {
                (sender as LexwareStyleButton)._hovered = true;
                (sender as LexwareStyleButton).Invalidate();                
            }            
            #endregion
        }
        /// <summary>
        /// Section header: clicking it toggles its section's Opened flag, and the triangle at the
        /// right edge shows the state. Its height is read from the section's theme once, in the
        /// constructor.
        /// </summary>
        private class LexwareStyleSectionButton : Label
        {
            private LexwareStyleSection _parent;
            
            /// <summary>
            /// Margins and triangle size in pixels used only by the arrow geometry in Paint.
            /// </summary>
            private int _borderRight = 10;
            private int _borderTop = 5;
            private int _borderBottom = 5;
            private int _arrowLength = 5;

            public LexwareStyleSectionButton(LexwareStyleSection parent)
            {
                _parent = parent;
                Height = _parent.Theme.Panel.SectionButtonHeight;
                Paint += new PaintEventHandler(LexwareStyleSectionButton_Paint);
                MouseUp += new MouseEventHandler(LexwareStyleSectionButton_MouseUp);
            }

            /// <summary>
            /// Fakes a left mouse-up, so it toggles the section but raises no Click; the section's
            /// DoClick raises its event separately.
            /// </summary>
            public void DoClick()
            {
                LexwareStyleSectionButton_MouseUp(this, new MouseEventArgs(MouseButtons.Left, 1,0,0,0));
            }

            private void LexwareStyleSectionButton_MouseUp(object sender, MouseEventArgs e)
            {
                // The mouse button is not checked, so any button release toggles the section.
                _parent.Opened = !_parent.Opened;
                Invalidate();
            }

            private void LexwareStyleSectionButton_Paint(object sender, PaintEventArgs e)
            {
                Graphics g = e.Graphics;

                Color lightColor = _parent.Theme.Panel.SectionButtonLightColor;
                Color darkColor = _parent.Theme.Panel.SectionButtonDarkColor;
                Color foreColor = _parent.Theme.Panel.SectionButtonForeColor;

                Point location = new Point(0, 0);
                Padding padding = new Padding(2);

                Font font = _parent.Theme.Panel.SectionButtonFont;
                
                LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, Height), lightColor, darkColor);
                g.FillRectangle(brush, new Rectangle(0, 0, Width, Height));
                float f = 1.5f;
                // A 1.5 pen centred at Height - 0.75 puts the whole bottom line inside the
                // control.
                g.DrawLine(new Pen(new SolidBrush(_parent.Theme.Panel.BorderColor), f), new PointF(0, Convert.ToSingle(Height) - f / 2), new PointF(Convert.ToSingle(Width), Convert.ToSingle(Height) - f / 2));
                Size textSize = TextRenderer.MeasureText(Text, font);
                
                PointF textPoint = new PointF(
                    Convert.ToSingle(location.X + padding.Left),
                    Convert.ToSingle(Height / 2 - textSize.Height / 2));
                g.DrawString(Text, font, new SolidBrush(foreColor), textPoint);

                Point[] arrowPoints = new Point[3];
                // With the default height 20, the opened arrow is (W-5,10), (W-10,15), (W-15,10),
                // pointing down. The closed arrow is (W-10,5), (W-10,15), (W-15,10), pointing
                // left.
                if (_parent.Opened)
                {
                    arrowPoints[0] = new Point(Width - _borderTop, _borderRight);
                    arrowPoints[1] = new Point(Width - _borderTop - (Height - _borderTop - _borderBottom) / 2, _borderRight + _arrowLength);
                    arrowPoints[2] = new Point(Width - _borderTop - (Height - _borderTop - _borderBottom), _borderRight);                    
                }
                else
                {
                    arrowPoints[0] = new Point(Width - _borderRight, _borderTop);
                    arrowPoints[1] = new Point(Width - _borderRight, Height - _borderBottom);
                    arrowPoints[2] = new Point(Width - _borderRight - _arrowLength, Height / 2);                    
                }
                g.DrawPolygon(new Pen(new SolidBrush(_parent.Theme.Panel.SectionButtonOpenerBorderColor), 0.5f), arrowPoints);
                g.FillPolygon(new SolidBrush(_parent.Theme.Panel.SectionButtonOpenerColor), arrowPoints);                
            }            
        }
        /// <summary>
        /// Link label inside a section. It underlines on hover or selection and draws an optional
        /// icon before the text.
        /// </summary>
        private class LexwareStyleLinkButton : Label
        {
            private LexwareStyleSection _parent;
            private bool _hover;
            private bool _selected;
            /// <summary>
            /// Static, so the flag is shared by link buttons across all sections and renderers;
            /// clicking any link unhighlights the last one clicked anywhere.
            /// </summary>
            private static LexwareStyleLinkButton _lastSelectedLink;
            private Image _image;

            public Image Image
            {
                get { return _image; }
                set
                {
                    _image = value; 
                    Invalidate(); 
                }
            }

            public LexwareStyleLinkButton(LexwareStyleSection parent)
            {
                _parent = parent;
                Paint += new PaintEventHandler(LexwareStyleLinkButton_Paint);                
                MouseEnter +=new EventHandler(LexwareStyleLinkButton_MouseEnter);
                MouseLeave += new EventHandler(LexwareStyleLinkButton_MouseLeave);
                Click += new EventHandler(LexwareStyleLinkButton_Click);
                TextChanged += new EventHandler(LexwareStyleLinkButton_TextChanged);
            }

            /// <summary>
            /// Calls the highlight handler directly, so handlers attached to Click, such as the
            /// renderer's linkButton_Click, do not run.
            /// </summary>
            public void DoClick()
            {
                LexwareStyleLinkButton_Click(this, new EventArgs());
            }

            void LexwareStyleLinkButton_TextChanged(object sender, EventArgs e)
            {
                Invalidate();
            }
            /// <summary>
            /// The previous link is repainted at once. This link's new state shows at its next
            /// repaint, for example the one triggered when the mouse leaves.
            /// </summary>
            private void LexwareStyleLinkButton_Click(object sender, EventArgs e)
            {
                if (_lastSelectedLink != null)
                {
                    _lastSelectedLink._selected = false;
                    _lastSelectedLink.Invalidate();
                }
                _selected = true;
                _lastSelectedLink = this;                
                _parent.SelectedLink = this;
            }
            private void LexwareStyleLinkButton_MouseLeave(object sender, EventArgs e)
            {
                _hover = false;
                Invalidate();
            }
            private void LexwareStyleLinkButton_MouseEnter(object sender, EventArgs e)
            {
                _hover = true;
                Invalidate();
            }
            private void LexwareStyleLinkButton_Paint(object sender, PaintEventArgs e)
            {
                Graphics g = e.Graphics;

                Point location = new Point(0, 0);
                Padding padding = new Padding(2);
                Padding imagePadding = new Padding(1);

                Color foreColor;
                
                Font font;
                if (_hover)
                {
                    // Both hover and selected states build a new underlined font from the theme's
                    // link font, and hover decides the colour when both apply.
                    font = new Font(_parent.Theme.Panel.LinkButtonFont, FontStyle.Underline);
                    foreColor = _parent.Theme.Panel.LinkButtonHoverColor;
                }
                else if (_selected)
                {
                    font = new Font(_parent.Theme.Panel.LinkButtonFont, FontStyle.Underline);
                    foreColor = _parent.Theme.Panel.LinkButtonSelectedColor;
                }
                else
                {
                    font = _parent.Theme.Panel.LinkButtonFont;
                    foreColor = _parent.Theme.Panel.LinkButtonForeColor;
                }

                // Clearing with the panel background replaces the label's default background
                // before the icon and text are drawn.
                g.Clear(_parent.Theme.Panel.BackColor);

                int imageOffset = 0;
                if (_image != null)
                {
                    // The icon is a square of side Height - 2 at (1, 2).
                    Rectangle rm = new Rectangle(location.X + imagePadding.Left, location.Y + imagePadding.Top+1, Height-2* (location.Y + imagePadding.Top), Height - 2 * (location.Y + imagePadding.Top));
                    imageOffset = rm.Left + rm.Width;
                    g.DrawImage(_image, rm);
                }
                Size textSize = TextRenderer.MeasureText(Text, font);                
                // The label's height is set to the measured text height while painting, so the
                // text's y then works out to 0, for example 13/2 - 13/2 = 0.
                Height = textSize.Height;
                PointF textPoint = new PointF(Convert.ToSingle(location.X+imageOffset + padding.Left), Convert.ToSingle(Height / 2 - textSize.Height / 2));
                g.DrawString(Text, font, new SolidBrush(foreColor), textPoint);
            }            
        }
        /// <summary>
        /// Holds the sections of one content panel. Its theme is copied from the panel and passed
        /// on to each section it holds.
        /// </summary>
        private class LexwareStyleSectionList : Panel
        {
            private LexwareStylePanel _parent;
            private LexwareStyleTheme _theme = LexwareStyleTheme.Default;

            public LexwareStyleSectionList(LexwareStylePanel parent)
            {
                _parent = parent;
                _theme = _parent.Theme;
                BackColor = _theme.Panel.BackColor;
                // The 5-pixel top padding sets the first section apart from the title label.
                Padding = new Padding(0, 5, 0, 0);
            }

            #region Properties

            public LexwareStyleTheme Theme
            {
                get { return _theme; }
                set 
                {
                    _theme = value;
                    Invalidate();
                }
            }

            /// <summary>
            /// Exposes the Controls collection itself, so adding a section here also makes it a
            /// child control.
            /// </summary>
            public Control.ControlCollection Sections
            {
                get { return Controls; }
            }
            #endregion
        }
        /// <summary>
        /// One collapsible block: a header button docked at the top, with its links stacked under
        /// it only while Opened is true. Its height is recomputed whenever the links, name, text,
        /// theme or open state change.
        /// </summary>
        private class LexwareStyleSection : Panel
        {
            private LexwareStyleSectionList _parent;
            private LexwareStyleSectionButton _button;
            /// <summary>
            /// Event list of links; the constructor subscribes to its add, change and remove events
            /// so the layout is rebuilt when the list changes.
            /// </summary>
            private NcEventList<LexwareStyleLinkButton> mLinks = new NcEventList<LexwareStyleLinkButton>();
            private LexwareStyleTheme _theme = LexwareStyleTheme.Default;
            private LexwareStyleLinkButton _selectedLink;
            private bool _opened = false;

            public LexwareStyleSection(LexwareStyleSectionList parent)
            {
                _parent = parent;
                // The theme is copied from the section list, so both the header and the links
                // follow the panel's theme.
                _theme = _parent.Theme;

                _button = new LexwareStyleSectionButton(this);
                _button.Dock = DockStyle.Top;
                _button.Click +=new EventHandler(_button_Click);                

                Dock = DockStyle.Top;

                // Resolves to this class's own Invalidate, which lays out the header alone because
                // the section starts closed.
                Invalidate();
                mLinks.ItemAddedEvent +=new NdEventListItemDelegate<LexwareStyleLinkButton>(InvalidateEvent);
                mLinks.ItemChangedEvent +=new NdEventListItemDelegate<LexwareStyleLinkButton>(InvalidateEvent);
                mLinks.ItemRemovedEvent +=new NdEventListItemDelegate<LexwareStyleLinkButton>(InvalidateEvent);
            }

            #region Public Methoden
            /// <summary>
            /// Raises SectionClickedEvent first and then toggles Opened through the header, the
            /// same steps as a user click.
            /// </summary>
            public void DoClick()
            {
                _button_Click(this, new EventArgs());
                _button.DoClick();
            }
            #endregion
            #region Controlvents
            /// <summary>
            /// Raised by the header's Click, so a user click both selects the section's item and
            /// toggles it through MouseUp.
            /// </summary>
            void _button_Click(object sender, EventArgs e)
            {
                if (SectionClickedEvent != null)
                {
                    SectionClickedEvent(this, new EventArgs());
                }
            }
            #endregion
            #region Private Methoden
            private void InvalidateEvent(object sender)
            {
                Invalidate();
            }

            public void Invalidate()
            {
                // Clearing and adding the controls again keeps the child controls in step with the
                // open state: when closed, only the header remains.
                Controls.Clear();
                Controls.Add(_button);
               
                if (_opened)
                {
                    AddLinkButtons();
                }                

                // Sending the header to the back of the z-order docks it first, so it stays on top
                // while the links, each brought to the front, line up below it in list order.
                _button.SendToBack();
                // Measures the header text in the link font only to get one line height, which is
                // then used for every link.
                Size textSize = TextRenderer.MeasureText(Text, Theme.Panel.LinkButtonFont);
                int offset = 0;
                if (_opened)
                {
                    offset = 1;
                }
                // With header height 20, three links and a 13-pixel line, the height is 20 + 5 +
                // 39 = 64 when open and 25 when closed.
                Height = _button.Height + 5 + offset*mLinks.Count * textSize.Height;
            }
            private void AddLinkButtons()
            {
                foreach (LexwareStyleLinkButton button in mLinks)
                {
                    Controls.Add(button);
                    button.BringToFront();
                    button.Dock = DockStyle.Top;
                }
            }             
            #endregion
            #region Properties
            public LexwareStyleTheme Theme
            {
                get { return _theme; }
                set 
                {
                    _theme = value;
                    Invalidate();
                }
            }
            /// <summary>
            /// Setter rebuilds the layout, adding or removing the link controls.
            /// </summary>
            public bool Opened
            {
                get { return _opened; }
                set
                {
                    _opened = value;
                    Invalidate();
                }
            }            
            /// <summary>
            /// Hides the control's own Name and Text: both are stored on the header button, and the
            /// renderer's lookups by section name or text go through these members.
            /// </summary>
            public string Name
            {
                get { return _button.Name; }
                set
                {
                    _button.Name = value;
                    Invalidate();
                }
            }
            public string Text
            {
                get { return _button.Text; }
                set
                {
                    _button.Text = value;
                    Invalidate();
                }
            }
            /// <summary>
            /// Links must be added here, not to Controls, because the layout is rebuilt from this
            /// list.
            /// </summary>
            public NcEventList<LexwareStyleLinkButton> Links
            {
                get { return mLinks; }
            }

            /// <summary>
            /// Set by a link's click handler; the renderer never reads it.
            /// </summary>
            public LexwareStyleLinkButton SelectedLink
            {
                get { return _selectedLink; }
                set { _selectedLink = value; }
            }
            #endregion

            public event EventHandler SectionClickedEvent;
        }
        /// <summary>
        /// Content panel with a gradient title label docked at the top and a fill area below it for
        /// the section list. It uses its own default theme when styling the title.
        /// </summary>
        private class LexwareStylePanel : Panel
        {
            private Panel _content = new Panel();
            private LexwareStyleLabel _title = new LexwareStyleLabel();

            private LexwareStyleTheme _theme = LexwareStyleTheme.Default;

            public LexwareStylePanel(string title)
            {
                _title.Text = title;
                _title.Dock = DockStyle.Top;
                _title.AutoSize = false;

                _title.LightColor = _theme.Panel.TitleLightColor;
                _title.DarkColor = _theme.Panel.TitleDarkColor;
                _title.ForeColor = _theme.Panel.TitleForeColor;
                _title.BorderColor = _theme.Panel.BorderColor;
                _title.Font = _theme.Panel.TitleFont;
                _title.Height = _theme.Panel.TitleHeight;

                _content.Dock = DockStyle.Fill;
                _content.BackColor = _theme.Panel.BackColor;

                Controls.Add(_title);
                Controls.Add(_content);

                // Sending the title to the back docks it first, so it takes the top strip and the
                // content area fills the rest.
                _title.SendToBack();
            }
            
            public LexwareStyleTheme Theme
            {
                get { return _theme; }
                set 
                {
                    _theme = value;
                    // Only repaints; the title's colours, font and height are read once, in the
                    // constructor.
                    Invalidate();
                }
            }

            public Panel Content
            {
                get { return _content; }
            }
        }
        /// <summary>
        /// Label with a vertical gradient, a thin border and text vertically centred at x = 2, used
        /// as a panel title.
        /// </summary>
        private class LexwareStyleLabel : Label
        {
            private Color _lightColor = SystemColors.ControlLight;
            private Color _darkColor = SystemColors.ControlLight;
            private Color _foreColor = SystemColors.ControlText;
            private Color _borderColor = SystemColors.ControlDark;

            public LexwareStyleLabel()
            {                
                Paint +=new PaintEventHandler(LexwareStyleLabel_Paint);
            }

            private void LexwareStyleLabel_Paint(object sender, PaintEventArgs e)
            {
                Graphics g = e.Graphics;

                Point location = new Point(0,0);
                Padding padding = new Padding(2);

                Font font = Font;

                LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, Height), _lightColor, _darkColor);
                g.FillRectangle(brush, new Rectangle(0, 0, Width, Height));
                float f = 0.5f;
                // Same 0.5 pen sizing as the bottom buttons, so the border stays inside the
                // bounds.
                g.DrawRectangle(new Pen(new SolidBrush(_borderColor), f), 0, 0, Convert.ToSingle(Width) - 2 * f, Convert.ToSingle(Height) - 2 * f);

                Size textSize = TextRenderer.MeasureText(Text, font);
                PointF textPoint = new PointF(Convert.ToSingle(location.X + padding.Left), Convert.ToSingle(Height / 2 - textSize.Height / 2));
                g.DrawString(Text, font, new SolidBrush(_foreColor), textPoint);
            }

            #region Properties
            public Color LightColor
            {
                get { return _lightColor; }
                set 
                {
                    _lightColor = value;
                    Invalidate();
                }
            }

            public Color DarkColor
            {
                get { return _darkColor; }
                set 
                {
                    _darkColor = value;
                    Invalidate();
                }
            }

            /// <summary>
            /// Hides the base ForeColor but also writes it through, so code reading Label.ForeColor
            /// sees the same colour as Paint.
            /// </summary>
            public new Color ForeColor
            {
                get { return _foreColor; }
                set 
                { 
                    _foreColor = value;
                    base.ForeColor = _foreColor;
                    Invalidate();
                }
            }

            public Color BorderColor
            {
                get { return _borderColor; }
                set 
                {
                    _borderColor = value;
                    Invalidate();
                }
            }
            #endregion
        }
        
        /// <summary>
        /// Groups the button and panel settings. ThemeChangedEvent is raised whenever a property on
        /// either of the two sub-themes created with this object changes.
        /// </summary>
        public class LexwareStyleTheme
        {
            public event EventHandler ThemeChangedEvent;

            private ButtonTheme _button = new ButtonTheme();
            private PanelTheme _panel = new PanelTheme();

            public LexwareStyleTheme()
            {                
                // One handler forwards the change events of both sub-themes.
                _button.ThemeChangedEvent +=new EventHandler(_button_ThemeChangedEvent);
                _panel.ThemeChangedEvent +=new EventHandler(_button_ThemeChangedEvent);
            }
            void _button_ThemeChangedEvent(object sender, EventArgs e)
            {
                if (ThemeChangedEvent != null)
                {
                    ThemeChangedEvent(this, new EventArgs());
                }
            }

            /// <summary>
            /// Builds a new theme on every read, so changing one caller's copy does not affect
            /// another's.
            /// </summary>
            public static LexwareStyleTheme Default
            {
                get
                {
                    // The nested initializers set properties on the sub-theme objects the
                    // constructor created rather than replacing them, so the forwarding handlers
                    // stay attached.
                    return new LexwareStyleTheme()
                    {
                        Button = 
                        {
                            ButtonHeight = 30,
                            ButtonFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold),
                            
                            LightColor = Color.Lavender,
                            DarkColor = Color.CornflowerBlue,
                            
                            LightHoverColor = Color.Wheat,
                            DarkHoverColor = Color.DarkOrange,
                            
                            LightSelectedColor = Color.Wheat,
                            DarkSelectedColor = Color.DarkOrange,

                            ForeColor = Color.Black,
                            HoverForeColor = Color.Black,
                            SelectedForeColor = Color.Black,

                            BorderColor = Color.DarkBlue,                            
                        },
                        Panel = 
                        {
                            TitleHeight = 30,
                            TitleFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold),
                            TitleLightColor = Color.RoyalBlue,
                            TitleDarkColor = Color.MidnightBlue,
                            TitleForeColor = Color.White,
                            BorderColor = Color.DarkBlue,
                            BackColor = Color.White,       
                     
                            SectionButtonHeight = 20,
                            SectionButtonFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold),
                            SectionButtonLightColor = Color.Lavender,
                            SectionButtonDarkColor = Color.LightSteelBlue,
                            SectionButtonForeColor = Color.Black,
                            SectionButtonOpenerColor = Color.MediumBlue,
                            SectionButtonOpenerBorderColor = Color.AliceBlue,
                             
                            LinkButtonFont = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular),
                            LinkButtonForeColor = Color.Black,
                            LinkButtonHoverColor = Color.Blue,
                            LinkButtonSelectedColor = Color.Blue
                        }
                    };
                }
            }

            #region Properties
            public ButtonTheme Button
            {
                get { return _button; }
                set { _button = value; }
            }
            public PanelTheme Panel
            {
                get { return _panel; }
                set { _panel = value; }
            }

            #endregion

            /// <summary>
            /// Settings for the bottom buttons. Each setter raises ThemeChangedEvent without
            /// comparing values, so assigning an equal value also raises it.
            /// </summary>
            public class ButtonTheme
            {
                private int _buttonHeight;
                private Font _buttonFont;
                private Color _lightColor;
                private Color _darkColor;
                private Color _lightHoverColor;
                private Color _darkHoverColor;
                private Color _lightSelectedColor;
                private Color _darkSelectedColor;
                private Color _foreColor;
                private Color _hoverForeColor;
                private Color _selectedForeColor;
                private Color _borderColor;
                public event EventHandler ThemeChangedEvent;

                #region Properties
                public Font ButtonFont
                {
                    get { return _buttonFont; }
                    set 
                    { 
                        _buttonFont = value;
                        ThemeChanged();
                    }
                }
                /// <summary>
                /// Read only when a button is constructed, so a change shows after the renderer
                /// rebuilds its buttons.
                /// </summary>
                public int ButtonHeight
                {
                    get { return _buttonHeight; }
                    set 
                    {
                        _buttonHeight = value;
                        ThemeChanged();
                    }
                }

                public Color LightColor
                {
                    get { return _lightColor; }
                    set 
                    {
                        _lightColor = value;
                        ThemeChanged();
                    }
                }

                public Color DarkColor
                {
                    get { return _darkColor; }
                    set 
                    {
                        _darkColor = value;
                        ThemeChanged();
                    }
                }

                public Color LightHoverColor
                {
                    get { return _lightHoverColor; }
                    set 
                    {
                        _lightHoverColor = value;
                        ThemeChanged();
                    }
                }

                public Color DarkHoverColor
                {
                    get { return _darkHoverColor; }
                    set 
                    {
                        _darkHoverColor = value;
                        ThemeChanged();
                    }
                }

                public Color LightSelectedColor
                {
                    get { return _lightSelectedColor; }
                    set 
                    {
                        _lightSelectedColor = value;
                        ThemeChanged();
                    }
                }

                public Color DarkSelectedColor
                {
                    get { return _darkSelectedColor; }
                    set 
                    {
                        _darkSelectedColor = value;
                        ThemeChanged();
                    }
                }

                public Color ForeColor
                {
                    get { return _foreColor; }
                    set 
                    {
                        _foreColor = value;
                        ThemeChanged();

                    }
                }

                public Color HoverForeColor
                {
                    get { return _hoverForeColor; }
                    set 
                    {
                        _hoverForeColor = value;
                        ThemeChanged();
                    }
                }

                public Color SelectedForeColor
                {
                    get { return _selectedForeColor; }
                    set 
                    {
                        _selectedForeColor = value;
                        ThemeChanged();
                    }
                }

                public Color BorderColor
                {
                    get { return _borderColor; }
                    set
                    {
                        _borderColor = value;
                        ThemeChanged();
                    }
                }
                #endregion                
                #region Private Methoden
                /// <summary>
                /// Raises the event only when it has subscribers.
                /// </summary>
                private void ThemeChanged()
                {
                    if (ThemeChangedEvent != null)
                    {
                        ThemeChangedEvent(this, new EventArgs());
                    }
                }
                #endregion
            }
            /// <summary>
            /// Settings for the title label, section headers, link labels and shared background.
            /// Each setter raises ThemeChangedEvent, as in ButtonTheme.
            /// </summary>
            public class PanelTheme
            {
                private int _titleHeight;
                private Font _titleFont;
                private Color _titleLightColor;
                private Color _titleDarkColor;
                private Color _titleForeColor;
                private Color _borderColor;
                private Color _backColor;

                private int _sectionButtonHeight;
                private Font _sectionButtonFont;
                private Color _sectionButtonLightColor;
                private Color _sectionButtonDarkColor;
                private Color _sectionButtonForeColor;
                private Color _sectionButtonOpenerColor;
                private Color _sectionButtonOpenerBorderColor;

                private Font _linkButtonFont;
                private Color _linkButtonForeColor;
                private Color _linkButtonHoverColor;
                private Color _linkButtonSelectedColor;

                public event EventHandler ThemeChangedEvent;

                #region Properties

                /// <summary>
                /// Read once when a content panel is constructed.
                /// </summary>
                public int TitleHeight
                {
                    get { return _titleHeight; }
                    set 
                    {
                        _titleHeight = value;
                        ThemeChanged();
                    }
                }

                public Font TitleFont
                {
                    get { return _titleFont; }
                    set 
                    {
                        _titleFont = value;
                        ThemeChanged();
                    }
                }

                public Color TitleLightColor
                {
                    get { return _titleLightColor; }
                    set 
                    {
                        _titleLightColor = value;
                        ThemeChanged();
                    }
                }

                public Color TitleDarkColor
                {
                    get { return _titleDarkColor; }
                    set 
                    {
                        _titleDarkColor = value;
                        ThemeChanged();
                    }
                }

                public Color TitleForeColor
                {
                    get { return _titleForeColor; }
                    set 
                    {
                        _titleForeColor = value;
                        ThemeChanged();
                    }
                }
                
                public Color BorderColor
                {
                    get { return _borderColor; }
                    set 
                    {
                        _borderColor = value;
                        ThemeChanged();
                    }
                }

                /// <summary>
                /// Used as the section list background, the panel's content background and the
                /// colour links clear to before drawing.
                /// </summary>
                public Color BackColor
                {
                    get { return _backColor; }
                    set 
                    {
                        _backColor = value;
                        ThemeChanged();
                    }
                }

                /// <summary>
                /// Read once when a section header is constructed.
                /// </summary>
                public int SectionButtonHeight
                {
                    get { return _sectionButtonHeight; }
                    set 
                    {
                        _sectionButtonHeight = value;
                        ThemeChanged();
                    }
                }

                public Font SectionButtonFont
                {
                    get { return _sectionButtonFont; }
                    set 
                    {
                        _sectionButtonFont = value;
                        ThemeChanged();
                    }
                }

                public Color SectionButtonLightColor
                {
                    get { return _sectionButtonLightColor; }
                    set 
                    {
                        _sectionButtonLightColor = value;
                        ThemeChanged();
                    }
                }

                public Color SectionButtonDarkColor
                {
                    get { return _sectionButtonDarkColor; }
                    set 
                    {
                        _sectionButtonDarkColor = value;
                        ThemeChanged();
                    }
                }

                public Color SectionButtonForeColor
                {
                    get { return _sectionButtonForeColor; }
                    set 
                    {
                        _sectionButtonForeColor = value;
                        ThemeChanged();
                    }
                }

                public Color SectionButtonOpenerColor
                {
                    get { return _sectionButtonOpenerColor; }
                    set 
                    {
                        _sectionButtonOpenerColor = value;
                        ThemeChanged();
                    }
                }

                public Color SectionButtonOpenerBorderColor
                {
                    get { return _sectionButtonOpenerBorderColor; }
                    set 
                    {
                        _sectionButtonOpenerBorderColor = value;
                        ThemeChanged();
                    }
                }

                /// <summary>
                /// Used to draw links and, in each section, to measure the line height that sets
                /// the section's open height.
                /// </summary>
                public Font LinkButtonFont
                {
                    get { return _linkButtonFont; }
                    set 
                    {
                        _linkButtonFont = value;
                        ThemeChanged();
                    }
                }

                public Color LinkButtonForeColor
                {
                    get { return _linkButtonForeColor; }
                    set 
                    {
                        _linkButtonForeColor = value;
                        ThemeChanged();
                    }
                }

                public Color LinkButtonHoverColor
                {
                    get { return _linkButtonHoverColor; }
                    set 
                    {
                        _linkButtonHoverColor = value;
                        ThemeChanged();
                    }
                }

                public Color LinkButtonSelectedColor
                {
                    get { return _linkButtonSelectedColor; }
                    set 
                    {
                        _linkButtonSelectedColor = value;
                        ThemeChanged();
                    }
                }
                #endregion

                #region Private Methoden
                /// <summary>
                /// Same pattern as ButtonTheme: raised only when there are subscribers.
                /// </summary>
                private void ThemeChanged()
                {
                    if (ThemeChangedEvent != null)
                    {
                        ThemeChangedEvent(this, new EventArgs());
                    }
                }
                #endregion
            }
        }
        #endregion
    }
}
