/*
 * Adds a "Konfiguration" entry to the application's main menu once startup fires, and shows a
 * configuration view in the central design area when that entry is clicked. The constructor only
 * subscribes to the startup event. The model, the view and the menu entry are created in the
 * startup handler, and the click handler relies on the view built there. Leaving the entry clears
 * the central area again.
 */
namespace GalmeVio.Framework.Konfiguration
{
    using System;
    using General;
    using GUI.Steuerelemente;
    using Ressourcen;

    public class NcKonfigurationenController
    {
        #region Private Felder

        /// <summary>
        /// Created together with the model in the startup handler, so it stays null until the
        /// startup event has fired.
        /// </summary>
        private NcKonfigurationenView mView;

        // Model
        private NcKonfigurationenModel mModel;

        #endregion

        #region Ereignishandler

        /// <summary>
        /// Startup Ereignishandler
        /// </summary>
        private void StartUpShutDown_StartupEvent()
        {
            this.mModel = new NcKonfigurationenModel();
            this.mView = new NcKonfigurationenView(this.mModel);
            // This instance is only used as a factory, through New, to build the group entry.
            NiItem mItem = new NcItem();
            var mHauptmenue = NcEnvironment.HauptMenue;
            var tmpEinstellungenItemName = "Konfiguration";
            var tmpEinstellungenGruppeItem = mHauptmenue.GetItem(tmpEinstellungenItemName) as NiItem;
            // If an entry with this name already exists, it is reused as is: this controller
            // attaches no icon and no handlers to it.
            if (tmpEinstellungenGruppeItem == null)
            {
                // Neues Item erstellen
                tmpEinstellungenGruppeItem = mItem.New(tmpEinstellungenItemName, tmpEinstellungenItemName);
                tmpEinstellungenGruppeItem.Icon = Bilder.Zahnrad24x24;

                // Hinzufügen
                mHauptmenue.AddItem(tmpEinstellungenGruppeItem);

                // Events zuweisen
                tmpEinstellungenGruppeItem.Click += tmpEinstellungenGruppeItem_Click;
                // Leaving the entry empties the central area, which undoes what the click handler
                // placed there.
                tmpEinstellungenGruppeItem.ItemLeaved += this.tmpEinstellungenGruppeItem_ItemLeaved;
            }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// tmpEinstellungenGruppeItem verlässt Item
        /// </summary>
        /// <param name="sender">Auslöser des Ereignisses</param>
        /// <param name="e">Eventargument</param>
        private void tmpEinstellungenGruppeItem_ItemLeaved(object sender, EventArgs e)
        {
            NcEnvironment.Design.Mitte.ClearAllControls();
        }

        /// <summary>
        /// tmpEinstellungenGruppeItem was clicked
        /// </summary>
        /// <param name="sender">Auslöser des Ereignisses</param>
        /// <param name="e">Eventargument</param>
        private void tmpEinstellungenGruppeItem_Click(object sender, EventArgs e)
        {
            // The same view instance built at startup is placed in the central area on every
            // click.
            NcEnvironment.Design.Mitte.Control = this.mView;
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public NcKonfigurationenController()
        {
            // Events zuweisen
            NcEnvironment.StartUpShutDown.StartupEvent += this.StartUpShutDown_StartupEvent;
        }

        #endregion
    }
}
