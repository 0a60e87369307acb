// Stand-in für SmartThreadPool (Amib.Threading, alte .NET-2.0-Ausgabe mit eigenen
// Action/Func-Delegaten), das keine Registry anbietet. Eigener schlichter Ersatz über
// .NET-eigene Threads, nur mit den Membern, die NcThreadPool, NcAufgabe(.2) und
// NcAufgabenGruppe rufen.
using System.Collections.Generic;
using System.Threading;

namespace Amib.Threading
{
    /// <summary>
    /// Imitates the SmartThreadPool API: each group keeps a queue ordered by priority and starts
    /// each dequeued work item on a new background thread, with a lock-protected counter limiting
    /// how many run at once.
    /// </summary>
    public delegate void Action();
    public delegate R Func<R>();
    public delegate R Func<P, R>(P pArg);
    public delegate void WorkItemsGroupIdleHandler(IWorkItemsGroup workItemsGroup);

    public enum WorkItemPriority
    {
        Lowest,
        BelowNormal,
        Normal,
        AboveNormal,
        Highest
    }

    public interface IWorkItemResult
    {
        WorkItemPriority WorkItemPriority { get; }
        bool IsCompleted { get; }
        bool IsCanceled { get; }
        bool Cancel();
        object GetResult();
    }

    public interface IWorkItemResult<R>
    {
        WorkItemPriority WorkItemPriority { get; }
        bool IsCompleted { get; }
        bool IsCanceled { get; }
        bool Cancel();
        R GetResult();
    }

    public interface IWorkItemsGroup
    {
        bool IsIdle { get; }
        event WorkItemsGroupIdleHandler OnIdle;
        void Start();
        void Cancel();
        void WaitForIdle();
        IWorkItemResult QueueWorkItem(Action pAction);
        IWorkItemResult QueueWorkItem<P>(System.Action<P> pAction, P pArg);
        IWorkItemResult<R> QueueWorkItem<R>(Func<R> pFunc);
        IWorkItemResult<R> QueueWorkItem<P, R>(Func<P, R> pFunc, P pArg, WorkItemPriority pPriority);
    }

    /// <summary>Startwerte des Pools.</summary>
    public class STPStartInfo
    {
        public bool StartSuspended { get; set; }
        public int MaxWorkerThreads { get; set; } = 25;
        /// <summary>
        /// This stub ignores IdleTimeout and PerformanceCounterInstanceName, which SmartThreadPool
        /// uses to retire idle worker threads and to publish performance counters.
        /// </summary>
        public int IdleTimeout { get; set; }
        public string PerformanceCounterInstanceName { get; set; }
        public ThreadPriority ThreadPriority { get; set; } = ThreadPriority.Normal;
        public WorkItemPriority WorkItemPriority { get; set; } = WorkItemPriority.Normal;
    }

    /// <summary>Eine Aufgabe in der Warteschlange einer Gruppe.</summary>
    internal class WorkItem<R> : IWorkItemResult, IWorkItemResult<R>
    {
        private readonly System.Func<R> mArbeit;
        private readonly ManualResetEvent mFertig = new ManualResetEvent(false);
        private R mErgebnis;
        private System.Exception mFehler;
        private int mZustand; // 0 wartet, 1 läuft, 2 fertig, 3 abgebrochen

        internal WorkItem(System.Func<R> pArbeit, WorkItemPriority pPriority)
        {
            mArbeit = pArbeit;
            WorkItemPriority = pPriority;
        }

        public WorkItemPriority WorkItemPriority { get; private set; }
        public bool IsCompleted { get { return mZustand >= 2; } }
        public bool IsCanceled { get { return mZustand == 3; } }

        /// <summary>Bricht die Aufgabe ab, solange sie noch nicht läuft.</summary>
        public bool Cancel()
        {
            if (Interlocked.CompareExchange(ref mZustand, 3, 0) != 0) return false;
            mFertig.Set();
            return true;
        }

        internal bool Ausfuehren()
        {
            if (Interlocked.CompareExchange(ref mZustand, 1, 0) != 0) return false;
            try { mErgebnis = mArbeit(); }
            catch (System.Exception lEx) { mFehler = lEx; }
            mZustand = 2;
            mFertig.Set();
            return true;
        }

        public R GetResult()
        {
            mFertig.WaitOne();
            // SmartThreadPool throws its own WorkItemCancelException and WorkItemResultException
            // here, where this stub throws OperationCanceledException and
            // TargetInvocationException.
            if (IsCanceled) throw new System.OperationCanceledException("Die Aufgabe wurde abgebrochen.");
            if (mFehler != null) throw new System.Reflection.TargetInvocationException(mFehler);
            return mErgebnis;
        }

        object IWorkItemResult.GetResult()
        {
            return GetResult();
        }
    }

    /// <summary>Gruppe von Aufgaben mit begrenzter Zahl gleichzeitig laufender Threads.</summary>
    public class WorkItemsGroup : IWorkItemsGroup
    {
        private readonly object mSperre = new object();
        private readonly List<KeyValuePair<System.Func<bool>, WorkItemPriority>> mWarteschlange = new List<KeyValuePair<System.Func<bool>, WorkItemPriority>>();
        private readonly int mGleichzeitig;
        private readonly ThreadPriority mThreadPriority;
        private readonly WorkItemPriority mStandardPriority;
        private bool mGestartet;
        private int mLaufend;

