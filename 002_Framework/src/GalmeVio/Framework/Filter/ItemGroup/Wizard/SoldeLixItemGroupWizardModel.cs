using System;
using System.Collections.Generic;
using System.Windows.Forms;

using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Filter;
using GalmeVio.Interface;
using GalmeVio.Filter;
using GalmeVio.Framework.GUI.Wizard;
using GalmeVio.Framework.GUI.WizardNeu;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.Filter.ItemGroup.Wizard
{
    /// <summary>
    /// of a model class hat the purpose to handle data manipulation.
    /// In our case, any visual Wizard is represented by a model class that is domain specific.
    /// The view to this model is called view-user-control and 
    /// facilitates the manipulation of this data.
    /// </summary>
    internal class SoldeLixItemGroupWizardModel : NcWizardModel
    {
        #region Felder
        private NiFilterItemGroup mFilterItemGroup;
        private Dictionary<string, NdItemEinstellungErzeugen> mFilterItemGroupEinstellungen;
        #endregion Felder
        #region Konstruktoren
        /// <summary>
        /// Initialisiert eine neue Instanz der SoldeLixItemGroupWizardModel Klasse
        /// </summary>
        /// <param name="pFilterItemGroup">Die FilterItemGroup, deren Einstellungen bearbeitet werden</param>
        internal SoldeLixItemGroupWizardModel(NiFilterItemGroup pFilterItemGroup)
            : base(pFilterItemGroup)
        {
            mFilterItemGroup = pFilterItemGroup;
            // The group's general settings become the wizard's states, one per dictionary entry,
            // in enumeration order.
            mFilterItemGroupEinstellungen = mFilterItemGroup.AllgemeineEinstellungen;

            // The states must exist before first, last and current are set. With no settings, all
            // three are left as the base set them.
            WizardZustaendeUndViewsErstellen();

            // Standardwerte festlegen
            if (WizardZustaende.Count > 0)
            {
                ErsterWizardZustand = WizardZustaende[0];
                LetzterWizardZustand = WizardZustaende[WizardZustaende.Count - 1];
                AktuellerWizardZustand = WizardZustaende[0];
            }
        }
        #endregion Konstruktoren
        #region Methods

        /// <summary>
        /// Erstellt für jede allgemeine Einstellung einen Wizardzustand mit zugehöriger View
        /// </summary>
        public override void WizardZustaendeUndViewsErstellen()
        {
            // A fresh list and a cleared view map mean a repeated call rebuilds the states instead
            // of adding them twice.
            WizardZustaende = new List<string>();

            mWizardZustaendeMitViews.Clear();
            foreach (KeyValuePair<string, NdItemEinstellungErzeugen> item in mFilterItemGroupEinstellungen)
            {
                // Example: the key "Farbe" gives the state name "Einstellung:-Farbe".
                string _WizardZustand = string.Format("Einstellung:-{0}", item.Key);
                if (!WizardZustaende.Contains(_WizardZustand) && !mWizardZustaendeMitViews.ContainsKey(_WizardZustand))
                {
                    WizardZustaende.Add(_WizardZustand);
                    // The factory delegate gets the key, three nulls and the group's export
                    // interface item. Its result must be a UserControl, or the cast throws.
                    mWizardZustaendeMitViews.Add(_WizardZustand, new NcWizardDataViewItemEinstellungen((UserControl)item.Value(item.Key, null, null, null, mFilterItemGroup.ExportInterfaceItem), _WizardZustand));

                    // Alle Einstellungen auf ihren Status überprüfen
                    EinstellungenStatusErmitteln(mWizardZustaendeMitViews[_WizardZustand]);
                }
            }
        }

        /// <summary>
        /// Überschreiben der Basismethode
        /// </summary>
        /// <param name="pDaten"></param>
        public override void ZuNaechstemWizardZustandWechseln(object pDaten)
        {
            // From the last state the wizard returns to the first state. If a WizardBeenden
            // handler is attached, it is raised with Beenden and the method returns.
            string _AktuellerWizardZustand = AktuellerWizardZustand.ToString();
            string _NaechsterWizardZustand = AktuellerWizardZustand.ToString();
            string _FehlermeldungNaechsterWizardZustand = string.Empty;
            string _FehlermeldungTitleNaechsterWizardZustand = string.Empty;

            // Wird der letzte zustand erreicht, wir der erste wieder angezeigt
            // Ausnahme: Wenn der Erste Wizzardzustand sich nicht beenden lässt
            try
            {
                if (_AktuellerWizardZustand.Equals(LetzterWizardZustand))
                {
                    AktuellerWizardZustand = ErsterWizardZustand;
                    if (WizardBeenden != null)
                    {
                        WizardBeenden(NeWizardErgebnis.Beenden);
                        return;
                    }
                }
                else
                    _NaechsterWizardZustand = NaechstenWizardZustandBestimmen();

            }
            catch (NexDBException ex)
            {
                _FehlermeldungTitleNaechsterWizardZustand = "Fehler";
                _FehlermeldungNaechsterWizardZustand = ex.Message;
            }

            #region Anzeige der Meldung das kein Neuer Wizzardzustand eingenommen werden kann!
            // The status is determined for the page being left. It has to happen before the
            // assignment below, because AktuellerWizardZustand then names the new page.
            if (string.IsNullOrEmpty(_FehlermeldungNaechsterWizardZustand))
            {
                // Alle Einstellungen auf ihren Status überprüfen
                EinstellungenStatusErmitteln(mWizardZustaendeMitViews[AktuellerWizardZustand.ToString()]);

                AktuellerWizardZustand = _NaechsterWizardZustand;
                base.ZuNaechstemWizardZustandWechseln(pDaten);
            }
            else
            {
                // Anzeigen, dass sich der folgende Wizardzustand nicht einnehmen lässt
                if(WizardZustandKonnteNichtGewechseltWerdenEvent != null)
                    WizardZustandKonnteNichtGewechseltWerdenEvent(_FehlermeldungNaechsterWizardZustand, _FehlermeldungTitleNaechsterWizardZustand);
            }
            #endregion Anzeige der Meldung das kein Neuer Wizzardzustand eingenommen werden kann!
        }

        /// <summary>
        /// Überschreiben der Basismethode
        /// </summary>
        /// <param name="pDaten"></param>
        public override void ZuLetztemWizardZustandWechseln(object pDaten)
        {
            // Going back from the first state stays on the first. Example: with states A, B, C, B
            // goes to A and A stays A.
            string _AktuellerWizardZustand = AktuellerWizardZustand.ToString();
            string _LetzterWizardZustand = AktuellerWizardZustand.ToString();

            // Beim ersten Zustand bleibt der erste Zustand angezeigt
            if (WizardZustaende.IndexOf(_AktuellerWizardZustand) == 0)
                _LetzterWizardZustand = WizardZustaende[0];
            else
                _LetzterWizardZustand = WizardZustaende[WizardZustaende.IndexOf(_AktuellerWizardZustand) - 1];

            // Alle Einstellungen auf ihren Status überprüfen
            EinstellungenStatusErmitteln(mWizardZustaendeMitViews[AktuellerWizardZustand.ToString()]);

            AktuellerWizardZustand = _LetzterWizardZustand;
            base.ZuLetztemWizardZustandWechseln(pDaten);
        }

        /// <summary>
        /// Überschreiben der Basismethode
        /// </summary>
        /// <param name="pWizardZustand"></param>
        public override void WizardZustandWechseln(string pWizardZustand)
        {
            // Alle Einstellungen auf ihren Status überprüfen
            EinstellungenStatusErmitteln(mWizardZustaendeMitViews[AktuellerWizardZustand.ToString()]);

            // pWizardZustand must name a state built here, because the next switch looks up its
            // view by this name.
            AktuellerWizardZustand = pWizardZustand;
            base.WizardZustandWechseln(pWizardZustand);
        }

        /// <summary>
        /// Returns the following state, or the current one if it is last. With A, B, C: A gives B
        /// and C gives C. A name not in the list gives index -1, so A is returned.
        /// </summary>
        private string NaechstenWizardZustandBestimmen()
        {
            string _AktuellerWizardZustand = AktuellerWizardZustand.ToString();
            string _NaechsterWizardZustand = AktuellerWizardZustand.ToString();


            // Beim letzten Zustand bleibt der letzte Zustand bestehen
            if (WizardZustaende.IndexOf(_AktuellerWizardZustand) != WizardZustaende.Count - 1)
                _NaechsterWizardZustand = WizardZustaende[WizardZustaende.IndexOf(_AktuellerWizardZustand) + 1];

            return _NaechsterWizardZustand;
        }
        #endregion Methods
    }
}
