using System.Threading;

namespace GalmeVio.Framework.General.Threading
{
    /// <summary>
    /// Eine Aufgabengruppe ist ein Verzeichniss, in dem Aufgaben hinterlegt werden können. Eine Aufgabengruppe
    /// kann Aufgaben hinterlegen, die durch einen Thread abgearbeitet werden müssen, sowie auch einen Callback,
    /// der im Hauptthread (also in einem Kontext, der keine anderen Aufgaben behindert) ausgeführt wird.
    /// 
    /// Grundanweisungen für die AufgabenGruppe:
    /// - Eintragen der Aufgaben
    /// - Warten, bis alle oder eine bestimmte Anzahl von Aufgaben bearbeitet worden ist.
    /// - Neue Aufgaben eintragen, die Aufgaben der alten Gruppe sind beliebt.
    /// 
    /// Por defekt wird die Aufgabengruppe im Pool abgearbeitet.
    /// </summary>
    internal interface NiAufgabenGruppe
    {
        /// <summary>
        /// Bricht die Aufgabengruppe ab. Es wird die Aufgabengruppe ausgeschaltet und alle noch nicht bearbeiteten Aufgaben werden verworfen.
        /// Laufende Aufgaben werden nicht abgebrochen.
        /// </summary>
        void Abbrechen();

        /// <summary>
        /// A read-only flag. It does not block; use WartenBisAlleAufgabenAbgearbeitetSind to wait.
        /// </summary>
        bool AlleAufgabenAbgearbeitet { get; }

        /// <summary>
        /// Delegates with no result return a plain NcAufgabe, and delegates with a result return
        /// NcAufgabe&lt;R&gt;.
        /// </summary>
        NcAufgabe AufgabeHinzufuegen(NdAufgabe pAufgabe);
        
        NcAufgabe AufgabeHinzufuegen<P>(NdAufgabeP<P> pAufgabe, P pArg);
        
        NcAufgabe<R> AufgabeHinzufuegen<R>(NdAufgabeR<R> pAufgabe);

        /// <summary>
        /// This is the only overload that takes a thread priority. The other overloads leave the
        /// choice of priority to the implementation.
        /// </summary>
        NcAufgabe<R> AufgabeHinzufuegen<P, R>(NdAufgabePR<P, R> pAufgabe, P pArg, ThreadPriority pPrioritaet);

        NcAufgabe<R> AufgabeHinzufuegen<P, R>(NdAufgabePR<P, R> pAufgabe, P pArg);

        /// <summary>
        /// blockiert im Kontext des aufrufenden Threads (Analogon zum joinThread), bis die Aufgabengruppe komplett abgearbeitet worden ist
        /// </summary>
        void WartenBisAlleAufgabenAbgearbeitetSind();
    }
}
