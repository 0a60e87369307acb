/*
 * Keeps a shared dictionary of automated filters in step with stored settings and start timers,
 * and raises one change notification for listeners. When a filter is added to the dictionary, its
 * interval and autostart flag are loaded from the app settings. When a filter is removed, its
 * timer is stopped. Starting a module arms its timer from the interval in minutes and runs the
 * timer handler once at once. Adding, removing, saving, starting and stopping each fire the
 * notification.
 */
using Framework.General;
using GalmeVio.Framework.General;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Filter.Automatisierung
{
    public class NcAutomatisierungsModel
    {
        internal delegate void NdAutomatisierteFilterGeandert();

        private NcEventDictionary<string, NcToAutomatisierterFilter> mAutomatisierteFilter;
        internal NcEventDictionary<string, NcToAutomatisierterFilter> AutomatisierteFilter
        {
            [NcErrorTrace]
            get { return mAutomatisierteFilter; }
        }

        private NdAutomatisierteFilterGeandert mAutomatisierteFilterGeandert;
        internal event NdAutomatisierteFilterGeandert AutomatisierteFilterGeandertEvent
        {
            [NcErrorTrace]
            add { mAutomatisierteFilterGeandert += value; }
            [NcErrorTrace]
            remove { mAutomatisierteFilterGeandert -= value; }
        }

        [NcErrorTrace]
        private void AutomatisierteFilterItemAddedEventHandler(string pKey, NcToAutomatisierterFilter pValue)
        {
            // Settings are loaded before listeners are notified, so they see the stored values
            // rather than the defaults.
            EinstellungenLaden(ref pValue);
            if (mAutomatisierteFilterGeandert != null) mAutomatisierteFilterGeandert();
        }

        [NcErrorTrace]
        private void AutomatisierteFilterItemRemovedEventHandler(string pKey, NcToAutomatisierterFilter pValue)
        {
            pValue.StartTimer.Stop();
            if (mAutomatisierteFilterGeandert != null) mAutomatisierteFilterGeandert();
        }

        [NcErrorTrace]
        internal NcAutomatisierungsModel(ref NcEventDictionary<string, NcToAutomatisierterFilter> pAutomatisierteFilter)
        {
            mAutomatisierteFilter = pAutomatisierteFilter;
            // The caller's dictionary instance is subscribed, so adds and removals made through
            // any reference to it trigger these handlers.
            mAutomatisierteFilter.ItemAddedEvent += AutomatisierteFilterItemAddedEventHandler;
            mAutomatisierteFilter.ItemRemovedEvent += AutomatisierteFilterItemRemovedEventHandler;
        }

        [NcErrorTrace]
        internal void EinstellungenSpeichern(NcToAutomatisierterFilter pTo)
        {
            // The interval is keyed by the filter name alone and the flag by "AutomatischStarten"
            // plus the name; EinstellungenLaden reads the same keys.
            NcEnvironment.AppSettings.SpeichereIntEinstellung(this, pTo.Name, pTo.Abrufintervall);
            NcEnvironment.AppSettings.SpeichereBoolEinstellung(this, "AutomatischStarten", pTo.Name, pTo.AutomatischStarten);
            if (mAutomatisierteFilterGeandert != null) mAutomatisierteFilterGeandert();
        }

        [NcErrorTrace]
        private void EinstellungenLaden(ref NcToAutomatisierterFilter pTo)
        {
            // A missing setting is swallowed. If the interval is missing, the flag is not read
            // either and keeps its current value.
            try
            {
                pTo.Abrufintervall = NcEnvironment.AppSettings.LadeIntEinstellung(this, pTo.Name);
                pTo.AutomatischStarten = NcEnvironment.AppSettings.LadeBoolEinstellung(this, "AutomatischStarten", pTo.Name);
            }
            catch (General.Exceptions.NexAppSettingNichtGefunden) { }
        }

        [NcErrorTrace]
        internal void ModulStarten(NcToAutomatisierterFilter pTo)
        {
            // The interval is in minutes and converted to milliseconds, e.g. 5 becomes 300000.
            pTo.StartTimer.Interval = pTo.Abrufintervall * 60 * 1000;
            pTo.StartTimer.Start();
            // Called directly with null arguments so the first run happens now instead of after a
            // full interval.
            pTo.ModulStartenTimerEventHandler(null, null);
            if (mAutomatisierteFilterGeandert != null) mAutomatisierteFilterGeandert();
        }

        [NcErrorTrace]
        internal void ModulBeenden(NcToAutomatisierterFilter pTo)
        {
            pTo.StartTimer.Stop();
            pTo.ModulBeenden();
            if (mAutomatisierteFilterGeandert != null) mAutomatisierteFilterGeandert();
        }

        [NcErrorTrace]
        internal void AutomatisierteFilterStarten()
        {
            // Only filters whose loaded or saved flag is set are started.
            foreach (NcToAutomatisierterFilter x in AutomatisierteFilter.Values)
                if (x.AutomatischStarten)
                    ModulStarten(x);
        }
    }
}
