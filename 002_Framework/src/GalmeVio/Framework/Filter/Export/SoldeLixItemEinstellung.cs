/*
 * Base user control for editing filter-item settings that tracks unsaved edits with a dirty flag
 * and leaves loading, saving, status and event hookup to subclasses through virtual methods. When
 * the control is shown, OnControlAngezeigt unregisters the subclass's change events, loads the
 * settings, then registers them again, so values written during loading don't set the flag. The
 * save button and BeforeControlVerlassen both call EinstellungenSpeichern and clear the flag after
 * it. Errors in loading and saving are written to the error log instead of being thrown to the
 * caller.
 */
#pragma warning disable 1591

using System;
using System.Windows.Forms;
using GalmeVio.Framework.GUI;
using GalmeVio.Framework.General;
using GalmeVio.Framework.Filter;
using GalmeVio.Framework;
using GalmeVio.Interface;
using GalmeVio.Filter;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.Filter.Export
{
    public partial class SoldeLixItemEinstellung : UserControl, GalmeVio.Common.Filter.NiFilterItemEinstellung, GalmeVio.Common.Framework.GUI.NiBenachrichtigungsControl
    {

        #region Funktionalität

        private delegate void NdEinstellungenLadeVorgangDurchfuehren();

        private GalmeVio.Interface.NiInterfaceItem mExportInterfaceItem;

        private GalmeVio.Interface.NiInterfaceItem mImportInterfaceItem;

        public GalmeVio.Interface.NiInterfaceItem ExportInterfaceItem
        {
            get
            {
                return this.mExportInterfaceItem;
            }
            set
            {
                this.mExportInterfaceItem = value;
            }
        }

        public GalmeVio.Interface.NiInterfaceItem ImportInterfaceItem
        {
            get
            {
                return this.mImportInterfaceItem;
            }
            set
            {
                this.mImportInterfaceItem = value;
            }
        }

        private GalmeVio.Filter.NiFilterItem mImportFilter;

        private GalmeVio.Filter.NiFilterItem mExportFilter;

        public GalmeVio.Filter.NiFilterItem ImportFilter
        {
            get
            {
                return this.mImportFilter;
            }
            set
            {
                this.mImportFilter = value;
            }
        }

        public GalmeVio.Filter.NiFilterItem ExportFilter
        {
            get
            {
                return this.mExportFilter;
            }
            set
            {
                this.mExportFilter = value;
            }
        }

        private System.EventHandler mTextChangedEventHandler;

        /// <summary>
        /// The delegate is created on first access and cached, so every call returns the same
        /// instance; subclasses can attach it to their inputs with += and later detach it with -=.
        /// </summary>
        public System.EventHandler TextChangedEventHandler
        {
            get
            {
                if (mTextChangedEventHandler == null)
                {
                    mTextChangedEventHandler = new System.EventHandler(this.TextChangedEventHandlerMethode);
                }
                return mTextChangedEventHandler;
            }
        }

        private string mFilterKategorie;

        public string FilterKategorie
        {
            get
            {
                return this.mFilterKategorie;
            }
            set
            {
                this.mFilterKategorie = value;
            }
        }

        private string mName;

        /// <summary>
        /// This hides the inherited Control.Name. The designer's this.Name assignment in
        /// InitializeComponent therefore stores "NcExportFilterItemEinstellung" in mName, until a
        /// caller sets another value.
        /// </summary>
        public string Name
        {
            get
            {
                return this.mName;
            }
            set
            {
                this.mName = value;
            }
        }

        private string mBeschreibung;

        public string Beschreibung
        {
            get
            {
                return this.mBeschreibung;
            }
            set
            {
                this.mBeschreibung = value;
            }
        }

        /// <summary>
        /// Shows or hides the bottom strip that holds the save button; when it is hidden, saving
        /// happens only through EinstellungenSpeichern or BeforeControlVerlassen.
        /// </summary>
        public bool ButtonLeisteAnzeigen
        {
            get
            {
                return this.pnlButtonleiste.Visible;
            }
            set
            {
                this.pnlButtonleiste.Visible = value;
            }
        }

        private bool mControlWurdeGeandert;

        /// <summary>
        /// Null means no status has been determined; only subclasses can set it, through the
        /// protected setter.
        /// </summary>
        private System.Nullable<GalmeVio.Common.Filter.NeEinstellungenStatus> mStatus = null;

        public System.Nullable<GalmeVio.Common.Filter.NeEinstellungenStatus> Status
        {
            get
            {
                return this.mStatus;
            }
            protected set
            {
                this.mStatus = value;
            }
        }

        protected bool ControlWurdeGeandert
        {
            get
            {
                return this.mControlWurdeGeandert;
            }
            set
            {
                this.mControlWurdeGeandert = value;
            }
        }

        /// <summary>
        /// The flag is cleared only if saving succeeds; after an exception it stays true, so a
        /// later BeforeControlVerlassen still asks about the edits.
        /// </summary>
        private void btnSpeichern_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.EinstellungenSpeichern();
                this.mControlWurdeGeandert = false;
            }
            catch (System.Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(string.Format("Fehler beim Speichern der Einstellungen: {0}", ex.Message), this);
                return;
            }
        }

        /// <summary>
        /// Any event that is wired to this handler marks the control as changed, whether or not the
        /// value actually differs, so typing a value and reverting it still counts as an edit.
        /// </summary>
        protected void TextChangedEventHandlerMethode(object sender, System.EventArgs e)
        {
            this.mControlWurdeGeandert = true;
        }
        
        

        #region Einstellungen laden/speichern

        /// <summary>
        /// Empty in the base class; subclasses override it to write their values. Both the save
        /// button and BeforeControlVerlassen call it.
        /// </summary>
        public virtual void EinstellungenSpeichern()
        {
        }

        protected virtual void EinstellungenLaden()
        {
        }

        /// <summary>
        /// Subclasses that report a status must override this. The base version throws, with the
        /// Name property as the format argument.
        /// </summary>
        public virtual void StatusErmitteln()
        {
            throw new NexException("Keine Methode zur Ermittlung des Einstellung-Status der Einstellung {0} erstellt!", this.Name);
        }

        protected virtual void EventsRegistrieren()
        {
        }

        protected virtual void EventsDeRegistrieren()
        {
        }

        /// <summary>
        /// The entry point for showing the control; it runs the full unregister, load, register
        /// sequence.
        /// </summary>
        public void OnControlAngezeigt()
        {
            this.EinstellungenLadeVorgangDurchfuehren();
        }

        private void EinstellungenLadeVorgangDurchfuehren()
        {
            // Unregistering first stops the handlers from setting the dirty flag while
            // EinstellungenLaden fills the inputs.
            this.EventsDeRegistrieren();
            try
            {
                EinstellungenLaden();
            }
            catch (System.Exception ex)
            {
                // A failed load is only logged; the events are still registered afterwards, so
                // change tracking goes on for whatever was loaded.
                NcEnvironment.ErrorLog.AddMessage(string.Format("Fehler beim Laden der Einstellungen: {0}", ex.Message), this);
            }
            EventsRegistrieren();
        }

        public bool BeforeControlVerlassen()
        {
            return BeforeControlVerlassen(true);
        }

        /// <summary>
        /// Returns false to keep the user on the control, either when the dialog is cancelled or
        /// when saving throws. With pSpeichernAbfragen false, changes are saved without asking;
        /// with no changes nothing is saved.
        /// </summary>
        public bool BeforeControlVerlassen(bool pSpeichernAbfragen)
        {
            try
            {
                string mMeldungString;
                System.Windows.Forms.DialogResult mMeldungDialogResult;
                if (mControlWurdeGeandert)
                {
                    if (pSpeichernAbfragen)
                    {
                        mMeldungString = "Es wurden Änderungen vorgenommen, möchten Sie diese speichern?";
                        mMeldungDialogResult = MessageBox.Show(mMeldungString, "Änderungen speichern", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (mMeldungDialogResult == System.Windows.Forms.DialogResult.Yes)
                        {
                            this.EinstellungenSpeichern();
                        }
                        else if (mMeldungDialogResult == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        this.EinstellungenSpeichern();
                    }
                    // Reached after Yes, after No and after a silent save, so choosing No drops
                    // the pending edits from tracking without saving them.
                    mControlWurdeGeandert = false;
                }
            }
            catch (System.Exception ex)
            {
                NcEnvironment.ErrorLog.AddMessage(ex.Message, this);
                // The error goes both to the error log and to the general log before leaving is
                // refused.
                NcEnvironment.Log.Error(ex, false, ex.Message, new object[0]);
                return false;
            }
            finally
            {
                // Runs on every path, including Cancel and errors. Its own exceptions are
                // swallowed so that they cannot replace the result being returned.
                try
                {
                    EventsDeRegistrieren();
                }
                catch
                {
                }
            }
            return true;
        }
        #endregion
        #endregion

    }
}
