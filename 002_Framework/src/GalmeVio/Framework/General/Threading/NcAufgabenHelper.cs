/*
 * Wraps Amib.Threading work-item groups so callers queue framework delegates and get NcAufgabe
 * handles back instead of the library's result objects. Each overload binds the delegate's Invoke
 * to the matching library delegate, queues it on the given group and wraps the returned
 * IWorkItemResult. Cancelling and waiting pass straight through to the group, so the group
 * instance is the state that links queuing, waiting and cancelling.
 */
namespace GalmeVio.Framework.General.Threading {
  using System;
  using GalmeVio.Framework.General;
  using Amib.Threading;
  using GalmeVio.Framework.Diagnose.Attribute;

  /// <summary>
  /// Aufgabe
  /// </summary>
  public static class NcAufgabenHelper {

    /// <summary>
    /// Abbrechen
    /// </summary>
    /// <param name="pAufgabenGruppe">AufgabenGruppe</param>
    [NcErrorTrace]
    public static void Abbrechen(IWorkItemsGroup pAufgabenGruppe) {
      // Cancels the group as a whole rather than a single queued task.
      pAufgabenGruppe.Cancel();
    }

    /// <summary>
    /// WartenBisAlleAufgabenAbgearbeitetSind
    /// </summary>
    /// <param name="pAufgabenGruppe">AufgabenGruppe</param>
    [NcErrorTrace]
    public static void WartenBisAlleAufgabenAbgearbeitetSind(IWorkItemsGroup pAufgabenGruppe) {
      // Blocks the calling thread until the group has no queued or running work items; called on a
      // UI thread it freezes the interface for that long.
      pAufgabenGruppe.WaitForIdle();
    }

    /// <summary>
    /// AufgabeHinzufuegen
    /// </summary>
    /// <param name="pAufgabenGruppe">AufgabenGruppe</param>
    /// <param name="pAufgabe">Aufgabe</param>
    /// <returns>NcAufgabe</returns>
    [NcErrorTrace]
    public static NcAufgabe AufgabeHinzufuegen(IWorkItemsGroup pAufgabenGruppe, NdAufgabe pAufgabe) {
      // Binding Invoke adapts the framework delegate to the library's own Action type that
      // QueueWorkItem expects.
      Amib.Threading.Action vAction = new Amib.Threading.Action(pAufgabe.Invoke);
      IWorkItemResult vWorkResult = pAufgabenGruppe.QueueWorkItem(vAction);
      NcAufgabe vAufgabe = new NcAufgabe(vWorkResult);
      return vAufgabe;
    }

    /// <summary>
    /// AufgabeHinzufuegen
    /// </summary>
    /// <param name="pAufgabenGruppe">AufgabenGruppe</param>
    /// <param name="pAufgabe">Aufgabe</param>
    /// <param name="pArg">Argument</param>
    /// <returns>NcAufgabe</returns>
    [NcErrorTrace]
    public static NcAufgabe AufgabeHinzufuegen<P>(
      IWorkItemsGroup pAufgabenGruppe,
      NdAufgabeP<P> pAufgabe,
      P pArg
    ) {
      // This overload uses System.Action<P> and hands the argument to the group, which passes it
      // when the work item runs.
      System.Action<P> vAufgabe = new System.Action<P>(pAufgabe.Invoke);
      IWorkItemResult vWorkResult = pAufgabenGruppe.QueueWorkItem<P>(vAufgabe, pArg);
      NcAufgabe vAufgabe2 = new NcAufgabe(vWorkResult);
      return vAufgabe2;
    }

    /// <summary>
    /// AufgabeHinzufuegen
    /// </summary>
    /// <param name="pAufgabenGruppe">AufgabenGruppe</param>
    /// <param name="pAufgabe">Aufgabe</param>
    /// <returns>NcAufgabe</returns>
    [NcErrorTrace]
    public static NcAufgabe<R> AufgabeHinzufuegen<R>(IWorkItemsGroup pAufgabenGruppe, NdAufgabeR<R> pAufgabe) {
      Amib.Threading.Func<R> vAction = new Amib.Threading.Func<R>(pAufgabe.Invoke);
      // The typed IWorkItemResult<R> carries the task's return value into the NcAufgabe<R>
      // wrapper.
      IWorkItemResult<R> vWorkResult = pAufgabenGruppe.QueueWorkItem<R>(vAction);
      NcAufgabe<R> vAufgabe = new NcAufgabe<R>(vWorkResult);
      return vAufgabe;
    }

    /// <summary>
    /// AufgabeHinzufuegen
    /// </summary>
    /// <param name="pAufgabenGruppe">AufgabenGruppe</param>
    /// <param name="pAufgabe">Aufgabe</param>
    /// <param name="pArg">Argument</param>
    /// <param name="pPrioritaet">Prioritaet</param>
    /// <returns>NcAufgabe</returns>
    [NcErrorTrace]
    public static NcAufgabe<R> AufgabeHinzufuegen<P, R>(
      IWorkItemsGroup pAufgabenGruppe,
      NdAufgabePR<P, R> pAufgabe,
      P pArg,
      System.Threading.ThreadPriority pPrioritaet
    ) {
      Amib.Threading.Func<P, R> vAction = new Amib.Threading.Func<P, R>(pAufgabe.Invoke);
      // The group takes a WorkItemPriority, not a thread priority, so the value is converted
      // through NcAufgabe first.
      WorkItemPriority vPrioritaet = NcAufgabe.ThreadPriorityToWorkItemPriority(pPrioritaet);
      IWorkItemResult<R> vWorkResult = pAufgabenGruppe.QueueWorkItem<P, R>(vAction, pArg, vPrioritaet);
      NcAufgabe<R> vAufgabe = new NcAufgabe<R>(vWorkResult);
      return vAufgabe;
    }

    /// <summary>
    /// AufgabeHinzufuegen
    /// </summary>
    /// <param name="pAufgabenGruppe">AufgabenGruppe</param>
    /// <param name="pAufgabe">Aufgabe</param>
    /// <param name="pArg">Argument</param>
    /// <returns>NcAufgabe</returns>
    [NcErrorTrace]
    public static NcAufgabe<R> AufgabeHinzufuegen<P, R>(
      IWorkItemsGroup pAufgabenGruppe,
      NdAufgabePR<P, R> pAufgabe,
      P pArg
    ) {
      // Without a priority the task is queued through the overload above with
      // ThreadPriority.Normal.
      NcAufgabe<R> vAufgabe = AufgabeHinzufuegen<P, R>(pAufgabenGruppe, pAufgabe, pArg, System.Threading.ThreadPriority.Normal);
      return vAufgabe;
    }

  }
}
