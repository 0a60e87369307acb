/*
 * Wraps a FATabStrip in a docked user control and manages its tabs by unique name. AddTab and
 * RemoveTab keep a name-to-tab dictionary in step with the strip's item list, and each add
 * re-sorts the strip. A selection handler asks the previously shown tab for permission to leave,
 * reverting the selection if refused, then notifies the new tab. Change notifications from every
 * added tab are forwarded through ControlsGeandertEvent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FarsiLibrary.Win;


namespace GalmeVio.Framework.GUI.Design
{
   public class NcTabControl : UserControl, NiTabControl, NiDesignControl
   {
      /// <summary>
      /// Keyed by the name given to AddTab; holds the same NcTab objects as the strip's Items.
      /// </summary>
      private Dictionary<String, NcTab> mTabs  =  new Dictionary<String, NcTab>();
      private NdControlsGeandert     db;
      /// <summary>
      /// Tab accepted by the selection handler; used both for reverting a refused switch and for
      /// restoring the selection after sorting.
      /// </summary>
      private FATabStripItem         mZuletztSelektiertesTab;


      public event NdControlsGeandert ControlsGeandertEvent
      {
         add
         {
            // Explicit accessors keep subscribers in a private multicast delegate, so tabs'
            // notifications can be raised from TabControlsGeandertEventHandler.
            this.db  =  (NdControlsGeandert) Delegate.Combine( this.db, value );
         }
         remove
         {
            this.db  =  (NdControlsGeandert) Delegate.Remove( this.db, value );
         }
      }


      public Control VisibleControl
      {
         get { return this; }
      }


      public NiTab this[ String pName ]
      {
         get
         {
            // Unknown names yield null rather than throwing.
            if ( !this.mTabs.ContainsKey( pName ) )
               return null;
            else
               return this.mTabs[ pName ];
         }
      }


      public Int32 Count
      {
         get { return this.mTabs.Count; }
      }


      public NiTab SelectedItem
      {
         // Yields null when nothing is selected or the selected item does not implement NiTab.
         get { return this.tabTabControl.SelectedItem as NiTab; }

         set
         {
            // Called from a non-UI thread, the selection is marshalled onto the strip's thread
            // with a blocking Invoke.
            if ( this.tabTabControl.InvokeRequired )
               this.tabTabControl.Invoke( new EventHandler( delegate( Object sender , EventArgs e ) { this.tabTabControl.SelectNewItem( value as FATabStripItem ); } ) );
            else
               this.tabTabControl.SelectNewItem( value as FATabStripItem );
         }
      }


      private void TabControlsGeandertEventHandler()
      {
         // Null when nobody has subscribed.
         if ( this.db != null )
            this.db();
      }


      #region Eventhandler


      private void tabTabControlTabStripItemSelectionChangedEventhandler( TabStripItemChangedEventArgs e )
      {
         if ( this.tabTabControl.SelectedItem == null || this.mZuletztSelektiertesTab == this.tabTabControl.SelectedItem )
            return;

         // Only tabs implementing NiDesignControl can veto leaving them; a false result from
         // BeforeControlVerlassen keeps the old tab selected.
         if ( this.mZuletztSelektiertesTab != null && this.mZuletztSelektiertesTab is NiDesignControl && !( this.mZuletztSelektiertesTab as NiDesignControl ).BeforeControlVerlassen() )
         {
            this.tabTabControl.SelectedItem = this.mZuletztSelektiertesTab;
            return;
         }

         this.mZuletztSelektiertesTab  =  this.tabTabControl.SelectedItem;

         if ( this.mZuletztSelektiertesTab != null && this.mZuletztSelektiertesTab is NiDesignControl )
            (this.mZuletztSelektiertesTab as NiDesignControl).OnControlAngezeigt();
      }

      #endregion // Eventhandler


      public NcTabControl()
      {
         this.InitializeComponent();

         this.Dock = DockStyle.Fill;

         this.tabTabControl.TabStripItemSelectionChanged += new TabStripItemChangedHandler( this.tabTabControlTabStripItemSelectionChangedEventhandler );
      }


      public NiTab AddTab( String pName , String pText )
      {
         // Duplicate names are rejected with null and the existing tab is left untouched.
         if ( this.mTabs.ContainsKey( pName ) )
            return null;

         NcTab Tab = new NcTab( pName , pText );
         this.mTabs.Add( pName , Tab );

         // The handler is detached while inserting so adding an item cannot run the leave/show
         // logic.
         this.tabTabControl.TabStripItemSelectionChanged -= new TabStripItemChangedHandler( this.tabTabControlTabStripItemSelectionChangedEventhandler );
         this.tabTabControl.Items.Add( Tab );
         this.tabTabControl.TabStripItemSelectionChanged += new TabStripItemChangedHandler( this.tabTabControlTabStripItemSelectionChangedEventhandler );

         this.TabsSortieren();

         
         Tab.ControlsGeandertEvent    +=  this.TabControlsGeandertEventHandler;


         // For the first tab the selection is assigned again with the handler attached, after
         // sorting assigned it with the handler detached.
         if ( this.tabTabControl.Items.Count == 1 )
            this.tabTabControl.SelectedItem = this.tabTabControl.Items[ 0 ];


         return Tab;
      }


      public void RemoveTab( String pName )
      {
         if ( !this.mTabs.ContainsKey( pName ) )
            return;

         this.tabTabControl.Items.Remove( this.mTabs[ pName ] );
         this.mTabs.Remove( pName );
      }


      public Boolean ContainsTab( String pName )
      {
         return this.mTabs.ContainsKey( pName );
      }


      #region NiDesignControl
      public void OnControlAngezeigt()
      {
         if ( this.tabTabControl.SelectedItem == null )
            return;

         Control Control  =  this.tabTabControl.SelectedItem;
         // A tab implementing both interfaces is notified through each of them.
         if ( Control != null && Control is GalmeVio.Common.Framework.GUI.NiBenachrichtigungsControl )
            ( Control as GalmeVio.Common.Framework.GUI.NiBenachrichtigungsControl ).OnControlAngezeigt();

         if ( Control != null && Control is NiDesignControl )
            ( Control as NiDesignControl ).OnControlAngezeigt();
      }


      public Boolean BeforeControlVerlassen()
      {
         if ( this.tabTabControl.SelectedItem == null )
            return true;

         Control Control  =  this.tabTabControl.SelectedItem;
         if ( Control == null )
            return true;

        // NiDesignControl is checked first; if implemented, NiBenachrichtigungsControl is not
        // consulted.
        if ( Control is NiDesignControl )
            return (Control as NiDesignControl ).BeforeControlVerlassen();
         
         if ( Control is GalmeVio.Common.Framework.GUI.NiBenachrichtigungsControl )
            return (Control as GalmeVio.Common.Framework.GUI.NiBenachrichtigungsControl ).BeforeControlVerlassen();

         return true;
      }


      public void ClearAllControls()
      {
         // Each tab is cast to NiDesignControl so its own controls are cleared before the
         // dictionary is emptied.
         foreach ( NiTab Tab in this.mTabs.Values )
            ( (NiDesignControl) Tab ).ClearAllControls();

         this.mTabs.Clear();

         // An ArgumentException raised while clearing the strip is swallowed so disposal can
         // continue.
         try
         {
            this.tabTabControl.Items.Clear();
         }
         catch ( ArgumentException )
         {
         }
      }
      #endregion // NiDesignControl


      /// <summary>
      /// Tabs with a unique Position come first in ascending Position; the rest follow ordered by
      /// Text. Example with Items A(Pos 2), B(-1, "Zeta"), C(Pos 0), D(Pos 2, "Alpha"): C and A go
      /// by position, D collides with A, so the output is C, A, D, B.
      /// </summary>
      private void TabsSortieren()
      {
         FATabStripItemCollection            Tabs;
         SortedDictionary<Int32 , NcTab>     TabsMitPosition;
         SortedDictionary<String , NcTab>    TabsOhnePosition;
         

         Tabs     =  this.tabTabControl.Items;

         TabsMitPosition    =  new SortedDictionary<Int32 , NcTab>();
         TabsOhnePosition   =  new SortedDictionary<String , NcTab>();
         foreach ( NcTab Tab in Tabs )
         {
            if ( Tab.Position == -1
            ||   TabsMitPosition.ContainsKey( Tab.Position ) )
               TabsOhnePosition.Add( Tab.Text + "\0" + TabsOhnePosition.Count.ToString( "D10" ) , Tab );
            else
               TabsMitPosition.Add( Tab.Position , Tab );
         }

         this.tabTabControl.TabStripItemSelectionChanged -= new TabStripItemChangedHandler( this.tabTabControlTabStripItemSelectionChangedEventhandler );
         this.tabTabControl.Items.Clear();

         foreach ( KeyValuePair< Int32 , NcTab > KeyAndTab in TabsMitPosition )
            this.tabTabControl.Items.Add( KeyAndTab.Value );

         foreach ( KeyValuePair< String , NcTab > KeyAndTab in TabsOhnePosition )
            this.tabTabControl.Items.Add( KeyAndTab.Value );

         // Keeps the accepted tab selected if still present; otherwise falls back to the first
         // item, which exists because this only runs after AddTab has added one.
         if ( this.tabTabControl.Items.Contains( this.mZuletztSelektiertesTab ) )
            this.tabTabControl.SelectedItem = this.mZuletztSelektiertesTab;
         else
            this.tabTabControl.SelectedItem = this.tabTabControl.Items[ 0 ];

         this.tabTabControl.TabStripItemSelectionChanged += new TabStripItemChangedHandler( this.tabTabControlTabStripItemSelectionChangedEventhandler );

         this.tabTabControl.Invalidate();
      }


      #region Vom Designer generierter Code


      protected override void Dispose( Boolean disposing )
      {
         if ( disposing && ( this.components != null ) )
            this.components.Dispose();

         // Clearing on disposal empties the dictionary and the strip after the designer components
         // are released.
         if ( disposing )
            this.ClearAllControls();

         base.Dispose( disposing );
      }


      public FarsiLibrary.Win.FATabStrip tabTabControl;


      private System.ComponentModel.IContainer components;


      private void InitializeComponent()
      {
         this.tabTabControl = new FarsiLibrary.Win.FATabStrip();
         ((System.ComponentModel.ISupportInitialize)(this.tabTabControl)).BeginInit();
         this.SuspendLayout();
         // 
         // tabTabControl
         // 
         this.tabTabControl.AlwaysShowClose = false;
         this.tabTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tabTabControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
         this.tabTabControl.Location = new System.Drawing.Point(0, 0);
         this.tabTabControl.Name = "tabTabControl";
         this.tabTabControl.Size = new System.Drawing.Size(485, 399);
         this.tabTabControl.TabIndex = 1;
         // 
         // NcTabControl
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.tabTabControl);
         this.Name = "NcTabControl";
         this.Size = new System.Drawing.Size(485, 399);
         ((System.ComponentModel.ISupportInitialize)(this.tabTabControl)).EndInit();
         this.ResumeLayout(false);

      }


      #endregion // Vom Designer generierter Code
   }
}
