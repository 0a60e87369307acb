/*
 * Extends the WinForms CheckBox with a tooltip, a permission check and an optional persisted
 * checked state. OnCreateControl does three things in order at runtime. It restores the saved
 * state when Selbsthaltend is set, attaches the tooltip, and then queries PruefeRecht with a
 * form-and-name key to show, hide or disable the box. OnCheckedChanged writes every later change
 * back to NcEnvironment.AppSettings. Both the read and the write use the section "NcCheckBox" and
 * the control's Name as the key.
 */
namespace GalmeVio.Framework.GUI.Steuerelemente {
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.ComponentModel.Design;
  using GalmeVio.Common.Framework;
  using GalmeVio.Framework.General;
  using GalmeVio.Framework.General.Exceptions;
  using GalmeVio.Framework.GUI;

  /// <summary>
  /// Steuerelement CheckBox
  /// </summary>
  public class NcCheckBox : System.Windows.Forms.CheckBox, NiRechteVerwaltedControl, NiToolTipControl, NiSelbsthaltendControl, NiControl {

    /// <summary>
    /// Matched against the integer from PruefeRecht: 10 shows the control, 20 hides it and 30
    /// disables it. Any other value matches no branch and changes nothing.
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
    /// Legt fest, ob die Einstellungen gespeichert werden.
    /// </summary>
    [Category("GalmeVio")]
    [Description("Legt fest, ob ein Steuerelement 'Selbsthaltend' ist oder nicht.")]
    [DefaultValue(false)]
    [Browsable(true)]
    public bool Selbsthaltend {
      // This only stores the flag; it takes effect when the control is created and on every later
      // check change.
      get { return mSelbsthaltend; }
      set { mSelbsthaltend = value; }
    }

    /// <summary>
    /// Legt den Titel für den ToolTip fest.
    /// </summary>
    [Category("GalmeVio")]
    [Browsable(true)]
    [Description("Legt den Titel für den ToolTip fest.")]
    [DefaultValue("")]
    public string ToolTipTitle {
      get { return mToolTipTitle; }
      set { mToolTipTitle = value; }
    }

    /// <summary>
    /// Legt den Text für den ToolTip fest.
    /// </summary>
    [Category("GalmeVio")]
    [Browsable(true)]
    [Description("Legt den Text für den ToolTip fest.")]
    [DefaultValue("")]
    public string ToolTipText {
      get { return mToolTipText; }
      set { mToolTipText = value; }
    }
    #endregion

    #region Felder

    protected CheckBox mCheckBox;
    /// <summary>
    /// This ToolTip belongs to the check box and is released in Dispose.
    /// </summary>
    protected ToolTip mToolTip = new ToolTip();
    private string mRechteVerwaltung = string.Empty;
    private bool mRechteAktiviert = false;
    private bool mSelbsthaltend = false;
    private string mToolTipTitle = string.Empty;
    private string mToolTipText = string.Empty;

    #endregion

    #region Konstruktor

    /// <summary>
    /// Konstruktor
    /// </summary>
    public NcCheckBox()
      : base() {
      // Setting ResizeRedraw repaints the whole control whenever its size changes, not just the
      // newly exposed area.
      ResizeRedraw = true;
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
        // In the designer the saved state, the tooltip and the permission check are all skipped.
        return;
      }

      // Selbsthaltend?
      if (mSelbsthaltend==true) {
        try {
          // The setting key is only the control's Name, so check boxes with the same Name on
          // different forms read and write the same stored value. Setting Checked here raises
          // OnCheckedChanged when the value differs, which writes the just-loaded value straight
          // back.
          this.Checked = NcEnvironment.AppSettings.LadeBoolEinstellung("NcCheckBox", this.Name.ToString());
        } catch (NexAppSettingNichtGefunden) {
          // If no value has been saved yet, the box starts unchecked.
          this.Checked = false;
        }
      }

      // ToolTip
      mToolTip.ToolTipTitle = mToolTipTitle;
      mToolTip.SetToolTip(this, mToolTipText);
      
      // Rechte aktiviert?
      if (mRechteAktiviert==true) {
        NeRechteStatusEnum vRechteStatus = NeRechteStatusEnum.aktiv;
        // The control must be on a form, because the form's full type name begins the key. For
        // example, form Demo.MainForm with control checkBox1 gives "Demo.MainForm->checkBox1".
        string vResource = string.Format("{0}->{1}", this.FindForm().GetType().FullName.ToString(), this.Name.ToString());
        

        // Rechte holen
        vRechteStatus = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, vResource);

        // Aktiv?
        if (vRechteStatus==NeRechteStatusEnum.aktiv) {
          this.Visible = true;
        }
        if (vRechteStatus==NeRechteStatusEnum.disabled) {
          // The disabled status keeps the box visible but blocks user input.
          this.Enabled = false;
        }
        if (vRechteStatus==NeRechteStatusEnum.inaktiv) {
          this.Visible = false;
        }

      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        // The tooltip is released only on an explicit dispose, before the base class cleanup.
        this.mToolTip.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// OnCheckedChanged
    /// Einstellungen werden hier gespeichert.
    /// </summary>
    protected override void OnCheckedChanged(EventArgs e) {
      if (this.DesignMode==true) {
        // This returns before base.OnCheckedChanged runs, so at design time CheckedChanged
        // subscribers are not notified and nothing is saved.
        return;
      }
      base.OnCheckedChanged(e);
      if (mSelbsthaltend==true) {
        // The state is saved on every change, including changes made in code and the restore in
        // OnCreateControl.
        NcEnvironment.AppSettings.SpeichereBoolEinstellung("NcCheckBox", this.Name.ToString(), this.Checked);
      }
    }

    #endregion
  }
}
