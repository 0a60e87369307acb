using System;

namespace GalmeVio.Framework.General.Exceptions
{
	/// <summary>
	/// dient der Warnung, dass ein Ereignis eigentlich Fehlerhaft ist, aber zulässig
	/// ist. Sollte kein Problem erzeugen.
	/// </summary>
	public class NexWarnException : NexException
	{
		/// <summary>
		/// initialisiert die Warnung und setzt die zugrunde liegende Ausnahme
		/// </summary>
		public NexWarnException(string pMessage, Exception pException)
			: base (pMessage, pException)
		{
			try
			{
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// initialisiert die Warnung mit formatierter Meldung und setzt die zugrunde liegende Ausnahme
		/// </summary>
		public NexWarnException(Exception pException, string pMessage, params object[] pArgs)
			: this(string.Format(pMessage, pArgs), pException)
		{
		}

		/// <summary>
		/// initialisiert die Warnung ohne zugrunde liegende Ausnahme
		/// </summary>
		public NexWarnException(string pMessage)
			: base (pMessage)
		{
			try
			{
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		/// <summary>
		/// Runs string.Format, so literal braces in pMessage must be doubled, and a placeholder
		/// with no matching argument throws FormatException. A call with only a message selects the
		/// constructor above, which keeps braces as written.
		/// </summary>
		public NexWarnException(string pMessage, params object[] pArgs)
			: this(string.Format(pMessage, pArgs))
		{
		}
	}
}
