using System;

namespace GalmeVio.Framework.General.Exceptions
{
    // Exception, wenn die XML-Transformation fehlschlägt
    public class NexXMLTransformationFehlgeschlagen : NexXMLException
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="pException"></param>
        public NexXMLTransformationFehlgeschlagen(Exception pException):
            base("XML-Transformation fehlgeschlagen!", pException)
        {
        }

        /// <summary>
        /// Konstruktor mit der Meldung
        /// </summary>
        /// <param name="pMeldung"></param>
        public NexXMLTransformationFehlgeschlagen(String pMeldung)
            : base(pMeldung)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public NexXMLTransformationFehlgeschlagen()
            : base("XML-Transformation fehlgeschlagen!")
        {
        }
    }
}
