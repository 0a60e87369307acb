/*
 * Serves CSV reading, writing, acknowledging and error handling by forwarding each call to one
 * model that is created on first use.
 */
using System.Collections.Generic;
using System.Data;
using GalmeVio.Framework.Interface.DateiConnector;

namespace GalmeVio.Framework.Interface.CSVConnector
{
	public class NcCSVConnectorController : NcDateiConnectorController, NiCSVConnector
	{
		private NcCSVConnectorModel mModel;

		private NcCSVConnectorModel Model
		{
			get
			{
				// The model is built only once, and assigning base.Model here makes the base
				// controller use the same instance.
				if (mModel == null)
				{
					mModel = new NcCSVConnectorModel(QuellItem, DateiControllerKonfiguration as NcCSVConnectorKonfiguration);
					base.Model = mModel;
				}
				return mModel;
			}
		}

		public NiCSVConnectorKonfiguration Konfiguration
		{
			get { return DateiControllerKonfiguration as NcCSVConnectorKonfiguration; }
		}

		public NcCSVConnectorController(object pQuellItem, NcCSVConnectorKonfiguration pKonfiguration)
			: base(pQuellItem, pKonfiguration)
		{
		}

		public List<NiCSVDatei> CSVDokumenteEinlesen()
		{
			return Model.CSVDokumenteEinlesen();
		}

		public void CSVDokumenteSchreiben(DataTable pCSVDataTable)
		{
			Model.CSVDokumenteSchreiben(pCSVDataTable);
		}

		public void CSVDateiQuittieren(NiCSVDatei pCSVDatei)
		{
			// Only NcCSVDatei instances reach the model; the "as" cast turns any other NiCSVDatei
			// implementation into null.
			Model.CSVDateiQuittieren(pCSVDatei as NcCSVDatei);
		}


		public void FehlerhafteCSVDateiBehandeln(NiCSVDatei pCSVDatei, string pFehlerMeldung)
		{
			Model.FehlerhafteCSVDateiBehandeln(pCSVDatei as NcCSVDatei, pFehlerMeldung);
		}
	}
}
