/*
 * Lets the user set up a transfer in three steps: a process kind (NeVorgangsArten), a source
 * interface item that exports that kind, and a target interface whose items can import what the
 * source exports. The steps cascade through SelectedIndexChanged. Filling a combo and selecting
 * index 0 raises its handler, which fills the next combo. Picking a kind therefore refills the
 * source interface, group and item combos, and the chosen source item then refills the target
 * side. All lists are built from NcEnvironment.Filter, NcEnvironment.InterfaceItems and
 * NcEnvironment.Interface, wrapped in NcVorgangContainer and sorted; EinstellungenSpeichern reads
 * the final selections and asks the matching filter item group to create an export filter item.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.General;
using GalmeVio.Framework.Filter.Export;
using GalmeVio.Framework.General.Helper;
using GalmeVio.Interface;
using GalmeVio.Filter;
using GalmeVio.Framework.Properties;

namespace GalmeVio.Framework.Filter.Vorgaenge
{
  public class NcVorgangKonfigurationEinstellung : SoldeLixItemEinstellung
  {
    #region Konstruktoren

    public NcVorgangKonfigurationEinstellung()
    {
      try
      {
        // InitializeComponent must run first, because the handlers below are attached to the
        // controls it creates.
        this.InitializeComponent();
        // These five SelectedIndexChanged handlers drive the cascade. The handlers for the two
        // item combos are attached inside InitializeComponent instead.
        this.cbxVorgangsart.SelectedIndexChanged += new EventHandler(cbxVorgangsart_SelectedIndexChanged);
        this.cbxQuellInterface.SelectedIndexChanged += new EventHandler(cbxQuellInterface_SelectedIndexChanged);
        this.cbxQuellInterfaceItemGroups.SelectedIndexChanged += new EventHandler(cbxQuellInterfaceItemGroups_SelectedIndexChanged);
        this.cbxZielInterface.SelectedIndexChanged += new EventHandler(cbxZielInterface_SelectedIndexChanged);
        this.cbxZielInterfaceItemGroups.SelectedIndexChanged += new EventHandler(cbxZielInterfaceItemGroups_SelectedIndexChanged);
        // WinForms raises SelectionChangeCommitted only for a selection the user makes, not when
        // code sets SelectedIndex. The cascade's own programmatic selections therefore never reach
        // TextChangedEventHandler.
        this.cbxVorgangsart.SelectionChangeCommitted += this.TextChangedEventHandler;
        this.cbxQuellInterface.SelectionChangeCommitted += this.TextChangedEventHandler;
        this.cbxQuellInterfaceItemGroups.SelectionChangeCommitted += this.TextChangedEventHandler;
        this.cbxQuellInterfaceItems.SelectionChangeCommitted += this.TextChangedEventHandler;
        this.cbxZielInterface.SelectionChangeCommitted += this.TextChangedEventHandler;
        this.cbxZielInterfaceItemGroups.SelectionChangeCommitted += this.TextChangedEventHandler;
        this.cbxZielInterfaceItems.SelectionChangeCommitted += this.TextChangedEventHandler;
      }
      catch (Exception ex)
      {
        // Each method in this class uses this pattern: write the message to both ErrorLog and Log,
        // then rethrow with a bare throw so the original stack trace is kept.
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    #endregion

    #region Ereignisbehandlungsprozeduren

    private void cbxVorgangsart_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // The source side must be refilled first, because ZielInterfaceBestimmen reads the
        // selected source item and the source cascade replaces it.
        this.QuellInterfaceBestimmen();
        this.ZielInterfaceBestimmen();

        // The container's Value is cast back to the enum it was built from in
        // VorgangsArtenBestimmen.
        NeVorgangsArten tmpVorgangsArt = (NeVorgangsArten)((NcVorgangContainer)this.cbxVorgangsart.SelectedItem).Value;

        //Icon bestimmen
        Image tmpIcon = NcIconHelper.GetIcon(typeof(NeVorgangsArten), tmpVorgangsArt, NeIconGroessen.Groesse72x72);
        this.pbVorgangsart.Image = tmpIcon;
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    private void cbxQuellInterface_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // Refills the source group combo; selecting its first entry there continues the cascade to
        // the source items.
        this.InterfaceItemGroupsBestimmen(this.cbxQuellInterface, this.cbxQuellInterfaceItemGroups);
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    private void cbxQuellInterfaceItemGroups_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // Refills the source item combo. Its first entry is selected inside, which raises
        // cbxQuellInterfaceItems_SelectedIndexChanged.
        this.InterfaceItemsBestimmen(this.cbxQuellInterfaceItemGroups, this.cbxQuellInterfaceItems);
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    private void cbxZielInterface_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // Same step as on the source side, for the target interface; it continues down to the
        // target groups and items.
        this.InterfaceItemGroupsBestimmen(this.cbxZielInterface, this.cbxZielInterfaceItemGroups);
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    private void cbxZielInterfaceItemGroups_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        this.InterfaceItemsBestimmen(this.cbxZielInterfaceItemGroups, this.cbxZielInterfaceItems);
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    private void cbxQuellInterfaceItems_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // The target list depends on the export filter of the source item, so every change of
        // source item also rebuilds the target interfaces.
        this.IconBestimmen(this.pbQuelle, this.cbxQuellInterfaceItems);
        this.ZielInterfaceBestimmen();
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    private void cbxZielInterfaceItems_SelectedIndexChanged(object sender, EventArgs e)
    {
      try
      {
        // Only the picture changes here; nothing else reads the target item until
        // EinstellungenSpeichern.
        this.IconBestimmen(this.pbZiel, this.cbxZielInterfaceItems);
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    #endregion

    #region Allgemeine Methoden

    protected override void EventsRegistrieren()
    {
      try
      {
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    protected override void EventsDeRegistrieren()
    {
      try
      {
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    public override void StatusErmitteln()
    {
      try
      {
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    protected override void EinstellungenLaden()
    {
      try
      {
        // Filling the kinds and selecting the first one starts the whole cascade, so this one call
        // populates both sides as far as entries exist.
        this.VorgangsArtenBestimmen();
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    public override void EinstellungenSpeichern()
    {
      try
      {
        // Nothing is saved unless both a source and a target item are selected. An empty combo or
        // a container with a null Value ends the method without saving and without an error.
        if (this.cbxQuellInterfaceItems.SelectedItem == null || this.cbxZielInterfaceItems.SelectedItem == null)
          return;

        NiInterfaceItem tmpInterfaceItemQuell = (NiInterfaceItem)((NcVorgangContainer)this.cbxQuellInterfaceItems.SelectedItem).Value;
        if (tmpInterfaceItemQuell == null)
          return;

        NiInterfaceItem tmpInterfaceItemZiel = (NiInterfaceItem)((NcVorgangContainer)this.cbxZielInterfaceItems.SelectedItem).Value;
        if (tmpInterfaceItemZiel == null)
          return;

        //Vorgangsart heraussuchen
        NeVorgangsArten tmpVorgangsArt = (NeVorgangsArten)((NcVorgangContainer)this.cbxVorgangsart.SelectedItem).Value;

        //ExportInterFaceItem suchen
        bool tmpFound = false;
        // Only the first filter item group whose ExportInterfaceItem is the same object as the
        // source item receives the new export filter item; tmpFound lets the outer loop stop too.
        // If no group matches, nothing is created.
        foreach (NiFilter tmpFilter in NcEnvironment.Filter)
        {
          foreach (NiFilterItemGroup tmpFilterItemGroup in tmpFilter.FilterItemGroups)
            if (tmpFilterItemGroup.ExportInterfaceItem == tmpInterfaceItemQuell)
            {
              tmpFilterItemGroup.ExportFilterItemErstellen(tmpInterfaceItemZiel, tmpVorgangsArt);
              tmpFound = true;
              break;
            }

          if (tmpFound)
            break;
        }
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    #endregion

    #region Private Methoden

    /// <summary>
    /// Bestimmt die verfügbaren Vorgangsarten aus dem Environment
    /// </summary>
    private void VorgangsArtenBestimmen()
    {
      try
      {
        // The list is rebuilt from scratch on each call, so the old entries are removed first.
        this.cbxVorgangsart.Items.Clear();

        // Collects every export filter from all filters and groups, and skips a filter that is
        // already in the list.
        List<NiExportFilter> tmpExportFilter = new List<NiExportFilter>();
        foreach (NiFilter tmpFilter in NcEnvironment.Filter)
          foreach (NiFilterItemGroup tmpFilterItemGroup in tmpFilter.FilterItemGroups)
            foreach (NiExportFilter tmpExFilter in tmpFilterItemGroup.VerfuegbareExportFilter.Values)
              if (!tmpExportFilter.Contains(tmpExFilter))
                tmpExportFilter.Add(tmpExFilter);

        List<NeVorgangsArten> tmpVorgangsArten = new List<NeVorgangsArten>();
        //Alle verfuegbaren Interface im Environment durchgehen
        List<NcVorgangContainer> tmpVorgangContainer = new List<NcVorgangContainer>();
        // A kind is offered only if some interface item has an import filter keyed by the export
        // filter's ZielFilterTyp. Example: export filters of kind A (target type T1) and kind B
        // (target type T2), with items that import only T1, yield just A.
        foreach (NiInterfaceItem tmpInterfaceItem in NcEnvironment.InterfaceItems)
        {
          //Alle verfuegbaren ImportFilter
          foreach (NiExportFilter tmpExFilter in tmpExportFilter)
            if (tmpInterfaceItem.VerfuegbareImportFilter.ContainsKey(tmpExFilter.ZielFilterTyp))
              if(!tmpVorgangsArten.Contains(tmpExFilter.VorgangsArt))
                tmpVorgangsArten.Add(tmpExFilter.VorgangsArt);
        }

        foreach (NeVorgangsArten tmpVorgangsArt in tmpVorgangsArten)
          tmpVorgangContainer.Add(new NcVorgangContainer(tmpVorgangsArt));

        //Sortieren
        tmpVorgangContainer.Sort();

        //Dem Control zuweisen
        this.cbxVorgangsart.Items.AddRange(tmpVorgangContainer.ToArray());

        // Selecting index 0 raises SelectedIndexChanged and so fills the source side. With no
        // kinds, the combo stays empty and the cascade does not start.
        if (this.cbxVorgangsart.Items.Count > 0)
          this.cbxVorgangsart.SelectedIndex = 0;
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    private void IconBestimmen(NcPictureBox pPictureBox, NcComboBox pComboBox )
    {
      try
      {
        // A null Value returns early and leaves the previous image in place.
        NiInterfaceItem tmpInterfaceItem = (NiInterfaceItem)((NcVorgangContainer)pComboBox.SelectedItem).Value;
        if (tmpInterfaceItem == null)
          return;

        pPictureBox.Image = tmpInterfaceItem.Icon72x72;
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    /// <summary>
    /// Bestimmt die verfügbaren Quell-Interface
    /// </summary>
    private void QuellInterfaceBestimmen()
    {
      try
      {
        // The combo is cleared before the null check, so with no kind selected it ends up empty.
        this.cbxQuellInterface.Items.Clear();

        NcVorgangContainer tmpVorgang = (NcVorgangContainer)this.cbxVorgangsart.SelectedItem;
        if (tmpVorgang == null)
          return;

        List<NiInterface> tmpQuellInterface = new List<NiInterface>();
        //Environment durchgehen
        foreach (NiFilter tmpFilter in NcEnvironment.Filter)
          foreach (NiFilterItemGroup tmpFilterItemGroup in tmpFilter.FilterItemGroups)
          {
            //Exportfilter heraussuchen für den angegeben Vorgang
            var tmpExFilters = tmpFilterItemGroup.VerfuegbareExportFilter.Values;
            // A filter item group qualifies when at least one of its export filters belongs to the
            // selected kind. Its interface is then reached through
            // ExportInterfaceItem.InterfaceItemGroup.Interface and added once.
            List<NiExportFilter> tmpExportFilterListe = tmpExFilters.Where(tmpExportFilter => tmpExportFilter.VorgangsArt == (NeVorgangsArten)tmpVorgang.Value).ToList();
            if(tmpExportFilterListe.Count > 0 && !tmpQuellInterface.Contains(tmpFilterItemGroup.ExportInterfaceItem.InterfaceItemGroup.Interface))
              tmpQuellInterface.Add(tmpFilterItemGroup.ExportInterfaceItem.InterfaceItemGroup.Interface);
          }


        // This second pass drops interfaces whose groups hold no items, so every offered source
        // interface has at least one item to choose.
        List<NiInterface> tmpInterfaceVorhanden = new List<NiInterface>();
        foreach (NiInterface tmpInterface in tmpQuellInterface)
          //Prüfen ob Interface ItemGroups vorhanden sind
          foreach (NiInterfaceItemGroup tmpInterfaceItemGroup in tmpInterface.InterfaceItemGroups)
            if (tmpInterfaceItemGroup.InterfaceItems.Count > 0 && !tmpInterfaceVorhanden.Contains(tmpInterface))
              tmpInterfaceVorhanden.Add(tmpInterface);

        //Neue Liste erstellen und sortieren
        List<NcVorgangContainer> tmpInterfaceContainer = new List<NcVorgangContainer>();
        foreach (NiInterface tmpInterface in tmpInterfaceVorhanden)
          tmpInterfaceContainer.Add(new NcVorgangContainer(tmpInterface));
        tmpInterfaceContainer.Sort();

        this.cbxQuellInterface.Items.AddRange(tmpInterfaceContainer.ToArray());

        // Selecting the first interface raises cbxQuellInterface_SelectedIndexChanged and fills
        // the group combo.
        if (this.cbxQuellInterface.Items.Count > 0)
          this.cbxQuellInterface.SelectedIndex = 0;
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    /// <summary>
    /// Bestimmt die InterfaceItemGroups aus dem Interface anhand der ImportFilter
    /// </summary>
    /// <param name="pCbxInterface">Die Combobox mit dem gewählten Interface</param>
    /// <param name="pCbxInterfaceItemGroups">Die Combobox für die InterfaceItemGroups</param>
    private void InterfaceItemGroupsBestimmen(NcComboBox pCbxInterface, NcComboBox pCbxInterfaceItemGroups)
    {
      try
      {
        pCbxInterfaceItemGroups.Items.Clear();

        //Interface bestimmen
        NiInterface tmpInterface = (NiInterface)((NcVorgangContainer)pCbxInterface.SelectedItem).Value;
        if (tmpInterface == null)
          return;

        // Only groups that contain items are listed, so the item combo filled next always gets at
        // least one entry.
        List<NcVorgangContainer> tmpInterfaceItemGroups = new List<NcVorgangContainer>();
        //InterfaceItemGroups durchgehen die auch tatsächlich InterfaceItems enthalten
        foreach (NiInterfaceItemGroup tmpItemGroup in tmpInterface.InterfaceItemGroups)
          if (tmpItemGroup.InterfaceItems.Count > 0)
            tmpInterfaceItemGroups.Add(new NcVorgangContainer(tmpItemGroup));

        //Sortieren
        tmpInterfaceItemGroups.Sort();

        //Der Combobox hinzufügen
        pCbxInterfaceItemGroups.Items.AddRange(tmpInterfaceItemGroups.ToArray());

        //Eventuell ausblenden
        if (tmpInterfaceItemGroups.Count == 1 && tmpInterfaceItemGroups[0].Value == tmpInterface)
          pCbxInterfaceItemGroups.Visible = false;
        else
          pCbxInterfaceItemGroups.Visible = true;

        // Visibility is set before index 0 is selected. The group combo is hidden when the only
        // group compares equal to the interface itself; the flow panel then moves the item combo
        // up.
        if (pCbxInterfaceItemGroups.Items.Count > 0)
          pCbxInterfaceItemGroups.SelectedIndex = 0;
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    /// <summary>
    /// Bestimmt die verfügbaren InterfaceItems
    /// </summary>
    /// <param name="pCbxInterfaceItemGroups">Die Combobox mit der gewählten InterfaceItemGroup</param>
    /// <param name="pCbxInterfaceItems">Die Combobox für die InterfaceItems</param>
    private void InterfaceItemsBestimmen(NcComboBox pCbxInterfaceItemGroups, NcComboBox pCbxInterfaceItems)
    {
      try
      {
        pCbxInterfaceItems.Items.Clear();

        //InterfaceItemGroup bestimmen
        NiInterfaceItemGroup tmpInterfaceItemGroup = (NiInterfaceItemGroup)((NcVorgangContainer)pCbxInterfaceItemGroups.SelectedItem).Value;
        if (tmpInterfaceItemGroup == null)
          return;

        List<NcVorgangContainer> tmpInterfaceItems = new List<NcVorgangContainer>();
        // Every item of the group is listed; unlike the interface and group levels, nothing is
        // filtered here.
        foreach (NiInterfaceItem tmpItem in tmpInterfaceItemGroup.InterfaceItems)
          tmpInterfaceItems.Add(new NcVorgangContainer(tmpItem));

        //Sortieren
        tmpInterfaceItems.Sort();

        pCbxInterfaceItems.Items.AddRange(tmpInterfaceItems.ToArray());

        // Index 0 is selected before the visibility check, so the item handler (the icon, and on
        // the source side the target refill) has already run. The combo is hidden when its single
        // item's Name equals the group's InterfaceItemGroupBezeichnung.
        if (pCbxInterfaceItems.Items.Count > 0)
          pCbxInterfaceItems.SelectedIndex = 0;

        //Ggf. Ausblenden
        if (tmpInterfaceItems.Count == 1 && ((NiInterfaceItem)tmpInterfaceItems[0].Value).Name == tmpInterfaceItemGroup.InterfaceItemGroupBezeichnung)
          pCbxInterfaceItems.Visible = false;
        else
          pCbxInterfaceItems.Visible = true;
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    /// <summary>
    /// Bestimmt die verfügbaren Ziel-Interface
    /// </summary>
    private void ZielInterfaceBestimmen()
    {
      try
      {
        // The combo is cleared before the early returns, so a missing kind or source item leaves
        // the target list empty.
        this.cbxZielInterface.Items.Clear();

        NcVorgangContainer tmpVorgangsart = (NcVorgangContainer)this.cbxVorgangsart.SelectedItem;
        if (tmpVorgangsart == null)
          return;

        if (this.cbxQuellInterfaceItems.SelectedItem == null)
          return;

        NiInterfaceItem tmpQuellInterfaceItem = (NiInterfaceItem)((NcVorgangContainer)this.cbxQuellInterfaceItems.SelectedItem).Value;
        if (tmpQuellInterfaceItem == null)
          return;

        //ImportFilter-Typ für Quelle suchen
        Type tmpImportFilterTyp = null;
        // Takes the ZielFilterTyp of the first export filter of the kind selected, found in a
        // filter item group whose ExportInterfaceItem is the source item. The three break checks
        // leave all loops at the first hit.
        foreach (NiFilter tmpFilter in NcEnvironment.Filter)
        {
          foreach (NiFilterItemGroup tmpFilterItemGroup in tmpFilter.FilterItemGroups)
            if (tmpFilterItemGroup.ExportInterfaceItem == tmpQuellInterfaceItem)
            {
              foreach (NiExportFilter tmpExFilter in tmpFilterItemGroup.VerfuegbareExportFilter.Values)
              {
                if (tmpExFilter.VorgangsArt == (NeVorgangsArten)tmpVorgangsart.Value)
                {
                  tmpImportFilterTyp = tmpExFilter.ZielFilterTyp;
                  break;
                }
              }

              if (tmpImportFilterTyp != null)
                break;
            }

          if (tmpImportFilterTyp != null)
            break;
        }

        //Interface suchen
        List<NiInterface> tmpZielInterface = new List<NiInterface>();
        {
          //alle verfuegbaren im der Environment durchgehen
          foreach (NiInterface tmpInterface in NcEnvironment.Interface)
            foreach (NiInterfaceItemGroup tmpInterfaceItemGroup in tmpInterface.InterfaceItemGroups)
              foreach (NiInterfaceItem tmpItem in tmpInterfaceItemGroup.InterfaceItems)
              {
                //prüfen ob passender Importfilter vorhanden ist
                var tmpValues = tmpItem.VerfuegbareImportFilter;
                // Each key equal to the found type is mapped to the enclosing interface, so
                // tmpList holds that interface once or not at all. The Contains check keeps an
                // interface from being added again through its other items.
                var tmpList = tmpValues.Where(tmpFilter => tmpFilter.Key == tmpImportFilterTyp).Select(tmpFilter => tmpInterface).Distinct().ToList();
                foreach (NiInterface tmpList2 in tmpList)
                  if (!tmpZielInterface.Contains(tmpInterface))
                    tmpZielInterface.Add(tmpInterface);
              }

          //Neue Liste erstellen und sortieren
          List<NcVorgangContainer> tmpInterfaceContainer = new List<NcVorgangContainer>();
          foreach (NiInterface tmpInterface in tmpZielInterface)
            tmpInterfaceContainer.Add(new NcVorgangContainer(tmpInterface));
          tmpInterfaceContainer.Sort();

          this.cbxZielInterface.Items.AddRange(tmpInterfaceContainer.ToArray());

          // Selecting the first target interface cascades to its groups, items and icon.
          if (this.cbxZielInterface.Items.Count > 0)
            this.cbxZielInterface.SelectedIndex = 0;
        }
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    #endregion

    #region Dispose

    protected override void Dispose(bool disposing)
    {
      try
      {
        // The components container owns the controls created with it in InitializeComponent, so
        // disposing it disposes them before the base class runs its own Dispose.
        if (disposing && (this.components != null))
        {
          this.components.Dispose();
        }
        base.Dispose(disposing);
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    #endregion

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button btnSpeichern;
    private NcGroupBox gbxVorgangsart;
    /// <summary>
    /// Holds one NcVorgangContainer per process kind; its selection is the root of the cascade.
    /// </summary>
    private NcComboBox cbxVorgangsart;
    private NcPictureBox pbVorgangsart;
    private NcLabel lbSchrittVorgangsTyp;
    private NcLabel lbSchrittQuelle;
    private NcGroupBox gbxQuelle;
    /// <summary>
    /// The last source level. Its SelectedIndexChanged handler, wired in InitializeComponent,
    /// updates pbQuelle and rebuilds the target list.
    /// </summary>
    private NcComboBox cbxQuellInterfaceItems;
    private NcComboBox cbxQuellInterfaceItemGroups;
    private NcPictureBox pbQuelle;
    private NcGroupBox gbxZiel;
    private NcComboBox cbxZielInterfaceItems;
    private NcComboBox cbxZielInterfaceItemGroups;
    private NcPictureBox pbZiel;
    /// <summary>
    /// Arrow image placed between the source and target group boxes.
    /// </summary>
    private NcPictureBox pbPfeil;
    private NcLabel lbSchrittZiel;
    private NcTextBox txtBeschreibungVorgangsart;
    private NcTextBox txtBeschreibungQuelle;
    private NcTextBox txtBeschreibungZiel;
    private NcComboBox cbxZielInterface;
    private NcComboBox cbxQuellInterface;
    private NcFlowLayoutPanel ncFlowLayoutPanel2;
    /// <summary>
    /// Stacks the three source combos top-down and sizes itself to them; a hidden combo takes no
    /// space, so the others close up.
    /// </summary>
    private NcFlowLayoutPanel ncFlowLayoutPanel1;

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      try
      {
        this.components = new System.ComponentModel.Container();
        this.btnSpeichern = new System.Windows.Forms.Button();
        this.gbxVorgangsart = new GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox(this.components);
        this.cbxVorgangsart = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
        this.pbVorgangsart = new GalmeVio.Framework.GUI.Steuerelemente.NcPictureBox(this.components);
        this.lbSchrittVorgangsTyp = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
        this.lbSchrittQuelle = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
        this.gbxQuelle = new GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox(this.components);
        this.ncFlowLayoutPanel1 = new GalmeVio.Framework.GUI.Steuerelemente.NcFlowLayoutPanel(this.components);
        this.cbxQuellInterface = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
        this.cbxQuellInterfaceItemGroups = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
        this.cbxQuellInterfaceItems = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
        this.pbQuelle = new GalmeVio.Framework.GUI.Steuerelemente.NcPictureBox(this.components);
        this.gbxZiel = new GalmeVio.Framework.GUI.Steuerelemente.NcGroupBox(this.components);
        this.ncFlowLayoutPanel2 = new GalmeVio.Framework.GUI.Steuerelemente.NcFlowLayoutPanel(this.components);
        this.cbxZielInterface = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
        this.cbxZielInterfaceItemGroups = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
        this.cbxZielInterfaceItems = new GalmeVio.Framework.GUI.Steuerelemente.NcComboBox();
        this.pbZiel = new GalmeVio.Framework.GUI.Steuerelemente.NcPictureBox(this.components);
        this.pbPfeil = new GalmeVio.Framework.GUI.Steuerelemente.NcPictureBox(this.components);
        this.lbSchrittZiel = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
        this.txtBeschreibungVorgangsart = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
        this.txtBeschreibungQuelle = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);
        this.txtBeschreibungZiel = new GalmeVio.Framework.GUI.Steuerelemente.NcTextBox(this.components);


        this.pnlEinstellungen.SuspendLayout();
        this.gbxVorgangsart.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbVorgangsart)).BeginInit();
        this.gbxQuelle.SuspendLayout();
        this.ncFlowLayoutPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbQuelle)).BeginInit();
        this.gbxZiel.SuspendLayout();
        this.ncFlowLayoutPanel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbZiel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbPfeil)).BeginInit();

        this.SuspendLayout();
        //             
        //pnlEinstellungen
        //
        this.pnlEinstellungen.Controls.Add(this.txtBeschreibungZiel);
        this.pnlEinstellungen.Controls.Add(this.txtBeschreibungQuelle);
        this.pnlEinstellungen.Controls.Add(this.txtBeschreibungVorgangsart);
        this.pnlEinstellungen.Controls.Add(this.lbSchrittZiel);
        this.pnlEinstellungen.Controls.Add(this.gbxZiel);
        this.pnlEinstellungen.Controls.Add(this.gbxQuelle); 
        this.pnlEinstellungen.Controls.Add(this.lbSchrittQuelle);
        this.pnlEinstellungen.Controls.Add(this.lbSchrittVorgangsTyp);
        this.pnlEinstellungen.Controls.Add(this.pbPfeil);
        this.pnlEinstellungen.Controls.Add(this.gbxVorgangsart);
        this.pnlEinstellungen.Size = new System.Drawing.Size(778, 328);
        
        // 
        // btnSpeichern
        // 
        this.btnSpeichern.Location = new System.Drawing.Point(0, 0);
        this.btnSpeichern.Name = "btnSpeichern";
        this.btnSpeichern.Size = new System.Drawing.Size(75, 23);
        this.btnSpeichern.TabIndex = 0;

        // 
        // gbxVorgangsart
        // 
        this.gbxVorgangsart.Controls.Add(this.cbxVorgangsart);
        this.gbxVorgangsart.Controls.Add(this.pbVorgangsart); 
        this.gbxVorgangsart.Location = new System.Drawing.Point(20, 43);
        this.gbxVorgangsart.Name = "gbxVorgangsart";
        this.gbxVorgangsart.Size = new System.Drawing.Size(200, 192);
        this.gbxVorgangsart.TabIndex = 10;
        this.gbxVorgangsart.TabStop = false;
        this.gbxVorgangsart.Text = "Übertragen von";
        // 
        // cbxVorgangsart
        // 
        this.cbxVorgangsart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbxVorgangsart.EnumTyp = null;
        this.cbxVorgangsart.FormattingEnabled = true;
        this.cbxVorgangsart.Location = new System.Drawing.Point(11, 19);
        this.cbxVorgangsart.Name = "cbxVorgangsart";
        this.cbxVorgangsart.Size = new System.Drawing.Size(183, 21);
        this.cbxVorgangsart.TabIndex = 0;
        //
        // pbVorgangsart
        //
        this.pbVorgangsart.Location = new System.Drawing.Point(63, 107);
        this.pbVorgangsart.Name = "pbVorgangsart";
        this.pbVorgangsart.Size = new System.Drawing.Size(72, 72);
        this.pbVorgangsart.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pbVorgangsart.TabIndex = 13;
        this.pbVorgangsart.TabStop = false;
        // 
        // lbSchrittVorgangsTyp
        // 
        this.lbSchrittVorgangsTyp.AutoSize = true;
        this.lbSchrittVorgangsTyp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbSchrittVorgangsTyp.Location = new System.Drawing.Point(28, 14);
        this.lbSchrittVorgangsTyp.Name = "lbSchrittVorgangsTyp";
        this.lbSchrittVorgangsTyp.Size = new System.Drawing.Size(190, 13);
        this.lbSchrittVorgangsTyp.TabIndex = 14;
        this.lbSchrittVorgangsTyp.Text = "1. Schritt: Wahl der Vorgangsart";
        // 
        // lbSchrittQuelle
        // 
        this.lbSchrittQuelle.AutoSize = true;
        this.lbSchrittQuelle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbSchrittQuelle.Location = new System.Drawing.Point(288, 14);
        this.lbSchrittQuelle.Name = "lbSchrittQuelle";
        this.lbSchrittQuelle.Size = new System.Drawing.Size(158, 13);
        this.lbSchrittQuelle.TabIndex = 15;
        this.lbSchrittQuelle.Text = "2. Schritt: Wahl der Quelle";
        // 
        // gbxQuelle
        // 
        this.gbxQuelle.Controls.Add(this.ncFlowLayoutPanel1);
        this.gbxQuelle.Controls.Add(this.pbQuelle); 
        this.gbxQuelle.Location = new System.Drawing.Point(280, 43);
        this.gbxQuelle.Name = "gbxQuelle";
        this.gbxQuelle.Size = new System.Drawing.Size(200, 192);
        this.gbxQuelle.TabIndex = 14;
        this.gbxQuelle.TabStop = false;
        this.gbxQuelle.Text = "von...";
        // 
        // ncFlowLayoutPanel1
        // 
        this.ncFlowLayoutPanel1.AutoSize = true;
        this.ncFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.ncFlowLayoutPanel1.Controls.Add(this.cbxQuellInterface);
        this.ncFlowLayoutPanel1.Controls.Add(this.cbxQuellInterfaceItemGroups);
        this.ncFlowLayoutPanel1.Controls.Add(this.cbxQuellInterfaceItems);
        this.ncFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
        this.ncFlowLayoutPanel1.Location = new System.Drawing.Point(11, 18);
        this.ncFlowLayoutPanel1.Name = "ncFlowLayoutPanel1";
        this.ncFlowLayoutPanel1.Size = new System.Drawing.Size(180, 81);
        this.ncFlowLayoutPanel1.TabIndex = 21;
        // 
        // cbxQuellInterface
        // 
        this.cbxQuellInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbxQuellInterface.EnumTyp = null;
        this.cbxQuellInterface.FormattingEnabled = true;
        this.cbxQuellInterface.Location = new System.Drawing.Point(3, 3);
        this.cbxQuellInterface.Name = "cbxQuellInterface";
        this.cbxQuellInterface.Size = new System.Drawing.Size(174, 21);
        this.cbxQuellInterface.TabIndex = 15;
        // 
        // cbxQuellInterfaceItemGroups
        // 
        this.cbxQuellInterfaceItemGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbxQuellInterfaceItemGroups.EnumTyp = null;
        this.cbxQuellInterfaceItemGroups.FormattingEnabled = true;
        this.cbxQuellInterfaceItemGroups.Location = new System.Drawing.Point(3, 30);
        this.cbxQuellInterfaceItemGroups.Name = "cbxQuellInterfaceItemGroups";
        this.cbxQuellInterfaceItemGroups.Size = new System.Drawing.Size(174, 21);
        this.cbxQuellInterfaceItemGroups.TabIndex = 0;
        // 
        // cbxQuellInterfaceItems
        // 
        this.cbxQuellInterfaceItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbxQuellInterfaceItems.EnumTyp = null;
        this.cbxQuellInterfaceItems.FormattingEnabled = true;
        this.cbxQuellInterfaceItems.Location = new System.Drawing.Point(3, 57);
        this.cbxQuellInterfaceItems.Name = "cbxQuellInterfaceItems";
        this.cbxQuellInterfaceItems.Size = new System.Drawing.Size(174, 21);
        this.cbxQuellInterfaceItems.TabIndex = 14;
        this.cbxQuellInterfaceItems.SelectedIndexChanged += new System.EventHandler(this.cbxQuellInterfaceItems_SelectedIndexChanged);
        // 
        // pbQuelle
        // 
        this.pbQuelle.Image = global::GalmeVio.Framework.Properties.Resources.legal_issues_72;
        this.pbQuelle.Location = new System.Drawing.Point(63, 107);
        this.pbQuelle.Name = "pbQuelle";
        this.pbQuelle.Size = new System.Drawing.Size(72, 72);
        this.pbQuelle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pbQuelle.TabIndex = 13;
        this.pbQuelle.TabStop = false;
        // 
        // gbxZiel
        // 
        this.gbxZiel.Controls.Add(this.ncFlowLayoutPanel2);
        this.gbxZiel.Controls.Add(this.pbZiel);
        this.gbxZiel.Location = new System.Drawing.Point(560, 43);
        this.gbxZiel.Name = "gbxZiel";
        this.gbxZiel.Size = new System.Drawing.Size(200, 192);
        this.gbxZiel.TabIndex = 16;
        this.gbxZiel.TabStop = false;
        this.gbxZiel.Text = "nach...";
        // 
        // ncFlowLayoutPanel2
        // 
        this.ncFlowLayoutPanel2.AutoSize = true;
        this.ncFlowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.ncFlowLayoutPanel2.Controls.Add(this.cbxZielInterface);
        this.ncFlowLayoutPanel2.Controls.Add(this.cbxZielInterfaceItemGroups);
        this.ncFlowLayoutPanel2.Controls.Add(this.cbxZielInterfaceItems);
        this.ncFlowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
        this.ncFlowLayoutPanel2.Location = new System.Drawing.Point(11, 18);
        this.ncFlowLayoutPanel2.Name = "ncFlowLayoutPanel2";
        this.ncFlowLayoutPanel2.Size = new System.Drawing.Size(180, 81);
        this.ncFlowLayoutPanel2.TabIndex = 21;
        // 
        // cbxZielInterface
        // 
        this.cbxZielInterface.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbxZielInterface.EnumTyp = null;
        this.cbxZielInterface.FormattingEnabled = true;
        this.cbxZielInterface.Location = new System.Drawing.Point(3, 3);
        this.cbxZielInterface.Name = "cbxZielInterface";
        this.cbxZielInterface.Size = new System.Drawing.Size(174, 21);
        this.cbxZielInterface.TabIndex = 16;
        // 
        // cbxZielInterfaceItemGroups
        // 
        this.cbxZielInterfaceItemGroups.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbxZielInterfaceItemGroups.EnumTyp = null;
        this.cbxZielInterfaceItemGroups.FormattingEnabled = true;
        this.cbxZielInterfaceItemGroups.Location = new System.Drawing.Point(3, 30);
        this.cbxZielInterfaceItemGroups.Name = "cbxZielInterfaceItemGroups";
        this.cbxZielInterfaceItemGroups.Size = new System.Drawing.Size(174, 21);
        this.cbxZielInterfaceItemGroups.TabIndex = 0;
        // 
        // cbxZielInterfaceItems
        // 
        this.cbxZielInterfaceItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.cbxZielInterfaceItems.EnumTyp = null;
        this.cbxZielInterfaceItems.FormattingEnabled = true;
        this.cbxZielInterfaceItems.Location = new System.Drawing.Point(3, 57);
        this.cbxZielInterfaceItems.Name = "cbxZielInterfaceItems";
        this.cbxZielInterfaceItems.Size = new System.Drawing.Size(174, 21);
        this.cbxZielInterfaceItems.TabIndex = 14;
        this.cbxZielInterfaceItems.SelectedIndexChanged += new System.EventHandler(this.cbxZielInterfaceItems_SelectedIndexChanged);
        // 
        // pbZiel
        // 
        this.pbZiel.Image = global::GalmeVio.Framework.Properties.Resources.ediffice_72;
        this.pbZiel.Location = new System.Drawing.Point(67, 107);
        this.pbZiel.Name = "pbZiel";
        this.pbZiel.Size = new System.Drawing.Size(72, 72);
        this.pbZiel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pbZiel.TabIndex = 13;
        this.pbZiel.TabStop = false;
        // 
        // pbPfeil
        // 
        this.pbPfeil.Image = global::GalmeVio.Framework.Properties.Resources.arrow_48;
        this.pbPfeil.Location = new System.Drawing.Point(497, 150);
        this.pbPfeil.Name = "pbPfeil";
        this.pbPfeil.Size = new System.Drawing.Size(48, 48);
        this.pbPfeil.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
        this.pbPfeil.TabIndex = 12;
        this.pbPfeil.TabStop = false;
        // 
        // lbSchrittZiel
        // 
        this.lbSchrittZiel.AutoSize = true;
        this.lbSchrittZiel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.lbSchrittZiel.Location = new System.Drawing.Point(568, 14);
        this.lbSchrittZiel.Name = "lbSchrittZiel";
        this.lbSchrittZiel.Size = new System.Drawing.Size(151, 13);
        this.lbSchrittZiel.TabIndex = 17;
        this.lbSchrittZiel.Text = "3. Schritt: Wahl des Ziels";
        // 
        // txtBeschreibungVorgangsart
        // 
        this.txtBeschreibungVorgangsart.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtBeschreibungVorgangsart.Location = new System.Drawing.Point(20, 252);
        this.txtBeschreibungVorgangsart.Multiline = true;
        this.txtBeschreibungVorgangsart.Name = "txtBeschreibungVorgangsart";
        this.txtBeschreibungVorgangsart.ReadOnly = true;
        this.txtBeschreibungVorgangsart.Size = new System.Drawing.Size(198, 57);
        this.txtBeschreibungVorgangsart.TabIndex = 18;
        this.txtBeschreibungVorgangsart.Text = "Legen Sie hier fest welche Art von Daten Sie übertragen wollen, z.B. Bestellungen" +
    ", Kunden, ...\r\n";
        // 
        // txtBeschreibungQuelle
        // 
        this.txtBeschreibungQuelle.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtBeschreibungQuelle.Location = new System.Drawing.Point(280, 252);
        this.txtBeschreibungQuelle.Multiline = true;
        this.txtBeschreibungQuelle.Name = "txtBeschreibungQuelle";
        this.txtBeschreibungQuelle.ReadOnly = true;
        this.txtBeschreibungQuelle.Size = new System.Drawing.Size(201, 57);
        this.txtBeschreibungQuelle.TabIndex = 19;
        this.txtBeschreibungQuelle.Text = "Geben Sie hier an von welcher Quelle die Daten abgerufen werden sollen, z.B. von " +
    "einem Webshop, einem eBay-Account, ...";
        // 
        // txtBeschreibungZiel
        // 
        this.txtBeschreibungZiel.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.txtBeschreibungZiel.Location = new System.Drawing.Point(560, 252);
        this.txtBeschreibungZiel.Multiline = true;
        this.txtBeschreibungZiel.Name = "txtBeschreibungZiel";
        this.txtBeschreibungZiel.ReadOnly = true;
        this.txtBeschreibungZiel.Size = new System.Drawing.Size(201, 57);
        this.txtBeschreibungZiel.TabIndex = 20;
        this.txtBeschreibungZiel.Text = "Zuletzt wählen Sie hier in welches Ziel die Daten übertragen werden sollen, z.B. i" +
    "n eine Lexware-Firma, eine CSV-Datei, ...";

        // 
        // VorgangKonfigurationEinstellung
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = "NcVorgangKonfigurationEinstellung";
        this.Size = new System.Drawing.Size(778, 359);



        this.pnlEinstellungen.ResumeLayout(false);
        this.pnlEinstellungen.PerformLayout();
        this.gbxVorgangsart.ResumeLayout(false);
        this.gbxVorgangsart.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pbVorgangsart)).EndInit();
        this.gbxQuelle.ResumeLayout(false);
        this.gbxQuelle.PerformLayout();
        this.ncFlowLayoutPanel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pbQuelle)).EndInit();
        this.gbxZiel.ResumeLayout(false);
        this.gbxZiel.PerformLayout();
        this.ncFlowLayoutPanel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pbZiel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pbPfeil)).EndInit();
        this.ResumeLayout(false);
      }
      catch (Exception ex)
      {
        NcEnvironment.ErrorLog.AddMessage(ex.Message, this); NcEnvironment.Log.Error(ex, false, ex.Message);
        throw;
      }
    }

    #endregion
  }
}
