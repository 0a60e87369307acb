/*
 * Wraps a settings user control as a wizard page. The constructor docks the given control to fill
 * the page and keeps a reference to it. The description, name, status, shown, leave and
 * status-evaluation calls are passed on to that control when it implements
 * NiFilterItemEinstellung. Any other control gets empty texts and status OK, and the passed-on
 * calls do nothing for it. The wizard state name is fixed at construction.
 */
using GalmeVio.Common.Filter;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Framework.GUI.Wizard;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Filter.ItemGroup.Wizard
{
	[Serializable]
	[NcErrorTrace]
	[NcErrorTrace]
	[NcErrorTrace]
	[NcErrorTrace]
	internal class NcWizardDataViewItemEinstellungen : UserControl, NiWizardDataView, NiBenachrichtigungsControl
	{
		private IContainer components;

		private UserControl mUserControl;

		private string mWizardZustandName = String.Empty;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "NcWizardDataViewAllgemeineItemEinstellungen";
			this.Size = new Size(386, 270);
			this.ResumeLayout(false);
		}

		public string WizardZustandName
		{
			get
			{
				return mWizardZustandName;
			}
		}

		public string Beschreibung
		{
			get
			{
				// A null or empty description from the hosted control comes back as String.Empty,
				// so callers never get null here.
				if ((mUserControl is NiFilterItemEinstellung) && !String.IsNullOrEmpty((mUserControl as NiFilterItemEinstellung).Beschreibung))
				{
					return (mUserControl as NiFilterItemEinstellung).Beschreibung;
				}
				else
				{
					return String.Empty;
				}
			}
		}

		public String Bezeichnung
		{
			get
			{
				if ((mUserControl is NiFilterItemEinstellung) && !String.IsNullOrEmpty((mUserControl as NiFilterItemEinstellung).Name))
				{
					return (mUserControl as NiFilterItemEinstellung).Name;
				}
				else
				{
					return String.Empty;
				}
			}
		}

		/// <summary>
		/// A hosted control without NiFilterItemEinstellung reports OK.
		/// </summary>
		public NeEinstellungenStatus? Status
		{
			get
			{
				if (mUserControl is NiFilterItemEinstellung)
				{
					return (mUserControl as NiFilterItemEinstellung).Status;
				}
				else
				{
					return NeEinstellungenStatus.OK;
				}
			}
		}

		/// <summary>
		/// The hosted control is docked to Fill so it takes the whole page area.
		/// </summary>
		public NcWizardDataViewItemEinstellungen(UserControl pUCEinstelung, String pWizardZustandName)
			: base()
		{
			InitializeComponent();
			mWizardZustandName = pWizardZustandName;
			pUCEinstelung.Dock = DockStyle.Fill;
			this.Controls.Add(pUCEinstelung);
			mUserControl = pUCEinstelung;
			// The hosted control's own button bar is switched off while it sits inside this page.
			if (pUCEinstelung is NiFilterItemEinstellung)
			{
				(pUCEinstelung as NiFilterItemEinstellung).ButtonLeisteAnzeigen = false;
			}
		}

		public Object GetDaten()
		{
			return null;
		}

		public void SetDaten(Object pDaten)
		{
		}

		public void OnControlAngezeigt()
		{
			// The constructor adds the hosted control as the only child, so index 0 refers to it.
			if (this.Controls.Count > 0 && this.Controls[0] is NiFilterItemEinstellung)
			{
				(this.Controls[0] as NiFilterItemEinstellung).OnControlAngezeigt();
			}
		}

		/// <summary>
		/// The save-prompt flag is not passed on, so both overloads behave alike.
		/// </summary>
		public Boolean BeforeControlVerlassen(Boolean pSpeichernAbfragen)
		{
			return BeforeControlVerlassen();
		}

		public Boolean BeforeControlVerlassen()
		{
			// The hosted control is always called with false, and its answer is discarded. This
			// method therefore always returns true and never refuses leaving the page.
			if (this.Controls.Count > 0 && this.Controls[0] is NiFilterItemEinstellung)
			{
				((NiBenachrichtigungsControl)(this.Controls[0] as NiFilterItemEinstellung)).BeforeControlVerlassen(false);
			}
			return true;
		}

		public void StatusErmitteln()
		{
			if (mUserControl is NiFilterItemEinstellung)
			{
				(mUserControl as NiFilterItemEinstellung).StatusErmitteln();
			}
		}
	}
}
