using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeVio.Common.Framework;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Definiert ein rechteverwaltetes LinkLabel.
    /// </summary>
    public class NcLinkLabel : LinkLabel, NiRechteVerwaltedControl, NiToolTipControl, NiControl
    {
        #region Attribute ***********************************************************

        /// <summary>
        /// This tooltip belongs to the label and is disposed in Dispose.
        /// </summary>
        protected ToolTip mToolTip = new ToolTip();

        private string mRechteVerwaltung = string.Empty;

        #endregion


        #region Eigenschaften *******************************************************

        /// <summary>
        /// Legt den Titel für den ToolTip fest.
        /// </summary>
        [Category("GalmeVio")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Legt den Titel für den ToolTip fest.")]
        public string ToolTipTitle
        {
            get { return mToolTipTitle; }
            set { mToolTipTitle = value; }
        }
        private string mToolTipTitle = "";

        /// <summary>
        /// Legt den Text für den ToolTip fest.
        /// </summary>
        [Category("GalmeVio")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Legt den Text für den ToolTip fest.")]
        public string ToolTipText
        {
            get { return mToolTipText; }
            set { mToolTipText = value; }
        }
        private string mToolTipText = "";

        [Category("GalmeVio")]
        [Browsable(true)]
        [DefaultValue("")]
        [Description("Legt die Rechte für das Steuerelement fest.")]
        public string RechteVerwaltung
        {
            get { return mRechteVerwaltung; }
            set { mRechteVerwaltung = value; }
        }

        [Category("GalmeVio")]
        [Browsable(true)]
        [DefaultValue(false)]
        [Description("Legt fest, ob die Rechte aktiviert sind.")]
        public bool RechteAktiviert
        {
            get { return mRechteAktiviert; }
            set { mRechteAktiviert = value; }
        }
        /// <summary>
        /// When false, OnCreateControl skips the rights check and the label keeps its designer
        /// state.
        /// </summary>
        private bool mRechteAktiviert = false;

        #endregion


        #region Externe Schnittstellenmethoden **************************************

        #region Konstruktoren *******************************************************

        /// <summary>
        /// Initialisiert ein rechteverwaltetes LinkLabel.
        /// </summary>
        public NcLinkLabel()
        {
        }

        /// <summary>
        /// Initialisiert ein rechteverwaltetes LinkLabel im designschen Container.
        /// </summary>
        /// <param name="container">Das ist der Container.</param>
        public NcLinkLabel(IContainer container) 
        {
            ///
            /// Erforderlich für die Unterstützung des Windows.Forms-Klassenkompositions-Designers
            ///
            container.Add(this);         
        }

        #endregion


        #region ueberschriebene Methoden *******************************************

        /// <summary>
        /// Wird aufgerufen wenn das LinkLabel erzeugt wird.
        /// </summary>
        protected override void OnCreateControl()
        {
            ///
            /// Basisklasse aufrufen...
            ///
            base.OnCreateControl();

            ///
            /// Wenn es sich hier um den Designmodus handelt wird nichts weiter...
            ///
            if (DesignMode == true)
            {
                // In the designer, neither the tooltip nor the rights are applied.
                return;
            }

            ///
            /// ToolTip zusammenstellen...
            ///
            mToolTip.ToolTipTitle = mToolTipTitle;
            // Title and text are read only once, when the control is created. Later changes to
            // ToolTipTitle or ToolTipText are not shown.
            mToolTip.SetToolTip(this, mToolTipText);

            ///
            /// Rechte verwalten...
            ///
            if (mRechteAktiviert == true)
            {
                /// Zwischenspeicher für den Vergleich...
                NeRechteStatusEnum lcRechteStatus = 0;
                // The key is the full type name of the form, then "->", then the control name,
                // e.g. "App.KundenForm->lnkHilfe". The label must already be on a form when it is
                // created.
                String recht = String.Format("{0}->{1}", 
                    this.FindForm().GetType().FullName.ToString(), 
                    this.Name.ToString()
                    );

                /// Rechte auf das Steuerelement prüfen...
                lcRechteStatus = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, recht);

                // aktiv forces the label visible even if the designer hid it. disabled only
                // disables it and leaves visibility unchanged. Any other value changes nothing.
                if (lcRechteStatus == NeRechteStatusEnum.aktiv)
                {
                    this.Visible = true;
                }

                /// 
                /// evtl. Rechtestatus auswerten...
                ///
                if (lcRechteStatus == NeRechteStatusEnum.disabled)
                {
                    this.Enabled = false;
                }
                if (lcRechteStatus == NeRechteStatusEnum.inaktiv)
                {
                    this.Visible = false;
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

        #endregion


        /// <summary>
        /// Enumeration der Rechte die ein RechteVerwaltedControl haben kann.
        /// </summary>
        private enum NeRechteStatusEnum
        {
            /// <summary>
            /// These values must match the integers PruefeRecht returns, because its result is cast
            /// to this enum.
            /// </summary>
            aktiv = 10,
            inaktiv = 20,
            disabled = 30
        }
    }
}
