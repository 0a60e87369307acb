/*
 * Extends the masked text box with its own tooltip, an optional rights check that shows, hides or
 * disables it, and an optional self-holding mode that restores the text from the application
 * settings on creation and saves it on focus loss. The properties only store fields.
 * OnCreateControl, outside design mode, is the one place that pushes them to the ToolTip and the
 * rights service.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.GUI.Steuerelemente{
    public class NcMaskedTextBox : MaskedTextBox, GalmeVio.Common.Framework.NiRechteVerwaltedControl, NiToolTipControl, NiSelbsthaltendControl, GalmeVio.Common.Framework.NiControl {
        #region private Variablen
       
        /// <summary>
        /// Maps the integer from the rights check. A result other than these three leaves Visible
        /// and Enabled untouched.
        /// </summary>
        private enum NeRechteStatusEnum {
            aktiv = 10,
            inaktiv = 20,
            disabled = 30
        }

        /// <summary>
        /// One ToolTip per instance, so the title set in OnCreateControl affects only this control.
        /// It is disposed together with the control.
        /// </summary>
        protected ToolTip mToolTip = new ToolTip();
        private string mRechteVerwaltung = string.Empty;
        private string mToolTipTitle = "";
        private string mToolTipText = "";
        private Boolean mSelbsthaltend;
        private Boolean mRechteAktiviert;
        #endregion

        #region Eigenschaften

        /// <summary>
        /// Legt den Titel für den ToolTip fest
        /// </summary>
        [Category("GalmeVio"),
        Browsable(true),
        Description("Legt den Titel für den ToolTip fest."),
        DefaultValue("")]
        public string ToolTipTitle {
            get {
                return mToolTipTitle;
            }
            set {
                mToolTipTitle = value;
            }
        }
        /// <summary>
        /// Legt den Text für den ToolTip fest
        /// </summary>
        [Category("GalmeVio"),
        Browsable(true),
        Description("Legt den Text für den ToolTip fest."),
        DefaultValue("")]
        public string ToolTipText {
            get {
                return mToolTipText;
            }
            set {
                mToolTipText = value;
            }
        }

        /// <summary>
        /// Legt die Rechte für das Steuerelement fest
        /// </summary>
        [Category("GalmeVio"),
        Browsable(true),
        Description("Legt die Rechte für das Steuerelement fest."),
        DefaultValue("")]
        public string RechteVerwaltung {
            get {
                return mRechteVerwaltung;
            }
            set {
                mRechteVerwaltung = value;
            }
        }

        /// <summary>
        /// Legt fest das die Rechte aktiviert sind
        /// </summary>
        [Category("GalmeVio"),
        Browsable(true),
        Description("Legt fest, ob die Rechte aktiviert sind."),
        DefaultValue(false)]
        public bool RechteAktiviert {
            get {
                return mRechteAktiviert;
            }
            set {
                mRechteAktiviert = value;
            }
        }

        /// <summary>
        /// Legt fest, ob ein Steuerelement "Selbsthaltend" ist oder nicht
        /// </summary>
        [Category("GalmeVio"),
        Browsable(true),
        Description("Legt fest, ob ein Steuerelement 'Selbsthaltend' ist oder nicht."),
        DefaultValue(false)]
        public bool Selbsthaltend {
            get {
                return mSelbsthaltend;
            }
            set {
                mSelbsthaltend = value;
            }
        }
        #endregion

        #region Konstruktoren
        public NcMaskedTextBox() {
        }

        /// <summary>
        /// Adding to the container ties this control's disposal to the container's.
        /// </summary>
        public NcMaskedTextBox(IContainer container) : this() {
            container.Add(this);
        }
        #endregion

        #region Methoden
        protected override void OnCreateControl() {
            base.OnCreateControl();
            // In the designer no settings are read and no rights are checked.
            if(DesignMode) {
                return;
            }
            if(mSelbsthaltend) {
                try {
                    // Reads what OnLostFocus stored under the same section and Name. The form is
                    // not part of this key, so same-named boxes on different forms share one
                    // value.
                    this.Text = NcEnvironment.AppSettings.LadeStringEinstellung("NcMaskedTextBox", this.Name.ToString());
                }
                catch (NexAppSettingNichtGefunden) {
                    // If no value has been stored yet, the box is left empty instead of failing.
                    this.Text = "";
                }
            }
            mToolTip.ToolTipTitle = mToolTipTitle;
            mToolTip.SetToolTip(this, mToolTipText);
            if(mRechteAktiviert) {
                NeRechteStatusEnum vRechteEnum = new NeRechteStatusEnum();
                // E.g. form type App.KundenForm and Name txtPlz give "App.KundenForm->txtPlz".
                // FindForm must return a form here, because a null form would throw.
                string vControlId = string.Format("{0}->{1}", this.FindForm().GetType().FullName.ToString(), this.Name.ToString());
                vRechteEnum = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, vControlId);
                // 10 shows the box, 30 disables it while leaving it visible, and 20 hides it. None
                // of the branches sets Enabled back to true.
                if(vRechteEnum == NeRechteStatusEnum.aktiv) {
                    this.Visible = true;
                }
                if(vRechteEnum == NeRechteStatusEnum.disabled) {
                    this.Enabled = false;
                }
                if(vRechteEnum == NeRechteStatusEnum.inaktiv) {
                    this.Visible = false;
                }
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                // Managed resources are released only on explicit disposal, not from the
                // finalizer.
                this.mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnLostFocus(EventArgs e) {
            base.OnLostFocus(e);
            if(mSelbsthaltend) {
                // Saves once per focus loss. Text follows the box's TextMaskFormat, so literals
                // are stored or left out accordingly.
                NcEnvironment.AppSettings.SpeichereStringEinstellung("NcMaskedTextBox", this.Name.ToString(), this.Text.ToString());
            }
        }
        #endregion
    }
}
