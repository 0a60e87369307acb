/*
 * Runs one process-wide pool of worker threads on SmartThreadPool, reached through the static
 * Handle property, which builds the instance on its first read. Work goes straight to the pool
 * through the AufgabeHinzufuegen overloads. Each overload, like cancelling and waiting, hands the
 * internal pool to NcAufgabenHelper. Named task groups are carved out of the same pool and get no
 * threads of their own. The instance keeps a list of the groups it created so they can be listed
 * or dropped later.
 */
namespace GalmeVio.Framework.General.Threading
{
  using Common;
  using System;
  using System.Collections.Generic;
  using System.Linq;                     
  using System.Threading;
  using GalmeVio.Framework.Diagnose.Attribute;

  public class NcThreadPool : NiAufgabenGruppe
  {
    /// <summary>
    /// Holds the single instance and stays null until Handle is first read.
    /// </summary>
    private static NcThreadPool mHandle;

    private Amib.Threading.SmartThreadPool mThreadPool;
    /// <summary>
    /// Caps the pool at 250 worker threads and is also used as the concurrency limit of every group
    /// made in ErzeugeAufgabenGruppe.
    /// </summary>
    private int mMaximaleAnzahlWorkerThreads = 250;
    /// <summary>
    /// Milliseconds a worker may stay idle before the pool removes it, so 60000 means one minute.
    /// </summary>
    private int mThreadDeleteIdleTimeout = 60000;

    /// <summary>
    /// Lists only the groups created by this instance; removing an entry here leaves its underlying
    /// work items group untouched.
    /// </summary>
    private List<NcAufgabenGruppe> mAufgabenGruppen = new List<NcAufgabenGruppe>();

    
    // Singleton
    public static NcThreadPool Handle
    {
      [NcErrorTrace] get
      {
        NcThreadPool lRetVar = default(NcThreadPool);

        // Only the first read constructs the pool; every later read returns the stored instance.
        if (mHandle == null)
        {
          mHandle = new NcThreadPool();
        } // if (mHandle == null)

        lRetVar = mHandle;
        
        return lRetVar;
      } // get
    } // Handle
    #region Properties


    public NcAufgabenGruppe[] AufgabenGruppen
    {
      [NcErrorTrace] get
      {
        NcAufgabenGruppe[] lRetVar = default(NcAufgabenGruppe[]);

        // ToArray copies the list, so callers get a snapshot that later additions or removals do
        // not change.
        lRetVar = mAufgabenGruppen.ToArray();

        return lRetVar;
      } // get
    } // AufgabenGruppen

    public bool AlleAufgabenAbgearbeitet
    {
      [NcErrorTrace] get
      {
        bool lRetVar = default(Boolean);

        // Reports SmartThreadPool's IsIdle, which is true when the pool has no queued or running
        // work.
        lRetVar = mThreadPool.IsIdle;

        return lRetVar;
      } // get
    } // AlleAufgabenAbgearbeitet
     #endregion     


    [NcErrorTrace]
    private NcThreadPool()
    {
      Amib.Threading.STPStartInfo lStartInfo = new Amib.Threading.STPStartInfo();
      // The pool starts at once, so submitted work runs without a separate start call; field
      // initializers have already run, so the limits read below are 250 and 60000.
      lStartInfo.StartSuspended = false;
      lStartInfo.MaxWorkerThreads = mMaximaleAnzahlWorkerThreads;
      lStartInfo.IdleTimeout = mThreadDeleteIdleTimeout;
      lStartInfo.PerformanceCounterInstanceName = "ThreadPool";
      lStartInfo.ThreadPriority = ThreadPriority.Normal;
      lStartInfo.WorkItemPriority = global::Amib.Threading.WorkItemPriority.Normal;
      mThreadPool = new Amib.Threading.SmartThreadPool(lStartInfo);
    } // NcThreadPool


       #region öffentliche Methoden
    /// <summary>
    /// Erzeugt eine neue Aufgabengruppe. Eigene Threads werden für diese Aufgabengruppe nicht angelegt.
    /// </summary>
    /// <param name="pName">Name der Aufgabengruppe</param>
    /// <returns>Zurückgelierte Aufgabengruppen</returns>
    [NcErrorTrace]
    public NcAufgabenGruppe ErzeugeAufgabenGruppe(String pName)
    {
      NcAufgabenGruppe lRetVar = default(NcAufgabenGruppe);

      // Each group may use up to all 250 threads, so a single group can occupy the whole pool.
      Amib.Threading.IWorkItemsGroup lGruppen = mThreadPool.CreateWorkItemsGroup(mMaximaleAnzahlWorkerThreads);
      NcAufgabenGruppe lAufgabenGruppe = new NcAufgabenGruppe(pName, lGruppen);
      mAufgabenGruppen.Add(lAufgabenGruppe);
      lRetVar = lAufgabenGruppe;

      return lRetVar;
    } // ErzeugeAufgabenGruppe

