/*
 * A numeric input box that, when first created, can restore its text from the application
 * settings, sets up its tooltip from the designer properties, and can be shown, hidden or disabled
 * by a permission check. When Selbsthaltend is on, it saves its text again every time it loses
 * focus. The saved value is stored under the section "NcNumericUpDown" with the control's Name as
 * the key, so controls with the same Name share one value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeVio.Common.Framework;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
	public class NcNumericUpDown : System.Windows.Forms.NumericUpDown, NiRechteVerwaltedControl, NiToolTipControl, NiSelbsthaltendControl
	{
		protected System.Windows.Forms.ToolTip mToolTip = new System.Windows.Forms.ToolTip();
		private string mRechteVerwaltung = string.Empty;
		private bool mSelbsthaltend = false;
		private bool mRechteAktiviert = false;
		private string mToolTipTitle = string.Empty;
		private string mToolTipText = string.Empty;

		[System.ComponentModel.Category("GalmeVio")]
		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("Legt den Titel für den ToolTip fest.")]
		public string ToolTipTitle {
			get { return mToolTipTitle;}
			set { mToolTipTitle = value;}
		}

		[System.ComponentModel.Browsable(true)]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("Legt den Text für den ToolTip fest.")]
		[System.ComponentModel.Category("GalmeVio")]
		public string ToolTipText {
			get { return mToolTipText;}
			set { mToolTipText = value;}
		}

		[System.ComponentModel.Category("GalmeVio")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("Legt die Rechte für das Steuerelement fest.")]
		[System.ComponentModel.Browsable(true)]
		public string RechteVerwaltung {
			get { return mRechteVerwaltung;}
			set { mRechteVerwaltung = value;}
		}

		[System.ComponentModel.Description("Legt fest, ob die Rechte aktiviert sind.")]
		[System.ComponentModel.Category("GalmeVio")]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Browsable(true)]
		public bool RechteAktiviert {
			get { return mRechteAktiviert;}
			set { mRechteAktiviert = value;}
		}

		[System.ComponentModel.Description("Legt fest, ob ein Steuerelement 'Selbsthaltend' ist oder nicht.")]
		[System.ComponentModel.Category("GalmeVio")]
		[System.ComponentModel.DefaultValue(false)]
		[System.ComponentModel.Browsable(true)]
		public bool Selbsthaltend {
			get { return mSelbsthaltend;}
			set { mSelbsthaltend = value;}
		}
		
		/// <summary>
		/// The integer result of PruefeRecht is cast to these values. A result not listed here
		/// changes neither Visible nor Enabled.
		/// </summary>
		private enum NeRechteStatusEnum {
			aktiv = 10,
			inaktiv = 20,
			disabled = 30
		}

		public NcNumericUpDown()
		{
		}

		public NcNumericUpDown(IContainer container)
		{
			// Registering with the container means the control is disposed together with it.
			container.Add(this);
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			
			// In the designer, no settings are loaded and no permissions are checked.
			if(this.DesignMode) {
				return;
			}
			
			if(this.Selbsthaltend) {
				try {
					this.Text = NcEnvironment.AppSettings.LadeStringEinstellung("NcNumericUpDown", this.Name.ToString());
				} catch (NexAppSettingNichtGefunden) {
					this.Text = "";
				}
			}
			
			// The tooltip values are read only here, so changes made after the control is created
			// are not shown.
			this.mToolTip.ToolTipTitle = this.mToolTipTitle;
			this.mToolTip.SetToolTip(this, this.mToolTipText);
			
			if(mRechteAktiviert) {
				NeRechteStatusEnum RechteStatus = NeRechteStatusEnum.aktiv;
				// The permission key is the form's full type name, then "->", then the control
				// name. The control must be on a form when it is created.
				string callingMethod = string.Format("{0}->{1}", this.FindForm().GetType().FullName.ToString(), this.Name.ToString());
				RechteStatus = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, callingMethod);
				// Aktiv only sets Visible to true; it does not re-enable a control that was
				// disabled before.
				if (RechteStatus == NeRechteStatusEnum.aktiv) {
					this.Visible = true;
				}
				if (RechteStatus == NeRechteStatusEnum.disabled) {
					this.Enabled = false;
				}
				if (RechteStatus == NeRechteStatusEnum.inaktiv) {
					this.Visible = false;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing) {
				this.mToolTip.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			if(this.mSelbsthaltend) {
				// Saves the current text on every loss of focus, even if nothing was changed.
				NcEnvironment.AppSettings.SpeichereStringEinstellung("NcNumericUpDown", this.Name.ToString(), this.Text.ToString());
			}
		}
		
	}
}
