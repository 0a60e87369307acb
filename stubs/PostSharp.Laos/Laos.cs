// Stand-in für PostSharp.Laos (PostSharp 1.x), das keine Registry anbietet.
// Es läuft kein Weaver: die Aspekte sind hier wirkungslose Attribute. Nur die Member,
// die NcErrorTraceAttribute und NcStopwatchTraceAttribute verwenden.
using System;
using System.Reflection;

namespace PostSharp.Laos
{
    /// <summary>Wie der Fehlerfall nach dem Aspekt weitergeht.</summary>
    public enum FlowBehavior
    {
        Default,
        RethrowException
    }

    /// <summary>Daten einer Ausnahme in einer Methode.</summary>
    public class MethodExecutionEventArgs : EventArgs
    {
        public MethodExecutionEventArgs(MethodBase pMethod, Exception pException)
        {
            Method = pMethod;
            Exception = pException;
        }

        public MethodBase Method { get; private set; }
        public Exception Exception { get; set; }
        public FlowBehavior FlowBehavior { get; set; }
    }

    /// <summary>Daten eines Methodenaufrufs.</summary>
    public class MethodInvocationEventArgs : EventArgs
    {
        private readonly Action mAufruf;

        public MethodInvocationEventArgs(Action pAufruf)
        {
            mAufruf = pAufruf;
        }

        /// <summary>Führt die eigentliche Methode aus.</summary>
        public void Proceed()
        {
            mAufruf();
        }
    }

    /// <summary>Basis aller Aspekte.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    [Serializable]
    public abstract class LaosAspect : Attribute
    {
        public virtual void CompileTimeInitialize(MethodBase method)
        {
        }
    }

    /// <summary>Aspekt, der bei einer Ausnahme in der Methode gerufen wird.</summary>
    [Serializable]
    public abstract class OnExceptionAspect : LaosAspect
    {
        public virtual void OnException(MethodExecutionEventArgs eventArgs)
        {
        }
    }

    /// <summary>Aspekt, der den Aufruf der Methode umschließt.</summary>
    [Serializable]
    public abstract class OnMethodInvocationAspect : LaosAspect
    {
        public virtual void OnInvocation(MethodInvocationEventArgs eventArgs)
        {
            eventArgs.Proceed();
        }
    }
}
