/*
 * Holds the data of one fee as plain settable values: name, label, description, gross and net
 * amount, tax rate, and a fee-specific Tk object. Every property reads or writes its own field
 * without checks, and the constructor fills Tk so a new instance does not start with it null.
 */
using GalmeVio.Common.TOs;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.Filter.TOs;
using GalmeVio.Framework.Filter.TKs;


namespace GalmeVio.Filter.Bestellungen
{
	/// <summary>
	///     NcToGebuehr
	/// </summary>
	public class NcToGebuehr : NcTo, NiToGebuehr
	{
		private string    name;
		private string    bezeichnung;
		private string    beschreibung;
		/// <summary>
		/// Gross, net and tax rate are stored separately; setting one never recomputes the others,
		/// so callers must keep them consistent themselves.
		/// </summary>
		private double    gebuehrBrutto;
		private double    gebuehrNetto;
		private double    steuersatz;
		/// <summary>
		/// Backs the Tk property, which hides the base class member of the same name.
		/// </summary>
		private NiTkGebuehr tk;

		/// <summary>
		///     Name
		/// </summary>
		public string Name 
		{ 
			get 
			{
				return this.name;
			} 
			set 
			{
				this.name = value; 
			} 
		}	
		/// <summary>
		///     Bezeichnung
		/// </summary>
		public string Bezeichnung 
		{ 
			get 
			{
				return this.bezeichnung;
			} 
			set 
			{
				this.bezeichnung = value; 
			} 
		}	
		/// <summary>
		///     Beschreibung
		/// </summary>
		public string Beschreibung 
		{ 
			get 
			{
				return this.beschreibung;
			} 
			set 
			{
				this.beschreibung = value; 
			} 
		}	
		/// <summary>
		///     GebuehrBrutto
		/// </summary>
		public double GebuehrBrutto 
		{ 
			get 
			{
				return this.gebuehrBrutto;
			} 
			set 
			{
				this.gebuehrBrutto = value; 
			} 
		}	
		/// <summary>
		///     GebuehrNetto
		/// </summary>
		public double GebuehrNetto 
		{ 
			get 
			{
				return this.gebuehrNetto;
			} 
			set 
			{
				this.gebuehrNetto = value; 
			} 
		}	
		/// <summary>
		///     Steuersatz
		/// </summary>
		public double Steuersatz 
		{ 
			get 
			{
				return this.steuersatz;
			} 
			set 
			{
				this.steuersatz = value; 
			} 
		}	
		/// <summary>
		///     Tk
		/// </summary>
		public new NiTkGebuehr Tk 
		{ 
			// Because Tk is declared with new, code holding this object as NcTo reads the base Tk,
			// not this field; only NcToGebuehr-typed references see it.
			get 
			{
				return this.tk;
			} 
			set 
			{
				this.tk = value; 
			} 
		}	


		/// <summary>
		/// Assigns through the hiding property, so the NcTkGebuehr lands in this class's tk field,
		/// not the base Tk.
		/// </summary>
		public NcToGebuehr() 
		{
			this.Tk = new NcTkGebuehr();
		}
	}
}
