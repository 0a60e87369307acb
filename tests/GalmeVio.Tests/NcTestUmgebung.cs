using System.IO;
using GalmeVio.Framework.General;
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
        private static bool mVorbereitet;

        public static string Programmordner
        {
            get
            {
                if (!mVorbereitet)
                {
                    mVorbereitet = true;
                    File.Delete(Path.Combine(NcEnvironment.ProgrammVerzeichnis, "AppSettings.sdf"));
                }
                return NcEnvironment.ProgrammVerzeichnis;
            }
        }
    }
}
