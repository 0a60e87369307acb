/*
 * Wraps a work item queued on the Amib.Threading pool so callers can read its completion,
 * cancellation and priority, and cancel it, using System.Threading types. Each property and Cancel
 * forwards to the stored result object. The generic subclass does the same on its typed result
 * object and adds GetResult. Two static switches convert between the pool's WorkItemPriority and
 * ThreadPriority, and both throw on any value they do not list.
 */
using System;
using Amib.Threading;
using System.Threading;



namespace GalmeVio.Framework.General.Threading
{
    /// <summary>
    /// Instances can only be created inside this assembly, because both constructors are internal.
    /// </summary>
    public class NcAufgabe
    {
        #region Felder

        /// <summary>
        /// Set only by the one-argument constructor. After the parameterless constructor it stays
        /// null, and the members below would then throw NullReferenceException.
        /// </summary>
        private IWorkItemResult mWorkItemResult;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Converted on every read, so it follows the priority the pool object currently reports.
        /// An unmapped value throws from the converter.
        /// </summary>
        public virtual ThreadPriority Prioritaet
        {
            get
            {
                return WorkItemPriorityToThreadPriority(this.mWorkItemResult.WorkItemPriority);
            }
        }

        public virtual bool IstAbgearbeitet
        {
            get
            {
                return this.mWorkItemResult.IsCompleted;
            }
        }

        public virtual bool IstAbgebrochen
        {
            get
            {
                return this.mWorkItemResult.IsCanceled;
            }
        }

        #endregion

        #region Öffentliche Methoden

        internal NcAufgabe(IWorkItemResult pWorkItemResult)
        {
            this.mWorkItemResult = pWorkItemResult;
        }

        internal NcAufgabe()
        {
        }

        public virtual void Cancel()
        {
            this.mWorkItemResult.Cancel();
        }

        #endregion


        #region Statische Private Eigenschaften

        /// <summary>
        /// Maps the five names one to one. For example, WorkItemPriority.Highest gives
        /// ThreadPriority.Highest. The preset Normal is always overwritten, because every path
        /// either sets a value or throws.
        /// </summary>
        static internal ThreadPriority WorkItemPriorityToThreadPriority(WorkItemPriority pWorkItemPriority)
        {
            ThreadPriority lPriority = ThreadPriority.Normal;
            switch (pWorkItemPriority)
            {
                case WorkItemPriority.AboveNormal:
                    {
                        lPriority = ThreadPriority.AboveNormal;
                        break;
                    }
                case WorkItemPriority.BelowNormal:
                    {
                        lPriority = ThreadPriority.BelowNormal;
                        break;
                    }
                case WorkItemPriority.Highest:
                    {
                        lPriority = ThreadPriority.Highest;
                        break;
                    }
                case WorkItemPriority.Lowest:
                    {
                        lPriority = ThreadPriority.Lowest;
                        break;
                    }
                case WorkItemPriority.Normal:
                    {
                        lPriority = ThreadPriority.Normal;
                        break;
                    }
                // Reached for a value outside the listed cases, such as an integer cast to the
                // enum. It throws instead of returning the preset Normal.
                default:
                    {
                        throw new Exception("Prioriät des ThreadPool Enums WorkItemPriority nicht  bekannt");
                    }
            }
            return lPriority;
        }

        /// <summary>
        /// Inverse of the method above, so a priority converted there and back comes out unchanged,
        /// e.g. BelowNormal to BelowNormal to BelowNormal.
        /// </summary>
        static internal WorkItemPriority ThreadPriorityToWorkItemPriority(ThreadPriority pThreadPriority)
        {
            WorkItemPriority lPriority = WorkItemPriority.Normal;
            switch (pThreadPriority)
            {
                case ThreadPriority.AboveNormal:
                    {
                        lPriority = WorkItemPriority.AboveNormal;
                        break;
                    }
                case ThreadPriority.BelowNormal:
                    {
                        lPriority = WorkItemPriority.BelowNormal;
                        break;
                    }
                case ThreadPriority.Highest:
                    {
                        lPriority = WorkItemPriority.Highest;
                        break;
                    }
                case ThreadPriority.Lowest:
                    {
                        lPriority = WorkItemPriority.Lowest;
                        break;
                    }
                case ThreadPriority.Normal:
                    {
                        lPriority = WorkItemPriority.Normal;
                        break;
                    }
                default:
                    {
                        throw new Exception("Prioriät des ThreadPool Enums ThreadPriority nicht  bekannt");
                    }
            }
            return lPriority;
        }

        #endregion
    }

    /// <summary>
    /// Typed variant that chains to the parameterless base constructor, so the inherited field
    /// stays null. Each virtual member is overridden to read this class's own field instead. Any
    /// base member that reads the inherited field and is not overridden here would throw for this
    /// type.
    /// </summary>
    public class NcAufgabe<R> : NcAufgabe
    {
        #region Felder

        private IWorkItemResult<R> mWorkItemResult;

        #endregion

        #region Eigenschaften

        public override ThreadPriority Prioritaet
        {
            get
            {
                return NcAufgabe.WorkItemPriorityToThreadPriority(this.mWorkItemResult.WorkItemPriority);
            }
        }

        public override bool IstAbgearbeitet
        {
            get
            {
                return this.mWorkItemResult.IsCompleted;
            }
        }

        public override bool IstAbgebrochen
        {
            get
            {
                return this.mWorkItemResult.IsCanceled;
            }
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// The base parameterless constructor runs first, and the typed result object is kept only
        /// in this class's field.
        /// </summary>
        internal NcAufgabe(IWorkItemResult<R> pWorkItemResult)
        {
            this.mWorkItemResult = pWorkItemResult;
        }

        /// <summary>
        /// Forwards to the pool's typed result object and returns its R value unchanged.
        /// </summary>
        public R GetResult()
        {
            return this.mWorkItemResult.GetResult();
        }

        public override void Cancel()
        {
            this.mWorkItemResult.Cancel();
        }

        #endregion
    }
}
