/*
 * Exception for file errors, derived from NexException, with or without an underlying exception
 * passed along.
 */
using System;
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Framework.General.Exceptions
{
	public class NexDateiException : NexException
	{
		
		public NexDateiException(string pMessage, System.Exception pException) : base(pMessage, pException)
		{
		}
		
		public NexDateiException(string pMessage) : base(pMessage)
		{		
		}
	}
}
