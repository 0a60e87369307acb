using System;
using System.ComponentModel;
using System.Windows.Forms;
using FarsiLibrary.Win;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Framework.GUI.Design;

namespace GalmeVio.Framework.GUI.Design
{
	/// <summary>
	/// Beinhaltet für eine Business-Berieh den Tab,
	/// sowie den Controlbereich und den Werkzeugbereich
	/// </summary>
    public class NcTab : FATabStripItem, NiTab, NiDesignControl
    {
        #region Attribute

        /// <summary>
        /// Holds either mControl or the properties control, never both; it is null until one of
        /// them is set.
        /// </summary>
        private Control mVisibleControl = null;
        private Control mControl = null;
        /// <summary>
        /// Position des Tabs. Wird dem Tabcontrol über die Menüstruktur zugewiesen
        /// </summary>
        private int mPosition = -1;

        /// <summary>
        /// Each tab owns its own properties control; its change event is wired in the constructor.
        /// </summary>
        private NcPropertyControl mProperties = new NcPropertyControl();

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Bereich, in dem die Anwendungscontrols gezeigt werden
        /// </summary>
        public Control Control
        {
            get
            {
                return mControl;
            }

            set
            {
                mControl = value;
                // Every assignment recomputes the shown control and raises ControlsGeandertEvent.
                ControlsGeandertEventHandler();
            }
        }

        /// <summary>
        /// Bereich, in dem die Toolcontrols gezeigt werden
        /// </summary>
        public NiPropertyControl Properties
        {
            get
            {
                return mProperties;
            }
        }

        /// <summary>
        /// Control das aktuell sichtbar ist.
        /// Entweder Control (Business-Ebene) oder die Toolbox (UI-Ebene)
        /// </summary>
        public Control VisibleControl
        {
            get
            {
                return mVisibleControl;
            }
        }

        /// <summary>
        /// Beschreibung/Ueberschrift des Tabs
        /// </summary>
        public new string Text
        {
            get
            {
                // Falls back to Name when no caption was given.
                if (string.IsNullOrEmpty(Caption))
                    return base.Name;
                return Caption;
            }
        }

        /// <summary>
        /// Position des Tabs.
        /// Wird ausgewertet im UserInterface, wenn ein Befehl aus dem Menu geholt wird
        /// </summary>
        public int Position
        {
            get
            {
                return mPosition;
            }

            set
            {
                mPosition = value;
            }
        }


		#endregion

        #region Events

        public event NdControlsGeandert ControlsGeandertEvent;

        /// <summary>
        /// Reagiert auf Aenderungen in den mControl/mProperties
        /// Setzt zuerst mVisibleControl
        /// </summary>
        private void ControlsGeandertEventHandler()
        {
            // When Control is null and there are no properties, the tab's child controls are left
            // as they were.
            mVisibleControl = null;

            if (mControl != null)
            {
                // Control and properties are mutually exclusive. mControl already holds the new
                // value when this throws, and VisibleControl stays null.
                if (mProperties.Count > 0)
                    ExceptionBehandlung();
                else
                {
                    mVisibleControl = mControl;
                    Controls.Clear();
                    Controls.Add(mControl);
                }
            }
            else if (mProperties.Count > 0)
            {
                // The whole properties control, list and panel, fills the tab.
                mVisibleControl = mProperties.VisibleControl;
                Controls.Clear();
                Controls.Add(mProperties.VisibleControl);
            }

            if (mVisibleControl != null)
                mVisibleControl.Dock = DockStyle.Fill;

            if (ControlsGeandertEvent != null)
                ControlsGeandertEvent();
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="pName">Name des Tabs</param>
        /// <param name="pText">Beschriftung des Tabs</param>
        public NcTab(string pName, string pText)
            : base(pText, null)
        {
            Name = pName;
            Controls.Clear();
            Controls.Add(mVisibleControl);

            // Adding or removing a property raises this event, so the first AddProperty puts the
            // properties control into the tab.
            mProperties.ControlsGeandertEvent += ControlsGeandertEventHandler;
        }

        /// <summary>
        /// Kurzbeschreibung des Tabs
        /// </summary>
        /// <returns>Kurzbeschreibung des Tabs</returns>
        public override string ToString()
        {
            return Text;
        }

        #endregion

        /// <summary>
        /// Exceptionbehandlung.
        /// Wird aufgerufen, wenn Control und Toolcontrols gleichzeitig gesetzt sind
        /// </summary>
        private void ExceptionBehandlung()
        {
            throw new Exception("Unterschiedliche DesignControls werden in einem Designbereich nicht unterstützt!");
        }

        #region Interface

        public void OnControlAngezeigt()
        {
            if (mVisibleControl != null && mVisibleControl is NiBenachrichtigungsControl)
                (mVisibleControl as NiBenachrichtigungsControl).OnControlAngezeigt();

            if (mVisibleControl != null && mVisibleControl is NiDesignControl)
                (mVisibleControl as NiDesignControl).OnControlAngezeigt();
        }

        /// <summary>
        /// Überprüft, ob das Control gewechselt werden kann
        /// </summary>
        /// <returns>True, wenn das Control gewechselt werden kann</returns>
        public bool BeforeControlVerlassen()
        {
            // NiBenachrichtigungsControl takes precedence over NiDesignControl.
            if (mVisibleControl != null && mVisibleControl is NiBenachrichtigungsControl)
                return (mVisibleControl as NiBenachrichtigungsControl).BeforeControlVerlassen();

            if (mVisibleControl != null && mVisibleControl is NiDesignControl)
                return (mVisibleControl as NiDesignControl).BeforeControlVerlassen();
            
            return true;
        }

        #endregion

        /// <summary>
        /// Entfernt alle Controls
        /// </summary>
        public void ClearAllControls()
        {
            try
            {
                // ArgumentException and Win32Exception raised while clearing are swallowed.
                Controls.Clear();
                mProperties.ClearAllControls();
            }
            catch (System.ArgumentException) { }
            catch (Win32Exception) { }
        }

        protected override void Dispose(bool disposing)
        {
            // Detached on both dispose paths, before the properties are cleared.
            mProperties.ControlsGeandertEvent -= ControlsGeandertEventHandler;
            if (disposing)
            {
                ClearAllControls();
            }
            base.Dispose(disposing);
        }

        #region NiTab

        /// <summary>
        /// Explicit so NiTab callers get the tab's Name, unaffected by the Text override.
        /// </summary>
        string NiTab.Name
        {
            get { return base.Name; }
        }

        #endregion
    }
}
