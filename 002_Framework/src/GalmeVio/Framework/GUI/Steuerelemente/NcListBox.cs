using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlTypes;

using GalmeVio.Common.Framework;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Die NcListBox ist von der ListBox abgeleitet, erhällt aber noch einige Erweiterungen.
    /// </summary>
    public class NcListBox : ListBox, NiRechteVerwaltedControl, NiToolTipControl, NiSelbsthaltendControl, NiControl
    {
        #region Membervariablen
        protected ToolTip mToolTip = new ToolTip();
        private string mRechteVerwaltung = string.Empty;
        private bool mRechteAktiviert = false;
        private bool mSelbsthaltend = false;
        private string mToolTipTitle = "";
        private string mToolTipText = "";
        #endregion

        #region Properties

        /// <summary>
        /// Definiert den ToolTipTitel
        /// </summary>
        [DefaultValue(""),
            Category("GalmeVio"),
            Browsable(true),
            Description("Legt den Titel für den ToolTip fest.")]
        public string ToolTipTitle
        {
            get { return mToolTipTitle; }
            set
            {
                mToolTipTitle = value;
            }
        }

        /// <summary>
        /// Definiert den ToolTipText
        /// </summary>
        [Browsable(true),
            DefaultValue(""),
            Category("GalmeVio"),
            Description("Legt den Text für den ToolTip fest.")]
        public string ToolTipText
        {
            get { return mToolTipText; }
            set
            {
                mToolTipText = value;
            }
        }

        /// <summary>
        /// Legt die Rechte eines Steuerelementes fest
        /// </summary>
        [Browsable(true),
            DefaultValue(""),
            Category("GalmeVio"),
            Description("Legt die Rechte für das Steuerelement fest.")]
        public string RechteVerwaltung
        {
            get { return mRechteVerwaltung; }
            set { mRechteVerwaltung = value; }
        } // RechteVerwaltung

        /// <summary>
        /// Legt fest, ob die Rechte aktiviert sind.
        /// </summary>
        [Description("Legt fest, ob die Rechte aktiviert sind."),
          Browsable(true),
          DefaultValue(false),
          Category("GalmeVio")]
        public bool RechteAktiviert
        {
            get { return mRechteAktiviert; }
            set { mRechteAktiviert = value; }
        } // RechteAktiviert

        /// <summary>
        /// Legt fest, ob ein Steuerelement 'Selbsthaltend' ist oder nicht.
        /// </summary>
        [Description("Legt fest, ob ein Steuerelement 'Selbsthaltend' ist oder nicht."),
            Browsable(true),
            DefaultValue(false),
            Category("GalmeVio")]
        public bool Selbsthaltend
        {
            get { return mSelbsthaltend; }
            set { mSelbsthaltend = value; }
        } // Selbsthaltend
        #endregion

        #region Enums
        /// <summary>
        /// The numeric values have to match what PruefeRecht returns, because its result is cast
        /// straight to this enum. Any other value matches none of the three checks below, so
        /// Visible and Enabled stay as they are.
        /// </summary>
        enum NeRechteStatusEnum
        {
            aktiv = 10,
            inaktiv = 20,
            disabled = 30
        }
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Initialisiert die Standartoptionen des Steuerelementes
        /// </summary>
        public NcListBox()
            : base()
        {
        } //NcListBox
        
        /// <summary>
        /// Initialisiert die Standartoptionen des Steuerelementes
        /// </summary>
        /// <param name="container">Container des Steuerelementes</param>
        public NcListBox(IContainer container)
            : base()
        {
            container.Add(this);
        } //NcListBox
        #endregion

        #region Ereignisse

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // In the designer the tooltip and the rights check are skipped, so NcEnvironment is
            // never consulted at design time.
            if (DesignMode)
                return;

            // The tooltip is set once, when the control is created. Setting ToolTipTitle or
            // ToolTipText afterwards only changes the fields.
            mToolTip.ToolTipTitle = mToolTipTitle;
            mToolTip.SetToolTip(this, mToolTipText);
                 
            if (mRechteAktiviert)
            {
                NeRechteStatusEnum lRechteStatusId = NeRechteStatusEnum.inaktiv;

                // Gives the key the rights check uses, as the form's full type name plus the
                // control name, e.g. "GalmeVio.App.KundenForm->lstKunden". The control must sit on
                // a form at creation time, because the FindForm result is dereferenced.
                string lRechteObjektName = string.Format("{0}->{1}", 
                    this.FindForm().GetType().FullName.ToString(), 
                    this.Name.ToString());

                lRechteStatusId = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, lRechteObjektName);

                // Setzt die nötigen Eigenschaften für das Steuerelement (Rechte) - Anfang
                if (lRechteStatusId == NeRechteStatusEnum.aktiv)
                    this.Visible = true;
                if (lRechteStatusId == NeRechteStatusEnum.disabled)
                    this.Enabled = false;
                if (lRechteStatusId == NeRechteStatusEnum.inaktiv)
                    this.Visible = false;
                // Setzt die nötigen Eigenschaften für das Steuerelement (Rechte) - Ende
            } // if(RechteAktiviert)
        } // OnCreateControl

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The ToolTip belongs to this control and is released only on the disposing path.
                this.mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }//NcListBox
}//GalmeVio.Framework.GUI.Steuerelemente
