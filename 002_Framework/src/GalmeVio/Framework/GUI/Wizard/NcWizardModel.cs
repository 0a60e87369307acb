/*
 * Keeps a wizard's states, each mapped by name to a data view, and tells a subscribed controller
 * through public delegate fields when to switch state, when a state changed, and when the wizard
 * ends. Navigation calls go out through WizardZustandWechselnEvent. Saving also ends the wizard
 * through WizardBeenden. Derived models fill the view dictionary in
 * WizardZustaendeUndViewsErstellen and set the first, last and current state through the protected
 * setters. Status checks either run in a loop over all views or on a new thread for one view,
 * which then raises WizardZustandGeandertEvent.
 */
namespace GalmeVio.Framework.GUI.Wizard
{
    using GalmeVio.Common.Filter;
    using GalmeVio.Framework.GUI.WizardNeu;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// Each event is a plain public delegate field, so a handler assigned with = replaces any
    /// earlier one, and each raise is skipped while the field is null.
    /// </summary>
    public class NcWizardModel
    {
        // Diese Ereignisse müssen im intialisierten Controller jeweils eingebunden werden, ansonsten erfolgt auch kein Sprung
        // zur nächsten ggf. vorherigen Seite
        public NdWizardZustandWechseln WizardZustandWechselnEvent;
        public NdWizardZustandGeandert WizardZustandGeandertEvent;
        /// <summary>
        /// Its signature carries a hint text and a title for the case where a state change is
        /// refused.
        /// </summary>
        public NdWizardZustandKonnteNichtGewechseltWerden WizardZustandKonnteNichtGewechseltWerdenEvent;
        public NdWizardBeenden WizardBeenden;

        #region Properties

        /// <summary>
        /// Keys are state names and values are the views that GesamtStatusErmitteln and
        /// EinstellungenStatusErmitteln query. It is created empty in the constructor.
        /// </summary>
        protected Dictionary<string, NiWizardDataView> mWizardZustaendeMitViews;
        internal Dictionary<string, NiWizardDataView> WizardZustaendeMitViews
        {
            get
            {
                return mWizardZustaendeMitViews;
            }
        }

        /// <summary>
        /// Stays null until a caller assigns a list through the public setter.
        /// </summary>
        private List<string> mWizardZustaende;
        /// <summary>
        /// Die WizardZustände sind eine Liste von Statusmeldungen, welche bei Programmende an den CLose des WizardControllers übergeben werden,
        /// d.h. am WizardController hinzufügen ist unsinnig!
        /// </summary>
        public List<string> WizardZustaende
        {
            get
            {
                return mWizardZustaende;
            }
            set
            {
                mWizardZustaende = value;
            }
        }

        private string mErsterWizardZustand;
        /// <summary>
        /// These three state names are null until a derived class sets them.
        /// </summary>
        public string ErsterWizardZustand
        {
            get
            {
                return this.mErsterWizardZustand;
            }
            protected set
            {
                this.mErsterWizardZustand = value;
            }
        }

        private string mLetzterWizardZustand;
        public string LetzterWizardZustand
        {
            get
            {
                return this.mLetzterWizardZustand;
            }
            protected set
            {
                this.mLetzterWizardZustand = value;
            }
        }

        private string mAktuellerWizardZustand;
        public string AktuellerWizardZustand
        {
            get
            {
                return this.mAktuellerWizardZustand;
            }
            protected set
            {
                this.mAktuellerWizardZustand = value;
            }
        }

        #endregion properties

        #region constructor

        /// <summary>
        /// The data argument is not stored. Only the empty view dictionary is created.
        /// </summary>
        public NcWizardModel(object data)
        {
            mWizardZustaendeMitViews = new Dictionary<string, NiWizardDataView>();
        }

        #endregion constructor

        #region public methods

        /// <summary>
        /// 1. Sollen den WizardZuständen ihre Views zuordnen
        /// (wird im Init ausgeführt)
        /// </summary>
        public virtual void WizardZustaendeUndViewsErstellen()
        {
        }

        /// <summary>
        /// 2. Löst den Wechsel zum nächsten WizardZustand mit dem aktuellen WizardZustand aus
        /// </summary>
        /// <param name="pDaten">Übergabedaten zum validieren</param>
        public virtual void ZuNaechstemWizardZustandWechseln(object pDaten)
        {
            // The base version sends the current state, not a computed next one, so the handler or
            // an override must decide the target. pDaten is not read here.
            if (WizardZustandWechselnEvent != null)
            {
                WizardZustandWechselnEvent(AktuellerWizardZustand);
            }
        }

        /// <summary>
        /// 3. Löst den Wechsel zum vorherigen WizardZustand mit dem aktuellen WizardZustand aus
        /// </summary>
        /// <param name="pDaten">Übergabedaten zum validieren</param>
        public virtual void ZuLetztemWizardZustandWechseln(object pDaten)
        {
            if (WizardZustandWechselnEvent != null)
            {
                WizardZustandWechselnEvent(AktuellerWizardZustand);
            }
        }

