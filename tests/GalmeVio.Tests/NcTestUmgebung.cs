using System.Collections.Generic;
using System.IO;
using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Framework;
using GalmeVio.Framework.General;
using GalmeVio.Framework.Programmsteuerung.Rechteverwaltung;
using Xunit;

// NcEnvironment hält statische Dienste: die Tests laufen nacheinander.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalmeVio.Tests
{
    /// <summary>
    /// Programmordner der Tests: unter dem Testhost ist NcEnvironment.ProgrammVerzeichnis
    /// der Ordner des Testhosts. Jeder Testlauf beginnt dort mit einer frischen AppSettings.sdf.
    /// </summary>
    public static class NcTestUmgebung
    {
        /// <summary>
        /// Set on first access, so AppSettings.sdf is deleted once per test process, not once per
        /// test. Later tests see settings saved by earlier ones.
        /// </summary>
        private static bool mVorbereitet;

        public static string Programmordner
        {
            get
            {
                if (!mVorbereitet)
                {
                    mVorbereitet = true;
                    // This must run before any manager opens the settings file. File.Delete does
                    // not throw when the file is missing, so a first run works too.
                    File.Delete(Path.Combine(NcEnvironment.ProgrammVerzeichnis, "AppSettings.sdf"));
                }
                return NcEnvironment.ProgrammVerzeichnis;
            }
        }
    }

    /// <summary>
    /// Rechteverwaltung der Tests hinter der Lizenzprüfung: Rechte aus einer Tabelle, sonst der Standardstatus.
    /// Eine Lizenz gibt sie nie (die Tests bauen die Teile erst nach der Prüfung auf).
    /// </summary>
    internal class NcTestRechteverwaltung : NiRechteverwaltung
    {
        private NcKunde mKunde = new NcKunde();
        public NeRechteStatus Standard { get; set; } = NeRechteStatus.OK;
        public Dictionary<string, NeRechteStatus> Rechte { get; } = new Dictionary<string, NeRechteStatus>();
        /// <summary>
        /// Every queried path is recorded in call order, duplicates included, whether or not it is
        /// in Rechte.
        /// </summary>
        public List<string> Abfragen { get; } = new List<string>();

        public string Registrierungsschluessel { get { return string.Empty; } }
        public int KundenID { get { return 0; } }
        public NiKunde Kunde { get { return mKunde; } }

        /// <summary>
        /// Only an exact key match counts; there is no fallback to a parent path.
        /// pNameSteuerelement is ignored.
        /// </summary>
        public NeRechteStatus PruefeRecht(string pRechtePfad, string pNameSteuerelement)
        {
            NeRechteStatus lStatus;
            Abfragen.Add(pRechtePfad);
            return Rechte.TryGetValue(pRechtePfad, out lStatus) ? lStatus : Standard;
        }

        /// <summary>
        /// This always returns false, so this class never lets the license check pass.
        /// </summary>
        public bool PruefeLizenzSchluessel() { return false; }
        public List<string> GetRechte(string pSchluessel) { return new List<string>(); }
        public bool PruefeTestlizenzVorhanden(string pLizenzschluessel) { return false; }
        public bool PruefeTestlizenzGueltig(string pLizenzschluessel) { return false; }
    }
}
