/*
 * Extends the export filter view with a main grid, an optional detail grid, a data panel and a
 * checkbox selector for the data to transfer, plus icon bars that toggle the filter and selector
 * panels. Four boolean properties each store a flag and then show or hide their matching controls.
 * The click handlers flip visibility directly and swap the arrow image to match. The model
 * constructor builds the controls, runs the Initialisierung hook and sets the button images. It
 * then calls the grid and selector handlers once, so the count label, button states and selector
 * panel reflect the starting data.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.Ressourcen;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Filter.Export;

namespace GalmeVio.Framework.Filter.Export
{
  public partial class NcExportFilterDatenAuswahlView : NcExportFilterView
  {
    /// <summary>
    /// The flags start true, matching the designer, where every panel starts visible.
    /// </summary>
    private bool mFilterPanelAktiv = true;
    private bool mSubDatenGrid = true;
    private bool mDatenPanelAktiv = true;
    private bool mDatenAuswahlPanelAktiv = true;

    [Browsable(true)]
    [Category("GalmeVio")]
    [Description("Legt fest ob das Filterpanel sichtbar sein soll oder nicht.")]
    public bool FilterPanelAktiv
    {
      get
      {
        return mFilterPanelAktiv;
      }
      set
      {
        mFilterPanelAktiv = value;
        // Hiding the toggle button as well stops the user from reopening a filter panel that this
        // property switched off.
        pnlFilter.Visible = mFilterPanelAktiv;
        btnFilter.Visible = mFilterPanelAktiv;
      }
    }

    [Browsable(true)]
    [Category("GalmeVio")]
    [Description("Legt fest ob das SubDatenGrid sichtbar sein soll oder nicht.")]
    public bool SubDatenGridAktiv
    {
      get
      {
        return mSubDatenGrid;
      }
      set
      {
        mSubDatenGrid = value;
        dgvSubDaten.Visible = mSubDatenGrid;
        // Collapsing Panel2 gives the splitter's full height to dgvDaten instead of leaving an
        // empty lower pane.
        scDataGridSplitter.Panel2Collapsed = !SubDatenGridAktiv;
      }
    }


    [Browsable(true)]
    [Category("GalmeVio")]
    [Description("Legt fest ob das Datenpanel sichtbar sein soll oder nicht.")]
    public bool DatenPanelAktiv
    {
      get
      {
        return mDatenPanelAktiv;
      }
      set
      {
        mDatenPanelAktiv = value;
        pnlDaten.Visible = mDatenPanelAktiv;
      }
    }


    [Browsable(true)]
    [Category("GalmeVio")]
    [Description("Legt fest ob das Datenauswahlpanel sichtbar sein soll oder nicht.")]
    public bool DatenAuswahlPanelAktiv
    {
      get
      {
        return mDatenAuswahlPanelAktiv;
      }
      set
      {
        mDatenAuswahlPanelAktiv = value;
        // Both the selector panel and its icon bar are hidden, so no toggle button is left for a
        // disabled selector.
        pnlTransferDatenAuswahl.Visible = mDatenAuswahlPanelAktiv;
        pnlTransferDatenAuswahlIconbar.Visible = mDatenAuswahlPanelAktiv;
      }
    }

    public NcExportFilterDatenAuswahlView()
    {
      // Only builds the controls, without button images, the Initialisierung hook or the initial
      // handler calls.
      InitializeComponent();
    }

    public NcExportFilterDatenAuswahlView(NcExportFilterModel pModel)
      : base(pModel)
    {
      InitializeComponent();
      // The base Initialisierung throws NexException, so a subclass must override it for this
      // constructor to succeed.
      Initialisierung();

      btnTransferDatenAuswahl.BackgroundImageLayout = ImageLayout.Stretch;
      btnTransferDatenAuswahl.BackgroundImage = Bilder.PfeilNachUnten24x24.ToBitmap();
      btnFilter.BackgroundImageLayout = ImageLayout.Stretch;
      btnFilter.BackgroundImage = Bilder.PfeilNachOben24x24.ToBitmap();
      btnDatensaetzeDeSelektieren.BackgroundImage = Bilder.CheckBoxUnChecked22x22.ToBitmap();
      btnDatensaetzeDeSelektieren.BackgroundImageLayout = ImageLayout.Stretch;
      btnDatensaetzeSelektieren.BackgroundImage = Bilder.CheckBoxChecked22x22.ToBitmap();
      btnDatensaetzeSelektieren.BackgroundImageLayout = ImageLayout.Stretch;
      // The handler ignores its arguments, so passing nulls just syncs the count label and the
      // select buttons with the grid's current data.
      dgvDaten_DataSourceChanged(null, null);
      TKSelektor.TKPropGeandertEvent += new NcTKSelektor.NdTKPropGeandert(this.TKSelektorTKPropGeandertEventHandler);
      // Subscribing does not report the current state, so the selector's present value is applied
      // once here.
      TKSelektorTKPropGeandertEventHandler(TKSelektor.TKPropVorhanden);
    }

    private void btnTransferdatenAuswahlAusblenden_Click(object sender, EventArgs e)
    {
      // Only the selector panel toggles; its icon bar stays, so this button remains reachable. The
      // arrow points down while the panel is open and up while it is closed.
      if (pnlTransferDatenAuswahl.Visible)
      {
        pnlTransferDatenAuswahl.Visible = false;
        btnTransferDatenAuswahl.BackgroundImage = Bilder.PfeilNachOben24x24.ToBitmap();
      }
      else
      {
        pnlTransferDatenAuswahl.Visible = true;
        btnTransferDatenAuswahl.BackgroundImage = Bilder.PfeilNachUnten24x24.ToBitmap();
      }
    }

    private void btnFilterlAusblenden_Click(object sender, EventArgs e)
    {
      // The arrow points up while the filter is shown and down while it is hidden.
      if (pnlFilter.Visible)
      {
        pnlFilter.Visible = false;
        btnFilter.BackgroundImage = Bilder.PfeilNachUnten24x24.ToBitmap();
      }
      else
      {
        pnlFilter.Visible = true;
        btnFilter.BackgroundImage = Bilder.PfeilNachOben24x24.ToBitmap();
      }
    }

    private void dgvDaten_DataSourceChanged(object sender, EventArgs e)
    {
      lbDatensatzAnzahl.Text = dgvDaten.RowCount.ToString();
      // The select buttons appear only when the grid allows record selection. They are enabled
      // only with a data source and at least one row; for example, a source with 5 rows shows "5"
      // and enables both.
      btnDatensaetzeDeSelektieren.Visible = dgvDaten.DatensatzAuswahl;
      btnDatensaetzeSelektieren.Visible = dgvDaten.DatensatzAuswahl;
      if (dgvDaten.DataSource == null || dgvDaten.RowCount <= 0)
      {
        btnDatensaetzeDeSelektieren.Enabled = false;
        btnDatensaetzeSelektieren.Enabled = false;
      }
      else
      {
        btnDatensaetzeDeSelektieren.Enabled = true;
        btnDatensaetzeSelektieren.Enabled = true;
      }
    }

    private void btnDatensaetzeDeSelektieren_Click(object sender, EventArgs e)
    {
      dgvDaten.AlleReihenDeSelektieren();
    }

    private void btnDatensaetzeSelektieren_Click(object sender, EventArgs e)
    {
      dgvDaten.AlleReihenSelektieren();
    }



    private void pnlButtonleiste_Resize(object sender, EventArgs e)
    {
      // Pins the bottom button bar at 34 pixels, whatever size change docking causes.
      pnlButtonleite.Height = 34;
    }

    private void TKSelektorTKPropGeandertEventHandler(bool pTKPropVorhanden)
    {
      // The handler only switches the selector off; a true value never turns it back on.
      if (!pTKPropVorhanden)
      {
        DatenAuswahlPanelAktiv = false;
      }
    }


    /// <summary>
    /// The model constructor calls this hook after InitializeComponent, so overrides can use every
    /// designer control.
    /// </summary>
    protected virtual void Initialisierung()
    {
      throw new NexException("Die Initialisierung-Methode der View muss überschrieben werden!");
    }
  }
}
