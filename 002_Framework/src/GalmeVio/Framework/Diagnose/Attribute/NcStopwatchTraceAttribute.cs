/*
 * Wraps each call to a woven method, times it with a Stopwatch and appends the class/method name
 * and elapsed milliseconds to StopwatchLog.log in the program directory. The name is built once
 * when the aspect is initialized and reused on every call.
 */
using System.Diagnostics;
using GalmeVio.Framework.General;
using PostSharp.Laos;
using System;
using System.Reflection;

namespace GalmeVio.Framework.Diagnose.Attribute
{
    /// <summary>
    /// OnMethodInvocationAspect welches die Ausführungszeit einer Methode in die StopwatchLog.log schreibt
    /// </summary>
    [Serializable]
    class NcStopwatchTraceAttribute : OnMethodInvocationAspect
    {
        private string mMethodenName;
        private DateTime mStart;

        /// <summary>
        /// Runs in place of the target method: Proceed executes the original body between Start and
        /// Stop, so the measured time covers only that body. A new logger is created on every call.
        /// </summary>
        public override void OnInvocation(MethodInvocationEventArgs eventArgs)
        {
            var stopwatchLog = new NcLogger(NcEnvironment.ProgrammVerzeichnis + @"StopwatchLog.log");
            var sw = new Stopwatch();
            sw.Start();
            eventArgs.Proceed();
            sw.Stop();
            long elapsedTime = sw.ElapsedMilliseconds;

            string outText = string.Format("Klasse/Methode: {0} - -  -  Zeit: {1} ms", mMethodenName, elapsedTime.ToString());

            stopwatchLog.AddMessage(outText, this);
        }

        public override void CompileTimeInitialize(MethodBase method)
        {
            // Built from the declaring type and method name, so a method Laden on class NcDaten
            // gives "NcDaten/Laden". The value is kept in the serializable aspect for use at run
            // time.
            mMethodenName = method.DeclaringType.Name + @"/" + method.Name;
        }
    }
}
