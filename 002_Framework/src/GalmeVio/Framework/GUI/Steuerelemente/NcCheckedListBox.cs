using System;
using System.ComponentModel;
using System.Windows.Forms;

using GalmeVio.Common.Framework;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General;


namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// CheckedListbox Steuerelement.
    /// </summary>
    public class NcCheckedListBox : CheckedListBox, NiRechteVerwaltedControl, NiSelbsthaltendControl, NiToolTipControl, NiControl
    {
    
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
        /// Legt fest ob das Steuerelement sich selber beim Verlassen des Steuerelementes speichert
        /// und beim neustart wiederherstellt.
        /// </summary>
        /// <remarks>siehe AppSettings</remarks>
        private bool mSelbsthaltend;
 
        /// <summary>
        /// Legt fest ob das Steuerelement sich selber beim Verlassen des Steuerelementes speichert
        /// und beim neustart wiederherstellt.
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

        private enum NeRechteStatusEnum
        {
            aktiv = 10,

            inaktiv = 20,

            disabled = 30,
        }

        /// <summary>
        /// Legt fest, ob die Rechte aktiviert sind.
        /// </summary>
        private bool mRechteAktiviert;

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
   
        #endregion


        #region Konstruktoren & Destruktoren

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public NcCheckedListBox()
        {
        }

        /// <summary>
        /// Container-Konstruktor.
        /// </summary>
        public NcCheckedListBox(IContainer container)
        {
            // Registering with the container ties this control's disposal to the container.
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

            if (DesignMode)
                return;

            string[] Werte = new string[this.Items.Count];
            
            if (this.mSelbsthaltend)
            {
                try
                {
                    // Stored format: one string per item position, holding the index for a checked
                    // item and "" otherwise.
                    Werte = NcEnvironment.AppSettings.LadeArrayEinstellung(this, this.Name.ToString());
                }
                catch (NexAppSettingNichtGefunden)
                {
                    // A missing setting leaves every item as the designer or caller set it.
                    Werte = null;
                }

                // Only items that exist at creation are restored. Items added later are not
                // checked from the setting.
                if (Werte != null)
                {
                    for (int i = 0; i < Werte.Length; i++)
                    {
                        // Empty slots are skipped, and indices at or beyond Items.Count are
                        // ignored. Example: saved ["0","","2"] with two items checks only item 0.
                        // A non-numeric entry makes Convert throw, and a negative one makes
                        // SetItemChecked throw.
                        if (Werte[i].ToString() != "" && Convert.ToInt32(Werte[i].ToString()) < this.Items.Count)
                            this.SetItemChecked(Convert.ToInt32(Werte[i].ToString()), true);
                    }
                }
            }

         
            this.mToolTip.ToolTipTitle = mToolTipTitle;

            // The tooltip is set once, so later changes to ToolTipTitle or ToolTipText have no
            // effect.
            this.mToolTip.SetToolTip(this, mToolTipText);

            if (this.mRechteAktiviert)
            {
 
                NeRechteStatusEnum lRechteStatus = new NeRechteStatusEnum();
                // Same key format as the other controls. FindForm must find a form, or this line
                // throws.
                string lControlname = string.Format("{0}->{1}", this.FindForm().GetType().FullName.ToString(), this.Name.ToString());

                lRechteStatus = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, lControlname);

                if (lRechteStatus == NeRechteStatusEnum.aktiv)
                    this.Visible = true;

                if (lRechteStatus == NeRechteStatusEnum.disabled)
                    this.Enabled = false;

                if (lRechteStatus == NeRechteStatusEnum.inaktiv)
                    this.Visible = false;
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

        /// <summary>
        /// Überschreibt das OnSelectedIndexChanged,
        /// und speichert das Entsprechende Steuerelement sofern es im Selbsthaltend = true gesetzt hat.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Saves the check state on every selection change, in the same format that
            // OnCreateControl reads.
            base.OnSelectedIndexChanged(e);

            string[] Werte = new string[Items.Count];

            if (this.mSelbsthaltend)
            {
                // Unchecked slots become "" rather than null, which the load loop skips.
                for (int i = 0; i < Werte.Length; i++)
                    Werte[i] = "";

                foreach (int Wert in CheckedIndices)
                    Werte[Wert] = Wert.ToString();

                NcEnvironment.AppSettings.SpeichereArrayEinstellung(this, this.Name.ToString(), Werte);
            }
        }

        /// <summary>
        /// Überschreibt das OnItemCheck,
        /// und speichert den neuen Häkchenzustand sofern Selbsthaltend = true gesetzt ist.
        /// </summary>
        /// <param name="ice"></param>
        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            // ItemCheck is raised before the item's state changes, so GetItemChecked below still
            // returns the old state for ice.Index.
            base.OnItemCheck(ice);

            if (this.mSelbsthaltend)
            {
                string[] Werte = new string[Items.Count];

                for (int i = 0; i < Werte.Length; i++)
                    Werte[i] = GetItemChecked(i) ? i.ToString() : "";

                // The changed item is therefore taken from NewValue. Indeterminate is stored as
                // checked and comes back as Checked after a restart.
                Werte[ice.Index] = ice.NewValue == CheckState.Unchecked ? "" : ice.Index.ToString();

                NcEnvironment.AppSettings.SpeichereArrayEinstellung(this, this.Name.ToString(), Werte);
            }
        }
        #endregion
    }
}
