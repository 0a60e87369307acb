/*
 * Wraps a file connector dialog. The controller lazily builds a model from the source item and
 * configuration, plus a view bound to that model, and handles loading, saving, reading, writing
 * and acknowledging documents by passing each call to one of them. The view's save event is wired
 * to the model's save method, and its text-change event is re-raised as this controller's
 * TextChanged. The constructor only stores its arguments, so the first access to View or Model
 * creates both.
 */
namespace GalmeVio.Framework.Interface.DateiConnector {
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;

  using GalmeVio.Framework.Diagnose.Attribute;


  public class NcDateiConnectorController {
    private NcDateiConnectorView mView;
    private NcDateiConnectorModel mModel;

    private Object mQuellItem;
    private NcDateiConnectorKonfiguration mDateiControllerKonfiguration;

    protected NcDateiConnectorView View {
      [NcErrorTrace]
      get { 
        // On first access with no model yet, Model's getter already installs a view; this call
        // then builds a second view on that model and installs it in place of the first, whose
        // handlers are removed.
        if (mView == null)
        { 
          ViewInitialisieren(new NcDateiConnectorView(Model)); 
        }
        return mView;
      }
      [NcErrorTrace]
      set { 
        ViewInitialisieren(value);
      }
    }

    protected NcDateiConnectorModel Model {
      [NcErrorTrace]
      get { 
        if (mModel == null)
        { 
          mModel = new NcDateiConnectorModel(mQuellItem, mDateiControllerKonfiguration);
          // Wires the view to the new model; the View getter constructs the view here if none
          // exists yet.
          ViewInitialisieren(View);
        }
        return mModel;
      }
      [NcErrorTrace]
      set { 
        // Rebinds the current view so its save event is bound to the assigned model.
        mModel = value; 
        ViewInitialisieren(View); 
      }
    }

    [NcErrorTrace]
    public UserControl KonfigurationsView {
      get { return View; }
    }

    protected NcDateiConnectorKonfiguration DateiControllerKonfiguration {
      [NcErrorTrace]
      get { 
        return mDateiControllerKonfiguration; 
      }
    }

    protected Object QuellItem {
      [NcErrorTrace]
      get { 
        return mQuellItem; 
      }
    }

    public event EventHandler TextChanged;

    [NcErrorTrace]
    public NcDateiConnectorController(Object pQuellItem, NcDateiConnectorKonfiguration pKonfiguration)
    {
      mQuellItem = pQuellItem;
      mDateiControllerKonfiguration = pKonfiguration;
    }

    [NcErrorTrace]
    private void ViewTextChangedEventHandler(object sender, EventArgs e) {
      // Passes the original sender and arguments through unchanged.
      if (TextChanged != null) {
        TextChanged(sender, e);
      }
    }

    [NcErrorTrace]
    protected void ViewInitialisieren(NcDateiConnectorView pView) {
      // Detaches the replaced view first so it stops forwarding saves and text changes; mModel
      // must be non-null here and below, as the save handler is bound to it.
      if (mView != null) {
        mView.EinstellungenSpeichernEvent -= new NcDateiConnectorView.NdEinstellungenSpeichern(mModel.EinstellungenSpeichern);
        mView.TextChangedEvent -= new System.EventHandler(ViewTextChangedEventHandler);
      }
      mView = pView;
      mView.EinstellungenSpeichernEvent += new NcDateiConnectorView.NdEinstellungenSpeichern(mModel.EinstellungenSpeichern);
      mView.TextChangedEvent += new System.EventHandler(ViewTextChangedEventHandler);
    }

    [NcErrorTrace]
    public DialogResult ShowDialog()
    {
      return View.ShowDialog();
    }

    [NcErrorTrace]
    public void EinstellungenSpeichern()
    {
      // Saving goes through the view rather than straight to the model.
      View.EinstellungenSpeichern();
    }

    [NcErrorTrace]
    public void EinstellungenLaden()
    {
      Model.EinstellungenLaden();
    }

    [NcErrorTrace]
    public List<NiDokument> DokumenteEinlesen()
    {
      return Model.DokumenteEinlesen();
    }

    [NcErrorTrace]
    public void XMLDokumenteSchreiben(String pDokument)
    {
      Model.DokumenteSchreiben(pDokument);
    }

    [NcErrorTrace]
    public void XMLDateiQuittieren(NiDokument pDokument)
    {
      Model.DokumentQuittieren(pDokument);
    }

    [NcErrorTrace]
    public void FehlerhafteXMLDateiBehandeln(NiDokument pDokument, string pFehlerMeldung) {
      Model.FehlerhaftesDokumentBehandeln(pDokument, pFehlerMeldung);
    }

  }

}
