/*
 * Base for export filter controllers. It holds the source and target interface items, the view,
 * the model and a worker thread, and hooks a three-level entry into the main menu unless the run
 * is automated. Clicking that entry shows the view in a tab of the central design area, and
 * leaving it hides the view and clears the area. Assigning View wires the view's cancel event to
 * aborting the worker thread. Subclasses supply FilterSystem and Initialisierung, which runs each
 * time ImportFilterSetzen assigns an import filter, and Dispose unhooks the view and menu handlers
 * before clearing the fields.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using GalmeVio.Interface;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.General;
using GalmeVio.Framework.Filter.Export.Wizard;
using GalmeVio.Framework.Filter.ItemGroup;
using GalmeVio.Framework.GUI.Design;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.Ressourcen;
using GalmeVio.Common.Filter;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Filter.Export
{
  public abstract class NcExportFilterController : NiExportFilterItem, NiFilterItem
  {
    #region Felder
    private string mFilterName = string.Empty;
    private NcExportFilterView mView;
    private NcExportFilterModel mModel;
    private NcExportFilterWizardController mWizard;
    private SoldeLixItemGroup mFilterController;
    private NiInterfaceItem mExportInterfaceItem;
    private Type mZielFilterTyp;
    private NiImportFilterItem mImportFilterItem;
    private NiInterfaceItem mImportInterfaceItem;
    /// <summary>
    /// The properties expose these dictionary instances directly, so callers add or replace entries
    /// by key. Dispose sets this first dictionary to null, after which ItemBezogeneEinstellungen
    /// returns null.
    /// </summary>
    private Dictionary<string, NdItemEinstellungErzeugen> mItemBezogeneEinstellungen = new Dictionary<string, NdItemEinstellungErzeugen>();
    private Dictionary<string, NdItemEinstellungErzeugen> mAllgemeineItemBezogeneEinstellungen = new Dictionary<string, NdItemEinstellungErzeugen>();
    /// <summary>
    /// Worker thread assigned from outside through Vorgang; VorgangAbbrechen and
    /// AutomatisieungBeenden abort it.
    /// </summary>
    private Thread mVorgang;
    /// <summary>
    /// Set once in the constructor. When true, no menu entries are registered and AbfrageAusfuehren
    /// throws instead of asking the user.
    /// </summary>
    private bool mAutomatisiert;
    private NeVorgangsArten mVorgangsArt;
    #endregion

    #region Eigenschaften
    public abstract string FilterSystem { get; }
    public SoldeLixItemGroup FilterController
    {
      get { 
        return mFilterController; 
      }
      set { 
        mFilterController = value; 
      }
    }
    public NiInterfaceItem ExportInterfaceItem
    {
      get { return mExportInterfaceItem; }
    }
    public NiImportFilterItem ImportFilterItem
    {
      get { return mImportFilterItem; }
    }
    public NiInterfaceItem ImportInterfaceItem
    {
      get { return mImportInterfaceItem; }
    }
    public Dictionary<string, NdItemEinstellungErzeugen> ItemBezogeneEinstellungen
    {
      get
      {
        return mItemBezogeneEinstellungen;
      }
    }
    public Dictionary<string, NdItemEinstellungErzeugen> AllgemeineItemBezogeneEinstellungen
    {
      get
      {
        return mAllgemeineItemBezogeneEinstellungen;
      }
    }
    protected NcExportFilterView View
    {
      get
      {
        return mView;
      }
      set
      {
        // Unhooks the old view's cancel event before replacing it and hooks the new one, so only
        // the current view can abort mVorgang; assigning null only unhooks.
        if (mView != null)
        {
          AnViewDeregistrieren();
        }
        mView = value;
        if (mView != null)
        {
          AnViewRegistrieren();
        }
      }
    }

    protected NcExportFilterModel Model
    {
      get
      {
        return mModel;
      }
      set
      {
        mModel = value;
      }
    }

    public GalmeVio.Framework.GUI.WizardNeu.NiWizard Wizard
    {
      get {
        // Created on first read from the model current at that moment; a later Model assignment
        // does not reach a wizard that already exists.
        if (mWizard == null)
        {
          mWizard = new NcExportFilterWizardController(mModel);
        }                
        return mWizard; 
      }
    }
    /// <summary>
    /// Auf solch einem Thread liest man bei einem Dll-Import Daten z.B. von einem Rechner ein.
    /// </summary>
    public Thread Vorgang
    {
      get
      {
        return mVorgang;
      }
      set
      {
        mVorgang = value;
      }
    }
    /// <summary>
    /// Der Name spiegelt den Dateinamen der geladenen assembly wieder.
    /// </summary>
    public virtual string Name
    {
      get
      {
        // Depends on the export interface item, which Dispose clears.
        return mExportInterfaceItem.Name;
      }
    }
    public bool Automatisiert
    {
      get
      {
        return mAutomatisiert;
      }
    }
    public NeVorgangsArten VorgangsArt
    {
      get
      {
        return mVorgangsArt;
      }
      private set
      {
        mVorgangsArt = value;
      }
    }
    #endregion

    #region Konstrukturen
    public NcExportFilterController(NiInterfaceItem pQuellInterfaceItem, NeVorgangsArten pVorgangsArt, string pFiltername, Type pZielFilterTyp, NiInterfaceItem pZielInterfaceItem, bool pAutomatisiert)
    {
      try
      {
        mFilterName = pFiltername;
        // Vorgangsart setzen
        VorgangsArt = pVorgangsArt;
        mExportInterfaceItem = pQuellInterfaceItem;
        mZielFilterTyp = pZielFilterTyp;
        mImportInterfaceItem = pZielInterfaceItem;
        mAutomatisiert = pAutomatisiert;
        // den FilterMenue hinzufügen wenn nicht automatisiert
        if (!Automatisiert)
        {
          // Runs after all fields are set because registration reads VorgangsArt,
          // mExportInterfaceItem and mFilterName to build the menu keys.
          RegistriereFilterMenueEintraege();
        }
      }
      catch (Exception ex)
      {
        throw;
      }
    }
    #endregion

    #region Methoden
    public abstract void Initialisierung();
    private void FilterEinstellungenMenueItemOnClickEventHandler(object sender, EventArgs e)
    {           
    }
    private void FilterEinstellungenMenueItemOnLeavedEventHandler(object sender, EventArgs e)
    {
      // Leaving the settings entry only empties the central design area.
      NiDesignBereich tMitte = NcEnvironment.Design.Mitte;
      tMitte.ClearAllControls();
    }        
    private void FilterItemOnClickEventHandler(object sender, EventArgs e)
    {      
      // The view is notified before its tab is looked up or created.
      if (View != null)
      {
        View.OnShow();
      }
      NiDesignBereich tMitte = NcEnvironment.Design.Mitte;      
      // The key joins operation kind, export name and import name; for kind Export, export name A
      // and import name B it is "ExportAB". A second click with the same key finds the existing
      // tab and adds nothing, so each combination gets one tab.
      string tKey = String.Format("{0}{1}{2}", VorgangsArt.ToString(), mExportInterfaceItem.Name, mImportInterfaceItem.Name);
      string tText = mImportInterfaceItem.Name;

      if (tMitte.Tabs.ContainsTab(tKey))
      {
      }    
      else
      {
        // The caption is only the import interface name, so two export filters targeting the same
        // import item share a caption but differ in key.
        NiTab tSessionTab = tMitte.Tabs.AddTab(tKey, tText);
        // benutzersteuerelement zuordnen
        tSessionTab.Control = View;
      }                                
    }  
    private void FilterItemOnLeavedEventHandler(object sender, EventArgs e)
    {
      if (View != null)
      {
        // Hides the view before the central area drops its controls.
        View.OnHide();
      }
      NiDesignBereich tMitte = NcEnvironment.Design.Mitte;
      tMitte.ClearAllControls();
    }
    [NcErrorTrace]
    private void RegistriereFilterMenueEintraege()
    {
      // Filtermenü
      string textVorgang = "Vorgaenge";
      string textVorgangArt = VorgangsArt.ToString();
      // The third-level lookup key concatenates the export interface item's string form with the
      // filter name, while the displayed text is the item's Name.
      string textNameInterfaceItem = string.Concat(mExportInterfaceItem, mFilterName);
      
      NiItem tMenuCreater = new NcItem();
      NiMenue tHauptMenue = NcEnvironment.HauptMenue;
      // Menue auf der obersten Ebene (z.B.: Vorgaenge)                
      NiItem tBaumItemVorgang = tHauptMenue.GetItem(textVorgang) as NiItem;
      // Each level is looked up before being created, so controllers of the same operation kind
      // share the top and second level nodes.
      if (tBaumItemVorgang == null)
      {  
        tBaumItemVorgang = tMenuCreater.New(textVorgang, textVorgang);
        tBaumItemVorgang.Icon = Bilder.Vorgang24x24;
        tHauptMenue.AddItem(tBaumItemVorgang);
      }
      // Menue auf der zweiten Ebene (z.B.: Export oder Import)                
      NiItem tBaumItemVorgangsArt = tBaumItemVorgang.FindSubItemByName(textVorgangArt) as NiItem;
      if (tBaumItemVorgangsArt == null)
      {
        tBaumItemVorgangsArt = tMenuCreater.New(textVorgangArt, textVorgangArt);
        tBaumItemVorgang.SubItems.Add(tBaumItemVorgangsArt);
      }
      // Menue-Eintrag auf der dritten Ebene (z.B.: Belbemex2Csv oder Csv2Belbemex)                
      NiItem tBaumItemName = tBaumItemVorgangsArt.FindSubItemByName(textNameInterfaceItem) as NiItem;
      if (tBaumItemName == null)
      {
        tBaumItemName = tMenuCreater.New(textNameInterfaceItem, mExportInterfaceItem.Name);
        tBaumItemName.Icon = mExportInterfaceItem.Icon16x16;
        tBaumItemVorgangsArt.SubItems.Add(tBaumItemName);
      }
      // Events registrieren 
      tBaumItemName.Click += FilterItemOnClickEventHandler;
      tBaumItemName.ItemLeaved += FilterItemOnLeavedEventHandler;
      // Aktuelisierung
      tHauptMenue.Invalidate();
    }
    private void DeRegistriereFilterMenueEintraege()
    {
      // Filtermenü
      string textVorgang = "Vorgaenge";
      string textVorgangArt = VorgangsArt.ToString();
      // Rebuilds exactly the keys used at registration, so it finds the same node as long as
      // VorgangsArt, mExportInterfaceItem and mFilterName are unchanged.
      string textNameInterfaceItem = string.Concat(mExportInterfaceItem, mFilterName);

      NiMenue tHauptMenue = NcEnvironment.HauptMenue;
      // Menue auf der obersten Ebene (z.B.: Vorgaenge)                
      NiItem tBaumItemVorgang = tHauptMenue.GetItem(textVorgang) as NiItem;
      // Stops silently at the first missing level; when all levels exist it only detaches handlers
      // and leaves the nodes in the menu.
      if (tBaumItemVorgang == null)
      {
        return;
      }
      // Menue auf der zweiten Ebene (z.B.: Export oder Import)                
      NiItem tBaumItemVorgangsArt = tBaumItemVorgang.FindSubItemByName(textVorgangArt) as NiItem;
      if (tBaumItemVorgangsArt == null)
      {
        return;
      }
      // Menue-Eintrag auf der dritten Ebene (z.B.: Belbemex2Csv oder Csv2Belbemex)                
      NiItem tBaumItemName = tBaumItemVorgangsArt.FindSubItemByName(textNameInterfaceItem) as NiItem;
      if (tBaumItemName == null)
      {
        return;
      }
      // Events deregistrieren 
      tBaumItemName.Click -= FilterItemOnClickEventHandler;
      tBaumItemName.ItemLeaved -= FilterItemOnLeavedEventHandler;      
    }
    private void AnViewDeregistrieren()
    {
      try
      {
        // Called from the View setter while mView still holds the old view, and from Dispose
        // before mView is cleared.
        if (View != null)
        {
          mView.VorgangAbbrechenEvent -= VorgangAbbrechen;
        }
      }
      catch
      {
        throw;
      }
    }
    private void AnViewRegistrieren()
    {
      try
      {
        mView.VorgangAbbrechenEvent += VorgangAbbrechen; ;
      }
      catch
      {
        throw;
      }
    }
    [NcErrorTrace]
    private void VorgangAbbrechen()
    {
      // Runs when the view raises its cancel event; it acts only on a living thread and then ends
      // the view's status display, and otherwise does nothing.
      if (mVorgang != null && mVorgang.IsAlive)
      {
        mVorgang.Abort();
        mView.StatusAnzeigeBeenden();
      }
    }
    #region öffentliche Methoden
    /// <summary>
    /// Die Methode kann aus jedem Thread aufgerufen werden.
    /// Die Methode wird unmittelbar vor dem Kopieren durch den Benutzer 
    /// bzw. durch den Anwender-Filter in Kraft gesetztem Dll-Import aufgerufen.
    /// </summary>
    [NcErrorTrace]
    internal void ImportFilterSetzen(NiImportFilterItem pImportFilter)
    {
      // Stored before Initialisierung runs so the subclass override can read ImportFilterItem.
      mImportFilterItem = pImportFilter;
      Initialisierung();
    }
    [NcErrorTrace]
    public void StatusGeaendert(string pStatusText)
    {
      // With no view set, the status text is dropped without error.
      if (View != null)
      {
        View.StatusTextAnzeigen(pStatusText);
      }
    }
    [NcErrorTrace]
    public void StatusGeaendert(string pStatusText, string pStatusTitel)
    {
      if (View != null)
      {
        View.StatusTextAnzeigen(pStatusText, pStatusTitel);
      }
    }
    /// <summary>
    /// Die Methode kann aus jedem Thread aufgerufen werden. Sie dient zur Abfrage eines Wertes auf dem Anwenderdesktop.
    /// </summary>  
    [NcErrorTrace]
    public DialogResult AbfrageAusfuehren(string pText, string pTitel, MessageBoxButtons pButtons,
      MessageBoxIcon pIcon, MessageBoxDefaultButton pStandardButton)
    {
      DialogResult rResult;
      // Interactive mode relies on View being set. In automated mode no dialog may appear, so this
      // throws NexException and callers in automated flows must catch it or avoid querying.
      if (!Automatisiert)
      {
        rResult = View.AbfrageAusfuehren(pText, pTitel, pButtons, pIcon, pStandardButton);
      }
      else
      {
        throw new GalmeVio.Framework.General.Exceptions.NexException("Die Automatisierung ist gestartet, daher kann keine Benutzerabfrage ausgeführt werden!");
      }
      return rResult;
    }
    /// <summary>
    /// Muss von Klassen überschrieben werden die automatisiert ablaufen können.
    /// </summary>
    public virtual void AutomatisieungStarten()
    {
    }
    /// <summary>
    /// Muss von Klassen überschrieben werden die automatisiert ablaufen können.
    /// </summary>
    public virtual void AutomatisieungBeenden()
    {
      // Aborts the worker and waits at most 100 ms for it to end, so the method can return while
      // the thread is still finishing.
      if (Vorgang != null)
      {
        Vorgang.Abort();
        Vorgang.Join(100);
      }
    }
    #endregion

    #region Dispose
    public void Dispose()
    {
      try
      {
        // Managed cleanup runs first; the finalizer is then suppressed because nothing is left for
        // it to do.
        Dispose(true);
        System.GC.SuppressFinalize(this);
      }
      catch (Exception ex)
      {
        throw;
      }
    }
    protected virtual void Dispose(bool pDisposing)
    {
      try
      {
        // Handlers are detached first while the fields they read are still set, because
        // DeRegistriereFilterMenueEintraege needs mExportInterfaceItem and mFilterName to rebuild
        // its keys. Clearing fields before that would leave the menu node's handlers attached.
        if (pDisposing)
        {
          // Managed Memory behandeln
          // Referenzen löschen
          AnViewDeregistrieren();          
          DeRegistriereFilterMenueEintraege();
          // alle Felder initialisieren
          mFilterName = string.Empty;
          mView = null;
          mModel = null;
          mExportInterfaceItem = null;
          mZielFilterTyp = null;
          mImportFilterItem = null;
          mImportInterfaceItem = null;
          mItemBezogeneEinstellungen = null;        
          mVorgang = null;
        }
      }
      catch (Exception ex)
      {
        throw;
      }
    }
    #endregion

    #endregion
  }
}
