/*
 * Holds three settable strings, Name, Bezeichnung and Beschreibung, for an NiGutschrift, and shows
 * only Bezeichnung when turned to text.
 */
using System;

namespace GalmeVio.Framework.Filter.Export.Bestellungen
{
	public class NcGutschrift : NiGutschrift
	{
		private String mName;
		public String Name { get { return mName; } set { mName = value; } }
		private String mBezeichnung;
		public String Bezeichnung { get { return mBezeichnung; } set { mBezeichnung = value; } }
		private String mBeschreibung;
		public String Beschreibung { get { return mBeschreibung; } set { mBeschreibung = value; } }

		public override String ToString()
		{
			// Returns null if Bezeichnung was never set.
			return Bezeichnung;
		}
	}
}
