using System;
using System.Windows.Forms;

using GalmeVio.Common.Framework;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.GUI.Design
{
    public class NcProperty : NiProperty, NiDesignControl, IDisposable
    {
        [NeExceptionHandler]
        public Control Control
        {
            get { return mControl; }
            set
            {
                mControl = value;
                ControlsGeandertEventHandler();
            }
        }
        private Control mControl;

        [NeExceptionHandler]
        public Control VisibleControl
        {
            get { return mVisibleControl; }
        }
        private Control mVisibleControl;

        [NeExceptionHandler]
        public string Text
        {
            get { return mText; }
        }
        private string mText = string.Empty;

        [NeExceptionHandler]
        public string Name
        {
            get { return mName; }
        }
        private string mName = string.Empty;
        
        [NeExceptionHandler]
        public event NdControlsGeandert ControlsGeandertEvent;

        [NeExceptionHandler]
        private void ControlsGeandertEventHandler()
        {
            mVisibleControl = null;

            if (mControl != null)
            {                
                this.mVisibleControl = mControl;
            }

            if (this.mVisibleControl != null)
            {
                this.mVisibleControl.Dock = DockStyle.Fill;
            }

            if (this.ControlsGeandertEvent != null)
            {
                ControlsGeandertEvent();
            }

        }

        [NeExceptionHandler]
        public NcProperty(string pName, string pText)
        {
            mName = pName;
            mText = pText;
            Control = mVisibleControl;
        }

        [NeExceptionHandler]
        public override string ToString()
        {
            return this.Text;
        }

        [NeExceptionHandler]
        public void OnControlAngezeigt()
        {
            if (mVisibleControl != null)
            {
                if (mVisibleControl is NiBenachrichtigungsControl)
                {
                    NiBenachrichtigungsControl controlBenachrichtigungAngezeigt = mVisibleControl as NiBenachrichtigungsControl;
                    controlBenachrichtigungAngezeigt.OnControlAngezeigt();
                }
                if (mVisibleControl is NiDesignControl)
                {
                    NiDesignControl controlDesignControl = mVisibleControl as NiDesignControl;
                    controlDesignControl.OnControlAngezeigt();
                }
            }
        }

        [NeExceptionHandler]
        public bool BeforeControlVerlassen()
        {
            bool result = true;

            if (mVisibleControl != null)
            {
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

        [NeExceptionHandler]
        public void ClearAllControls()
        {
            this.mControl = null;
        }

        [NeExceptionHandler]
        ~NcProperty()
        {
            Dispose(false);
        }

        [NeExceptionHandler]
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [NeExceptionHandler]
        protected virtual void Dispose(bool pDisposing)
        {
            if (pDisposing)
            {
                ClearAllControls();
            }
        }
    }
}
