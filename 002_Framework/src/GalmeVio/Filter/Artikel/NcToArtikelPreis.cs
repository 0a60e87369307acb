/*
 * Carries one price line for an article: a price group reference plus a quantity threshold, a net
 * price and a gross price, each held in a plain backing field. The three numeric properties are
 * tagged NaFeldInformation with positions 1 to 3, and the price group is tagged
 * NaInnerToInformation. The constructor assigns Tk.
 */
using GalmeVio.Common.TOs;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.Filter.TKs;
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Filter.Artikel
{
	public class NcToArtikelPreis : NcTo, NiToArtikelPreis
	{
		#region Felder
		// Preisgruppe
		private NiToPreisGruppe mPreisgruppe = null;
		[NaInnerToInformation("Preisgruppe")]
		public NiToPreisGruppe PreisGruppe
		{ 
			get
			{
				return mPreisgruppe;
			}
			set
			{
				mPreisgruppe = value;
			}
		}

		// Summenspalte AbMenge
		private double mAbMenge = 0.0;
		[NaFeldInformation("Gültig ab Menge", 1)]
		public double AbMenge
		{
			get
			{
				return mAbMenge;
			}
			set
			{
				mAbMenge = value;
			}
		}

		// Summenspalte Nettopreis
		private double mNettopreis = 0.0;
		[NaFeldInformation("Netto-Preis", 2)]
		public double Nettopreis{
			get
			{
				return mNettopreis;
			}
			set
			{
				mNettopreis = value;
			}
		}

		// Summenspalte Bruttopreis
		private double mBruttopreis = 0.0;
		[NaFeldInformation("Brutto-Preis", 3)]
		public double Bruttopreis
		{
			 get
			{
				return mBruttopreis;
			}
			set
			{
				mBruttopreis = value;
			}
		}
		#endregion
		#region TK
		public NiTkArtikelPreis Tk { get; set; }

		public NcToArtikelPreis()
		{
			// Every new instance gets its Tk here, but the public setter can still replace it with
			// null afterwards.
			Tk = new NcTkArtikelPreis();
		}
		#endregion
	}
}
