using System;
using System.ComponentModel;
using System.Windows.Forms;

using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General;

/// <summary>
/// Umfassender Namespace für GalmeVio.
/// </summary>
namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Steuerelement - NcRichTextBox
    /// </summary>
    public class NcRichTextBox : RichTextBox, GalmeVio.Common.Framework.NiRechteVerwaltedControl, NiToolTipControl, NiSelbsthaltendControl, GalmeVio.Common.Framework.NiControl
    {
        /// <summary>
        /// The values must match the numbers PruefeRecht returns. Any other value changes neither
        /// Visible nor Enabled.
        /// </summary>
        private enum NeRechteStatusEnum
        {
            aktiv = 10,

            inaktiv = 20,

            disabled = 30,
        }

        #region Properties

        /// <summary>
        /// Erforderliche ToolTip Instanz
        /// </summary>
        protected ToolTip mToolTip = new ToolTip();

        /// <summary>
        /// Legt die Rechte fest, die benötigt werden, um auf dieses Steuerelement zugreifen zu können.
        /// </summary>
        private string mRechteVerwaltung = string.Empty;

        /// <summary>
        /// Legt den Titel für den ToolTip für dieses Steuerelement fest.
        /// </summary>
        private string mToolTipTitle = "";

        /// <summary>
        /// Legt den Inhalt für den ToolTip für dieses Steuerelement fest.
        /// </summary>
        private string mToolTipText = "";

        /// <summary>
        /// Legt den Titel für den ToolTip für dieses Steuerelement fest.
        /// </summary>
        [Category("GalmeVio")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("Legt den Titel für den ToolTip fest.")]
        public string ToolTipTitle
        {
            get { return mToolTipTitle; }
            set { mToolTipTitle = value; }
        }

        /// <summary>
        /// Legt den Inhalt für den ToolTip für dieses Steuerelement fest.
        /// </summary>
        [Category("GalmeVio")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("Legt den Text für den ToolTip fest.")]
        public string ToolTipText
        {
            get { return mToolTipText; }
            set { mToolTipText = value; }
        }

        /// <summary>
        /// Legt die Rechte für das Steuerelement fest.
        /// </summary>
        [Category("GalmeVio")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("Legt die Rechte für das Steuerelement fest.")]
        public string RechteVerwaltung
        {
            get { return mRechteVerwaltung; }
            set { mRechteVerwaltung = value; }
        }

        /// <summary>
        /// Legt fest, ob die Rechte aktiviert sind.
        /// </summary>
        [Category("GalmeVio")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Legt fest, ob die Rechte aktiviert sind.")]
        public bool RechteAktiviert
        {
            get { return mRechteAktiviert; }
            set { mRechteAktiviert = value; }
        }
   
        /// <summary>
        /// Legt fest ob das Steuerelement sich selber beim Verlassen des Steuerelementes speichert
        /// und beim neustart wiederherstellt.
        /// </summary>
        /// <remarks>siehe AppSettings</remarks>
        private bool mSelbsthaltend;

        /// <summary>
        /// Legt fest, ob die Rechte aktiviert sind.
        /// </summary>
        private bool mRechteAktiviert;

        /// <summary>
        /// Legt fest ob das Steuerelement sich selber beim Verlassen des Steuerelementes speichert
        ///  und beim neustart wiederherstellt.
        /// </summary>
        [Category("GalmeVio")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("Legt fest, ob ein Steuerelement 'Selbsthaltend' ist oder nicht.")]
        public bool Selbsthaltend
        {
            get { return mSelbsthaltend; }
            set { mSelbsthaltend = value; }
        }
  
        #endregion

        #region Konstruktoren

        /// <summary>
        /// Standard - Object Konstruktor
        /// </summary>
        public NcRichTextBox()
        {
        }

        /// <summary>
        /// Standard - Container Konstruktor.
        /// </summary>
        public NcRichTextBox(IContainer container)
        {
            // container must not be null. Unlike the other controls, this constructor does not
            // chain to the parameterless one.
            container.Add(this);
        }
  
        #endregion

        #region Methoden

        /// <summary>
        /// überprüft vor Darstellung des Steuerelements die Rechte und lädt die zuletzt gespeicherten Einstellungen.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // In the designer, no settings are loaded and no rights are checked.
            if (DesignMode)
                return;

            if (this.mSelbsthaltend)
            {
                try
                {
                    // The content is loaded as RTF, so the stored value must be RTF. The section
                    // is "NcTextBox", the same one NcTextBox uses for plain text. An NcTextBox and
                    // an NcRichTextBox with the same Name therefore share one key.
                    this.Rtf = NcEnvironment.AppSettings.LadeStringEinstellung("NcTextBox", this.Name.ToString());
                }
                catch (NexAppSettingNichtGefunden)
                {
                    // If no setting exists, the content is set to an empty string instead of
                    // throwing.
                    this.Rtf = "";
                }
            }//Selbsthaltend

            //ToolTip Sache
            this.mToolTip.ToolTipTitle = this.mToolTipTitle;
            
            this.mToolTip.SetToolTip(this, this.mToolTipText);

            if (this.mRechteAktiviert)
            {
                NeRechteStatusEnum pNeRechteStatusEnum = new NeRechteStatusEnum();

                // With RechteAktiviert set, the control must be on a form when it is created,
                // because FindForm is used directly. The identifier is "Form type->control Name".
                string lControlname = string.Format("{0}->{1}", this.FindForm().GetType().FullName.ToString(), this.Name.ToString());

                pNeRechteStatusEnum = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, lControlname);

                // aktiv only makes the control visible and does not enable it. disabled only
                // disables it. inaktiv only hides it.
                if (pNeRechteStatusEnum == NeRechteStatusEnum.aktiv)
                    this.Visible = true;
               
                if (pNeRechteStatusEnum == NeRechteStatusEnum.disabled)
                    this.Enabled = false;

                if (pNeRechteStatusEnum == NeRechteStatusEnum.inaktiv)
                    this.Visible = false;

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tooltip is owned by this control and is released with it.
                this.mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Überschreibt das OnLostFocus, und speichert das Entsprechende Steuerelement
        /// sofern es im Selbsthaltend = true gesetzt hat.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);

            if (this.mSelbsthaltend)
                NcEnvironment.AppSettings.SpeichereStringEinstellung("NcTextBox", this.Name.ToString(), this.Rtf.ToString());
        }
        #endregion

    }
}
