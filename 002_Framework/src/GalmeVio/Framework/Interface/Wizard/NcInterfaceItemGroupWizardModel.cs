/*
 * Builds a wizard with one step per setting of an interface item group and moves between those
 * steps. The constructor reads the group's settings dictionary, turns each entry into a step named
 * "Einstellung:" plus the key with its own view, and puts the current step on the first one.
 * Forward, backward and direct moves first call EinstellungenStatusErmitteln on the view of the
 * step being left, then set the new step and hand over to the base wizard. Going forward from the
 * last step ends the wizard through WizardBeenden when a handler is attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GalmeVio.Common.Interface;
using GalmeVio.Framework.GUI.Wizard;
using GalmeVio.Framework.GUI.WizardNeu;
using GalmeVio.Interface;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Interface.Wizard
{
    internal class NcInterfaceItemGroupWizardModel
        : NcWizardModel
    {
        [NcErrorTrace]
        internal NcInterfaceItemGroupWizardModel(NiInterfaceItemGroup pInterfaceItemGroup)
            : base(pInterfaceItemGroup)
        {
            mInterfaceItemGroup = pInterfaceItemGroup;
            mInterfaceItemGroupEinstellungen = mInterfaceItemGroup.InterfaceItemGroupEinstellungen;

            WizardZustaendeUndViewsErstellen();
            // With no settings the list stays empty, and the first, last and current steps are
            // left unset.
            if (WizardZustaende.Count > 0)
            {
                ErsterWizardZustand = WizardZustaende[0];
                LetzterWizardZustand = WizardZustaende[WizardZustaende.Count - 1];
                AktuellerWizardZustand = WizardZustaende[0];
            }
        }

        [NcErrorTrace]
        public override void WizardZustaendeUndViewsErstellen()
        {
            // Rebuilds from scratch, so a second call does not keep steps from an earlier run.
            WizardZustaende = new List<string>();
            mWizardZustaendeMitViews.Clear();

            foreach (var einstellungView in mInterfaceItemGroupEinstellungen.ToDictionary(x => x.Key, x => x.Value))
            {
                // A setting with key K becomes the step "Einstellung:K". Its view is the control
                // that the setting's delegate creates from the key and the group, so the delegate
                // must return a UserControl or the cast throws.
                string wizardZustand = string.Format("Einstellung:{0}", einstellungView.Key);
                if (!WizardZustaende.Contains(wizardZustand) && !mWizardZustaendeMitViews.ContainsKey(wizardZustand))
                {
                    WizardZustaende.Add(wizardZustand);
                    mWizardZustaendeMitViews.Add(wizardZustand, new NcWizardDataViewItemEinstellungen((UserControl)einstellungView.Value(einstellungView.Key, mInterfaceItemGroup), wizardZustand));
                    // Status is evaluated once, as soon as the view is created.
                    EinstellungenStatusErmitteln(mWizardZustaendeMitViews[wizardZustand]);
                }
            }
        }

        [NcErrorTrace]
        public override void ZuNaechstemWizardZustandWechseln(object pDaten)
        {
            string aktuellerWizardZustand = AktuellerWizardZustand.ToString();
            string naechsterWizardZustand = AktuellerWizardZustand.ToString();

            string fehlermeldung = string.Empty;
            string titel = string.Empty;
            try
            {
                // On the last step the wizard wraps to the first step. If WizardBeenden has a
                // handler, it reports RegistrierungAbgeschlossen and returns without calling the
                // base method.
                if (aktuellerWizardZustand.Equals(LetzterWizardZustand))
                {
                    AktuellerWizardZustand = ErsterWizardZustand;
                    if (WizardBeenden != null)
                    {
                        WizardBeenden(NeWizardErgebnis.RegistrierungAbgeschlossen);
                        return;
                    }
                }
                else
                {
                    naechsterWizardZustand = NaechstenWizardZustandBestimmen();
                }
            }
            catch (NexDBException ex)
            {
                // Only NexDBException is turned into a message; any other exception propagates to
                // the caller.
                titel = "Fehler";
                fehlermeldung = ex.Message;
            }

            if (string.IsNullOrEmpty(fehlermeldung))
            {
                // The view of the step being left is evaluated before the current step changes.
                EinstellungenStatusErmitteln(mWizardZustaendeMitViews[AktuellerWizardZustand.ToString()]);
                AktuellerWizardZustand = naechsterWizardZustand;
                base.ZuNaechstemWizardZustandWechseln(pDaten);
            }
            else
            {
                // On an error the current step stays as it was, and listeners get the title and
                // message.
                WizardZustandKonnteNichtGewechseltWerdenEvent(fehlermeldung, titel);
            }
        }

        [NcErrorTrace]
        public override void ZuLetztemWizardZustandWechseln(object pDaten)
        {
            string aktuellerWizardZustand = AktuellerWizardZustand.ToString();
            string vorigerWizardZustand = AktuellerWizardZustand.ToString();

            // For the steps [A, B, C], the current step B gives A, while on A the wizard stays on
            // A.
            if (WizardZustaende.IndexOf(aktuellerWizardZustand) == 0)
                vorigerWizardZustand = WizardZustaende[0];
            else
                vorigerWizardZustand = WizardZustaende[WizardZustaende.IndexOf(aktuellerWizardZustand) - 1];

            EinstellungenStatusErmitteln(mWizardZustaendeMitViews[AktuellerWizardZustand.ToString()]);
            AktuellerWizardZustand = vorigerWizardZustand;

            base.ZuLetztemWizardZustandWechseln(pDaten);
        }

        [NcErrorTrace]
        public override void WizardZustandWechseln(string pWizardZustand)
        {
            // The current step must be a key in the view dictionary, otherwise the lookup throws
            // KeyNotFoundException.
            EinstellungenStatusErmitteln(mWizardZustaendeMitViews[AktuellerWizardZustand.ToString()]);
            AktuellerWizardZustand = pWizardZustand;

            base.WizardZustandWechseln(pWizardZustand);
        }

        [NcErrorTrace]
        private string NaechstenWizardZustandBestimmen()
        {
            string aktuellerWizardZustand = AktuellerWizardZustand.ToString();
            string naechsterWizardZustand = AktuellerWizardZustand.ToString();

            // For the steps [A, B, C], the current step A gives B, while on C the step stays C.
            if (WizardZustaende.IndexOf(aktuellerWizardZustand) != WizardZustaende.Count - 1)
            {
                naechsterWizardZustand = WizardZustaende[WizardZustaende.IndexOf(aktuellerWizardZustand) + 1];
            }

            return naechsterWizardZustand;
        }

        /// <summary>
        /// Maps each setting key to the delegate that creates its view; it is taken from the group
        /// in the constructor.
        /// </summary>
        private Dictionary<string, NdInterfaceItemGroupEinstellungErzeugen> mInterfaceItemGroupEinstellungen;
        /// <summary>
        /// The group passed to each view delegate when its view is created.
        /// </summary>
        private NiInterfaceItemGroup mInterfaceItemGroup;
    }
}
