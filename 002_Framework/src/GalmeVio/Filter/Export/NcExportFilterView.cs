/*
 * A WinForms user control that fills its parent and serves as the view for an export filter model.
 * Status changes reported by the model are passed on to the status display reached through
 * NcEnvironment.Design. A cancel request from that display is raised again as this control's
 * VorgangAbbrechenEvent. OnShow and OnHide are empty virtual hooks.
 */
using System.Windows.Forms;
using GalmeVio.Framework.General;

namespace GalmeVio.Filter.Export
  {
  public class NcExportFilterView : UserControl
    {
    public delegate   void NdVorgangAbbrechen();
    private NcExportFilterModel mModel;     
    public            NcExportFilterModel Model
      {
      get{return mModel ; }
      }

    public event NdVorgangAbbrechen VorgangAbbrechenEvent;

    /// <summary>
    /// This constructor leaves the model null and subscribes to nothing, so Model returns null and
    /// no status or cancel events are relayed.
    /// </summary>
    public NcExportFilterView()
      {
      }
    
    public NcExportFilterView(NcExportFilterModel pModel)
      {
      mModel = pModel;
      this.Dock = DockStyle.Fill;
      NcEnvironment.Design.StatusAnzeige.VorgangAbbrechenEvent   += new GalmeVio.Common.Framework.GUI.NdVorgangAbbrechen(StatusAnzeigeVorgangAbbrechenEventHandler);
      mModel.StatusGeaendertEvent                                += new NcExportFilterModel.NdStatusGeaendert(ModelStatusGeandertEventHandler);
      }
    #region Events
    private   void StatusAnzeigeVorgangAbbrechenEventHandler()
      {
      // The null check avoids an exception when no handler is attached.
      if (null != VorgangAbbrechenEvent)
        VorgangAbbrechenEvent();
      }

    private   void ModelStatusGeandertEventHandler(string pStatusText, string pTitel)
      {
      StatusTextAnzeigen(pStatusText, pTitel);
      }
    #endregion
    #region public-Funktionen
    public    void   StatusAnzeigenStarten(string pStatusTitel, string pStatusText)
      {
      NcEnvironment.Design.StatusAnzeige.Anzeigen(pStatusTitel ,pStatusText);      
      }

    public    void   StatusTextAnzeigen(string pText)
      {
      NcEnvironment.Design.StatusAnzeige.StatusText = pText;
      }

    public    void   StatusTextAnzeigen(string pText, string pTitel)
      {
      NcEnvironment.Design.StatusAnzeige.StatusText = pText;
      // A null title keeps the current title and only replaces the text.
      if (null != pTitel)
       NcEnvironment.Design.StatusAnzeige.TitelText  = pTitel;
      }

    public    void   StatusAnzeigeBeenden()
      {
      NcEnvironment.Design.StatusAnzeige.Schliessen();
      }

    public    DialogResult  AbfrageAusfuehren(string pText, string pTitel, MessageBoxButtons pButtons, MessageBoxIcon pIcon, MessageBoxDefaultButton pStandardButton)
      {      
      // Blocks until the box closes and returns the button the user chose.
      return MessageBox.Show(pText , pTitel ,pButtons , pIcon ,pStandardButton);
      }

    #endregion

    #region Virtual functions
    public virtual void OnShow()
      {

      }

    public virtual void OnHide()
      {

      }

    #endregion
    }
  }
