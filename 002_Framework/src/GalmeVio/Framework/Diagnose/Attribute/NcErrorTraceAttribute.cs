/*
 * A PostSharp Laos exception aspect: when a method carrying it throws, it builds one text block
 * with the declaring type and method name, the messages of the exception and its whole
 * inner-exception chain, the stack trace and the target site. It adds that block to
 * NcEnvironment.ErrorTrace and then lets the exception continue to the caller.
 */
using System;
using System.Text;

using GalmeVio.Framework.General;

using PostSharp.Laos;

namespace GalmeVio.Framework.Diagnose.Attribute
{
    [Serializable]
    public class NcErrorTraceAttribute : OnExceptionAspect
    {
        private string mMethodenName = string.Empty;

        public override void OnException(MethodExecutionEventArgs eventArgs)
        {
            string sExceptionMessage = GetKompletteExceptionMessage(eventArgs.Exception);

            string tmpMessage =
                string.Format("\r\n\r\n\tKlasse/Methode: {0}/{1} \r\n\r\n\tFehler: {2} " +
                "\r\n\r\n{3}\r\n\r\n\tFehlerverursachende Funktion: {4} \r\n\r\n\r\n",
                eventArgs.Method.DeclaringType.Name, eventArgs.Method.Name, sExceptionMessage,
                eventArgs.Exception.StackTrace, eventArgs.Exception.TargetSite);

            NcEnvironment.ErrorTrace.AddMessage(tmpMessage, this);

            // Logging does not swallow the error: the original exception is rethrown after the
            // trace entry is written.
            eventArgs.FlowBehavior = FlowBehavior.RethrowException;
        }

        private string GetKompletteExceptionMessage(Exception exception)
        {
            Exception tmpInnerException = exception.InnerException;
            StringBuilder tmpMessage = new StringBuilder(exception.Message);

            // Follows the InnerException chain to its end. For an outer "A" wrapping "B" wrapping
            // "C", the result is "A", then "B" and "C", each as its own indented paragraph.
            while (tmpInnerException != null)
            {
                tmpMessage.AppendFormat("\r\n\r\n\t\t{0}", tmpInnerException.Message);

                tmpInnerException = tmpInnerException.InnerException;
            }

            // Only the outermost exception's stack trace is appended here.
            tmpMessage.Append("\r\n\t----Stacktrace----\r\n");
            tmpMessage.Append(exception.StackTrace);

            return tmpMessage.ToString();
        }
    }
}
