/*
 * Holds an article group as three independent strings, Name, Bezeichnung and Beschreibung, with no
 * defaults and no validation in the setters. ToString returns Bezeichnung, so that is the text
 * shown wherever the object is rendered as a string.
 */
using GalmeVio.Common;
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Framework.Filter.Export.Artikel
{
	/// <summary>
	/// Artikelgruppe für die <see cref="Framework.Filter.Artikel.NcTfArtikel"/>
	/// </summary>
	public class NcArtikelGruppe : NiArtikelGruppe
	{
		#region Felder
		// Name
		private string mName;
		public string Name
		{
			get
			{
				return mName;
			}

			set
			{
				mName = value;
			}
		}

		// Bezeichnung
		private string mBezeichnung;
		public string Bezeichnung
		{
			get
			{
				return mBezeichnung;
			}
			set
			{
				mBezeichnung = value;
			}
		}

		// Beschreibung
		private string mBeschreibung;
		public string Beschreibung
		{ 
			get
			{
				return mBeschreibung;
			}
			set
			{
				mBeschreibung = value;
			}
		}
		#endregion

		#region NiFilterExtender
		/// <summary>
		/// Returns null while Bezeichnung has not been set, because its backing field has no
		/// initial value.
		/// </summary>
		public override string ToString()
		{
			return Bezeichnung;
		}
		#endregion
	}
}
