/*
 * These tests drive the shared NcEnvironment.ThreadPool through single tasks with and without
 * results, a named task group that raises a completion event, and cancelling a group while all its
 * running slots are busy. Every wait has a limit, through InDerZeit or a timed wait, so a hang
 * fails the test instead of blocking the run. Each group test removes its group from the pool at
 * the end.
 */
using System;
using System.Reflection;
using System.Threading;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Threading;
using Xunit;

namespace GalmeVio.Tests
{
    /// <summary>
    /// Aufgaben und Aufgabengruppen über NcEnvironment.ThreadPool.
    /// </summary>
    public class ThreadPoolTests
    {
        /// <summary>
        /// Wie lange auf Aufgaben höchstens gewartet wird.
        /// </summary>
        private static readonly TimeSpan mWarteZeit = TimeSpan.FromSeconds(20);

        /// <summary>
        /// So viele Aufgaben lässt NcThreadPool je Gruppe gleichzeitig laufen.
        /// </summary>
        private const int mGleichzeitig = 250;

        /// <summary>
        /// Ruft pWarten in einem eigenen Thread auf und wartet höchstens mWarteZeit.
        /// </summary>
        private static bool InDerZeit(ThreadStart pWarten)
        {
            Thread lThread = new Thread(pWarten);
            // As a background thread, a wait that never returns does not keep the test process
            // alive after Join gives up.
            lThread.IsBackground = true;
            lThread.Start();
            // Join returns false once mWarteZeit has passed without the thread ending.
            return lThread.Join(mWarteZeit);
        }

        [Fact]
        public void AufgabenLaufenBisAlleFertigSindUndLiefernIhrErgebnis()
        {
            NcThreadPool lPool = NcEnvironment.ThreadPool;
            int lGelaufen = 0;
            for (int i = 0; i < 20; i++)
            {
                lPool.AufgabeHinzufuegen(() => { Thread.Sleep(10); Interlocked.Increment(ref lGelaufen); });
            }
            // The argument 21 is doubled by the task to 42, which is checked below together with
            // the requested priority.
            NcAufgabe<int> lDoppelt = lPool.AufgabeHinzufuegen<int, int>(pZahl => pZahl * 2, 21, ThreadPriority.Highest);
            NcAufgabe<string> lFehler = lPool.AufgabeHinzufuegen<string>(() => { throw new InvalidOperationException("kaputt"); });

            Assert.True(InDerZeit(lPool.WartenBisAlleAufgabenAbgearbeitetSind), "Der Pool wird nicht fertig.");
            Assert.Equal(20, lGelaufen);
            Assert.True(lPool.AlleAufgabenAbgearbeitet);
            Assert.Equal(42, lDoppelt.GetResult());
            Assert.Equal(ThreadPriority.Highest, lDoppelt.Prioritaet);
            // The exception thrown inside the task comes out of GetResult wrapped in a
            // TargetInvocationException, with the original as its inner exception.
            Assert.IsType<InvalidOperationException>(Assert.Throws<TargetInvocationException>(() => lFehler.GetResult()).InnerException);
        }

        [Fact]
        public void AufgabenGruppeMeldetWennSieAbgearbeitetIst()
        {
            NcAufgabenGruppe lGruppe = NcEnvironment.ThreadPool.ErzeugeAufgabenGruppe("Export");
            ManualResetEvent lAbgearbeitet = new ManualResetEvent(false);
            // The handler only sets the event, so the test thread can wait for completion with a
            // timeout.
            lGruppe.AufgabenGruppeAbgearbeitetEvent += pGruppe => lAbgearbeitet.Set();
            string lGelesen = null;

            lGruppe.AufgabeHinzufuegen<string>(pDatei => { Thread.Sleep(50); lGelesen = pDatei; }, "artikel.csv");

            Assert.True(lAbgearbeitet.WaitOne(mWarteZeit), "Die Gruppe meldet sich nicht fertig.");
            Assert.True(InDerZeit(lGruppe.WartenBisAlleAufgabenAbgearbeitetSind));
            Assert.True(lGruppe.AlleThreadsAbgearbeitet);
            Assert.Equal("artikel.csv", lGelesen);

            NcEnvironment.ThreadPool.LoescheAufgabenGruppe(lGruppe);
            Assert.DoesNotContain(lGruppe, NcEnvironment.ThreadPool.AufgabenGruppen);
        }

        [Fact]
        public void AbbrechenVerwirftDieWartendenAufgaben()
        {
            NcAufgabenGruppe lGruppe = NcEnvironment.ThreadPool.ErzeugeAufgabenGruppe("Abbruch");
            ManualResetEvent lWeiter = new ManualResetEvent(false);
            int lGestartet = 0;
            try
            {
                for (int i = 0; i < mGleichzeitig; i++)
                {
                    // Each of these tasks counts itself as started and then blocks on lWeiter, so
                    // together they fill every slot the group runs at once.
                    lGruppe.AufgabeHinzufuegen<int, bool>(pNr => { Interlocked.Increment(ref lGestartet); return lWeiter.WaitOne(mWarteZeit); }, i);
                }
                // Only after all slots are busy is the next task sure to be queued rather than
                // started.
                Assert.True(SpinWait.SpinUntil(() => lGestartet == mGleichzeitig, mWarteZeit), "Die Aufgaben starten nicht.");
                // This task would raise lGestartet to mGleichzeitig + 1 if it ran, so the final
                // count shows that it was discarded.
                NcAufgabe<int> lWartend = lGruppe.AufgabeHinzufuegen<int, int>(pNr => Interlocked.Increment(ref lGestartet), 0);

                // Cancelling comes before the release, while lWartend is still waiting in the
                // queue.
                lGruppe.Abbrechen();
                lWeiter.Set();

                Assert.True(InDerZeit(lGruppe.WartenBisAlleAufgabenAbgearbeitetSind), "Die Gruppe wird nicht fertig.");
                Assert.True(lWartend.IstAbgebrochen);
                Assert.Equal(mGleichzeitig, lGestartet);
            }
            finally
            {
                // Setting the event again releases the blocked tasks even when an assertion failed
                // before the earlier Set.
                lWeiter.Set();
                NcEnvironment.ThreadPool.LoescheAufgabenGruppe(lGruppe);
            }
        }
    }
}
