/*
 * Holds six NeToMemberStatus values, one per named member, behind plain get/set properties, and
 * lets callers of the NcTk base obtain a fresh instance through the overridden New factory. No
 * property reads or changes another, so the values can be set in any order and none is checked or
 * converted here.
 */
using System.Diagnostics;
using System.Windows.Forms;

using GalmeVio.Common.TKs;
using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Filter.TKs
{
	public class NcTkVersandInformation : NcTk, NiTkVersandInformation
	{
		#region Fields
		/// <summary>
		/// Each field keeps its type's default value until its property setter is called; nothing
		/// here initializes them.
		/// </summary>
		private NeToMemberStatus name;
		private NeToMemberStatus bezeichnung;
		private NeToMemberStatus beschreibung;
		private NeToMemberStatus versandgebuehrenBrutto;
		private NeToMemberStatus versandgebuehrenNetto;
		private NeToMemberStatus steuersatz;
		#endregion Fields

		#region Properties
		public NeToMemberStatus Name
		{
			// DebuggerStepThrough makes the debugger step over these accessors; the other five
			// properties follow the same pattern.
			[NcErrorTrace]
			[DebuggerStepThrough]
			get
			{
				return this.name;
			}
			[NcErrorTrace]
			[DebuggerStepThrough]
			set
			{
				this.name = value;
			}
		} // Name
		public NeToMemberStatus Bezeichnung
		{
			[NcErrorTrace]
			[DebuggerStepThrough]
			get
			{
				return this.bezeichnung;
			}
			[NcErrorTrace]
			[DebuggerStepThrough]
			set
			{
				this.bezeichnung = value;
			}
		} // Bezeichnung
		public NeToMemberStatus Beschreibung
		{
			[NcErrorTrace]
			[DebuggerStepThrough]
			get
			{
				return this.beschreibung;
			}
			[NcErrorTrace]
			[DebuggerStepThrough]
			set
			{
				this.beschreibung = value;
			}
		} // Beschreibung
		public NeToMemberStatus VersandgebuehrenBrutto
		{
			[NcErrorTrace]
			[DebuggerStepThrough]
			get
			{
				return this.versandgebuehrenBrutto;
			}
			[NcErrorTrace]
			[DebuggerStepThrough]
			set
			{
				this.versandgebuehrenBrutto = value;
			}
		} // VersandgebuehrenBrutto
		public NeToMemberStatus VersandgebuehrenNetto
		{
			[NcErrorTrace]
			[DebuggerStepThrough]
			get
			{
				return this.versandgebuehrenNetto;
			}
			[NcErrorTrace]
			[DebuggerStepThrough]
			set
			{
				this.versandgebuehrenNetto = value;
			}
		} // VersandgebuehrenNetto
		public NeToMemberStatus Steuersatz
		{
			[NcErrorTrace]
			[DebuggerStepThrough]
			get
			{
				return this.steuersatz;
			}
			[NcErrorTrace]
			[DebuggerStepThrough]
			set
			{
				this.steuersatz = value;
			}
		} // Steuersatz
		#endregion Properties

		#region Methods
		/// <summary>
		/// Empty constructor leaves all six statuses at their defaults.
		/// </summary>
		[NcErrorTrace]
		public NcTkVersandInformation()
		{
		}
		/// <summary>
		/// Returns a new blank instance rather than a copy, so statuses set on this object are not
		/// carried into the result.
		/// </summary>
		[NcErrorTrace]
		public override NiTk New()
		{
			return new NcTkVersandInformation();
		}
		#endregion Methods
	} // NcTkVersandInformation
} // GalmeVio.Framework.Filter.TKs
