/*
 * Provides conversion helpers that copy dictionaries and lists into collections of a base element
 * type, and that convert any object to a target type through component-model type converters,
 * falling back to a default.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Framework.General;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.General.Helper

{
	/// <summary>
	/// Description of NcCastHelper.
	/// </summary>
	public static class NcCastHelper
	{
		/// <summary>
		/// Builds a new dictionary entry by entry and leaves the source unchanged; the
		/// where-constraints make each source key and value implicitly assignable to the target
		/// types.
		/// </summary>
		public static Dictionary<ZIELTYP_KEY, ZIELTYP_VALUE> CastDictionary<QUELLTYP_KEY, QUELLTYP_VALUE, ZIELTYP_KEY, ZIELTYP_VALUE>(Dictionary<QUELLTYP_KEY, QUELLTYP_VALUE> pQuellDictionary)
		where QUELLTYP_KEY : ZIELTYP_KEY
		where QUELLTYP_VALUE : ZIELTYP_VALUE
		{
			Dictionary<ZIELTYP_KEY, ZIELTYP_VALUE> vZielDictionary = new Dictionary<ZIELTYP_KEY, ZIELTYP_VALUE>();
			foreach(KeyValuePair<QUELLTYP_KEY, QUELLTYP_VALUE> vItem in pQuellDictionary)
			{
				vZielDictionary.Add(vItem.Key, vItem.Value);
			}
			return vZielDictionary;
		}

		public static Dictionary<ZIELTYP_KEY, ZIELTYP_VALUE> CastEventDictionaryToDictionary<QUELLTYP_KEY, QUELLTYP_VALUE, ZIELTYP_KEY, ZIELTYP_VALUE>(NcEventDictionary<QUELLTYP_KEY, QUELLTYP_VALUE> pQuellDictionary)
		where QUELLTYP_KEY : ZIELTYP_KEY
		where QUELLTYP_VALUE : ZIELTYP_VALUE
		{
			Dictionary<ZIELTYP_KEY, ZIELTYP_VALUE> vZielDictionary = new Dictionary<ZIELTYP_KEY, ZIELTYP_VALUE>();
			foreach(KeyValuePair<QUELLTYP_KEY, QUELLTYP_VALUE> vItem in pQuellDictionary)
			{
				vZielDictionary.Add(vItem.Key, vItem.Value);
			}
			return vZielDictionary;
		}

		public static List<ZIELTYP> CastList<QUELLTYP, ZIELTYP>(List<QUELLTYP> pQuellList)
		where QUELLTYP : ZIELTYP
		{
			List<ZIELTYP> vZielList = new List<ZIELTYP>();
			foreach(QUELLTYP vItem in pQuellList)
			{
				vZielList.Add(vItem);
			}
			return vZielList;
		}

		/// <summary>
		/// Tries the value's own converter first, then the target type's converter. For example,
		/// "42" to int fails the first check, then the Int32 converter accepts a string and returns
		/// 42.
		/// </summary>
		public static T ConvertTo<T>(this object value, T defaultValue)
		{
			if (value != null)
			{
				var targetType = typeof(T);

				var converter = TypeDescriptor.GetConverter(value);
				if (converter != null)
					if (converter.CanConvertTo(targetType))
						return (T)converter.ConvertTo(value, targetType);

				converter = TypeDescriptor.GetConverter(targetType);
				if (converter != null)
					if (converter.CanConvertFrom(value.GetType()))
						return (T)converter.ConvertFrom(value);
			}

			// Reached for null input or when neither converter supports the pair; a supported pair
			// whose conversion fails throws instead.
			return defaultValue;
		}

		/// <summary>
		/// Runs the same two checks as ConvertTo without converting, so true does not ensure that a
		/// given value converts.
		/// </summary>
		public static bool CanConvertTo<T>(this object value)
		{
			if (value != null)
			{
				var targetType = typeof(T);

				var converter = TypeDescriptor.GetConverter(value);
				if (converter != null)
					if (converter.CanConvertTo(targetType))
						return true;

				converter = TypeDescriptor.GetConverter(targetType);
				if (converter != null)
					if (converter.CanConvertFrom(value.GetType()))
						return true;
			}

			return false;
		}
	}
}