        /// <summary>
        /// The state-change event fires before the end event, so a handler still sees the current
        /// state before the wizard is closed with Speichern.
        /// </summary>
        public virtual void WizardSpeichernUndBeenden(object pDaten)
        {
            if (WizardZustandWechselnEvent != null)
            {
                WizardZustandWechselnEvent(AktuellerWizardZustand);
            }

            if (WizardBeenden != null)
            {
                WizardBeenden(NeWizardErgebnis.Speichern);
            }
        }

        /// <summary>
        /// Ends the wizard with Abbrechen and raises no state change.
        /// </summary>
        public virtual void WizardAbbrechen(object pDaten)
        {
            if (WizardBeenden != null)
            {
                WizardBeenden(NeWizardErgebnis.Abbrechen);
            }
        }

        /// <summary>
        /// Unlike the Next and Back methods, this passes the caller's target state name straight to
        /// the handler.
        /// </summary>
        public virtual void WizardZustandWechseln(string pWizardZustand)
        {
            if (WizardZustandWechselnEvent != null)
            {
                WizardZustandWechselnEvent(pWizardZustand);
            }
        }

        /// <summary>
        /// Worst status wins. Fehler returns at once, and views after it are not evaluated. Defekt
        /// is remembered until the loop ends. Example: Ok, Defekt, Ok gives Defekt, and Defekt,
        /// Fehler gives Fehler. An empty dictionary gives Ok.
        /// </summary>
        public NeEinstellungenStatus GesamtStatusErmitteln()
        {
            var Broken = false;

            // http://msdn.microsoft.com/de-de/library/bb534940.aspx
            // http://msdn.microsoft.com/de-de/library/bb549200(en-US,VS.100).aspx
            // http://stackoverflow.com/questions/402927/fastest-way-to-list-all-the-items-in-a-dictionary
            Dictionary<string, NiWizardDataView> einstellungenDict = mWizardZustaendeMitViews.ToDictionary(x => x.Key, x => x.Value);

            // The loop runs over the ToDictionary copy, so changes to mWizardZustaendeMitViews
            // made during StatusErmitteln cannot break the enumeration.
            foreach(KeyValuePair<string, NiWizardDataView> pair in einstellungenDict)
            {
                // The status is refreshed first, so the switch reads the result of this call and
                // not a stale value.
                pair.Value.StatusErmitteln();
                switch (pair.Value.Status.Value)
                {
                    case NeEinstellungenStatus.Ok:
                        break;

                    case NeEinstellungenStatus.Fehler:
                        return NeEinstellungenStatus.Fehler;

                    case NeEinstellungenStatus.Defekt:
                        Broken = true;
                        break;

                    default:
                        break;
                }
            }

            if (Broken)
            {
                return NeEinstellungenStatus.Defekt;
            }
            else
            {
                return NeEinstellungenStatus.Ok;
            }
        }

        /// <summary>
        /// Ermittelt den Status der Einstellung in einem eigenen Thread und löst danach das WizardZustandGeandertEvent aus
        /// </summary>
        /// <param name="pFilterEinstellung"></param>
        protected void EinstellungenStatusErmitteln(NiWizardDataView pFilterEinstellung)
        {
            // Each call starts a separate thread that is never joined, so several checks can
            // overlap. The event handler runs on that thread, not the caller's.
            var myThreadDelegat = new Thread(new ParameterizedThreadStart((t) =>
                {
                    try
                    {
                        pFilterEinstellung.StatusErmitteln();
                        // The event is raised only after StatusErmitteln returns normally. If it
                        // throws, the exception is logged and the event does not fire.
                        if (WizardZustandGeandertEvent != null)
                        {
                            WizardZustandGeandertEvent(pFilterEinstellung.WizardZustandName);
                        }
                    }
                    catch (ThreadAbortException)
                    {
                    }
                    catch (Exception ex)
                    {
                        // Errors are written to both the error list and the log, and are not
                        // rethrown, so the caller never learns that the check failed.
                        GalmeVio.Framework.General.NcEnvironment.ErrorLog.AddMessage(ex.Message, this);
                        GalmeVio.Framework.General.NcEnvironment.Log.Error(ex, false, ex.Message);
                    }
                }));

            // A new Thread is a foreground thread by default, so it keeps the process alive until
            // the check finishes.
            myThreadDelegat.Start();
        }

        #endregion public methods

        #region delegates, events

        /// <summary>
        /// Both the Next and Back calls of the base class pass the current state in this argument,
        /// whatever its parameter name suggests.
        /// </summary>
        public delegate void NdWizardZustandWechseln(string pNeuerWizardZustand);

        public delegate void NdWizardZustandGeandert(string pWizardZustand);

        public delegate void NdWizardZustandKonnteNichtGewechseltWerden(string mHinweis, string pTitel);

        public delegate void NdWizardBeenden(NeWizardErgebnis pErgebnis);

        #endregion delegates, events
    }
}
