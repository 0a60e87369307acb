using System.Diagnostics;
using System.Windows.Forms;

using GalmeVio.Interfaces;
using GalmeVio.Common.TKs;
using GalmeVio.Common.Model;
using GalmeVio.Common;
using GalmeVio.Core;
using GalmeVio.Common.XML;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Diag;
using PostSharp.Laos;

namespace GalmeVio.Framework.Filter.TKs
{
	public class NcTkVersandInformation : NcTk, NiTkVersandInformation
	{
		#region Fields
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
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			get
			{
				return this.name;
			}
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			set
			{
				this.name = value;
			}
		} // Name
		public NeToMemberStatus Bezeichnung
		{
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			get
			{
				return this.bezeichnung;
			}
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			set
			{
				this.bezeichnung = value;
			}
		} // Bezeichnung
		public NeToMemberStatus Beschreibung
		{
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			get
			{
				return this.beschreibung;
			}
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			set
			{
				this.beschreibung = value;
			}
		} // Beschreibung
		public NeToMemberStatus VersandgebuehrenBrutto
		{
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			get
			{
				return this.versandgebuehrenBrutto;
			}
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			set
			{
				this.versandgebuehrenBrutto = value;
			}
		} // VersandgebuehrenBrutto
		public NeToMemberStatus VersandgebuehrenNetto
		{
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			get
			{
				return this.versandgebuehrenNetto;
			}
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			set
			{
				this.versandgebuehrenNetto = value;
			}
		} // VersandgebuehrenNetto
		public NeToMemberStatus Steuersatz
		{
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			get
			{
				return this.steuersatz;
			}
			[MethodExceptionInterceptionAspect]
			[DebuggerStepThrough]
			set
			{
				this.steuersatz = value;
			}
		} // Steuersatz
		#endregion Properties

		#region Methods
		[MethodExceptionInterceptionAspect]
		public NcTkVersandInformation()
		{
		}
		[MethodExceptionInterceptionAspect]
		public override NiTk New()
		{
			return new NcTkVersandInformation();
		}
		#endregion Methods
	} // NcTkVersandInformation
} // GalmeVio.Framework.Filter.TKs
