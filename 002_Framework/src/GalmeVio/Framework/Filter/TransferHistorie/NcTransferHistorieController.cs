/*
 * Connects a NcTransferHistorieModel with a NcTransferHistorieView built on that same model
 * instance, and serves as the NiTransferHistorie entry point. Construction creates the model, then
 * the view, then adds a "Transfer Historie..." entry under the Extras header of the global menu
 * bar, and finally subscribes to the view's query and delete events. Those events and every
 * NiTransferHistorie call are forwarded unchanged to the model, and clicking the menu entry shows
 * the view as a dialog. Beyond the two references, the controller holds no state of its own.
 */
using System;
using System.Collections.Generic;

using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Interface;
using GalmeVio.Filter;

namespace GalmeVio.Framework.Filter.TransferHistorie
{
    /// <summary>
    /// im Controller sind sowohl alle Funktionen der
    /// View als auch des Models in einer Klasse zusammengefasst
    /// </summary>
    internal class NcTransferHistorieController : NiTransferHistorie
    {
        #region Member

        /// <summary>
        /// Both references are set once in the constructor and never replaced. The view receives
        /// mModel, so the view and the controller work on the same model instance.
        /// </summary>
        private NcTransferHistorieView mView;
        private NcTransferHistorieModel mModel;

        #endregion


        #region Event Handler


        /// <summary>
        /// Handles the view's HistoryEintraegeLoeschenEvent. The list is handed to the model as is,
        /// with no null or empty check here.
        /// </summary>
        private void ViewHistoryEintraegeLoeschenEventHandler(List<NcToTransferHistorieEintrag> pEintrage)
        {
            try
            {
                this.mModel.TransferHistorieEintraegeLoeschen(pEintrage);

            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Handles HistorieAbfragenEvent. The string-keyed filter values go straight to the model,
        /// and nothing is returned, so any query result stays with the model.
        /// </summary>
        private void ViewHistorieAbfragenEventHandler(Dictionary<string, string> pFilterwerte)
        {
            try
            {
                this.mModel.TransferHistorieEintraegeAbfragen(pFilterwerte);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        #endregion


        #region Konstruktoren

        /// <summary>
        /// Konstruktor für den NcTransferHistorieController
        /// </summary>
        internal NcTransferHistorieController()
        {
            try
            {
                // The model must be created before the view, because the view's constructor takes
                // it.
                this.mModel = new NcTransferHistorieModel();
                this.mView = new NcTransferHistorieView(mModel);

                // If menu registration throws, the exception propagates out of the constructor and
                // the view events are never subscribed.
                this.RegistriereTransferHistorieMenueEintrag();

                this.RegistriereViewEvents();
            }
            catch (Exception e)
            {
                throw;
            }
        }

        private void RegistriereViewEvents()
        {
            try
            {
                #region EventHandler

                // Each controller subscribes once to its own view. A second controller would also
                // add a second "Transfer Historie..." entry under Extras.
                this.mView.HistorieAbfragenEvent += ViewHistorieAbfragenEventHandler;
                this.mView.HistoryEintraegeLoeschenEvent += ViewHistoryEintraegeLoeschenEventHandler;

                #endregion 

            }
            catch (Exception e)
            {
                throw;
            }
        }

        #endregion


        #region Menueerstellung
        private void RegistriereTransferHistorieMenueEintrag()
        {
            try
            {
                // This item only serves as a factory: its New method builds the header and the
                // entry, and the item itself is never added to the menu.
                NiItem tmpItemVonServiceMenue = new NcItem();

                // An existing Extras header is reused, so a new header is created and added to the
                // menu bar only when the lookup returns null.
                NiItem tmpHeader = (NiItem)NcEnvironment.Menueleiste.GetItem("Extras");

                if (tmpHeader == null)
                {
                    tmpHeader = tmpItemVonServiceMenue.New("Extras") as NiItem;
                    tmpHeader.Beschreibung = "Öffnen des Extras Menüs";
                    tmpHeader.ExecuteLeaveEvent = false;
                    NcEnvironment.Menueleiste.AddItem(tmpHeader);
                }

                NiItem tmpMenueItem = tmpItemVonServiceMenue.New("Transfer Historie...") as NiItem;

                tmpMenueItem.Beschreibung = "Öffnen der Transfer Historie";
                tmpMenueItem.Click += tmpServiceMenueItem_Click;
                tmpMenueItem.ExecuteLeaveEvent = false;

                // The entry is attached to the header whether it was found or just created, and
                // Invalidate is called afterwards so the menu bar picks up the change.
                tmpHeader.SubItems.Add(tmpMenueItem);

                NcEnvironment.Menueleiste.Invalidate();
            }
            catch (Exception e)
            {
                throw;
            }            
        }

        /// <summary>
        /// Menu entry click: opens the dialog through Show.
        /// </summary>
        private void tmpServiceMenueItem_Click(Object sender, EventArgs e)
        {
            try
            {
                this.Show();
            }
            catch (Exception ee)
            {
                throw;
            }            
        }
        #endregion


        #region NiInterface

        /// <summary>
        /// The same view instance created in the constructor is shown on every call.
        /// </summary>
        public void Show()
        {
            try
            {
                this.mView.ShowDialog();
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// EinzelEintragSpeichern and EintragSpeichern forward identical arguments to different
        /// model methods. The controller adds no logic, so any difference between them lies in the
        /// model.
        /// </summary>
        public void EinzelEintragSpeichern(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, String pTransferart, String pTransferKey)
        {
            try
            {
                this.mModel.EinzelEintragSpeichern(pExportInterfaceItem, pImportInterfaceItem, pExportFilter, pImportFilter, pTransferart, pTransferKey);
            }
            catch (Exception e)
            {
                throw ;
            }
        }

        public void EintragSpeichern(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, string pTransferart, string pTransferKey)
        {
            try
            {
                this.mModel.EintragSpeichern(pExportInterfaceItem, pImportInterfaceItem, pExportFilter, pImportFilter, pTransferart, pTransferKey);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// The empty list is replaced by whatever the model returns, so a null from the model
        /// reaches the caller. If the model throws, the exception propagates and the empty list is
        /// never returned.
        /// </summary>
        public List<string> EintragAbrufen(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, string pTransferart)
        {
            List<string> tmpTransfers = new List<string>();

            try
            {
                tmpTransfers = this.mModel.EintragAbrufen(pExportInterfaceItem, pImportInterfaceItem, pExportFilter, pImportFilter, pTransferart);
            }
            catch(Exception e)
            {
                throw;
            }

            return tmpTransfers;
        }

        #endregion
    }
}
