/*
 * A WinForms user control that shows one kind of design content at a time: either a single control
 * docked to fill it, or the visible control of its tab, group or property container. The
 * constructor creates the three containers, and each one raises ControlsGeandertEvent. That event
 * and the Control setter both rerun one handler, which empties the control and adds the right
 * child again. Mixing kinds throws. ClearAllControls empties everything, and Dispose unsubscribes
 * from the containers before it clears.
 */
namespace GalmeVio.Framework.GUI.Design
{
    using GalmeVio.Common.Framework.GUI;
    using System;
    using System.Windows.Forms;

    public class NcDesignBereich : UserControl, NiDesignBereich
    {
        /// <summary>
        /// Raised by this class's Visible setter after the base visibility is set, with this
        /// instance as the argument.
        /// </summary>
        public event NdVisibilityChanged VisibilityChangedEvent;

        public Control Control
        {
            get
            {
                return this.mControl;
            }
            set
            {
                // A null value is accepted, and the handler then falls back to showing the
                // containers' content.
                this.mControl = value;
                this.ControlsGeandertEventHandler();
            }
        }

        public NiGroupControl Groups
        {
            get
            {
                return this.mGroups;
            }
        }

        public NiTabControl Tabs
        {
            get
            {
                return this.mTabs;
            }
        }

        public NiPropertyControl Properties
        {
            get
            {
                return this.mProperties;
            }
        }

        /// <summary>
        /// This hides the inherited Visible with new, so the event fires only when the property is
        /// set through this type; setting it through a plain Control reference skips the event.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                base.Visible = value;
                if (this.VisibilityChangedEvent != null)
                {
                    this.VisibilityChangedEvent(this);
                }
            }
        }
        private Control mControl;
        private NcGroupControl mGroups;
        private NcTabControl mTabs;
        private NcPropertyControl mProperties;
        /// <summary>
        /// Checks in priority order: the direct control, then tabs, then groups, then properties.
        /// It always clears the child controls first. So if Control is set while Tabs.Count is 2,
        /// the exception is thrown and the area is left empty.
        /// </summary>
        private void ControlsGeandertEventHandler()
        {
            this.Controls.Clear();
            if (this.mControl != null)
            {
                if (((this.mTabs.Count > 0) || (this.mGroups.Count > 0)) || (this.mProperties.Count > 0))
                {
                    this.ExceptionBehandlung();
                }
                else
                {
                    // The control is told it is being shown before it is docked and added.
                    if ((this.mControl != null) && (this.mControl is NiBenachrichtigungsControl))
                    {
                        ((NiBenachrichtigungsControl)this.mControl).OnControlAngezeigt();
                    }
                    this.mControl.Dock = DockStyle.Fill;
                    this.Controls.Add(this.mControl);
                }
            }
            else if (this.mTabs.Count > 0)
            {
                if ((this.mGroups.Count > 0) || (this.mProperties.Count > 0))
                {
                    this.ExceptionBehandlung();
                }
                else
                {
                    // Only the tab container's currently visible control is added, not every tab.
                    this.Controls.Add(this.mTabs.VisibleControl);
                }
            }
            else if (this.mGroups.Count > 0)
            {
                if (this.mProperties.Count > 0)
                {
                    this.ExceptionBehandlung();
                }
                else
                {
                    this.Controls.Add(this.mGroups.VisibleControl);
                }
            }
            else if (this.mProperties.Count > 0)
            {
                this.Controls.Add(this.mProperties.VisibleControl);
            }
        }
        public NcDesignBereich()
        {
            this.mGroups = new NcGroupControl();
            this.mTabs = new NcTabControl();
            this.mProperties = new NcPropertyControl();
            // All three subscriptions route into the same rebuild, so a change in any container
            // re-checks the mixed-content rule.
            this.mGroups.ControlsGeandertEvent += new NdControlsGeandert(this.ControlsGeandertEventHandler);
            this.mTabs.ControlsGeandertEvent += new NdControlsGeandert(this.ControlsGeandertEventHandler);
            this.mProperties.ControlsGeandertEvent += new NdControlsGeandert(this.ControlsGeandertEventHandler);
        }
        private void ExceptionBehandlung()
        {
            throw new Exception("Unterschiedliche DesignControls werden in einem Designbereich nicht unterstützt!");
        }
        public void ClearAllControls()
        {
            // The old control is notified before its reference is dropped.
            if ((this.mControl != null) && (this.mControl is NiBenachrichtigungsControl))
            {
                ((NiBenachrichtigungsControl)this.mControl).BeforeControlVerlassen();
            }
            this.mControl = null;
            this.Groups.ClearAllControls();
            this.Tabs.ClearAllControls();
            this.Properties.ClearAllControls();
            // With the reference nulled and the containers emptied, this rebuild adds no child.
            this.ControlsGeandertEventHandler();
        }

        protected override void Dispose(bool disposing)
        {
            // Unsubscribing before ClearAllControls means container clears no longer call back
            // into the handler while disposing.
            this.mGroups.ControlsGeandertEvent -= new NdControlsGeandert(this.ControlsGeandertEventHandler);
            this.mTabs.ControlsGeandertEvent -= new NdControlsGeandert(this.ControlsGeandertEventHandler);
            this.mProperties.ControlsGeandertEvent -= new NdControlsGeandert(this.ControlsGeandertEventHandler);
            if (disposing)
            {
                this.ClearAllControls();
            }
            base.Dispose(disposing);
        }


    }
}
