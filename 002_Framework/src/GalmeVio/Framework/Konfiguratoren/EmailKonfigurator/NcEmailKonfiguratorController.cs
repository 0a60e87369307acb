/*
 * Manages e-mail accounts by owning one model and forwarding its account list, lookups and change
 * notifications to callers. One view, created lazily and bound to the model's create, change and
 * delete handlers, is shared between a settings entry registered at construction and a modal
 * dialog. The model must exist before the view is first built.
 */
using System;
using System.Collections.Generic;
using GalmeVio.Framework.GUI.Design;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.Konfiguratoren.EmailKonfigurator
{
    using GalmeVio.Common.Framework.Konfiguratoren;

    public class NcEmailKonfiguratorController : NiEmailKonten
    {
        private NcEmailKonfiguratorView mView;
        private NcEmailKonfiguratorForm mForm;
        private NcEmailKonfiguratorModel mModel;

        private NcEmailKonfiguratorView View
        {
            get
            {
                // The view is built only once, so the three model handlers are subscribed a single
                // time and not again on later reads.
                if (mView == null)
                {
                    mView = new NcEmailKonfiguratorView(mModel);

                    mView.NeuesEmailKontoAnlegenEvent += new NcEmailKonfiguratorView.NdNeuesEmailKontoAnlegen(mModel.NeuesEmailKontoAnlegenEventHandler);
                    mView.EmailKontoAendernEvent += new NcEmailKonfiguratorView.NdEmailKontoAendern(mModel.EmailKontoAendernEventHandler);
                    mView.EmailKontoLoeschenEvent += new NcEmailKonfiguratorView.NdEmailKontoLoeschen(mModel.EmailKontoLoeschenEventHandler);
                }
                return mView;
            }
        }

        private NcEmailKonfiguratorForm Form
        {
            get 
            {
                if (mForm == null)
                    mForm = new NcEmailKonfiguratorForm();

                // The view is reloaded into the form on every read, including when the form
                // already exists.
                mForm.EmailKonfiguratorViewLaden(View);
                return mForm; 
            }
        }

        public List<NiEmailKonto> EmailKonten
        {
            get { return mModel.EmailKonten; }
        }

        public NcEmailKonfiguratorController()
        {
            // The model is created before registration because registration reads View, which
            // passes mModel to the view and binds its handlers.
            mModel = new NcEmailKonfiguratorModel();
            mModel.EmailKontenGeandertEvent += new NcEmailKonfiguratorModel.NdEmailKontenGeandert(EmailKontenGeandertEventHandler);

            RegistriereEmailKonfiguratorMenueEintrag();
        }

        /// <summary>
        /// Eventhandler, der den Dialog mit den KonfiguratorViews für die Emailkonten öffnet.
        /// </summary>
        private void ServiceMenueItemClickEventHandler(object sender, EventArgs e)
        {
            ShowDialog();
        }

        /// <summary>
        /// Eventhandler für das EmailKontenGeandert-Event, das den entsprechenden Event weiterfeuert.
        /// </summary>
        private void EmailKontenGeandertEventHandler()
        {
            // Without any subscriber, a model change is dropped here rather than raising on a null
            // delegate.
            if (EmailKontenGeandertEvent != null)
                EmailKontenGeandertEvent();
        }

        public event NdEmailKontenGeandert EmailKontenGeandertEvent;

        public void ShowDialog()
        {
            Form.ShowDialog();
            // After the modal dialog closes, the same view is set again as the control of the
            // "Emailkonten" settings entry that registration created.
            NcEnvironment.EinstellungenDesign.Mitte.Properties["Emailkonten"].Control = View;
        }

        /// <summary>
        /// Fügt den Emailkonten-Eintrag mit der KonfiguratorView zu den Einstellungen hinzu.
        /// </summary>
        private void RegistriereEmailKonfiguratorMenueEintrag()
        {
            NiProperty vMenueProperty;
            // The key "Emailkonten" must match the one ShowDialog uses to find this entry.
            vMenueProperty = NcEnvironment.EinstellungenDesign.Mitte.Properties.AddProperty("Emailkonten", "Emailkonten");
            vMenueProperty.Control = View;
        }

        /// <summary>
        /// Gibt ein Emailkonto mit der entsprechenden Adresse zurück, falls vorhanden.
        /// Ansonsten wird return null zurückgegeben.
        /// </summary>
        /// <param name="pEmailAdresse">Die Emailadresse, nachdem in den vorhandenen Emailkonten gesucht werden soll.</param>
        public NiEmailKonto FindeEmailKonto(string pEmailAdresse)
        {
            // The search itself runs in the model, and the result is null if no account matches.
            return mModel.FindeEmailKonto(pEmailAdresse);
        }
    }
}
