#region Using-Direktiven

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalmeVio.Framework.Diagnose.Attribute;

// Erzeugung der Aspect Klassen im AssemblyInfo
// von Aspects/AspectInclude.cs einbinden

#endregion

namespace GalmeVio.Framework.Interface.XMLConnector
{
  /// <summary>
  /// Controller für die XMLConnector View.
  /// </summary>
  public class NcXMLConnectorController :  NiXMLConnector
  {
    #region Private Membervariablen

    /// <summary>
    /// View and model are created lazily on first access.
    /// </summary>
    private NcXMLConnectorView mView;

    private NcXMLConnectorModel mModel;

    private Object mQuellItem;

    private NcXMLConnectorKonfiguration mXMLControllerKonfiguration;

    #endregion

    #region Eigenschaften

    /// <summary>
    /// Liefert die View.
    /// </summary>
    private NcXMLConnectorView View
    {
      [NcErrorTrace]
      get
      {
        if (mView == null)
        {
          // Creating the view also creates the model, because ViewInitialisieren reads Model
          // first.
          this.ViewInitialisieren();
        }
        return mView;
      }
    }

    /// <summary>
    /// Liefert das Modell.
    /// </summary>
    private NcXMLConnectorModel Model
    {
      [NcErrorTrace]
      get
      {
        if (mModel == null)
        {
          // Created once, with the source item and configuration given to the constructor.
          this.mModel = new NcXMLConnectorModel(this.mQuellItem, this.mXMLControllerKonfiguration);
        }
        return mModel;
      }
    }

    /// <summary>
    /// Liefert die KonfigurationsView.
    /// </summary>
    public System.Windows.Forms.UserControl KonfigurationsView
    {
      [NcErrorTrace]
      get
      {
        return this.View;
      }
    }

    /// <summary>
    /// Liefert die Version der XML-Schnittstelle.
    /// </summary>
    public double XMLSchnittstellenVersion
    {
      [NcErrorTrace]
      get
      {
        // Read straight from the configuration; a null configuration throws here.
        return this.mXMLControllerKonfiguration.XMLSchnittstellenVersion;
      }
    }

    #endregion

    #region Public Events

    /// <summary>
    /// Event wird ausgelöst, wenn sich der Text verändert.
    /// </summary>
    public event EventHandler TextChanged;

    #endregion

    #region Konstruktor

    /// <summary>
    /// Standardkonstruktor
    /// </summary>
    [NcErrorTrace]
    public NcXMLConnectorController(Object pQuellItem, NcXMLConnectorKonfiguration pKonfiguration)
    {
      this.mQuellItem = pQuellItem;
      this.mXMLControllerKonfiguration = pKonfiguration;
    }

    #endregion

    #region MemberFunktionen der View

    #region Eventhandler  

    /// <summary>
    /// Behandelt Eventaufrufe.
    /// </summary>
    [NcErrorTrace]
    private void ViewTextChangedEventHandler(Object sender, EventArgs e)
    {
      // Raised only when handlers are attached; the original sender of the view is passed on.
      if (TextChanged != null)
      {
        TextChanged(sender, e);
      }
    }

    #endregion

    /// <summary>
    /// Initialisiert die View.
    /// </summary>
    [NcErrorTrace]
    private void ViewInitialisieren()
    {
      this.mView = new NcXMLConnectorView(this.Model);
      // Uses mModel directly, which is non-null only because this.Model in the previous line has
      // created it; reordering these lines gives a NullReferenceException.
      this.mView.EinstellungenSpeichernEvent += new NcXMLConnectorView.NdEinstellungenSpeichern(mModel.EinstellungenSpeichern);
      this.mView.TextChangedEvent += new EventHandler(ViewTextChangedEventHandler);
    }

    /// <summary>
    /// Öffnet die View.
    /// </summary>
    [NcErrorTrace]
    public System.Windows.Forms.DialogResult ShowDialog()
    {
      // Modal; the view is created on the first call.
      System.Windows.Forms.DialogResult lResult = View.ShowDialog();
      return lResult;
    }

    /// <summary>
    /// Lässt den Benutzer bestätigen die Einstellungen zu speichern.
    /// </summary>
    [NcErrorTrace]
    public void EinstellungenSpeichern()
    {
      // Goes through the view, whose save event is wired to the model's EinstellungenSpeichern in
      // ViewInitialisieren.
      View.EinstellungenSpeichern();
    }

    #endregion

    #region MemberFunktionen des Models

    #region Speichern/Laden

    /// <summary>
    /// Läd die Einstellungen aus der Konfigurationsdatei.
    /// </summary>
    [NcErrorTrace]
    public void EinstellungenLaden()
    {
      // Touches only the model; the view is not created by loading.
      this.Model.EinstellungenLaden();
    }

    #endregion

    /// <summary>
    /// Liest die noch nicht eingelesenen XML-Dokumente in das Quellsystem.
    /// </summary>
    [NcErrorTrace]
    public List<NiXMLDatei> XMLDokumenteEinlesen()
    {
      return this.Model.XMLDokumenteEinlesen();
    }

    /// <summary>
    /// Schreibt die XML-Dokumente in die Ablageverzeichnisse.
    /// </summary>
    [NcErrorTrace]
    public void XMLDokumenteSchreiben(String pXMLDokument)
    {
      this.Model.XMLDokumenteSchreiben(pXMLDokument);
    }

    #endregion

    #region Quittung

    /// <summary>
    /// Quittiert die angegebene XML-Datei.
    /// </summary>
    [NcErrorTrace]
    public void XMLDateiQuittieren(NiXMLDatei pXMLDatei)
    {
      this.Model.XMLDateiQuittieren(pXMLDatei);
    }

    #endregion

    #region Fehlerbehandlung

    /// <summary>
    /// Behandelt eine fehlerhafte Datei.
    /// </summary>
    [NcErrorTrace]
    public void FehlerhafteXMLDateiBehandeln(NiXMLDatei pXMLDatei, String pFehlerMeldung)
    {
      this.Model.FehlerhafteXMLDateiBehandeln(pXMLDatei, pFehlerMeldung);
    }

    #endregion
  }
}
