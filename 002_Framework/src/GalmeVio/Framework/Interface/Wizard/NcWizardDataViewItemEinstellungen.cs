/*
 * Wraps a settings UserControl, supplied at construction, as a wizard page and docks it into
 * itself when the page is shown. Description, name and status come from the wrapped control when
 * it implements NiFilterItemEinstellung; otherwise they fall back to empty strings or
 * Nicht_Vorhanden. The wrapped control joins Controls only in Initialisieren, so
 * BeforeControlVerlassen forwards nothing until OnControlAngezeigt has run. GetDaten returns null,
 * and SetDaten ignores its argument.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Common.Filter;
using GalmeVio.Framework.GUI.Wizard;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Interface.Wizard
{
	internal class NcWizardDataViewItemEinstellungen : UserControl, NiWizardDataView, NiBenachrichtigungsControl
	{
		private IContainer components = null;
		/// <summary>
		/// Held here but not a child control until Initialisieren adds it.
		/// </summary>
		private UserControl mUserControl;
		private string mWizardZustandName = string.Empty;
		[NcErrorTrace]
		public NcWizardDataViewItemEinstellungen(UserControl pUCEinstelung, string pWizardZustandName)
		{
			InitializeComponent();
			this.mWizardZustandName = pWizardZustandName;
			this.mUserControl = pUCEinstelung;
		}
			
		[NcErrorTrace]
		public string WizardZustandName
		{
			get { return this.mWizardZustandName; }
		}

		[NcErrorTrace]
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		[NcErrorTrace]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "NcWizardDataViewAllgemeineItemEinstellungen";
			this.Size = new Size(386, 270);
			this.ResumeLayout(false);
		}

		[NcErrorTrace]
		public object GetDaten()
		{
			return null;
		}

		[NcErrorTrace]
		public void SetDaten(object pDaten)
		{
			
		}
		[NcErrorTrace]
		public string Beschreibung
		{
			get
			{
				if (this.mUserControl is NiFilterItemEinstellung
					&& (!string.IsNullOrEmpty((this.mUserControl as NiFilterItemEinstellung).Beschreibung)))
				{
					return (this.mUserControl as NiFilterItemEinstellung).Beschreibung;
				}
				else
				{
					return string.Empty;
				}
			}
		}

		[NcErrorTrace]
		public string Bezeichnung
		{
			get
			{
				if (this.mUserControl is NiFilterItemEinstellung
					&& (!string.IsNullOrEmpty((this.mUserControl as NiFilterItemEinstellung).Name)))
				{
					return (this.mUserControl as NiFilterItemEinstellung).Name;
				}
				else
				{
					return string.Empty;
				}
			}
		}

		[NcErrorTrace]
		public NeEinstellungenStatus? Status
		{
			get
			{
				if (this.mUserControl is NiFilterItemEinstellung)
				{
					return (this.mUserControl as NiFilterItemEinstellung).Status;
				}
				else
				{
					// A control that is not a filter setting reports Nicht_Vorhanden, never null.
					return NeEinstellungenStatus.Nicht_Vorhanden;
				}
			}
		}

		[NcErrorTrace]
		public void OnControlAngezeigt()
		{
			// Adding child controls must happen on the thread owning the handle, so calls from
			// other threads are marshalled with Invoke.
			if (this.InvokeRequired)
			{ this.Invoke(new MethodInvoker(this.Initialisieren)); }
			else
			{
				this.Initialisieren();
			}
		}
		[NcErrorTrace]
		private void Initialisieren()
		{
			// Fill docking makes the wrapped control cover the whole page.
			this.mUserControl.Dock = DockStyle.Fill;
			this.Controls.Add(this.mUserControl);

			if (this.mUserControl is NiFilterItemEinstellung)
			{ (this.mUserControl as NiFilterItemEinstellung).ButtonLeisteAnzeigen = false; }

			// Controls[0] is the wrapped control, as it is the only child added here.
			if (this.Controls.Count > 0
				&& this.Controls[0] is NiFilterItemEinstellung)
			{
				(this.Controls[0] as NiFilterItemEinstellung).OnControlAngezeigt();
			}
		}
		[NcErrorTrace]
		public bool BeforeControlVerlassen(bool pSpeichernAbfragen)
		{
			// The save-prompt flag is ignored.
			return this.BeforeControlVerlassen();
		}

		[NcErrorTrace]
		public bool BeforeControlVerlassen()
		{
			// Forwards with false, discards the wrapped control's answer, and always allows
			// leaving.
			if (this.Controls.Count > 0 && this.Controls[0] is NiFilterItemEinstellung)
			{ ((NiBenachrichtigungsControl)(this.Controls[0] as NiFilterItemEinstellung)).BeforeControlVerlassen(false); }

			return true;
		}
		[NcErrorTrace]
		public void StatusErmitteln()
		{
			// Non-filter controls are skipped without any status calculation.
			if (this.mUserControl is NiFilterItemEinstellung)
			{ (this.mUserControl as NiFilterItemEinstellung).StatusErmitteln(); }
		}
	}
}
