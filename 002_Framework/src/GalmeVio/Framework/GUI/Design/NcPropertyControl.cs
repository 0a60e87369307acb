using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using GalmeVio.Common.Framework.GUI;

namespace GalmeVio.Framework.GUI.Design
{
	/// <summary>
	/// Diese Klasse stellt ein NcPropertyControl zur Gewinnung, Ansicht und Änderung von 
	/// Objekteigenschaften bereit.
	/// </summary>
	public class NcPropertyControl : UserControl, NiPropertyControl, NiDesignControl
    {

		#region Fields

		/// <summary>
		/// Keyed by property name with the default case-sensitive comparer; the list box holds the
		/// same NcProperty instances in insertion order.
		/// </summary>
		private Dictionary<string, NcProperty> mProperties = new Dictionary<string, NcProperty>();
		
		private SplitContainer splitContainer;
		private Panel pnlListBoxPanel;
		/// <summary>
		/// -1 means nothing is selected, matching ListBox.SelectedIndex with no selection.
		/// </summary>
		private int mZuletztSelektierterIndex = -1;

        /// <summary>
        /// Backing delegate for the custom event accessors below.
        /// </summary>
        private NdControlsGeandert mControlsGeandert;
        public Panel pnlPropertyPanel;
		#endregion
		
		#region Public Properties

