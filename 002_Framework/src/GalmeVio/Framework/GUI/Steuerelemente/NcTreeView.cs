using System;
using System.Windows.Forms;
using System.ComponentModel;
using GalmeVio.Common.Framework;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    ///  Nc TreeView.
    /// </summary>
    /// <item>
    /// <description>Pendant zu TreeView</description></item>
    public class NcTreeView : TreeView, NiToolTipControl, NiRechteVerwaltedControl, NiControl
    {
       

        /// <summary>
        /// The numbers must match the values PruefeRecht returns. Any other value casts to an
        /// unnamed member, and none of the branches in OnCreateControl apply.
        /// </summary>
        enum NeRechteStatusEnum
        {
            aktiv = 10,
            inaktiv = 20,
            disabled = 30
        }

              /// <summary>
              /// Verwaltung des ToolTip
              /// </summary>
              protected ToolTip mToolTip = new ToolTip();
              private string mToolTipTitle = "";
              private string mToolTipText = "";
              

              /// <summary>
              /// Legt den Titel für den ToolTip fest.
              /// </summary>
              [Category("GalmeVio"), DefaultValue(""), Browsable(true), Description("Legt den Titel für den ToolTip fest.")]
              public string ToolTipTitle { get {return(mToolTipTitle);} set { mToolTipTitle = value;} }

              /// <summary>
              /// Legt den Text für den ToolTip fest.
              /// </summary>
              [Category("GalmeVio"), DefaultValue(""), Browsable(true), Description("Legt den Text für den ToolTip fest.")]
              public string ToolTipText { get { return (mToolTipText); } set { mToolTipText = value; } }
 
        string mRechteVerwaltung = String.Empty;

     /// <summary>
     /// Legt die Rechte für das Steuerelement fest.
     /// </summary>
      [Category("GalmeVio"), DefaultValue(""), Browsable(true), Description("Legt die Rechte für das Steuerelement fest.")]
      public string RechteVerwaltung
      {
          get { return (mRechteVerwaltung); }
          set { mRechteVerwaltung = value; }
      }

      bool mRechteAktiviert;
     /// <summary>
     /// Legt fest, ob die Rechte aktiviert sind.
     /// </summary>
      [Category("GalmeVio"), DefaultValue(false), Browsable(true), Description("Legt fest, ob die Rechte aktiviert sind.")]
      public bool RechteAktiviert
      {
          get { return (mRechteAktiviert); }
          set { mRechteAktiviert = value; }
      }

        /// <summary>
        /// Standardkonstruktor.
        /// </summary>
        public NcTreeView()
            : base()
        {
           
        }

        /// <summary>
        /// Containerkonstruktor.
        /// </summary>
        /// <param name="container">Übergebener Container.</param>
        public NcTreeView(System.ComponentModel.IContainer container)
            : base()
        {
            // Registering with the container means the container disposes this control along with
            // its other components.
            container.Add(this);
        }

        /// <summary>
        /// Runs once, when the control is first created. ToolTip or rights properties changed
        /// afterwards are not applied.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Abbruch im Designmodus
            if (this.DesignMode )
            {
                // In the designer, no tooltip is attached and no rights lookup is made.
                return;
            }

            // ToolTip einbinden
            mToolTip.ToolTipTitle = mToolTipTitle;
            mToolTip.SetToolTip(this, mToolTipText);
       

            // Rechte abrufen und die Verwaltung dem Verwaltungstool übergeben.
            if ( mRechteAktiviert == true )
            {
                // Example identifier: a form of type "App.KundenForm" with this control named
                // "tree1" gives "App.KundenForm->tree1". FindForm() returns null when the control
                // is not on a form, and then this line throws.
                NeRechteStatusEnum lStatus = NeRechteStatusEnum.aktiv;
                // Den Identifier für die Rechteverwaltung erstellen
                string lIdentifier = String.Format("{0}->{1}", FindForm().GetType().FullName.ToString(), Name);
                // Rechte holen
                lStatus = (NeRechteStatusEnum)General.NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung,lIdentifier);
                
                // die entsprechende Reaktion für den Status des Objektes treffen.
                if (lStatus == NeRechteStatusEnum.aktiv)
                    Visible = true;
                // "disabled" only clears Enabled and leaves Visible unchanged. "aktiv" sets
                // Visible but does not set Enabled back to true.
                if (lStatus == NeRechteStatusEnum.disabled)
                    Enabled = false;
                if (lStatus == NeRechteStatusEnum.inaktiv)
                    Visible = false;
                
            }


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tooltip is created and owned by this control, so it is disposed together
                // with it.
                this.mToolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
