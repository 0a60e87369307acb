/*
 * A GroupBox that, once created outside the designer, attaches a tooltip from its ToolTipTitle and
 * ToolTipText properties. If RechteAktiviert is set, it also asks NcEnvironment.Rechteverwaltung
 * for a status that decides its visibility or enabled state. The status is checked under the
 * RechteVerwaltung value, using a key built from the owning form's type name and the control name.
 * These properties are applied only in OnCreateControl, so values set after that point do not
 * affect an already created control.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using GalmeVio.Framework.General;
using GalmeVio.Common.Framework;


namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Steuerelement GroupBox.
    /// </summary>
    public class NcGroupBox : GroupBox, NiRechteVerwaltedControl, NiToolTipControl, NiControl
    {
        #region Attribute

        /// <summary>
        /// Owned by this control and disposed together with it.
        /// </summary>
        protected ToolTip mToolTip = new ToolTip();

        /// <summary>
        /// Compared numerically with the result of PruefeRecht: 10 shows the box, 20 hides it, 30
        /// disables it, and any other value changes nothing.
        /// </summary>
        private enum NeRechteStatusEnum
        {
            aktiv = 10,
            inaktiv = 20,
            disabled = 30
        }

        private string mRechteVerwaltung = string.Empty;
        private bool mRechteAktiviert = false;

        #endregion

        #region Properties

        [Category("GalmeVio")]
        [Browsable(true)]
        [Description("Legt den Titel für den ToolTip fest.")]
        [DefaultValue("")]
        public string ToolTipTitle
        {
            get
            {
                return mToolTipTitle;
            }
            set
            {
                mToolTipTitle = value;
            }
        }

        private string mToolTipTitle = "";

        [Category("GalmeVio")]
        [Browsable(true)]
        [Description("Legt den Text für den ToolTip fest.")]
        [DefaultValue("")]
        public string ToolTipText
        {
            get
            {
                return mToolTipText;
            }
            set
            {
                mToolTipText = value;
            }
        }

        private string mToolTipText = "";

        [Category("GalmeVio")]
        [Browsable(true)]
        [Description("Legt die Rechte für das Steuerelement fest.")]
        [DefaultValue("")]
        public string RechteVerwaltung
        {
            get
            {
                return mRechteVerwaltung;
            }
            set
            {
                mRechteVerwaltung = value;
            }
        }

        [Category("GalmeVio")]
        [Browsable(true)]
        [Description("Legt fest, ob die Rechte aktiviert sind.")]
        [DefaultValue(false)]
        public bool RechteAktiviert
        {
            get
            {
                return mRechteAktiviert;
            }
            set
            {
                mRechteAktiviert = value;
            }
        }

        #endregion

        #region Methoden

        public NcGroupBox()
        {
        }

        public NcGroupBox(System.ComponentModel.IContainer container)
        {
            // Registers with the designer's container, so disposing that container also disposes
            // this group box.
            container.Add(this);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            //Designer-Modus?
            if (DesignMode) return;

            //--- ToolTipp initialisieren ---
            mToolTip.ToolTipTitle = mToolTipTitle;
            mToolTip.SetToolTip(this, mToolTipText);

            //--- Rechtesteuerung prüfen ---
            if(mRechteAktiviert)
            {
                NeRechteStatusEnum vRechteStatus = 0;
                // The key has the form "<form type full name>-><control name>", the same format
                // NcComboBox builds.
                string vFeld = string.Format("{0}->{1}", FindForm().GetType().FullName.ToString(), Name.ToString());
                vRechteStatus = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, vFeld);
                // aktiv only sets Visible to true and leaves Enabled as it was, while disabled
                // keeps the box visible but unusable.
                if (vRechteStatus == NeRechteStatusEnum.aktiv)
                {
                    Visible = true;
                }
                if (vRechteStatus == NeRechteStatusEnum.disabled)
                {
                    Enabled = false;
                }
                if (vRechteStatus == NeRechteStatusEnum.inaktiv)
                {
                    Visible = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
