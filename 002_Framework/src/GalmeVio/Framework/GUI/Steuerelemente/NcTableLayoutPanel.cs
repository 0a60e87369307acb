/*
 * A table layout panel that, once its handle is created outside the designer, attaches a tooltip
 * built from its title and text properties and, if rights checking is switched on, asks
 * NcEnvironment.Rechteverwaltung for a status and then shows, disables or hides itself. The rights
 * key combines the containing form's full type name with the panel's Name. All four properties are
 * read only in OnCreateControl, so they must be set before the control is created. The panel owns
 * its ToolTip and disposes it together with itself.
 */
#region using
using System;
using System.ComponentModel;
using System.Windows.Forms;

using GalmeVio.Common.Framework;
using GalmeVio.Framework.General;

using System.Security.Cryptography;

#endregion

namespace GalmeVio.Framework.GUI.Steuerelemente
{
	/// <summary>
	/// Steuerelement welches besondere Merkmale unterstützt.
	/// </summary>
	public class NcTableLayoutPanel : TableLayoutPanel, NiRechteVerwaltedControl, NiToolTipControl, NiControl
	{		
		#region Felder
		private String mRechteVerwaltung = string.Empty;
		private Boolean mRechteAktiviert = false;
		/// <summary>
		/// Owned by this panel and released in Dispose(true).
		/// </summary>
		protected ToolTip mToolTip = new ToolTip();
		private string mToolTipTitle = "";
		private string mToolTipText = "";
		
		#endregion

		#region Eigenschaften

		[Category("GalmeVio")]
		[Browsable(true)]
		[Description("Legt den Titel für den ToolTip fest.")]
		[DefaultValue("")]
		public string ToolTipTitle
		{
			get { return mToolTipTitle; }
			set { mToolTipTitle = value; }
		}

		[Category("GalmeVio")]
		[Browsable(true)]
		[Description("Legt den Text für den ToolTip fest.")]
		[DefaultValue("")]
		public string ToolTipText
		{
			get { return mToolTipText; }
			set { mToolTipText = value; }
		}

		/// <summary>
		/// Stelle die Rechte Gruppe wird festgelegt
		/// </summary>
		[Category("GalmeVio")]
		[Browsable(true)]
		[Description("Legt die Rechte für das Steuerelement fest.")]
		[DefaultValue("")]
		public String RechteVerwaltung
		{
			get { return mRechteVerwaltung; }
			set { mRechteVerwaltung = value; }
		}

    	/// <summary>
		/// Mit dem Aufruf wird nur festgestellt ob die Rechteverwaltung aktiviert ist.
		/// </summary>
		[Category("GalmeVio")]
		[Browsable(true)]
		[Description("Legt fest, ob die Rechte aktiviert sind.")]
		[DefaultValue(false)]
		public Boolean RechteAktiviert
		{
			get{return mRechteAktiviert;}
			set
			{
				mRechteAktiviert = value;
			}
		}
		
		#endregion

		#region Konstruktoren
		public NcTableLayoutPanel() : base()
		{			
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="container">Container</param>
		public NcTableLayoutPanel(System.ComponentModel.IContainer container) : base()
		{
			// Adding the panel to the container ties its disposal to the container's, so a null
			// container throws here.
			container.Add(this);
		}
		#endregion
		#region Methoden
		#region BasisMethoden
		
		/// <summary>
		/// Beim Erstellen des Steuerelementes wird die Rechteverwaltung
		/// mit den entsprechenden Rechten erstellt.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// In the designer neither the tooltip nor the rights check is applied.
			if (DesignMode)
			{
				return;
			}

			// Title and text are copied once, so later changes to ToolTipTitle or ToolTipText do
			// not reach the tooltip.
			mToolTip.ToolTipTitle = mToolTipTitle;
			mToolTip.SetToolTip(this, mToolTipText);
			if (!mRechteAktiviert)
			{
				return;
			}
			NeRechteStatusEnum mStatus = new NeRechteStatusEnum();
			// For a form of type App.MainForm and a panel named pnlTop the key is
			// "App.MainForm->pnlTop", so the panel must sit on a form when this runs.
			String mRecht = string.Format("{0}->{1}", this.FindForm().GetType().FullName.ToString(), this.Name.ToString());
			// The integer result is cast to the private enum, and a value other than 10, 20 or 30
			// leaves Visible and Enabled unchanged.
			mStatus = (NeRechteStatusEnum)NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung, mRecht);
			// Anpassung an neues einheitliches Rechtedesign
			if (mStatus == NeRechteStatusEnum.aktiv)
				Visible = true;
			// A disabled status only clears Enabled and leaves Visible as it was.
			if (mStatus == NeRechteStatusEnum.disabled)
				Enabled = false;
			if (mStatus == NeRechteStatusEnum.inaktiv)
				Visible = false;


		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.mToolTip.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
		#region Eigene Methoden
		#endregion
		#endregion

		/// <summary>
		/// Maps the integers returned by PruefeRecht onto the three handled states.
		/// </summary>
		private enum NeRechteStatusEnum : int
		{
			aktiv = 10,
			inaktiv = 20,
			disabled = 30,
		}
	}

}
