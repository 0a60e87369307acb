/*
 * Builds the pages of a filter export wizard and moves between them. The constructor reads four
 * tables of settings-view factories from the model's export and import filters. It turns each
 * entry into a named wizard state whose view comes from that entry's factory. The next, previous
 * and direct jumps all follow the same order. Each one first evaluates the settings status of the
 * view being left, then updates AktuellerWizardZustand, and only then calls the base
 * implementation. The states have to be built before the first, last and current states are set,
 * because those are taken from the finished list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalmeVio.Common.Filter;
using GalmeVio.Framework.GUI.Wizard;
using GalmeVio.Framework.GUI.WizardNeu;
using GalmeVio.Filter.Export;
using GalmeVio.Framework.General.Exceptions;
using System.Windows.Forms;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Filter.Export.Wizard {
    internal class NcExportFilterWizardModel : NcWizardModel {

        #region Membervariablen
        /// <summary>
        /// Kept so that each factory can later be passed the model's import and export filters and
        /// interface items.
        /// </summary>
        private NcExportFilterModel mExportFilterModel;
        /// <summary>
        /// Factory tables keyed by item name, read from the two filters' general and item-specific
        /// settings; every entry becomes one wizard state.
        /// </summary>
        private Dictionary<string, NdItemEinstellungErzeugen> mExportFilterAllgemeineItemEinstellungen;
        private Dictionary<string, NdItemEinstellungErzeugen> mImportFilterAllgemeineItemEinstellungen;
        private Dictionary<string, NdItemEinstellungErzeugen> mExportItemEinstellungen;
        private Dictionary<string, NdItemEinstellungErzeugen> mImportItemEinstellungen;

        #endregion

        #region Konstruktor/Dekonstruktor

        [NcErrorTrace]
        internal NcExportFilterWizardModel(NcExportFilterModel pExportFilterModle): base(pExportFilterModle) {
            mExportFilterModel = pExportFilterModle;
            mExportFilterAllgemeineItemEinstellungen = pExportFilterModle.ExportFilter.AllgemeineItemBezogeneEinstellungen;
            mImportFilterAllgemeineItemEinstellungen = pExportFilterModle.ImportFilter.AllgemeineItemBezogeneEinstellungen;
            mExportItemEinstellungen = pExportFilterModle.ExportFilter.ItemBezogeneEinstellungen;
            mImportItemEinstellungen = pExportFilterModle.ImportFilter.ItemBezogeneEinstellungen;

            // The four tables must already be assigned at this point, since building the states
            // reads them.
            WizardZustaendeUndViewsErstellen();

            // With no entries in any table, the first, last and current states are left unset.
            if (WizardZustaende.Count > 0) {
                ErsterWizardZustand = WizardZustaende[0];
                LetzterWizardZustand = WizardZustaende[WizardZustaende.Count - 1];
                AktuellerWizardZustand = WizardZustaende[0];
            }

        }

        #endregion

        #region Methoden

        [NcErrorTrace]
        public override void WizardZustaendeUndViewsErstellen() {
            // Clearing both the list and the view map keeps them in step, so a rebuild never keeps
            // stale states.
            WizardZustaende = new List<string>();
            mWizardZustaendeMitViews.Clear();

            foreach (KeyValuePair<string, NdItemEinstellungErzeugen> item in mExportFilterAllgemeineItemEinstellungen) {
                // The prefix keeps equal keys from different tables apart. For example, key
                // "Farbe" in the export general and export item tables yields "ExportAIE:Farbe"
                // and "ExportIE:Farbe". The list order is export general, then import general,
                // export item and import item, each in dictionary enumeration order.
                var wizardZustand = string.Format("ExportAIE:{0}", item.Key);

                if (!WizardZustaende.Contains(wizardZustand) && !mWizardZustaendeMitViews.ContainsKey(wizardZustand)) {
                    WizardZustaende.Add(wizardZustand);
                    // The factory gets the key, the import filter, the export filter, the import
                    // interface item and the export interface item. Its result must be a
                    // UserControl, or the cast throws.
                    mWizardZustaendeMitViews.Add(wizardZustand, new NcWizardDataViewItemEinstellungen((UserControl)item.Value(item.Key, mExportFilterModel.ImportFilter, mExportFilterModel.ExportFilter, mExportFilterModel.ImportInterfaceItem, mExportFilterModel.ExportInterfaceItem), wizardZustand));

                    // The status of each view is evaluated as soon as the view is created.
                    EinstellungenStatusErmitteln(mWizardZustaendeMitViews[wizardZustand]);
                }
            }

            foreach (KeyValuePair<string, NdItemEinstellungErzeugen> item in mImportFilterAllgemeineItemEinstellungen) {
                var wizardZustand = string.Format("ImportAIE:{0}", item.Key);

                if (!WizardZustaende.Contains(wizardZustand) && !mWizardZustaendeMitViews.ContainsKey(wizardZustand)) {
                    WizardZustaende.Add(wizardZustand);
                    mWizardZustaendeMitViews.Add(wizardZustand, new NcWizardDataViewItemEinstellungen((UserControl)item.Value(item.Key, mExportFilterModel.ImportFilter, mExportFilterModel.ExportFilter, mExportFilterModel.ImportInterfaceItem, mExportFilterModel.ExportInterfaceItem), wizardZustand));

                    EinstellungenStatusErmitteln(mWizardZustaendeMitViews[wizardZustand]);
                }
            }

            foreach (KeyValuePair<string, NdItemEinstellungErzeugen> item in mExportItemEinstellungen) {
                var wizardZustand = string.Format("ExportIE:{0}", item.Key);

                if (!WizardZustaende.Contains(wizardZustand) && !mWizardZustaendeMitViews.ContainsKey(wizardZustand)) {
                    WizardZustaende.Add(wizardZustand);
                    mWizardZustaendeMitViews.Add(wizardZustand, new NcWizardDataViewItemEinstellungen((UserControl)item.Value(item.Key, mExportFilterModel.ImportFilter, mExportFilterModel.ExportFilter, mExportFilterModel.ImportInterfaceItem, mExportFilterModel.ExportInterfaceItem), wizardZustand));

                    EinstellungenStatusErmitteln(mWizardZustaendeMitViews[wizardZustand]);
                }
            }

            foreach (KeyValuePair<string, NdItemEinstellungErzeugen> item in mImportItemEinstellungen) {
                var wizardZustand = string.Format("ImportIE:{0}", item.Key);

                if (!WizardZustaende.Contains(wizardZustand) && !mWizardZustaendeMitViews.ContainsKey(wizardZustand)) {
                    WizardZustaende.Add(wizardZustand);
                    mWizardZustaendeMitViews.Add(wizardZustand, new NcWizardDataViewItemEinstellungen((UserControl)item.Value(item.Key, mExportFilterModel.ImportFilter, mExportFilterModel.ExportFilter, mExportFilterModel.ImportInterfaceItem, mExportFilterModel.ExportInterfaceItem), wizardZustand));

                    EinstellungenStatusErmitteln(mWizardZustaendeMitViews[wizardZustand]);
                }
            }
        }

        [NcErrorTrace]
        public override void ZuNaechstemWizardZustandWechseln(object pDaten) {
            string aktuellerWizardZustand = AktuellerWizardZustand.ToString();

            string wizardZustand = AktuellerWizardZustand.ToString();
            string fehlermeldung = string.Empty;
            string fehler = string.Empty;

            try {
                // On the last state, the current state is reset to the first one and WizardBeenden
                // reports Beendet. If no handler is attached, execution goes on with wizardZustand
                // still holding the last state, so the last state becomes current again.
                if (aktuellerWizardZustand.Equals(LetzterWizardZustand)) {
                    AktuellerWizardZustand = ErsterWizardZustand;
                    if (WizardBeenden != null) {
                        WizardBeenden(NeWizardErgebnis.Beendet);
                        return;
                    }
                } else {
                    wizardZustand = NaechstenWizardZustandBestimmen();
                }
            } catch (NexDBException ex) {
                fehler = "Fehler";
                fehlermeldung = ex.Message;
            }

            // On failure the current state is left unchanged, and the message goes out through
            // WizardZustandKonnteNichtGewechseltWerdenEvent.
            if (string.IsNullOrEmpty(fehlermeldung)) {
                // The status of the page being left is evaluated before the current state changes,
                // so the base call sees the new state.
                EinstellungenStatusErmitteln(mWizardZustaendeMitViews[AktuellerWizardZustand.ToString()]);
                AktuellerWizardZustand = wizardZustand;
                base.ZuNaechstemWizardZustandWechseln(pDaten);
            } else {
                WizardZustandKonnteNichtGewechseltWerdenEvent(fehlermeldung, fehler);
            }
        }

        [NcErrorTrace]
        public override void ZuLetztemWizardZustandWechseln(object pDaten) {
            string aktuellerWizardZustand = AktuellerWizardZustand.ToString();
            string wizardZustand = AktuellerWizardZustand.ToString();

            // Backward navigation stops at the first state. For example, with states [A, B, C] and
            // current C (index 2), the result is B. A current state missing from the list gives
            // index -2, which throws.
            if (WizardZustaende.IndexOf(aktuellerWizardZustand) == 0) {
                wizardZustand = WizardZustaende[0];
            } else {
                wizardZustand = WizardZustaende[WizardZustaende.IndexOf(aktuellerWizardZustand) - 1];
            }

            EinstellungenStatusErmitteln(mWizardZustaendeMitViews[AktuellerWizardZustand.ToString()]);
            AktuellerWizardZustand = wizardZustand;
            base.ZuLetztemWizardZustandWechseln(pDaten);
        }

        [NcErrorTrace]
        public override void WizardZustandWechseln(string pWizardZustand) {
            // The target is not checked against WizardZustaende; the view being left is evaluated
            // first, as in the other transitions.
            EinstellungenStatusErmitteln(mWizardZustaendeMitViews[AktuellerWizardZustand.ToString()]);
            AktuellerWizardZustand = pWizardZustand;
            base.WizardZustandWechseln(pWizardZustand);
        }
        #endregion

        #region Hilfsmethoden

        [NcErrorTrace]
        [NcErrorTrace]
        private string NaechstenWizardZustandBestimmen() {
            string aktuellerWizardZustand = AktuellerWizardZustand.ToString();
            string wizardZustand = AktuellerWizardZustand.ToString();

            // On the last index the current state is returned unchanged, otherwise the next one.
            // For example, with [A, B, C] and current A, the result is B. A current state not in
            // the list gives IndexOf -1, which for a non-empty list yields the first state.
            if (WizardZustaende.IndexOf(aktuellerWizardZustand) != WizardZustaende.Count - 1) {
                wizardZustand = WizardZustaende[WizardZustaende.IndexOf(aktuellerWizardZustand) + 1];
            }

            return wizardZustand;
        }

        #endregion
    }
}
