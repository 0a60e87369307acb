/*
 * Defines web-related exceptions: a general one with a message and an optional inner exception,
 * and one for invalid credentials.
 */
using System;
using MySql.Data.MySqlClient;

namespace GalmeVio.Framework.General.Exceptions

{
	public class NexWebException : NexException
	{
		#region Konstruktoren

		public NexWebException(string pMessage, Exception pException)
			: base(pMessage, pException) {}

		public NexWebException(string pMessage)
			: base(pMessage) {}

		#endregion
	}

	/// <summary>
	/// Always passes the same fixed message to its base.
	/// </summary>
	public class NexUngueltigeWebZugangsdaten : NexWebException
	{
		#region Konstruktoren

		public NexUngueltigeWebZugangsdaten(Exception pException)
			: base("Ungültige Zugangsdaten!", pException) {}

		public NexUngueltigeWebZugangsdaten()
			: base("Ungültige Zugangsdaten!") {}

		#endregion
	}
}