        internal WorkItemsGroup(int pGleichzeitig, bool pGestartet, ThreadPriority pThreadPriority, WorkItemPriority pStandardPriority)
        {
            mGleichzeitig = pGleichzeitig < 1 ? 1 : pGleichzeitig;
            mGestartet = pGestartet;
            mThreadPriority = pThreadPriority;
            mStandardPriority = pStandardPriority;
        }

        public event WorkItemsGroupIdleHandler OnIdle;

        public bool IsIdle
        {
            get { lock (mSperre) { return mLaufend == 0 && mWarteschlange.Count == 0; } }
        }

        public void Start()
        {
            lock (mSperre) { mGestartet = true; }
            Verteilen();
        }

        /// <summary>Verwirft alle Aufgaben, die noch nicht laufen.</summary>
        public void Cancel()
        {
            bool lIdle;
            lock (mSperre)
            {
                // die verworfenen Aufgaben gelten als abgebrochen (IsCanceled, GetResult wartet nicht mehr)
                foreach (KeyValuePair<System.Func<bool>, WorkItemPriority> lEintrag in mWarteschlange) ((IWorkItemResult)lEintrag.Key.Target).Cancel();
                mWarteschlange.Clear();
                lIdle = mLaufend == 0;
            }
            if (lIdle) OnIdle?.Invoke(this);
        }

        public void WaitForIdle()
        {
            lock (mSperre)
            {
                while (mLaufend > 0 || (mGestartet && mWarteschlange.Count > 0)) Monitor.Wait(mSperre);
            }
        }

        public IWorkItemResult QueueWorkItem(Action pAction)
        {
            return Einreihen<object>(() => { pAction(); return null; }, mStandardPriority);
        }

        public IWorkItemResult QueueWorkItem<P>(System.Action<P> pAction, P pArg)
        {
            return Einreihen<object>(() => { pAction(pArg); return null; }, mStandardPriority);
        }

        public IWorkItemResult<R> QueueWorkItem<R>(Func<R> pFunc)
        {
            return Einreihen(() => pFunc(), mStandardPriority);
        }

        public IWorkItemResult<R> QueueWorkItem<P, R>(Func<P, R> pFunc, P pArg, WorkItemPriority pPriority)
        {
            return Einreihen(() => pFunc(pArg), pPriority);
        }

        private WorkItem<R> Einreihen<R>(System.Func<R> pArbeit, WorkItemPriority pPriority)
        {
            WorkItem<R> lItem = new WorkItem<R>(pArbeit, pPriority);
            lock (mSperre)
            {
                // höhere Priorität vor niedrigere, gleiche in Reihenfolge
                int lIndex = mWarteschlange.FindIndex(k => k.Value < pPriority);
                KeyValuePair<System.Func<bool>, WorkItemPriority> lEintrag = new KeyValuePair<System.Func<bool>, WorkItemPriority>(lItem.Ausfuehren, pPriority);
                if (lIndex < 0) mWarteschlange.Add(lEintrag); else mWarteschlange.Insert(lIndex, lEintrag);
            }
            Verteilen();
            return lItem;
        }

        private void Verteilen()
        {
            lock (mSperre)
            {
                while (mGestartet && mLaufend < mGleichzeitig && mWarteschlange.Count > 0)
                {
                    System.Func<bool> lArbeit = mWarteschlange[0].Key;
                    mWarteschlange.RemoveAt(0);
                    mLaufend++;
                    // Unlike SmartThreadPool, which reuses its worker threads, this stub starts a
                    // new thread for each work item. Groups also start their own threads instead
                    // of sharing the pool's, so the pool's MaxWorkerThreads does not limit them.
                    Thread lThread = new Thread(() => Arbeiten(lArbeit));
                    lThread.IsBackground = true;
                    lThread.Priority = mThreadPriority;
                    lThread.Start();
                }
            }
        }

        private void Arbeiten(System.Func<bool> pArbeit)
        {
            pArbeit();
            bool lIdle;
            lock (mSperre)
            {
                mLaufend--;
                lIdle = mLaufend == 0 && mWarteschlange.Count == 0;
                Monitor.PulseAll(mSperre);
            }
            Verteilen();
            if (lIdle) OnIdle?.Invoke(this);
        }
    }

    /// <summary>Der Pool selbst ist die oberste Aufgabengruppe.</summary>
    public class SmartThreadPool : WorkItemsGroup
    {
        private readonly STPStartInfo mStartInfo;

        public SmartThreadPool(STPStartInfo pStartInfo)
            : base(pStartInfo.MaxWorkerThreads, !pStartInfo.StartSuspended, pStartInfo.ThreadPriority, pStartInfo.WorkItemPriority)
        {
            mStartInfo = pStartInfo;
        }

        /// <summary>Neue Gruppe mit höchstens pGleichzeitig laufenden Aufgaben.</summary>
        public IWorkItemsGroup CreateWorkItemsGroup(int pGleichzeitig)
        {
            return new WorkItemsGroup(pGleichzeitig, true, mStartInfo.ThreadPriority, mStartInfo.WorkItemPriority);
        }
    }
}
