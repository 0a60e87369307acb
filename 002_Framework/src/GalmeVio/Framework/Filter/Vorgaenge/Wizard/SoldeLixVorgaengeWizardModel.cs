/*
 * Drives a one-step wizard whose only state, VorgangKonfigurator, is backed by a settings view for
 * process configuration. The constructor builds the state list and view map through
 * WizardZustaendeUndViewsErstellen, then fixes the first, last and current state from that list.
 * On a successful switch, each navigation method hands the current state's view to
 * EinstellungenStatusErmitteln, then updates AktuellerWizardZustand and only afterwards calls the
 * base method. Stepping forward from the last state resets to the first and ends the wizard
 * through WizardBeenden when a handler is set.
 */
#region Using Directives

using System;
using System.Collections.Generic;



using GalmeVio.Common.Filter;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.GUI;
using GalmeVio.Framework.GUI.Wizard;
using GalmeVio.Framework.GUI.WizardNeu;
using GalmeVio.Framework.Diagnose.Attribute;

#endregion

namespace GalmeVio.Framework.Filter.Vorgaenge.Wizard
{
    internal class SoldeLixVorgaengeWizardModel : NcWizardModel
    {
        #region Attributes

        #region Standard

        private Dictionary<string, NdItemEinstellungErzeugen> mFilterItemGroupEinstellungen;

        #endregion

        #endregion

        #region Constructors

        [NcErrorTrace]
        internal SoldeLixVorgaengeWizardModel()
            : base(null)
        {
            // Builds the state list and view map; the state bounds set below are read from the
            // list it creates.
            WizardZustaendeUndViewsErstellen();

            this.mWizardZustaendeMitViews.Clear();
            if (WizardZustaende.Count > 0)
            {
                // With the single state built above, first, last and current are all
                // VorgangKonfigurator, so a forward step is treated as leaving the last step.
                this.ErsterWizardZustand = WizardZustaende[0];
                this.LetzterWizardZustand = WizardZustaende[WizardZustaende.Count - 1];
                this.AktuellerWizardZustand = WizardZustaende[0];
            }
        }

        #endregion

        #region Methoden

        #region Public

        [NcErrorTrace]
        public override void WizardZustaendeUndViewsErstellen()
        {
            this.WizardZustaende = new List<string>();
            this.mWizardZustaendeMitViews.Clear();

            // List order defines navigation order; this key must match the view map entry added
            // next, because navigation looks up views by the state's string.
            this.WizardZustaende.Add("VorgangKonfigurator");

            this.mWizardZustaendeMitViews.Add("VorgangKonfigurator", new NcWizardDataViewItemEinstellungen(new NcVorgangKonfigurationEinstellung(), "VorgangKonfigurator"));
        }

        [NcErrorTrace]
        public override void ZuNaechstemWizardZustandWechseln(object pDaten)
        {
            String AktuellerWizardZustand = this.AktuellerWizardZustand.ToString();
            String StartVonNeuemWizardZustand = this.AktuellerWizardZustand.ToString();
            String Fehler = String.Empty;
            String Fenchshrift = String.Empty;

            try
            {
                // Prüfung, ob letzter Schritt aktiv ist und im nächsten Schritt der Assistent von vorn gestartet werden soll
                if (AktuellerWizardZustand.Equals(this.LetzterWizardZustand))
                {
                    this.AktuellerWizardZustand = this.ErsterWizardZustand;

                    // Without a WizardBeenden handler, execution falls through with
                    // StartVonNeuemWizardZustand still holding the last state, so the code below
                    // stores the first state's settings and moves back to the last state.
                    if (WizardBeenden != null)
                    {
                        WizardBeenden(NeWizardErgebnis.KeineAenderung);
                        return;
                    }
                }
                else
                {
                    StartVonNeuemWizardZustand = NaechstenWizardZustandBestimmen();
                }
            }
            catch (NexDBException exDb)
            {
                // Only NexDBException is caught; its message and the caption "Fehler" go to
                // WizardZustandKonnteNichtGewechseltWerdenEvent below instead of a state switch.
                Fenchshrift = "Fehler";
                Fehler = exDb.Message;
            }

            if(String.IsNullOrEmpty(Fehler))
            {
                // Einstellungen des aktuellen Wizard merken.
                EinstellungenStatusErmitteln(this.mWizardZustaendeMitViews[this.AktuellerWizardZustand.ToString()]);
                // Assigned after the settings are stored and before the base call, so the base
                // method works with the new state.
                this.AktuellerWizardZustand = StartVonNeuemWizardZustand;

                base.ZuNaechstemWizardZustandWechseln(pDaten);
            }
            else
            {
                this.WizardZustandKonnteNichtGewechseltWerdenEvent(Fehler, Fenchshrift);
            }
        }

        [NcErrorTrace]
        public override void ZuLetztemWizardZustandWechseln(object pDaten)
        {
            String AktuellerWizardZustand = this.AktuellerWizardZustand.ToString();
            String StartVonNeuemWizardZustand = this.AktuellerWizardZustand.ToString();

            // Example with states A, B, C: from C this picks B, from A it stays on A. The current
            // state must be in the list, otherwise IndexOf gives -1 and index -2 throws.
            if (this.WizardZustaende.IndexOf(AktuellerWizardZustand) == 0)
            {
                StartVonNeuemWizardZustand = this.WizardZustaende[0];
            }
            else
            {
                StartVonNeuemWizardZustand = this.WizardZustaende[this.WizardZustaende.IndexOf(AktuellerWizardZustand) - 1];
            }
            
            // Einstellungen des aktuellen Wizard merken.
            EinstellungenStatusErmitteln(this.mWizardZustaendeMitViews[this.AktuellerWizardZustand.ToString()]);
            this.AktuellerWizardZustand = StartVonNeuemWizardZustand;

            base.ZuLetztemWizardZustandWechseln(pDaten);
        }

        [NcErrorTrace]
        public override void WizardZustandWechseln(String pWizardZustand)
        {
            // Einstellungen des aktuellen Wizard merken.
            EinstellungenStatusErmitteln(this.mWizardZustaendeMitViews[this.AktuellerWizardZustand.ToString()]);
            // pWizardZustand is not checked against WizardZustaende before it becomes the current
            // state.
            this.AktuellerWizardZustand = pWizardZustand;

            base.WizardZustandWechseln(pWizardZustand);
        }

        #endregion

        #region Private

        [NcErrorTrace]
        private String NaechstenWizardZustandBestimmen()
        {
            #region Rückgabedatentyp

            String rReturn;

            #endregion

            String AktuellerWizardZustand = this.AktuellerWizardZustand.ToString();
            String StartVonNeuemWizardZustand = this.AktuellerWizardZustand.ToString();

            // Example with states A, B, C: from B the result is C, from C it stays C. A current
            // state missing from the list gives -1, which in a non-empty list selects the first
            // state.
            if (this.WizardZustaende.IndexOf(AktuellerWizardZustand) != this.WizardZustaende.Count - 1)
            {
                StartVonNeuemWizardZustand = this.WizardZustaende[this.WizardZustaende.IndexOf(AktuellerWizardZustand) + 1];
            }

            rReturn = StartVonNeuemWizardZustand;

            return rReturn;
        }

        #endregion

        #endregion
    }
}
