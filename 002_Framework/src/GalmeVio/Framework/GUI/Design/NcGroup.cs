/*
 * Holds one design area that shows either a single direct control, a tab control or a property
 * control. Setting the direct control, or a change reported by the tabs or properties, re-runs the
 * handler. The handler picks the visible control, docks it to fill and raises this group's change
 * event. A mix of kinds throws instead, leaving VisibleControl null and the event unraised. Shown
 * and before-leave notifications go to whichever control is visible, and disposing unhooks the
 * child events and clears all content.
 */
using System;
using System.Windows.Forms;
using GalmeVio.Common.Framework.GUI;

namespace GalmeVio.Framework.GUI.Design
{
   public class NcGroup : NiGroup, NiDesignControl, IDisposable
   {
      #region Constructors
      public NcGroup(String pName, String pText)
         : base()
      {
         Name = pName;
         Text = pText;

         // Both children report changes through the same handler, so adding a tab or property
         // recomputes VisibleControl; Dispose removes these subscriptions.
         mTabs.ControlsGeandertEvent += ControlsGeandertEventHandler;
         mProperties.ControlsGeandertEvent += ControlsGeandertEventHandler;
      }
      #endregion

      #region Variabeln
      private Control mControl = null;
      private Control mVisibleControl = null;
      private NcTabControl mTabs = new NcTabControl();
      private NcPropertyControl mProperties = new NcPropertyControl();
      #endregion

      #region Properties
      public Control Control
      {
         get { return mControl; }
         // Assigning a non-null control while tabs or properties have entries makes the handler
         // throw.
         set { mControl = value; ControlsGeandertEventHandler(); }
      }

      public NiTabControl Tabs
      {
         get { return mTabs; }
      }
      
      public NiPropertyControl Properties
      {
         get { return mProperties; }
      }

      public Control VisibleControl
      {
         get { return mVisibleControl; }
      }

      //Die Set-Property ist private, damit jemand der irgendwie an das Objekt dran kommt diese
      //trotzdem nicht ändern kann (vereinfacht Programmierung im restlichen Projekt)
      private String mName;
      public String Name
      {
         get { return this.mName; }
         private set { this.mName = value; }
      }

      private String mText;
      public String Text
      {
         get { return this.mText; }
         private set { this.mText = value; }
      }
      #endregion

      #region Events/Eventhandler
      private NdControlsGeandert mControlsGeandert;
      public event NdControlsGeandert ControlsGeandertEvent
      {
         add { lock (this) mControlsGeandert += value; }
         remove { lock (this) mControlsGeandert -= value; }
      }

      private void ControlsGeandertEventHandler()
      {
         // Reset first so an empty group ends with no visible control; e.g. no control, tabs Count
         // 2, properties Count 0 yields the tab control's VisibleControl.
         mVisibleControl = null;

         if (mControl != null)
         {
            if (mTabs.Count > 0 || mProperties.Count > 0)
               ExceptionBehandlung();
            else
               mVisibleControl = mControl;
         }
         else if (mTabs.Count > 0)
         {
            if (mProperties.Count > 0)
               ExceptionBehandlung();
            else
               mVisibleControl = mTabs.VisibleControl;
         }
         else if (mProperties.Count > 0)
            mVisibleControl = mProperties.VisibleControl;
           
         // Fill docking lets the chosen control take the whole design area of whatever hosts it.
         if (mVisibleControl != null)
            mVisibleControl.Dock = DockStyle.Fill;

         // Raised only after a valid selection, so subscribers never see a state the handler
         // rejected.
         if (mControlsGeandert != null)
            mControlsGeandert();
      }
      #endregion

      #region Methoden
      public override String ToString()
      {
         return Text;
      }

      /// <summary>
      /// Wird eine Exception nötig, erhalten wir ein Log-Eintrag (Aspekte) und wird an Aufrufer weitergeleitet.
      /// Diese Aspekt-Methode wird von einem lokalen Try-Catch-Block benötigt.
      /// Dadurch kann diese Methode im Catch-Block aufgerufen werden, ohne daß die Exception im Quelltext behandelt wird.
      /// </summary>
      private void ExceptionBehandlung()
      {
         throw new Exception("Unterschiedliche DesignControls werden in einem Designbereich nicht unterstützt!");
      }

      public void OnControlAngezeigt()
      {
         // Both checks run, so a control implementing both interfaces receives the notification
         // twice.
         if (mVisibleControl != null && mVisibleControl is NiBenachrichtigungsControl)
            (mVisibleControl as NiBenachrichtigungsControl).OnControlAngezeigt();

         if (mVisibleControl != null && mVisibleControl is NiDesignControl)
            (mVisibleControl as NiDesignControl).OnControlAngezeigt();
      }

      public Boolean BeforeControlVerlassen()
      {
         // The first matching interface decides the answer; with no visible control, leaving is
         // allowed by returning true.
         if (mVisibleControl != null && mVisibleControl is NiBenachrichtigungsControl)
            return (mVisibleControl as NiBenachrichtigungsControl).BeforeControlVerlassen();

         if (mVisibleControl != null && mVisibleControl is NiDesignControl)
            return (mVisibleControl as NiDesignControl).BeforeControlVerlassen();

         return true;
      }

      public void ClearAllControls()
      {
         // The field is set directly, so the handler does not run for this step.
         mControl = null;
         ((NiDesignControl)Tabs).ClearAllControls();
         ((NiDesignControl)Properties).ClearAllControls();
      }

      #region Tödlicher Dispose-Pattern
      void IDisposable.Dispose()
      {
         // Runs the managed cleanup path, then tells the GC no finalization is needed for this
         // object.
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      protected virtual void Dispose(Boolean pDisposing)
      {
         if (pDisposing)
         {
            // Unhooked before clearing so emptying tabs and properties does not re-run this
            // group's handler.
            mProperties.ControlsGeandertEvent -= ControlsGeandertEventHandler;
            mTabs.ControlsGeandertEvent -= ControlsGeandertEventHandler;

            ClearAllControls();
         }
      }


      #endregion
      #endregion
   }
}
