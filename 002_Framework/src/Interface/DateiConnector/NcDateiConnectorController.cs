namespace GalmeVio.Framework.Interface.DateiConnector {
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;

  using PostSharp.Laos;

  using GalmeVio.Framework.Exceptions;
  using GalmeVio.Framework.Logging;

  public class NcDateiConnectorController {
    private NcDateiConnectorView mView;
    private NcDateiConnectorModel mModel;

    private Object mQuellItem;
    private NcDateiConnectorKonfiguration mDateiControllerKonfiguration;

    protected NcDateiConnectorView View {
      [LogException]
      get { 
        if (mView == null)
        { 
          ViewInitialisieren(new NcDateiConnectorView(Model)); 
        }
        return mView;
      }
      [LogException]
      set { 
        ViewInitialisieren(value);
      }
    }

    protected NcDateiConnectorModel Model {
      [LogException]
      get { 
        if (mModel == null)
        { 
          mModel = new NcDateiConnectorModel(mQuellItem, mDateiControllerKonfiguration);
          ViewInitialisieren(View);
        }
        return mModel;
      }
      [LogException]
      private set { 
        mModel = value; 
        ViewInitialisieren(View); 
      }
    }

    [LogException]
    public UserControl KonfigurationsView {
      get { return View; }
    }

    protected NcDateiConnectorKonfiguration DateiControllerKonfiguration {
      [LogException]
      get { 
        return mDateiControllerKonfiguration; 
      }
    }

    protected Object QuellItem {
      [LogException]
      get { 
        return mQuellItem; 
      }
    }

    public event EventHandler TextChanged;

    [LogException]
    public NcDateiConnectorController(Object pQuellItem, NcDateiConnectorKonfiguration pKonfiguration)
    {
      mQuellItem = pQuellItem;
      mDateiControllerKonfiguration = pKonfiguration;
    }

    [LogException]
    private void ViewTextChangedEventHandler(object sender, EventArgs e) {
      if (TextChanged != null) {
        TextChanged(sender, e);
      }
    }

    [LogException]
    protected void ViewInitialisieren(NcDateiConnectorView pView) {
      if (mView != null) {
        mView.EinstellungenSpeichernEvent -= new NcDateiConnectorView.NdEinstellungenSpeichern(mModel.EinstellungenSpeichern);
        mView.TextChangedEvent -= new System.EventHandler(ViewTextChangedEventHandler);
      }
      mView = pView;
      mView.EinstellungenSpeichernEvent += new NcDateiConnectorView.NdEinstellungenSpeichern(mModel.EinstellungenSpeichern);
      mView.TextChangedEvent += new System.EventHandler(ViewTextChangedEventHandler);
    }

    [LogException]
    public DialogResult ShowDialog()
    {
      return View.ShowDialog();
    }

    [LogException]
    public void EinstellungenSpeichern()
    {
      View.EinstellungenSpeichern();
    }

    [LogException]
    public void EinstellungenLaden()
    {
      Model.EinstellungenLaden();
    }

    [LogException]
    public List<NiDokument> DokumenteEinlesen()
    {
      return Model.DokumenteEinlesen();
    }

    [LogException]
    public void XMLDokumenteSchreiben(String pDokument)
    {
      Model.DokumenteSchreiben(pDokument);
    }

    [LogException]
    public void XMLDateiQuittieren(NiDokument pDokument)
    {
      Model.DokumentQuittieren(pDokument);
    }

    [LogException]
    public void FehlerhafteXMLDateiBehandeln(NiDokument pDokument, string pFehlerMeldung) {
      Model.FehlerhaftesDokumentBehandeln(pDokument, pFehlerMeldung);
    }

  }

}