    /// <summary>
    /// Löscht die angegebene Aufgabengruppe.
    /// </summary> 
    /// <param name="pAufgabenGruppe">Aufgabengruppe, die gelöscht weden soll</param>  
    [NcErrorTrace]
    public void LoescheAufgabenGruppe(NcAufgabenGruppe pAufgabenGruppe)
    {
      // A group that is not in the list, including null, is ignored and raises no error.
      if (mAufgabenGruppen.Contains(pAufgabenGruppe) == true)
      {
        mAufgabenGruppen.Remove(pAufgabenGruppe);
      } // if (mAufgabenGruppen.Contains(pAufgabenGruppe) == true)
    } // LoescheAufgabenGruppe

    /// <summary>
    /// Bricht alle Aufgaben des Threadpools ab.
    /// </summary>
    [NcErrorTrace]
    public void Abbrechen()
    {
      // Acts on the whole pool through the helper, not on any single group.
      NcAufgabenHelper.Abbrechen(mThreadPool);
    } // Abbrechen

    [NcErrorTrace]
    public void WartenBisAlleAufgabenAbgearbeitetSind()
    {
      // Blocks the calling thread until the helper's wait on the shared pool returns.
      NcAufgabenHelper.WartenBisAlleAufgabenAbgearbeitetSind(mThreadPool);
    } // WartenBisAlleAufgabenAbgearbeitetSind

    /// <summary>
    /// Fügt der Aufgabengruppe eine Aufgabe ohne Parameterübergabe hinzu.
    /// </summary>
    /// <param name="pAufgabe">Aufgabe ohne Rücksende- und Parameterübergabe.</param>
    /// <returns>Aufgabe ohne Rücksende- und Parameterübergabe.</returns>
    [NcErrorTrace]
    public NcAufgabe AufgabeHinzufuegen(NdAufgabe pAufgabe)
    {
      NcAufgabe lRetVar = default(NcAufgabe);

      // Submits straight to the pool, bypassing every group, and returns the task object the
      // helper creates for the work item.
      lRetVar = NcAufgabenHelper.AufgabeHinzufuegen(mThreadPool, pAufgabe);

      return lRetVar;
    } // AufgabeHinzufuegen

    [NcErrorTrace]
    public NcAufgabe AufgabeHinzufuegen<P>(NdAufgabeP<P> pAufgabe, P pArg)
    {
      NcAufgabe lRetVar = default(NcAufgabe);

      lRetVar = NcAufgabenHelper.AufgabeHinzufuegen(mThreadPool, pAufgabe, pArg);

      return lRetVar;
    } // AufgabeHinzufuegen

    [NcErrorTrace]
    public NcAufgabe<R> AufgabeHinzufuegen<R>(NdAufgabeR<R> pAufgabe)
    {
      NcAufgabe<R> lRetVar = default(NcAufgabe<R>);

      lRetVar = NcAufgabenHelper.AufgabeHinzufuegen(mThreadPool, pAufgabe);

      return lRetVar;
    } // AufgabeHinzufuegen

    [NcErrorTrace]
    public NcAufgabe<R> AufgabeHinzufuegen<P, R>(NdAufgabePR<P, R> pAufgabe, P pArg, ThreadPriority pPrioritaet)
    {
      NcAufgabe<R> lRetVar = default(NcAufgabe<R>);

      // Only this overload passes a thread priority; the other overloads leave priority to the
      // helper.
      lRetVar = NcAufgabenHelper.AufgabeHinzufuegen(mThreadPool, pAufgabe, pArg, pPrioritaet);

      return lRetVar;
    } // AufgabeHinzufuegen
 
    [NcErrorTrace]
    public NcAufgabe<R> AufgabeHinzufuegen<P, R>(NdAufgabePR<P, R> pAufgabe, P pArg)
    {
      NcAufgabe<R> lRetVar = default(NcAufgabe<R>);

      lRetVar = NcAufgabenHelper.AufgabeHinzufuegen(mThreadPool, pAufgabe, pArg);

      return lRetVar;
    } // AufgabeHinzufuegen


    #endregion
  } // NcThreadPool
} // GalmeVio.Framework.General.Threading
