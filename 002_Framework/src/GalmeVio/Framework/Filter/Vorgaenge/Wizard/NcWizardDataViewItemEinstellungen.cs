/*
 * A wizard page that hosts one settings control, docked to fill the page, and passes the wizard's
 * queries and lifecycle calls on to it when it implements NiFilterItemEinstellung. The constructor
 * adds the control and keeps a reference to it in mUserControl. Description, name and status are
 * read through that reference, while OnControlAngezeigt and BeforeControlVerlassen reach the
 * control through Controls[0]. A hosted control without the interface yields empty texts and the
 * status Abgeschlossen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalmeVio.Common.Filter;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Framework.GUI;
using GalmeVio.Framework.GUI.Wizard;


namespace GalmeVio.Framework.Filter.Vorgaenge.Wizard {
    internal class NcWizardDataViewItemEinstellungen : UserControl, NiWizardDataView, NiBenachrichtigungsControl {
        private IContainer components = null;
        UserControl mUserControl = null;
        private string mWizardZustandName = string.Empty;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "NcWizardDataViewAllgemeineItemEinstellungen";
            this.Size = new Size(386, 270);
            this.ResumeLayout(false);
        }

        public NcWizardDataViewItemEinstellungen(UserControl pUCEinstelung, string pWizardZustandName)
            : base() {
            InitializeComponent();
            mWizardZustandName = pWizardZustandName;

            pUCEinstelung.Dock = DockStyle.Fill;
            this.Controls.Add(pUCEinstelung);

            mUserControl = pUCEinstelung;

            // Only controls that implement the interface get their button bar hidden; any other
            // control is hosted unchanged.
            if (pUCEinstelung is NiFilterItemEinstellung) {
                (pUCEinstelung as NiFilterItemEinstellung).ButtonLeisteAnzeigen = false;
            }
        }

        #region NiWizardZustand Member

        public string WizardZustandName {
            get {
                return mWizardZustandName;
            }
        }

        #endregion

        #region NiFilterItemEinstellung Member

        public string Beschreibung {
            get {
                // Both null and empty descriptions come back as string.Empty, so callers never
                // receive null.
                if (mUserControl is NiFilterItemEinstellung && !String.IsNullOrEmpty((mUserControl as NiFilterItemEinstellung).Beschreibung)) {
                    return (mUserControl as NiFilterItemEinstellung).Beschreibung;
                }
                else {
                    return string.Empty;
                }
            }
        }

        public string Bezeichnung {
            get {
                // The label text is taken from the interface's Name member, and a null or empty
                // name also gives string.Empty.
                if (mUserControl is NiFilterItemEinstellung && !String.IsNullOrEmpty((mUserControl as NiFilterItemEinstellung).Name)) {
                    return (mUserControl as NiFilterItemEinstellung).Name;
                }
                else {
                    return string.Empty;
                }
            }
        }

        public NeEinstellungenStatus? Status {
            get {
                if (mUserControl is NiFilterItemEinstellung) {
                    return (mUserControl as NiFilterItemEinstellung).Status;
                }
                else {
                    // A hosted control that lacks the interface is reported as Abgeschlossen
                    // rather than null.
                    return NeEinstellungenStatus.Abgeschlossen;
                }
            }
        }

        public object GetDaten() {        
            return null;            
        }

        public void SetDaten(object pDaten) {
            
        }

        public void OnControlAngezeigt() {
            // Controls[0] is the hosted control, because the constructor adds it and
            // InitializeComponent adds no controls.
            if (this.Controls.Count>0 && this.Controls[0] is NiFilterItemEinstellung) {
                (this.Controls[0] as NiFilterItemEinstellung).OnControlAngezeigt();
            }
        }

        public bool BeforeControlVerlassen(bool pSpeichernAbfragen) {
           // The save-prompt flag is dropped, so the hosted control is always called with false.
           return BeforeControlVerlassen();
        }

        public bool BeforeControlVerlassen() {
            if (this.Controls.Count > 0 && this.Controls[0] is NiFilterItemEinstellung) {
                (this.Controls[0] as NiFilterItemEinstellung).BeforeControlVerlassen(false);
            }
            // The hosted control's return value is discarded, so this page always allows leaving.
            return true;
        }

        public void StatusErmitteln() {
            if (mUserControl is NiFilterItemEinstellung) {
                (mUserControl as NiFilterItemEinstellung).StatusErmitteln();
            }
        }

        #endregion
    }
}
