using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Common.Framework;
using System.Drawing.Design;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// DateTimePicker
    /// stellt Steuerelement DateTimepicker bereit
    /// </summary>
    /// <remarks>
    /// I = Implementierung
    /// V = Veröffentlicht
    /// U = Überarbeitung
    /// T = Test abgeschlossen
    /// P = Prüfung
    /// F = Freigegeben
    /// -
    /// Implementierung von der vom der originalen Klasse abgeleiteten Klasse NcDateTimePicker
    /// Es wird RechteVerwaltung und RechtverwaltungAktiv Eigenschaften hinzugefügt.
    /// Das ToolTipManagement
    /// </remarks>
    public class NcDateTimePicker : DateTimePicker, NiRechteVerwaltedControl, NiToolTipControl, NiSelbsthaltendControl, NiControl
    {
        #region Membervariablen

        //Member bekommen default Werte

        /// <summary>
        /// Enumeration RechteStatus 
        /// </summary>
        enum NeRechteStatusEnum
        {
            /// <summary>
            /// bezeichnet den Wert aktiv
            /// </summary>
            aktiv = 10,
            /// <summary>
            /// bezeichnet den Wert inaktiv
            /// </summary>
            inaktiv = 20,
            /// <summary>
            /// bezeichnet den Wert disabled
            /// </summary>
            disabled = 30
        }

        protected System.Windows.Forms.ToolTip mToolTip = new ToolTip();
        private bool mSelbsthaltend = false;
        private string mRechteVerwaltung = string.Empty;
        private bool mRechteAktiviert = false;

        //Member bekommen default Wert
        private string mToolTipTitle = "";
        private string mToolTipText = "";

        #endregion

        #region Propertys       

        /// <summary>
        /// NiToolTipControl.ToolTipTitle
        /// Akzessor der Membervariablen zum ToolTipTitle
        /// </summary>
        /// <value>ToolTipTitle</value>
        /// <returns>ToolTipTitle</returns>
        /// <remarks>Siehe auch Interface NcNlsKonstante</remarks>
        [Description("Legt den Titel für den ToolTip fest."),
        Category("GalmeVio"),
        DefaultValue(""),
        Browsable(true)]
        public string ToolTipTitle
        {
            get { return mToolTipTitle; }
            set { mToolTipTitle = value; }
        }

        /// <summary>
        /// NiToolTipControl.ToolTipText
        /// Akzessor der Membervariablen zum ToolTipText
        /// </summary>
        /// <value>ToolTipText</value>
        /// <returns>ToolTipText</returns>
        /// <remarks>Siehe auch Interface NcNlsKonstante</remarks>
        [Category("GalmeVio"),
        DefaultValue(""),
        Description("Legt den Text für den ToolTip fest."),
        Browsable(true)]
        public string ToolTipText
        {
            get { return mToolTipText; }
            set { mToolTipText = value; }
        }

        /// <summary>
        /// NiRechteVerwaltedControl.RechteVerwaltung
        /// Akzessor der Membervariablen zur RechteVerwaltung
        /// </summary>
        /// <value>RechteVerwaltung</value>
        /// <returns>RechteVerwaltung</returns>
        [Category("GalmeVio"),
        DefaultValue(""),
        Description("Legt die Rechte für das Steuerelement fest."),
        Browsable(true)]
        public string RechteVerwaltung
        {
            get { return mRechteVerwaltung; }
            set { mRechteVerwaltung = value; }
        }

        /// <summary>
        /// NiRechteVerwaltedControl.RechteAktiviert
        /// Akzessor der Membervariablen zur RechteAktiviert
        /// </summary>
        /// <value>RechteAktiviert</value>
        /// <returns>RechteAktiviert</returns>
        [Description("Legt fest, ob die Rechte aktiviert sind."),
         Category("GalmeVio"),
         DefaultValue(false),
         Browsable(true)]
        public bool RechteAktiviert
        {
            get { return mRechteAktiviert; }
            set { mRechteAktiviert = value; }
        }

        /// <summary>
        /// Selbsthaltend
        /// Akzessor der Membervariablen zur Selbsthaltend
        /// </summary>
        /// <value>Selbsthaltend</value>
        /// <returns>Selbsthaltend</returns>
        [Description("Legt fest, ob ein Steuerelement 'Selbsthaltend' ist oder nicht."),
         Category("GalmeVio"),
         DefaultValue(false),
         Browsable(true)]
        public bool Selbsthaltend
        {
            get { return mSelbsthaltend; }
            set { mSelbsthaltend = value; }
        }
        #endregion Propertys

        #region Methoden

        #region nix

        public NcDateTimePicker()
        {

        }

        /// <param name="container"></param>
        public NcDateTimePicker(IContainer container)
        {
            // Registers with the designer's component container so the picker is disposed together
            // with it. A null container throws NullReferenceException.
            container.Add(this);
        }

        #endregion nix

        #region Windows

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (this.DesignMode)
            {
                return;
            }

            if (mSelbsthaltend)
            {
                try
                {
                    // Read under the fixed string "NcDateTimePicker" and the control Name, so
                    // every picker with the same Name shares one stored value; OnTextChanged
                    // writes under the same pair. The Text setter parses the string as a date in
                    // the current culture, and text it cannot parse raises an exception that the
                    // catch below does not handle.
                    Text = NcEnvironment.AppSettings.LadeStringEinstellung("NcDateTimePicker", Name.ToString());
                }
                catch (NexAppSettingNichtGefunden)
                {
                    // Fallback used when no setting exists. The assignment raises OnTextChanged,
                    // so this text is saved as the setting at once.
                    Text = "01.01.1900";
                }
            }


            //ToolTip Ausgabe
            mToolTip.ToolTipTitle = mToolTipTitle;
            // Applied once at creation; later changes to ToolTipTitle or ToolTipText take effect
            // only when the control is created again.
            mToolTip.SetToolTip(this, mToolTipText);

            //RechteVerwaltung
            if (RechteAktiviert == true)
            {
                // Starting value only; it is overwritten by the result of PruefeRecht.
                NeRechteStatusEnum lRechteStatus = NeRechteStatusEnum.aktiv;

                // Key for the rights check in the form "FormFullName->ControlName". FindForm()
                // must return a form, so the picker has to sit on a Form when it is created.
                string lErweiterteVariable = string.Format("{0}->{1}", FindForm().GetType().FullName.ToString(), this.Name.ToString());
                lRechteStatus = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(RechteVerwaltung, lErweiterteVariable);

                if (lRechteStatus == NeRechteStatusEnum.aktiv)
                {
                    // aktiv shows the picker even if it was hidden in the designer. Results other
                    // than the three listed leave Visible and Enabled unchanged.
                    this.Visible = true;
                }
                if (lRechteStatus == NeRechteStatusEnum.disabled)
                {
                    this.Enabled = false;
                }
                if (lRechteStatus == NeRechteStatusEnum.inaktiv)
                {
                    this.Visible = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tooltip belongs to this control and is released only on an explicit Dispose.
                this.mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);

            if (mSelbsthaltend)
            {
                // Saves on every change, including the value loaded or the fallback set in
                // OnCreateControl.
                NcEnvironment.AppSettings.SpeichereStringEinstellung("NcDateTimePicker", Name.ToString(), Text.ToString());
            }

        }

        #endregion Windows

        #endregion Methoden
    }
}
