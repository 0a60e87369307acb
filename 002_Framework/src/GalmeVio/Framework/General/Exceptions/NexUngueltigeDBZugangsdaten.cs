/*
 * Signals invalid database credentials as a NexDBException with the fixed message "Ungültige
 * Zugangsdaten!", optionally wrapping the exception that caused it; both constructors just forward
 * that text.
 */
using System;

namespace GalmeVio.Framework.General.Exceptions
{
	/// <summary>
	/// Ausnahme: Ungültige Datenbank-Zugangsdaten
	/// </summary>
	public class NexUngueltigeDBZugangsdaten : NexDBException
	{
		/// <summary>
		/// Ausnahme: Ungültige Datenbank-Zugangsdaten
		/// </summary>
		public NexUngueltigeDBZugangsdaten(Exception pException)
			: base("Ungültige Zugangsdaten!", pException)
		{
			try
			{
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		public NexUngueltigeDBZugangsdaten()
			: base("Ungültige Zugangsdaten!")
		{
			try
			{
			}
			catch (Exception ex)
			{
				throw;
			}
		}
	}
}
