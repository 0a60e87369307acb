/*
 * A FlowLayoutPanel that shows a tooltip built from two designer properties and, when rights
 * checking is switched on, asks the application's rights service how the panel should appear. Both
 * are applied once in OnCreateControl and only outside design mode, so the properties must be set
 * before the control is created; later changes are not picked up. The panel owns its ToolTip and
 * disposes it together with itself.
 */
using System.ComponentModel;
using System.Windows.Forms;
using GalmeVio.Common.Framework;
using GalmeVio.Framework.General;
 
namespace GalmeVio.Framework.GUI.Steuerelemente
{
	public class NcFlowLayoutPanel : FlowLayoutPanel, NiRechteVerwaltedControl, NiToolTipControl, NiControl
	{
		#region Eigenschaften
		protected ToolTip mToolTip = new ToolTip();

		private string mRechteVerwaltung = string.Empty;
	 
		private string mToolTipTitle = "";

		private string mToolTipText = "";
		#endregion

		#region Öffentliche Eigenschaften

		[Browsable(true), Category("GalmeVio"), Description("Legt den Titel für den ToolTip fest."), DefaultValue("")]
		public string ToolTipTitle
		{
			get
			{
				return this.mToolTipTitle;
			}
			set
			{
				this.mToolTipTitle = value;
			}
		}

		[Browsable(true), Category("GalmeVio"), Description("Legt den Text für den ToolTip fest."), DefaultValue("")]
		public string ToolTipText
		{
			get
			{
				return this.mToolTipText;
			}
			set
			{
				this.mToolTipText = value;
			}
		}

		[Browsable(true), Category("GalmeVio"), Description("Legt die Rechte für das Steuerelement fest."), DefaultValue("")]
		public string RechteVerwaltung
		{
			get
			{
				return this.mRechteVerwaltung;
			}
			set
			{
				this.mRechteVerwaltung = value;
			}
		}

		/// <summary>
		/// The values must match the integers returned by PruefeRecht, because that result is cast
		/// directly; any other number matches no branch and leaves the panel unchanged.
		/// </summary>
		private enum NeRechteStatusEnum
		{
			aktiv = 10,
			inaktiv = 20,
			disabled = 30
		}

		[Browsable(true), DefaultValue(false),
		Category("GalmeVio"), Description("Legt fest, ob die Rechte aktiviert sind.")]
		public bool RechteAktiviert
		{
			get
			{
				return this.mRechteAktiviert;
			}
			set
			{
				this.mRechteAktiviert = value;
			}
		}
		private bool mRechteAktiviert = false;

		#endregion

		#region Initialisierung
		public NcFlowLayoutPanel()
			: base()
		{
		}

		public NcFlowLayoutPanel(IContainer container)
		{
			container.Add(this);
		}
		#endregion

		#region Abgeleitete Methoden
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Returning here keeps the tooltip and the rights lookup from running while the form
			// is edited in the designer.
			if (this.DesignMode == true)
				return;

			this.mToolTip.ToolTipTitle = this.mToolTipTitle;
			this.mToolTip.SetToolTip(this, this.mToolTipText);

      #region Begin Code die Rechte überprüft
			if (this.mRechteAktiviert == true)
			{
				NeRechteStatusEnum lRechtStatus = NeRechteStatusEnum.aktiv;

				// The key combines the form's full type name and the control name, e.g.
				// "App.MainForm->panel1", so the panel must already sit on a form.
				string lSender = string.Format("{0}->{1}",
					 this.FindForm().GetType().FullName.ToString(), this.Name.ToString());

				lRechtStatus = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(this.mRechteVerwaltung, lSender);

				// aktiv forces visibility, disabled only disables without touching visibility,
				// inaktiv hides.
				if (lRechtStatus == NeRechteStatusEnum.aktiv)
					this.Visible = true;
				if (lRechtStatus == NeRechteStatusEnum.disabled)
					this.Enabled = false;
				if (lRechtStatus == NeRechteStatusEnum.inaktiv)
					this.Visible = false;
			}
			#endregion  // End Code die Rechte überprüft
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only an explicit dispose releases the owned tooltip.
				this.mToolTip.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	#endregion
}
