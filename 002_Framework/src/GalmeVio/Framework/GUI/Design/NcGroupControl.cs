using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.GUI.Design
{
    /// <summary>
    /// Control, welches Gruppen von Controls enthält.
    /// Es können Gruppen hinzugefügt bzw. entfernt werden.
    /// Der Anwender kann zwischen den Gruppen wechseln.
    /// Dabei wird das enthaltene Control angezeigt.
    /// </summary>
    public class NcGroupControl : UserControl, NiGroupControl, NiDesignControl
    {
        #region Membervariablen

        /// <summary>
        /// Die Komponenten des Controls.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Alle hinzugefügten Gruppe.
        /// </summary>
        private Dictionary<string, NcGroup> mGroups = new Dictionary<string, NcGroup>();

        /// <summary>
        /// Die Gruppe, die zuletzt im den Bearbeitenmodus angezeigt wurde.
        /// </summary>
        private NcGroup mZuletztSelektierteGroup;

        #endregion Membervariablen

        #region Disposability

        /// <summary>
        /// Entfernt die Referenzen zu den Event-Handlern.
        /// </summary>
        [NcErrorTrace]
        [NcErrorTrace]
        protected override void Dispose(bool disposing)
        {
            // Event deregistration and clearing run even when disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            EventsDeregistrieren();
            base.Dispose(disposing);
        }

        #endregion

       
        /// <summary>
        /// Kümmert sich darum, die Event-Handler zu entfernen.
        /// </summary>
        [NcErrorTrace]
        [NcErrorTrace]
        private void EventsDeregistrieren()
        {
            cbxGroups.SelectedIndexChanged -= cbxGroupsSelectedIndexChangedEventHandler;
            ClearAllControls();
        }

        #region Komponentenentwicklung

        /// <summary>
        /// Die zum Control gehörige Komponente
        /// </summary>
        public Panel pnlControl;

        /// <summary>
        /// Die untere Hauptkomponente.
        /// </summary>
        private Panel pnlGroupAuswahl;

        /// <summary>
        /// Das Dropdown zur Auswahl der Gruppen.
        /// </summary>
        public ComboBox cbxGroups;

        [NcErrorTrace]
        [NcErrorTrace]
        private void InitializeComponent()
        {
            this.pnlControl = new System.Windows.Forms.Panel();
            this.pnlGroupAuswahl = new System.Windows.Forms.Panel();
            this.cbxGroups = new System.Windows.Forms.ComboBox();
            this.pnlGroupAuswahl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControl
            // 
            this.pnlControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlControl.Location = new System.Drawing.Point(0, 29);
            this.pnlControl.Name = "pnlControl";
            this.pnlControl.Size = new System.Drawing.Size(422, 235);
            this.pnlControl.TabIndex = 7;
            // 
            // pnlGroupAuswahl
            // 
            this.pnlGroupAuswahl.Controls.Add(this.cbxGroups);
            this.pnlGroupAuswahl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlGroupAuswahl.Location = new System.Drawing.Point(0, 0);
            this.pnlGroupAuswahl.Name = "pnlGroupAuswahl";
            this.pnlGroupAuswahl.Size = new System.Drawing.Size(422, 29);
            this.pnlGroupAuswahl.TabIndex = 6;
            // 
            // cbxGroups
            // 
            this.cbxGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxGroups.FormattingEnabled = true;
            this.cbxGroups.Location = new System.Drawing.Point(3, 3);
            this.cbxGroups.Name = "cbxGroups";
            this.cbxGroups.Size = new System.Drawing.Size(190, 21);
            this.cbxGroups.TabIndex = 1;
            // 
            // NcGroupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlControl);
            this.Controls.Add(this.pnlGroupAuswahl);
            this.Name = "NcGroupControl";
            this.Size = new System.Drawing.Size(422, 264);
            this.pnlGroupAuswahl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Komponentenentwicklung

        /// <summary>
        /// Initialisiert eine neue Instanz von NcGroupControl.
        /// </summary>
        [NcErrorTrace]
        [NcErrorTrace]
        public NcGroupControl()
        {
            // Subscribed after InitializeComponent, because cbxGroups exists only from then on.
            InitializeComponent();
            Dock = DockStyle.Fill;
            cbxGroups.SelectedIndexChanged += cbxGroupsSelectedIndexChangedEventHandler;
        }

        /// <summary>
        /// Verwaltet das Umschalten der Gruppen per ComboBox.
        /// </summary>
        [NcErrorTrace]
        [NcErrorTrace]
        private void cbxGroupsSelectedIndexChangedEventHandler(object sender, EventArgs e)
        {
            // A null selection (for example after Items.Clear) and reselecting the current group
            // are ignored. The second check also ends the re-entry caused by resetting the
            // selection below.
            if (cbxGroups.SelectedItem == null)
                return;
            else if (mZuletztSelektierteGroup == (cbxGroups.SelectedItem as NcGroup))
                return;

            // The displayed control can veto the switch. The dropdown then reverts to the previous
            // group.
            if (!BeforeControlVerlassen())
            {
                cbxGroups.SelectedItem = mZuletztSelektierteGroup;
                return;
            }

            pnlControl.Controls.Clear();
            pnlControl.Controls.Add((cbxGroups.SelectedItem as NiDesignControl).VisibleControl);
            // The new group is recorded only after its control is shown.
            mZuletztSelektierteGroup = cbxGroups.SelectedItem as NcGroup;

            // Darüber informieren, dass eine Gruppe angezeigt wird.
            OnControlAngezeigt();
        }

        /// <summary>
        /// Verwaltet Veränderungen im Control.
        /// </summary>
        [NcErrorTrace]
        [NcErrorTrace]
        private void GroupControlsGeandertEventHandler()
        {
            // Any group's change re-shows the selected group's control and notifies
            // OnControlAngezeigt again, even if another group changed.
            pnlControl.Controls.Clear();
            if (cbxGroups.SelectedItem != null)
                pnlControl.Controls.Add((cbxGroups.SelectedItem as NiDesignControl).VisibleControl);

            OnControlAngezeigt();

            if (ControlsGeandertEvent != null)
                ControlsGeandertEvent();
        }

        /// <summary>
        /// Fügt eine Gruppen mit einem Namen und einem Text hinzu.
        /// Wird der Name bereits benutzt (auch von einer anderen Gruppe) dann wird die
        /// Gruppe nicht hinzugefügt.
        /// </summary>
        /// <param name="pName">Der Name der Gruppe.</param>
        /// <param name="pText">Der Text der Gruppe.</param>
        /// <returns>Die Hinzugefügte Gruppe, null, wenn der Name schon existiert.</returns>
        [NcErrorTrace]
        [NcErrorTrace]
        public NiGroup AddGroup(string pName, string pText)
        {
            // Wenn der Gruppenname bereits enthalten ist, brechen wir ab.
            if (mGroups.ContainsKey(pName))
                return null;

            NcGroup lNcGroup = new NcGroup(pName, pText);
            mGroups.Add(pName, lNcGroup);

            // Zum Auswahlfeld der Gruppen hinzufügen.
            cbxGroups.Items.Add(lNcGroup);

            // Registrieren.
            lNcGroup.ControlsGeandertEvent += GroupControlsGeandertEventHandler;

            // Raised before the first group is selected.
            if (ControlsGeandertEvent != null)
                ControlsGeandertEvent();

            // Selektieren, wenn es die erste ist.
            if (cbxGroups.Items.Count == 1)
                cbxGroups.SelectedIndex = 0;

            return lNcGroup;
        }

        /// <summary>
        /// Entfernt eine Gruppe anhand ihres Namens.
        /// Wird die aktuell selektierte Gruppe entfernt wird die Standardgruppe (erste) selektiert.
        /// </summary>
        /// <param name="pName">Der Name der zu entfernenden Gruppe.</param>
        [NcErrorTrace]
        [NcErrorTrace]
        public void RemoveGroup(string pName)
        {
            // Wenn die Gruppe nicht enthalten ist, sind wir fertig.
            if (!mGroups.ContainsKey(pName))
                return;

            // Deregistrieren.
            NcGroup toRemove = mGroups[pName];
            toRemove.ControlsGeandertEvent -= GroupControlsGeandertEventHandler;

            // Aus dem Auswahlfeld entfernen.
            cbxGroups.Items.Remove(toRemove);

            // Aus dem Dictionary entfernen.
            mGroups.Remove(pName);

            // Wenn die selektierte Gruppe in den Auswahlelementen noch enthalten ist, muss sie nicht umgestellt werden.
            // Wenn sie nicht enthalten ist, dann wird auf das erste Element umgestellt.
            // Ist sie noch enthalten, wird sie erneut selektiert.
            if(cbxGroups.Items.Contains(mZuletztSelektierteGroup))
                cbxGroups.SelectedItem = mZuletztSelektierteGroup;
            else if (mZuletztSelektierteGroup == toRemove)
            {
                // The panel and the remembered group are cleared before reselecting. This lets the
                // handler accept index 0 as a new group, and the empty panel allows leaving.
                pnlControl.Controls.Clear();
                mZuletztSelektierteGroup = null;
                if (cbxGroups.Items.Count > 0)
                    cbxGroups.SelectedIndex = 0;
            }

            if (ControlsGeandertEvent != null)
                ControlsGeandertEvent();
        }

        /// <summary>
        /// Ermittelt, ob eine Gruppe mit dem angegebenen Namen vorhanden ist.
        /// </summary>
        /// <param name="pName">Der Name, für den zu prüfen ist, ob eine entsprechende Gruppe vorhanden ist.</param>
        /// <returns>True, wenn der angegebene Name vorhanden ist.</returns>
        [NcErrorTrace]
        [NcErrorTrace]
        public bool ContainsGroup(string pName)
        {
            return mGroups.ContainsKey(pName);
        }

        /// <summary>
        /// Informiert, wenn die Gruppe ausgewählt wird.
        /// </summary>
        [NcErrorTrace]
        [NcErrorTrace]
        public void OnControlAngezeigt()
        {
            // Only the first panel child counts as the displayed control.
            if (pnlControl.Controls.Count <= 0)
                return;

            System.Windows.Forms.Control visiblecontrol = pnlControl.Controls[0];

            if (visiblecontrol != null && visiblecontrol is NiBenachrichtigungsControl)
                (visiblecontrol as NiBenachrichtigungsControl).OnControlAngezeigt();

            if (visiblecontrol != null && visiblecontrol is NiDesignControl)
                (visiblecontrol as NiDesignControl).OnControlAngezeigt();
        }

        /// <summary>
        /// Informiert, ob das Control tatsächlich verlassen werden darf.
        /// Die Entscheidung trifft das aktuell angezeigte Control; ist keines vorhanden, ist der Wechsel erlaubt.
        /// </summary>
        [NcErrorTrace]
        [NcErrorTrace]
        public bool BeforeControlVerlassen()
        {
            if (pnlControl.Controls.Count <= 0)
                return true;

            System.Windows.Forms.Control visiblecontrol = pnlControl.Controls[0];

            if (visiblecontrol != null)
            {
                // NiDesignControl is checked before NiBenachrichtigungsControl here, the reverse
                // of NcGroup.
                if (visiblecontrol is NiDesignControl)
                    return (visiblecontrol as NiDesignControl).BeforeControlVerlassen();
                else if (visiblecontrol is NiBenachrichtigungsControl)
                    return (visiblecontrol as NiBenachrichtigungsControl).BeforeControlVerlassen();
                else
                    return true;
            }
            else
                return true;
        }

        /// <summary>
        /// Entfernt alle Gruppen samt ihrer Controls.
        /// </summary>
        [NcErrorTrace]
        [NcErrorTrace]
        public void ClearAllControls()
        {
            // Unsubscribes and clears each group, then empties the dictionary and dropdown.
            // pnlControl and mZuletztSelektierteGroup are left as they are, and no
            // ControlsGeandertEvent is raised.
            foreach (NiGroup group in mGroups.Values)
            {
                (group as NiDesignControl).ControlsGeandertEvent -= GroupControlsGeandertEventHandler;
                (group as NiDesignControl).ClearAllControls();
            }
            mGroups.Clear();
            cbxGroups.Items.Clear();
        }

        /// <summary>
        /// Liefert das anzuzeigende Control, hier das Control selbst.
        /// </summary>
        public Control VisibleControl
        {
            [NcErrorTrace]
            [NcErrorTrace]
            get { return this; }
        }

        /// <summary>
        /// Indexer, um direkten Zugriff auf die Gruppen zu bekommen;
        /// ein Set wird hier nicht angeboten.
        /// </summary>
        /// <param name="pName">Name der abzufragenden Group.</param>
        public NiGroup this[string pName]
        {
            [NcErrorTrace]
            [NcErrorTrace]
            get
            {
                // An unknown name returns null instead of throwing.
                if (!mGroups.ContainsKey(pName))
                    return null;
                else
                    return mGroups[pName];
            }
        }

        /// <summary>
        /// Ermittelt die Anzahl der enthaltenen Gruppen.
        /// </summary>
        [NcErrorTrace]
        [NcErrorTrace]
        public int Count
        {
            get { return mGroups.Count; }
        }

        /// <summary>
        /// Wird ausgelöst, wenn sich die enthaltenen Controls geändert haben.
        /// </summary>
        [NcErrorTrace]
        [NcErrorTrace]
        public event NdControlsGeandert ControlsGeandertEvent;
    }
}
