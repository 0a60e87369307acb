/*
 * Controller for automated export filters. It builds the model, then a view over that model, and
 * forwards the view's save, start and stop events to the model. It also adds a menu entry under
 * "Vorgaenge" that shows the view in the central design area. The filter dictionary is shared with
 * the model, and the model starts all automated filters once program startup finishes, if the
 * program setting asks for it. Each method catches its exceptions and writes the message to both
 * the error log and the log instead of rethrowing.
 */
using System;
using System.Drawing;
using Framework.General;
using GalmeVio.Common.Enumerations;
using GalmeVio.Filter;
using GalmeVio.Filter.Export;
using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.Design;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Filter.Automatisierung
{
    internal class NcAutomatisierungsController : NiAutomatisierung
    {
        #region Variablen
        NcAutomatisierungsView mView;
        NcAutomatisierungsModel mModel;
        /// <summary>
        /// Automated filters keyed by name; the model is built with a reference to this same field,
        /// so additions and removals made here are what the model works with.
        /// </summary>
        internal NcEventDictionary<String, NcToAutomatisierterFilter> mAutomatisierteFilter;
        #endregion

        #region EventHandlers
        #region Loaded

        /// <summary>
        /// Puts the automation view into the central area of the design whenever the menu entry is
        /// clicked.
        /// </summary>
        private void AutomatisierungEinstellungenItemOnClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                NiDesignBereich vMitte = NcEnvironment.Design.Mitte;
                vMitte.Control = mView;
            }
            catch (Exception lException)
            {
                NcEnvironment.ErrorLog.AddMessage(lException.Message, this); NcEnvironment.Log.Error(lException, false, lException.Message);
            }
        }

        /// <summary>
        /// Clears every control from the central area, not only the automation view, when the menu
        /// entry is left.
        /// </summary>
        private void AutomatisierungEinstellungenItemOnItemLeavedEventHandler(object sender, EventArgs e)
        {
            try
            {
                NiDesignBereich vMitte = NcEnvironment.Design.Mitte;
                vMitte.ClearAllControls();
            }
            catch (Exception lException)
            {
                NcEnvironment.ErrorLog.AddMessage(lException.Message, this); NcEnvironment.Log.Error(lException, false, lException.Message);
            }
        }
        #endregion

        #region View
        /// <summary>
        /// Forwards the transfer object from the view's save event unchanged to the model.
        /// </summary>
        private void ViewEinstellungenSpeichernEventHandler(NcToAutomatisierterFilter pTo)
        {
            try
            {
                mModel.EinstellungenSpeichern(pTo);
            }
            catch (Exception lException)
            {
                NcEnvironment.ErrorLog.AddMessage(lException.Message, this); NcEnvironment.Log.Error(lException, false, lException.Message);
            }
        }

        /// <summary>
        /// Forwards the view's start request for one filter to the model.
        /// </summary>
        private void ViewModulStartenEventHandler(NcToAutomatisierterFilter pTo)
        {
            try
            {
                mModel.ModulStarten(pTo);
            }
            catch (Exception lException)
            {
                NcEnvironment.ErrorLog.AddMessage(lException.Message, this); NcEnvironment.Log.Error(lException, false, lException.Message);
            }
        }

        /// <summary>
        /// Forwards the view's stop request for one filter to the model.
        /// </summary>
        private void ViewModulBeendenEventHandler(NcToAutomatisierterFilter pTo)
        {
            try
            {
                mModel.ModulBeenden(pTo);
            }
            catch (Exception lException)
            {
                NcEnvironment.ErrorLog.AddMessage(lException.Message, this); NcEnvironment.Log.Error(lException, false, lException.Message);
            }
        }
        #endregion
        #endregion

        #region Konstruktoren
        internal NcAutomatisierungsController()
        {
            // Created before the try block, so the dictionary exists even if building the model or
            // view throws and is logged.
            mAutomatisierteFilter = new NcEventDictionary<string, NcToAutomatisierterFilter>();
            try
            {
                // The field is passed by ref, so the model gets the controller's own variable and
                // not a detached value.
                mModel = new NcAutomatisierungsModel(ref mAutomatisierteFilter);
                // The view takes the finished model, so the model must be created first.
                mView = new NcAutomatisierungsView(mModel);
                // Starting the automated filters is deferred to the startup-finished event instead
                // of happening in the constructor.
                NcEnvironment.StartUpShutDown.StartupFinishedEvent += new Programmsteuerung.StartupShutdown.NcStartupShutdown.StartupFinishedEventHandler(StartupFinishedEventHandler);
                // Menu registration catches its own exceptions, so a failure there does not stop
                // the view events from being registered.
                RegistriereAutomatisierungMenueEintrag();
                RegistriereViewEvents();
            }
            catch (Exception lException)
            {
                NcEnvironment.ErrorLog.AddMessage(lException.Message, this); NcEnvironment.Log.Error(lException, false, lException.Message);
            }
        }
        #endregion

        #region Methoden
        void StartupFinishedEventHandler()
        {
            try
            {
                // Filters are started only when the program setting for starting automation is on;
                // otherwise they stay idle until started from the view.
                if (NcEnvironment.ProgrammEinstellungen.AutomatisierungStarten)
                {
                    mModel.AutomatisierteFilterStarten();
                }
            }
            catch (Exception lException)
            {
                NcEnvironment.ErrorLog.AddMessage(lException.Message, this); NcEnvironment.Log.Error(lException, false, lException.Message);
            }
        }

        void RegistriereViewEvents()
        {
            try
            {
                mView.EinstellungenSpeichernEvent += new NcAutomatisierungsView.NdEinstellungenSpeichern(ViewEinstellungenSpeichernEventHandler);
                mView.ModulStartenEvent += new NcAutomatisierungsView.NdModulStatusAendern(ViewModulStartenEventHandler);
                mView.ModulBeendenEvent += new NcAutomatisierungsView.NdModulStatusAendern(ViewModulBeendenEventHandler);
            }
            catch (Exception lException)
            {
                NcEnvironment.ErrorLog.AddMessage(lException.Message, this); NcEnvironment.Log.Error(lException, false, lException.Message);
            }
        }

        /// <summary>
        /// Adds a transfer object for a filter under the given name; a name that already exists is
        /// ignored, and the existing entry is kept.
        /// </summary>
        public void AutomatisiertenFilterHinzufuegen(String pName, NiFilterItem pExportFilterController)
        {
            try
            {
                if (!mAutomatisierteFilter.ContainsKey(pName))
                {
                    NcToAutomatisierterFilter vTo = new NcToAutomatisierterFilter();
                    // The "as" cast yields null for a filter item that is not an export filter
                    // controller; the next line then throws, the exception is logged, and nothing
                    // is added.
                    vTo.ExportFilterController = pExportFilterController as NcExportFilterController;
                    // Only the controller reference is marked Dirty; every derived or default
                    // value below is marked Clean.
                    vTo.Tk.ExportFilterController = NeToMemberStatus.Dirty;

                    // The export and import interface names and the category are copied from the
                    // controller once, at the time the filter is added.
                    vTo.ExportInterfaceItemName = vTo.ExportFilterController.ExportInterfaceItem.Name;
                    vTo.Tk.ExportInterfaceItemName = NeToMemberStatus.Clean;

                    vTo.ImportInterfaceItemName = vTo.ExportFilterController.ImportInterfaceItem.Name;
                    vTo.Tk.ImportInterfaceItemName = NeToMemberStatus.Clean;

                    vTo.FilterKategorie = vTo.ExportFilterController.VorgangsArt.ToString();
                    vTo.Tk.FilterKategorie = NeToMemberStatus.Clean;

                    vTo.TrennPfeil = "-->";
                    vTo.Tk.TrennPfeil = NeToMemberStatus.Clean;

                    // Default retrieval interval of 15 for a newly added filter.
                    vTo.Abrufintervall = 15;
                    vTo.Tk.Abrufintervall = NeToMemberStatus.Clean;

                    vTo.Tk.Status = NeToMemberStatus.Clean;
                    mAutomatisierteFilter.Add(pName, vTo);
                }
            }
            catch (Exception lException)
            {
                NcEnvironment.ErrorLog.AddMessage(lException.Message, this); NcEnvironment.Log.Error(lException, false, lException.Message);
            }
        }

        /// <summary>
        /// Removes the filter with the given name; an unknown name leaves the dictionary unchanged.
        /// </summary>
        public void AutomatisiertenFilterEntfernen(String pName)
        {
            try
            {
                if (mAutomatisierteFilter.ContainsKey(pName))
                {
                    mAutomatisierteFilter.Remove(pName);
                }
            }
            catch (Exception lException)
            {
                NcEnvironment.ErrorLog.AddMessage(lException.Message, this); NcEnvironment.Log.Error(lException, false, lException.Message);
            }
        }

        /// <summary>
        /// Builds the menu path "Vorgaenge", then "Automatisierung", then "Automatisierung". Each
        /// level is looked up by name first and created only when missing, so existing entries are
        /// reused.
        /// </summary>
        [NcErrorTrace]
        private void RegistriereAutomatisierungMenueEintrag()
        {
            try
            {
                // This item serves only as a factory: its New method creates the missing menu
                // entries, and the item itself is never added to the menu.
                NiItem vItem = new NcItem();
                NiMenue vMenue = NcEnvironment.HauptMenue;
                String vpOBjectName = "Vorgaenge";
                String vAppOBjectName = "Automatisierung";
                String vAutoObjName = "Automatisierung";
                NiItem vpItem = vMenue.GetItem(vpOBjectName) as NiItem;
                if (vpItem == null)
                {
                    vpItem = vItem.New(vpOBjectName, vpOBjectName);
                    // The icon is set only on a top-level entry created here; an existing
                    // "Vorgaenge" entry keeps its own icon.
                    vpItem.Icon = Ressourcen.Bilder.Vorgang24x24;
                    vMenue.AddItem(vpItem);
                }
                NiItem vAppItem = vpItem.FindSubItemByName(vAppOBjectName) as NiItem;
                if (vAppItem == null)
                {
                    vAppItem = vItem.New(vAppOBjectName, vAppOBjectName);
                    vpItem.SubItems.Add(vAppItem);
                }
                NiItem vAutoItem = vAppItem.FindSubItemByName(vAutoObjName) as NiItem;
                if (vAutoItem == null)
                {
                    vAutoItem = vItem.New(vAutoObjName, vAutoObjName);
                    vAppItem.SubItems.Add(vAutoItem);
                }
                // Click shows the view and ItemLeaved clears the central area; both handlers are
                // attached to the found or newly created entry.
                vAutoItem.Click += new EventHandler(AutomatisierungEinstellungenItemOnClickEventHandler);
                vAutoItem.ItemLeaved += new EventHandler(AutomatisierungEinstellungenItemOnItemLeavedEventHandler);

                // Invalidates the main menu so that it redraws with any entries added above.
                vMenue.Invalidate();
            }
            catch (Exception lException)
            {
                NcEnvironment.ErrorLog.AddMessage(lException.Message, this); NcEnvironment.Log.Error(lException, false, lException.Message);
            }
        }
        #endregion

    }
}
