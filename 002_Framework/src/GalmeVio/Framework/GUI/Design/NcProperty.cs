/*
 * Pairs a name and display text with a Windows Forms control and passes display events on to that
 * control. Assigning Control recomputes VisibleControl, docks it to fill its parent and raises
 * ControlsGeandertEvent. OnControlAngezeigt and BeforeControlVerlassen then reach the control
 * through whichever notification interfaces it implements. Disposing only drops the Control
 * reference and never disposes the control itself.
 */
using System;
using System.Windows.Forms;

using GalmeVio.Common.Framework;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.GUI.Design
{
    public class NcProperty : NiProperty, NiDesignControl, IDisposable
    {
        [NcErrorTrace]
        public Control Control
        {
            get { return mControl; }
            set
            {
                mControl = value;
                // Runs on every assignment, null included, so subscribers are told even when the
                // control is removed.
                ControlsGeandertEventHandler();
            }
        }
        private Control mControl;

        [NcErrorTrace]
        public Control VisibleControl
        {
            get { return mVisibleControl; }
        }
        private Control mVisibleControl;

        [NcErrorTrace]
        public string Text
        {
            get { return mText; }
        }
        private string mText = string.Empty;

        [NcErrorTrace]
        public string Name
        {
            get { return mName; }
        }
        private string mName = string.Empty;
        
        [NcErrorTrace]
        public event NdControlsGeandert ControlsGeandertEvent;

        [NcErrorTrace]
        private void ControlsGeandertEventHandler()
        {
            // Reset first so that a null Control leaves VisibleControl null.
            mVisibleControl = null;

            if (mControl != null)
            {                
                this.mVisibleControl = mControl;
            }

            if (this.mVisibleControl != null)
            {
                this.mVisibleControl.Dock = DockStyle.Fill;
            }

            // The null check lets the event be raised safely when nothing has subscribed.
            if (this.ControlsGeandertEvent != null)
            {
                ControlsGeandertEvent();
            }

        }

        [NcErrorTrace]
        public NcProperty(string pName, string pText)
        {
            mName = pName;
            mText = pText;
            // mVisibleControl is still null here, so this assigns null. Its only effect is running
            // the handler, which raises nothing because no subscriber exists yet.
            Control = mVisibleControl;
        }

        [NcErrorTrace]
        public override string ToString()
        {
            // Returns Text, so lists and combo boxes showing this object display its text.
            return this.Text;
        }

        [NcErrorTrace]
        public void OnControlAngezeigt()
        {
            if (mVisibleControl != null)
            {
                if (mVisibleControl is NiBenachrichtigungsControl)
                {
                    NiBenachrichtigungsControl controlBenachrichtigungAngezeigt = mVisibleControl as NiBenachrichtigungsControl;
                    controlBenachrichtigungAngezeigt.OnControlAngezeigt();
                }
                // Not an else branch: a control implementing both interfaces is notified through
                // each of them.
                if (mVisibleControl is NiDesignControl)
                {
                    NiDesignControl controlDesignControl = mVisibleControl as NiDesignControl;
                    controlDesignControl.OnControlAngezeigt();
                }
            }
        }

        [NcErrorTrace]
        public bool BeforeControlVerlassen()
        {
            bool result = true;

            if (mVisibleControl != null)
            {
                // The else chain consults only one interface, with NiBenachrichtigungsControl
                // taking precedence. With no control, or neither interface, the result stays true.
                if (mVisibleControl is NiBenachrichtigungsControl)
                {
                    NiBenachrichtigungsControl controlBenachrichtigung = mVisibleControl as NiBenachrichtigungsControl;
                    result = controlBenachrichtigung.BeforeControlVerlassen();
                }
                else if (mVisibleControl is NiDesignControl)
                {
                    NiDesignControl controlDesignControl = mVisibleControl as NiDesignControl;
                    result = controlDesignControl.BeforeControlVerlassen();
                }
                else
                {
                    result = true;
                }
            }
            return (result);
        }

        [NcErrorTrace]
        public void ClearAllControls()
        {
            // Leaves mVisibleControl and its docking untouched and raises no event.
            this.mControl = null;
        }

        [NcErrorTrace]
        ~NcProperty()
        {
            // Passes false, so finalization never touches the control reference.
            Dispose(false);
        }

        [NcErrorTrace]
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [NcErrorTrace]
        protected virtual void Dispose(bool pDisposing)
        {
            if (pDisposing)
            {
                ClearAllControls();
            }
        }
    }
}
