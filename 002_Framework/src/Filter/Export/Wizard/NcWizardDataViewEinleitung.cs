using System;
using System.Windows.Forms;

using GalmeVio.Common.Filter;
using GalmeVio.Framework.GUI.Wizard;

namespace GalmeVio.Framework.Filter.Export.Wizard
{
	[global::ExceptionHandlerAspect]
	internal partial class NcWizardDataViewEinleitung : UserControl, NiWizardDataView
	{
		[global::ExceptionHandlerAspect]
		public NcWizardDataViewEinleitung()
		{
			InitializeComponent();
		}

		#region Implementierung der Schnittstelle: NiWizardDataView

		[global::ExceptionHandlerAspect]
		public object GetDaten()
		{
			return null;
		}

		[global::ExceptionHandlerAspect]
		public void SetDaten(object pDaten)
		{
		}

		[global::ExceptionHandlerAspect]
		public string WizardZustandName
		{
			get
			{
				return String.Empty;
			}
		}

		[global::ExceptionHandlerAspect]
		public string Beschreibung
		{
			get
			{
				return String.Empty;
			}
		}

		[global::ExceptionHandlerAspect]
		public string Bezeichnung
		{
			get
			{
				return String.Empty;
			}
		}

		[global::ExceptionHandlerAspect]
		public NeEinstellungenStatus? Status
		{
			get
			{
				return NeEinstellungenStatus.OK;
			}
		}

		[global::ExceptionHandlerAspect]
		public void StatusErmitteln()
		{
		}

		#endregion
	}
}
