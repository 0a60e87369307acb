/*
 * Wizard page with no data of its own: it shows only the text set up by the designer, returns null
 * from GetDaten, ignores SetDaten and reports empty name texts.
 */
using System;
using System.Windows.Forms;

using GalmeVio.Common.Filter;
using GalmeVio.Framework.GUI.Wizard;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Filter.Export.Wizard
{
	[NcErrorTrace]
	internal partial class NcWizardDataViewEinleitung : UserControl, NiWizardDataView
	{
		[NcErrorTrace]
		public NcWizardDataViewEinleitung()
		{
			// Builds the one borderless multiline text box that holds the fixed introductory text.
			InitializeComponent();
		}

		#region Implementierung der Schnittstelle: NiWizardDataView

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
		public string WizardZustandName
		{
			get
			{
				return String.Empty;
			}
		}

		[NcErrorTrace]
		public string Beschreibung
		{
			get
			{
				return String.Empty;
			}
		}

		[NcErrorTrace]
		public string Bezeichnung
		{
			get
			{
				return String.Empty;
			}
		}

		[NcErrorTrace]
		public NeEinstellungenStatus? Status
		{
			get
			{
				// Always OK, since the page has no input to check.
				return NeEinstellungenStatus.OK;
			}
		}

		[NcErrorTrace]
		public void StatusErmitteln()
		{
		}

		#endregion
	}
}