        /// <summary>
        /// Gibt dieses Control zurück, welches angezeigt wird.
        /// </summary>
        public Control VisibleControl
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            get
            {
                try
                {
                    // The whole control, list and panel together, is what a host shows.
                    return this;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
		
		/// <summary>
		/// Ermoeglicht den indizierten Zugriff auf alle Eigenschaften
		/// </summary>
		/// <param name="pName">Der Name der Eigenschaft die gesucht wird.</param>
		/// <returns>Gibt die Eigenschaft zurück.</returns>
		/// <remarks>
		/// Existiert keine Eigenschaft mit diesem Namen, so wird null zurückgeliefert.
		/// </remarks>
		public NiProperty this [string pName] 
		{
            [EditorBrowsable(EditorBrowsableState.Never)]
			get 
			{
                try
                {
                    //wenn die Property nicht existiert null zurückliefern, ansonsten die gefundene
                    //Propert zurückliefern.
                    if (!mProperties.ContainsKey(pName))
                    {
                        return null;
                    }
                    // A null pName throws from the dictionary instead of returning null.
                    return mProperties[pName];
                }
                catch (Exception ex)
                {
                    throw ex;
                }
			}
		}

        /// <summary>
        /// Gibt die Anzahl der Properties zurück.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Int32 Count
        {
            get 
            {
                try
                {
                    return mProperties.Count;
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }
		#endregion

		#region Events

        /// <summary>
        /// Wird bei jeder änderung aller Controls ausgelöst.
        /// </summary>
        public event NdControlsGeandert ControlsGeandertEvent
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                try
                {
                    // Synchronized locks on this instance; Combine and Remove build a new delegate
                    // rather than changing the old one.
                    mControlsGeandert = (NdControlsGeandert)Delegate.Combine(mControlsGeandert, value);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            [EditorBrowsable(EditorBrowsableState.Never)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                try
                {
                    mControlsGeandert = (NdControlsGeandert)Delegate.Remove(mControlsGeandert, value);
                }
				catch (Exception ex)
				{
					throw ex;
				}
			}
        }
		
		#endregion
		
		#region EventHandlers

		/// <summary>
		/// Dieser Handler wechselt das Control, welches angezeigt wird.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lbxPropertyListSelectedValueChangedEventHandler(object sender, EventArgs e)
		{
            try
            {
                //falls es sich um einen redundanten Aufruf handelt, so wird er ignoriert
				if (lbxPropertyList.SelectedIndex == mZuletztSelektierterIndex)
				{
				}
                //wurde das alte Control richtig verladen ? ansonsten reset auf alte position.
                else if (!BeforeControlVerlassen())
                {
                    lbxPropertyList.SelectedIndex = mZuletztSelektierterIndex;
                }
                //Setzen des neuen Controls
                else
                {
                    //Anzeigen des neuen Controls
                    pnlPropertyPanel.Controls.Clear();
                    if (lbxPropertyList.SelectedItem != null)
                    {
                        pnlPropertyPanel.Controls.Add((lbxPropertyList.SelectedItem as NiDesignControl).VisibleControl);
                    }
                    // Stored only after a successful switch, so a later veto restores this index.
                    mZuletztSelektierterIndex = lbxPropertyList.SelectedIndex;
                    //Aufrufen des entsprechenden Events
                    OnControlAngezeigt();
                }
            }
            catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// Registriert sich auf die Controls und uebergibt bei Bedarf
        /// das naechste Control an das Penal
        /// </summary>
        private void PropertyControlsGeandertEventHandler()
        {
            // Runs when any property's Control changes; only the selected entry is redisplayed and
            // the remembered index is unchanged.
            try
            {
                //Anzeigen des neuen Controls
                pnlPropertyPanel.Controls.Clear();
                if (lbxPropertyList.SelectedItem != null)
                {
                    pnlPropertyPanel.Controls.Add((lbxPropertyList.SelectedItem as NiDesignControl).VisibleControl);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		#endregion

		#region Constructors

		/// <summary>
		/// Erzeugt ein NcPropertyControl.
		/// </summary>
		public NcPropertyControl() 
		{
			try
			{
				// Must run before the handler is attached, since lbxPropertyList is created here.
				InitializeComponent();
				
				Dock = DockStyle.Fill;

				//Registrieren der Events
				lbxPropertyList.SelectedValueChanged += new EventHandler(lbxPropertyListSelectedValueChangedEventHandler);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			
		}

		#endregion

		#region Methods
		
		/// <summary>
		/// Fügt dem 'NcPropertyControl' eine neue 'NiProperty' hinzu.
		/// </summary>
		/// <param name="pName">Titel der neuen 'NiProperty'</param>
		/// <param name="pText">Text des 'lnListBoxItems'</param>
		/// <returns><c>null</c>, falls bereits eine Property mit dem Namen <paramref name="pName"/> existiert</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public NiProperty AddProperty(string pName, string pText) 
		{
			try
			{
                //wenn die Property-existiert, so muss eine null zurückgeliefert werden.
                if (mProperties.ContainsKey(pName))
                {
                    return null;
                }
	
                //Erzeugen der Property
                NcProperty t= new NcProperty(pName, pText);
                //Hinzufügen der Liste
                mProperties.Add(pName, t);
                
                //hinzufuegen der Property die List
                lbxPropertyList.Items.Add(t);
            
                //Registrieren vom loeschen  und anzeigen des naechsten controls
                //im bedarfsfall.
                t.ControlsGeandertEvent += new NdControlsGeandert(PropertyControlsGeandertEventHandler);
                // Raised after the property is in both the dictionary and the list.
                if (mControlsGeandert != null)
                {
                    mControlsGeandert();
                }

                // The first property added is selected automatically, which runs the selection
                // handler and shows it.
                if (lbxPropertyList.Items.Count == 1)
                {
                    lbxPropertyList.SelectedIndex = 0;
                }


                return t;
            }
            catch (Exception ex)
            {
                throw ex;
            }
		}
		
        /// <summary>
        /// Entfernt eine bestehende Property anhand ihrer ID aus dem Control.
        /// </summary>
        /// <param name="pName">Id der Property</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RemoveProperty(string pName)
        {
            try
            {
                //wenn die Property-existiert, so wird entfernt.
                if (!mProperties.ContainsKey(pName))
                {
                    return;
                }
                //Entfernen aus der Liste
                lbxPropertyList.Items.Remove(mProperties[pName]);
                // The property's ControlsGeandertEvent subscription is kept; only the list and
                // dictionary entries are removed.
                mProperties.Remove(pName);
                //mitteilen der aenderung
                if (mControlsGeandert != null)
                {
                    mControlsGeandert();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Prueft, ob eine Property-existiert.
        /// </summary>
        /// <param name="pName">Id der Property</param>
        /// <returns>true, falls sie existiert.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ContainsProperty(string pName)
        {
            try
            {
                return mProperties.ContainsKey(pName);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		/// <summary>
		/// Benachrichtigt das gerade angezeigte Control darüber, dass es angezeigt wird.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void OnControlAngezeigt()
        {
            //Aufrufen der OnControlAngezeigt Methode von dem gerade angezeigten
            //Control
            try
            {
                // An empty panel means nothing is shown, so there is nothing to notify.
                if (pnlPropertyPanel.Controls.Count <= 0)
                {
                    return;
                }
                Control t = pnlPropertyPanel.Controls[0];
                //falls ein NiBenachrichtigungsControl haengt, so belischtigen.
                if (t != null && t is NiBenachrichtigungsControl)
                {
                    (t as NiBenachrichtigungsControl).OnControlAngezeigt();
                }
                //falls ein NiDesignControl haengt, so belischtigen.
                if (t != null && t is NiDesignControl)
                {
                    (t as NiDesignControl).OnControlAngezeigt();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Validiert alle Controls.
        /// </summary>
        /// <returns>Gibt true zurück, wenn alle Controls Valide sind, ansonsten false</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool BeforeControlVerlassen()
        {
            try
            {
                if (pnlPropertyPanel.Controls.Count <= 0)
                {
                    return true;
                }
                Control t = pnlPropertyPanel.Controls[0];
                if (t != null)
                {
                    // Here NiDesignControl is checked before NiBenachrichtigungsControl, the
                    // reverse of NcProperty and NcTab.
                    if (t is NiDesignControl)
                    {
                        return (t as NiDesignControl).BeforeControlVerlassen();
                    }
                    else if (t is NiBenachrichtigungsControl)
                    {
                        return (t as NiBenachrichtigungsControl).BeforeControlVerlassen();
                    }
                    else
                    {
                        return true;
                    }
                }
                else 
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		/// <summary>
        /// Gibt den Speicher aller NcProperty-Controls frei.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearAllControls()
		{
            try
            {
                //loeschen der PropertyControls.
                try
                {
                    // Entries are NcProperty, so the cast holds. Handlers are detached before
                    // clearing so later changes no longer redisplay them. Any exception in this
                    // block is swallowed by the empty catch.
                    foreach (NiProperty tIP in mProperties.Values)
                    {
                        ((NiDesignControl)tIP).ControlsGeandertEvent -= new NdControlsGeandert(PropertyControlsGeandertEventHandler);
                        ((NiDesignControl)tIP).ClearAllControls();
                    }

                    // The list box and panel may only be touched on their UI thread; Invoke waits
                    // for ControlsLeeren to finish.
                    if (InvokeRequired)
                    {
                        Invoke(new NdControlsLeeren(ControlsLeeren));
                    }
                    else
                    {
                        ControlsLeeren();
                    }
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
		}

        private delegate void NdControlsLeeren();

        private void ControlsLeeren()
        {
            try
            {
                mProperties.Clear();
                //Entfernen der Eigenschaften aus dem NcControl
                lbxPropertyList.Items.Clear();
                pnlPropertyPanel.Controls.Clear();
                // Reset so the next selection of index 0 is not taken as a redundant call.
                mZuletztSelektierterIndex = -1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Deregistriert die Events und gibt alle Controls frei.
        /// </summary>
        private void EventsDeregistrieren()
        {
            try
            {
                // Detached first so clearing the list during teardown cannot run the selection
                // handler and its veto check.
                lbxPropertyList.SelectedValueChanged -= new EventHandler(lbxPropertyListSelectedValueChangedEventHandler);
                //aufrufen der methode ClearAllControls
                ClearAllControls();
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
		/// Gibt die von diesem Control verwendeten Ressourcen frei.
		/// </summary>
		/// <param name="disposing">True wenn verwaltete Ressourcen freigeben werden sollen; sonst false.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void Dispose(bool disposing) 
		{
			try
			{
				if(disposing && (components != null)) 
				{
					components.Dispose();
				}

                // Runs on every Dispose call, before the base class disposes the child controls.
                EventsDeregistrieren();
				
				base.Dispose(disposing);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion

		#region WindowsFormsControlsGenerator

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private IContainer components = null;
        public ListBox lbxPropertyList;

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode mit 
		/// dem Code-Editor nicht geändert werden.
		/// </summary>
		private void InitializeComponent() 
		{
			try
			{
                this.splitContainer = new System.Windows.Forms.SplitContainer();
                this.pnlListBoxPanel = new System.Windows.Forms.Panel();
                this.lbxPropertyList = new System.Windows.Forms.ListBox();
                this.pnlPropertyPanel = new System.Windows.Forms.Panel();
                this.splitContainer.Panel1.SuspendLayout();
                this.splitContainer.Panel2.SuspendLayout();
                this.splitContainer.SuspendLayout();
                this.pnlListBoxPanel.SuspendLayout();
                this.SuspendLayout();
                // 
                // splitContainer
                // 
                this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
                this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
                this.splitContainer.Location = new System.Drawing.Point(0, 0);
                this.splitContainer.Name = "splitContainer";
                this.splitContainer.Panel1.BackColor = System.Drawing.Color.White;
                this.splitContainer.Panel1.Controls.Add(this.pnlListBoxPanel);
                // 
                // splitContainer.Panel2
                // 
                this.splitContainer.Panel2.Controls.Add(this.pnlPropertyPanel);
                this.splitContainer.Size = new System.Drawing.Size(354, 322);
                this.splitContainer.SplitterDistance = 207;
                this.splitContainer.TabIndex = 16;
                // 
                // pnlListBoxPanel
                // 
                this.pnlListBoxPanel.BackColor = System.Drawing.Color.White;
                this.pnlListBoxPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.pnlListBoxPanel.Controls.Add(this.lbxPropertyList);
                this.pnlListBoxPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlListBoxPanel.Location = new System.Drawing.Point(0, 0);
                this.pnlListBoxPanel.Name = "pnlListBoxPanel";
                this.pnlListBoxPanel.Size = new System.Drawing.Size(207, 322);
                this.pnlListBoxPanel.TabIndex = 0;
                // 
                // lbxPropertyList
                // 
                this.lbxPropertyList.BackColor = System.Drawing.Color.White;
                this.lbxPropertyList.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.lbxPropertyList.Dock = System.Windows.Forms.DockStyle.Fill;
                this.lbxPropertyList.FormattingEnabled = true;
                this.lbxPropertyList.Location = new System.Drawing.Point(0, 0);
                this.lbxPropertyList.Name = "lbxPropertyList";
                this.lbxPropertyList.Size = new System.Drawing.Size(205, 312);
                this.lbxPropertyList.TabIndex = 1;
                // 
                // pnlPropertyPanel
                // 
                this.pnlPropertyPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.pnlPropertyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlPropertyPanel.Location = new System.Drawing.Point(0, 0);
                this.pnlPropertyPanel.Name = "pnlPropertyPanel";
                this.pnlPropertyPanel.Size = new System.Drawing.Size(143, 322);
                this.pnlPropertyPanel.TabIndex = 1;
                // 
                // NcPropertyControl
                // 
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.Controls.Add(this.splitContainer);
                this.Name = "NcPropertyControl";
                this.Size = new System.Drawing.Size(354, 322);
                this.splitContainer.Panel1.ResumeLayout(false);
                this.splitContainer.Panel2.ResumeLayout(false);
                this.splitContainer.ResumeLayout(false);
                this.pnlListBoxPanel.ResumeLayout(false);
                this.ResumeLayout(false);

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		#endregion
    }
}
