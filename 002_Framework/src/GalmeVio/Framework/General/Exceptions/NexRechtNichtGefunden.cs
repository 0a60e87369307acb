/*
 * NexException subtype whose parameterless constructor supplies a fixed German default message;
 * the other takes the caller's message.
 */
using System;

namespace GalmeVio.Framework.General.Exceptions
{
    public class NexRechtNichtGefunden : NexException
    {
        public NexRechtNichtGefunden(String pMessage)
            : base(pMessage)
        {

        }

        public NexRechtNichtGefunden()
            : base("Recht wurde nicht gefunden!")
        {

        }
    }
}
