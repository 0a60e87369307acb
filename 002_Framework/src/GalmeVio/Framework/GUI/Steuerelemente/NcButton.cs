/*
 * Extends the standard WinForms Button with a tooltip and a permission check, both applied once in
 * OnCreateControl at runtime and skipped in the designer. The designer-visible properties only
 * store values in private fields, and OnCreateControl reads them later. When rights are enabled, a
 * key built from the form type and the control name is sent to
 * NcEnvironment.Rechteverwaltung.PruefeRecht. The numeric result then decides whether the button
 * is shown, hidden or disabled.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente {
  using System.ComponentModel;
  using System.Windows.Forms;
  using GalmeVio.Framework.General;
  using GalmeVio.Framework.GUI;
  using GalmeVio.Common.Framework;

  /// <summary>
  /// Steuerelement Button
  /// </summary>
  public class NcButton : System.Windows.Forms.Button, NiRechteVerwaltedControl, NiToolTipControl, NiControl {

    /// <summary>
    /// Used to read the integer returned by PruefeRecht: 10 shows the control, 20 hides it and 30
    /// disables it. The cast does not validate the value, so any other number matches no branch and
    /// leaves the control as it is.
    /// </summary>
    private enum NeRechteStatusEnum {
      aktiv = 10,

      inaktiv = 20,

      disabled = 30,
    }

    #region Properties

    /// <summary>
    /// Legt die Rechte für das Steuerelement fest.
    /// </summary>
    [Browsable(true)]
    [Category("GalmeVio")]
    [Description("Legt die Rechte für das Steuerelement fest.")]
    [DefaultValue("")]
    public string RechteVerwaltung {
      get { return mRechteVerwaltung; }
      set { mRechteVerwaltung = value; }
    }

    /// <summary>
    /// Legt fest, ob die Rechte aktiviert sind.
    /// </summary>
    [Browsable(true)]
    [Category("GalmeVio")]
    [Description("Legt fest, ob die Rechte aktiviert sind.")]
    [DefaultValue(false)]
    public bool RechteAktiviert {
      get { return mRechteAktiviert; }
      set { mRechteAktiviert = value; }
    }

    /// <summary>
    /// Legt den Titel für den ToolTip fest.
    /// </summary>
    [Browsable(true)]
    [Category("GalmeVio")]
    [Description("Legt den Titel für den ToolTip fest.")]
    [DefaultValue("")]
    public string ToolTipTitle {
      get { return mToolTipTitle; }
      set { mToolTipTitle = value; }
    }

    /// <summary>
    /// Legt den Text für den ToolTip fest.
    /// </summary>
    [Browsable(true)]
    [Category("GalmeVio")]
    [Description("Legt den Text für den ToolTip fest.")]
    [DefaultValue("")]
    public string ToolTipText {
      get { return mToolTipText; }
      set { mToolTipText = value; }
    }
    #endregion

    #region Felder

    /// <summary>
    /// This ToolTip belongs to the button and is released in Dispose.
    /// </summary>
    protected ToolTip mToolTip = new ToolTip();
    private string mRechteVerwaltung = string.Empty;
    private bool mRechteAktiviert = false;
    private string mToolTipTitle = "";
    private string mToolTipText = "";
    #endregion

    #region Konstruktor

    /// <summary>
    /// Konstruktor
    /// </summary>
    public NcButton()
      : base() {
    }

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="container">Container</param>
    public NcButton(System.ComponentModel.IContainer container) {

      /// <summary>
      /// Erforderlich für die Unterstützung des Windows.Forms-Klassenkompositions-Designers
      /// </summary>
      container.Add(this);

    }
    #endregion
    #region Ereignisse

    /// <summary>
    /// OnCreateControl
    /// </summary>
    protected override void OnCreateControl() {
      // Base.OnCreateControl
      base.OnCreateControl();

      // Designmode?
      if (this.DesignMode==true) {
        // Returning here means the designer gets no tooltip and no permission lookup, so the
        // control stays visible and editable there whatever its rights settings are.
        return;
      }

      // ToolTip
      mToolTip.ToolTipTitle = mToolTipTitle;
      // The tooltip picks up the property values only at this point, so changing ToolTipTitle or
      // ToolTipText after the control is created does not change what is shown.
      mToolTip.SetToolTip(this, mToolTipText);

      // Rechte aktiviert?
      if (mRechteAktiviert==true) {
        NeRechteStatusEnum vRechteStatus = NeRechteStatusEnum.aktiv;
        // This needs the button to sit on a form, because the form's full type name starts the
        // key. For example, form type Demo.MainForm with control name button1 gives
        // "Demo.MainForm->button1".
        string vResource = string.Format("{0}->{1}", this.FindForm().GetType().FullName.ToString(), this.Name.ToString());

        // Rechte holen
        vRechteStatus = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, vResource);

        // Aktiv?
        if (vRechteStatus==NeRechteStatusEnum.aktiv) {
          // The aktiv status only forces Visible and leaves Enabled alone.
          this.Visible = true;
        }
        if (vRechteStatus==NeRechteStatusEnum.disabled) {
          // The disabled status leaves Visible unchanged, so the button stays on screen but grayed
          // out.
          this.Enabled = false;
        }
        if (vRechteStatus==NeRechteStatusEnum.inaktiv) {
          this.Visible = false;
        }
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        // The tooltip is released only on an explicit dispose, before the base class cleans up the
        // button.
        this.mToolTip.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion
  }
}
