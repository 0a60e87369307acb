using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeVio.Common.Framework;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
	/// <summary>
	/// Klasse, die NcUserControl implementiert. NcUserControl ist die Basisklasse
	/// fuer die Steuerelemente des Frameworks.
	/// NcUserControl ist von UserControl geerbt und haelt daher die Funktionalitaeten der Basisklasse.
	/// NcUserControl implementiert folgende Interfaces:
	/// NiControl: Fuer alle Controls des Frameworks obligatorisch.
	/// NiRechteVerwaltedControl: Steuerelement unterliegt den Rechten des Users. Einzelne NcUserControl's muessen ge- bzw.
	/// entsperrt werden koennen.
	/// NiToolTipControl: Controls koennen ihren ToolTip veraendern und ihren eigenen Text definieren.
	/// </summary>
	public class NcUserControl : UserControl, NiRechteVerwaltedControl, NiToolTipControl, NiControl
	{
		/// <summary>
		/// Variable fuer den ToolTip. Jedes UserControl erhaelt
		/// einen ToolTip.
		/// </summary>
		protected ToolTip mToolTip = new ToolTip();

		/// <summary>
		/// Variable, die das Recht enthaelt. Ist die Rechtepruefung aktiviert, erfragt NcUserControl
		/// die Rechte bei der Rechteverwaltung.
		/// </summary>
		private string mRechteVerwaltung = String.Empty;

		/// <summary>
		/// Variable, die fuer die Rechte Sperre Recht Status = Aktiv steht.
		/// </summary>
		private bool mRechteAktiviert = false;

		/// <summary>
		/// Enum fuer Status der Rechtedatenbank Zugriffe.
		/// </summary>
		private enum NeRechteStatusEnum
		{
			aktiv = 10,
			inaktiv = 20,
			disabled = 30
		}

		/// <summary>
		/// Variable, die den Tooltip Titel setzt und haelt.
		/// </summary>
		private string mToolTipTitle = "";

		/// <summary>
		/// Propertie fuer den ToolTip Titel.
		/// </summary>		
		[Category("GalmeVio"), Description("Legt den Titel für den ToolTip fest."), Browsable(true), DefaultValue("")]
		public string ToolTipTitle
		{
			get{return mToolTipTitle;}
			set{mToolTipTitle = value;}
		}

		/// <summary>
		/// Variable, die den Tooltip Text setzt und haelt.
		/// </summary>
		private string mToolTipText = "";

		/// <summary>
		/// Propertie fuer den ToolTip Text.
		/// </summary>
		[Category("GalmeVio"), Description("Legt den Text für den ToolTip fest."), Browsable(true), DefaultValue("")]
		public string ToolTipText
		{
			get{return mToolTipText;}
			set{mToolTipText = value;}
		}

		/// <summary>
		/// Propertie fuer die Rechte.
		/// </summary>		
		[Category("GalmeVio"), Description("Legt die Rechte für das Steuerelement fest."), Browsable(true), DefaultValue("")]
		public string RechteVerwaltung
		{
			get{return mRechteVerwaltung;}
			set{mRechteVerwaltung = value;}
		}


		/// <summary>
		/// Propertie fuer die RechteAktivierung.
		/// </summary>		
		[Category("GalmeVio"), Browsable(true), Description("Legt fest, ob die Rechte aktiviert sind."), DefaultValue(false)]
		public bool RechteAktiviert
		{
			get{return mRechteAktiviert;}
			set{mRechteAktiviert= value;}
		}


		/// <summary>
		/// Konstruktor
		/// </summary>
		public NcUserControl()
		{
		}


		/// <summary>
		/// Parameterkonstruktor, fuegt den Control dem Container (der Form z. B.) hinzu
		/// </summary>
		/// <param name="container">IContainer, wird zugewiesen</param>
		public NcUserControl(IContainer container)
		{
			// Registering with the container means the container disposes this control along with
			// its other components.
			container.Add(this);
		}


		/// <summary>
		/// OnCreateControl() wird von der Oberklasse aufgerufen, bevor
		/// das Steuerelement gezeichnet wird.
		/// </summary>
		protected override void OnCreateControl()
		{
			// There is no DesignMode check, so the tooltip and, with RechteAktiviert set, the
			// rights lookup also run inside the designer. Like the base call, this happens only
			// once per control.
			base.OnCreateControl();
			mToolTip.ToolTipTitle = mToolTipTitle;
			mToolTip.SetToolTip(this, mToolTipText);

			//Pruefung der Rechte
			if (mRechteAktiviert == true)
			{			
				// 0 is not a defined status. It is always overwritten by the lookup below.
				NeRechteStatusEnum lRechteStatus = 0;
				
				//Ermittlung der UserControlID
				string lUserControllID;
				// The ID has the form "<full form type name>-><control name>", for example
				// "App.KundenForm->ucAdresse". Without a parent form, FindForm() returns null and
				// this throws.
				lUserControllID = string.Format("{0}->{1}",this.FindForm().GetType().FullName.ToString(),this.Name.ToString());

				// The numbers returned must match NeRechteStatusEnum. Any other value leaves
				// Visible and Enabled as they are.
				lRechteStatus = (NeRechteStatusEnum)GalmeVio.Framework.General.NcEnvironment.Rechteverwaltung.PruefeRecht(mRechteVerwaltung,lUserControllID);

				if (lRechteStatus == NeRechteStatusEnum.aktiv)
				{
					this.Visible = true;
				}
				
				// "disabled" keeps the control visible but not usable. "aktiv" never resets
				// Enabled.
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
				// The tooltip belongs to this control and is disposed with it.
				this.mToolTip.Dispose();
			}
			base.Dispose(disposing);
		}



	}
}
