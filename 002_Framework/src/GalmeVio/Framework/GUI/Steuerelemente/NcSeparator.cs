/*
 * A separator item that stores only a name and a visibility flag. Changes made through Name, Show
 * or Hide raise DataChanged with this as sender and null event args, so listeners can refresh. It
 * has no sub-items and ignores clicks and invalidation.
 */
using System;
using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    public class NcSeparator : NiSeparator, NiItemObject, NiSteuerelement
    {
        public NcSeparator()
            : base()
        {
        }
        public NcSeparator(string name)
            : base()
        {
            _name = name;
        }
        #region private variables

        bool _visible = true;
        string _name = "Separator";

        #endregion

        #region public properties
        public bool Visible
        {
            // Routes through Show or Hide, so DataChanged fires even when the value is unchanged.
            set
            {
                if (value)
                    Show();
                else
                    Hide();
            }
            get { return _visible; }
        }
        public string Name
        {
            set
            {
                _name = value;
                // The event is null while no handler is attached, so it must be checked before
                // raising.
                if (DataChanged != null)
                    DataChanged(this, null);
            }
            get { return _name; }
        }
        #endregion

        #region NiSeparator implementation
        /// <summary>
        /// A separator has no sub-items, so every search fails.
        /// </summary>
        public NiItem FindSubItemByName(string name)
        {
            return null;
        }

        public void Show()
        {
            _visible = true;
            if (DataChanged != null)
                DataChanged(this, null);
        }
        public void Hide()
        {
            _visible = false;
            if (DataChanged != null)
                DataChanged(this, null);
        }

        public void Invalidate()
        {
        }
        public void Item_Click(object sender, EventArgs e)
        {
        }


        #endregion

        #region NiCustomizableItem implementation
        /// <summary>
        /// Creates a separator named "Separator"; nothing is copied from this instance.
        /// </summary>
        public NiSeparator New()
        {
            return new NcSeparator();
        }
        public NiItemObject New(string name)
        {
            return new NcSeparator(name);
        }
        #endregion

        #region IUpdateable implementation
        public event EventHandler DataChanged;
        #endregion
    }
}
