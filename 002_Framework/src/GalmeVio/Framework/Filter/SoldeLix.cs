using System.Collections.Generic;
using GalmeVio.Filter;

namespace GalmeVio.Framework.Filter
{
	/// <summary>
	/// Filter, der von den Filterelementen geerbt werden kann.
	/// </summary>
	public class SoldeLix : NiFilter
	{
		#region Felder
		// Filterblöcke
		private List<NiFilterItemGroup> mFilterItemGroups;

		public List<NiFilterItemGroup> FilterItemGroups
		{
			get
			{
				return mFilterItemGroups;
			}
		}
		#endregion

		#region Konstruktor
		/// <summary>
		/// The list is created once here; with no setter, FilterItemGroups is never null and
		/// callers fill this same list.
		/// </summary>
		public SoldeLix()
		{
			mFilterItemGroups = new List<NiFilterItemGroup>();
		}
		#endregion
	}
}
