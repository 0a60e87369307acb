using System.Windows.Forms;
using System.ComponentModel;

using GalmeVio.Common.Framework;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Die NcWebBrowser ist von der WebBrowser abgeleitet, erhällt aber noch einige Erweiterungen.
    /// </summary>
    public class NcWebBrowser : WebBrowser, NiRechteVerwaltedControl, NiToolTipControl, NiControl
    {
        #region Membervariablen
        /// <summary>
        /// The tooltip is owned by this control and released in Dispose.
        /// </summary>
        protected ToolTip mToolTip = new ToolTip();
        private string mRechteVerwaltung = string.Empty;
        private bool mRechteAktiviert = false;
        private string mToolTipTitle = "";
        private string mToolTipText = "";
   
        #endregion

        #region Properties

        /// <summary>
        /// Legt den Titel für den ToolTip fest
        /// </summary>
        [Description("Legt den Titel für den ToolTip fest."),
            Browsable(true),
            DefaultValue(""),
            Category("GalmeVio")]
        public string ToolTipTitle
        {
            get { return mToolTipTitle; }
            set
            {
                mToolTipTitle = value;
            }
        }

        /// <summary>
        /// Legt den Text für den ToolTip fest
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
        [Description("Legt die Rechte für das Steuerelement fest."),
            Browsable(true),
            DefaultValue(""),
            Category("GalmeVio")]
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
        #endregion

        #region Enums
        /// <summary>
        /// The numbers must equal the codes PruefeRecht returns. Any other code matches no branch,
        /// and the control stays as it is.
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
        public NcWebBrowser()
            : base()
        {
        } //NcWebBrowser

        /// <summary>
        /// Initialisiert die Standartoptionen des Steuerelementes
        /// </summary>
        /// <param name="container">Container des Steuerelementes</param>
        public NcWebBrowser(IContainer container)
            : base()
        {
            // Registering with the container means the container disposes this control along with
            // its other components.
            container.Add(this);
        } //NcWebBrowser
        #endregion

        #region Ereignisse

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // In the designer, neither the tooltip nor the rights lookup is applied. Outside the
            // designer this runs once, so later property changes are not picked up.
            if (DesignMode)
                return;
          
            mToolTip.ToolTipTitle = mToolTipTitle;
            mToolTip.SetToolTip(this, mToolTipText);

            if (mRechteAktiviert)
            {
                // The default is always overwritten by the lookup below.
                NeRechteStatusEnum lRechteStatusId = NeRechteStatusEnum.inaktiv;

                // Example: a form of type "App.HilfeForm" with this browser named "web1" gives
                // "App.HilfeForm->web1". Without a parent form, FindForm() returns null and this
                // throws.
                string lRechteObjektName = string.Format("{0}->{1}", 
                    this.FindForm().GetType().FullName.ToString(), 
                    this.Name.ToString());

                lRechteStatusId = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, lRechteObjektName);

                // Setzt die nötigen Eigenschaften für das Steuerelement (Rechte) - Anfang
                if (lRechteStatusId == NeRechteStatusEnum.aktiv)
                    this.Visible = true;
                // "disabled" leaves Visible untouched. "aktiv" makes the control visible but never
                // re-enables it.
                if(lRechteStatusId == NeRechteStatusEnum.disabled)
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
                this.mToolTip.Dispose();
            }
            // The tooltip is disposed before the base browser is released.
            base.Dispose(disposing);
        }
        #endregion
    }//NcWebBrowser
}//GalmeVio.Framework.GUI.Steuerelemente
