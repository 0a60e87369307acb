/*
 * Collects a snapshot of machine and customer data for diagnostics, and can mail that snapshot
 * together with local log files. SystemInfoAbrufen runs a fixed series of collectors, each of
 * which writes into private string fields. It then copies those fields into a new dictionary,
 * raises the event with it and the per-module info, and returns it. The collectors that query WMI
 * or performance counters catch all exceptions, so a failed query leaves its field as it was,
 * which is empty on a fresh instance. LogEmailversenden calls SystemInfoAbrufen and turns its
 * result into the mail body.
 */
using System;
using System.Management;
using System.Diagnostics;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.IO;
using GalmeVio.Framework.Diagnose.Attribute;
using GalmeVio.Framework.General;
using GalmeVio.Framework.Programmsteuerung.Rechteverwaltung;
using GalmeVio.Common.Interface;
using GalmeVio.Common.Framework.Konfiguratoren;

namespace GalmeVio.Framework.Diagnose.Info
{
	public class NcInfoModel
	{
		/// <summary>
		/// Fills a MEMORYSTATUS by reference; on the Win32 side the caller sets dwLength to the
		/// struct size before the call.
		/// </summary>
		[DllImport("kernel32")]
		private static extern void GlobalMemoryStatus(ref MEMORYSTATUS buf);

		/// <summary>
		/// Backing delegate for the event below; SystemInfoAbrufen reads it once into a local
		/// before invoking it.
		/// </summary>
		private NdNeueInfoDatenVorhanden mNeueInfoDatenVorhanden;

		/// <summary>
		/// The Synchronized accessors lock on this instance, so concurrent subscribe and
		/// unsubscribe calls cannot lose each other's combined delegate.
		/// </summary>
		public event GalmeVio.Framework.Diagnose.Info.NdNeueInfoDatenVorhanden mNeueInfoDatenVorhandenEvent
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				mNeueInfoDatenVorhanden += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				mNeueInfoDatenVorhanden -= value;
			}
		}

		private string mKundenFirma;
		private string mKundenName;
		private string mKundenVorname;
		private string mKundenRegistrierungsschluessel;
		private string mSystemOS;
		private string mSystemVersion;
		private string mSystemHersteller;
		private string mSystemComputerName;
		private string mSystemWindowsDirectory;
		private string mSystemNetFrameworkVersion;
		/// <summary>
		/// Written only by SuchenNachSystemArbeitsspeicherGesamt, as total physical memory in KiB
		/// with group separators.
		/// </summary>
		private string mSystemRamTotal;
		/// <summary>
		/// Available physical memory in KiB, taken from the "Memory\Available Bytes" counter.
		/// </summary>
		private string mSystemArbeitsspeicherAuslastung;
		/// <summary>
		/// Working set of this process in MiB, not KiB like the other memory fields.
		/// </summary>
		private string mSystemArbeitsspeicherAuslastungProzess;
		private string mSystemProzessor;
		private string mSystemProzessorAuslastung;
		private string mSystemProzessorAuslastungProzess;
		/// <summary>
		/// MaxClockSpeed of the last processor WMI returns, formatted with group separators, for
		/// example 3400 becomes "3,400".
		/// </summary>
		private string mSystemTaktfrequenz;
		private string mSystemFreierFestplattenspeicher;
		private string mSystemFestplattenspeicher;
		/// <summary>
		/// Keyed by module name; each value is that module's own key/value info. It is passed to
		/// event handlers as the same instance and is never merged into the dictionary
		/// SystemInfoAbrufen returns.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> mModulInfos;

		public string KundenFirma
		{
			get
			{
				return mKundenFirma;
			}
		}

		public string KundenName
		{
			get
			{
				return mKundenName;
			}
		}

		public string KundenVorname
		{
			get
			{
				return mKundenVorname;
			}
		}

		public string KundenRegistrierungsschluessel
		{
			get
			{
				return mKundenRegistrierungsschluessel;
			}
		}

		public string SystemOS
		{
			get
			{
				return mSystemOS;
			}
		}

		public string SystemVersion
		{
			get
			{
				return mSystemVersion;
			}
		}

		public string SystemHersteller
		{
			get
			{
				return mSystemHersteller;
			}
		}

		public string SystemComputerName
		{
			get
			{
				return mSystemComputerName;
			}
		}

		public string SystemWindowsDirectory
		{
			get
			{
				return mSystemWindowsDirectory;
			}
		}

		public string SystemNetFrameworkVersion
		{
			get
			{
				return mSystemNetFrameworkVersion;
			}
		}

		public string SystemRamTotal
		{
			get
			{
				return mSystemRamTotal;
			}
		}

		public string SystemArbeitsspeicherAuslastung
		{
			get
			{
				return mSystemArbeitsspeicherAuslastung;
			}
		}

		public string SystemArbeitsspeicherAuslastungProzess
		{
			get
			{
				return mSystemArbeitsspeicherAuslastungProzess;
			}
		}

		public string SystemProzessor
		{
			get
			{
				return mSystemProzessor;
			}
		}

		public string SystemProzessorAuslastung
		{
			get
			{
				return mSystemProzessorAuslastung;
			}
		}

		public string SystemProzessorAuslastungProzess
		{
			get
			{
				return mSystemProzessorAuslastungProzess;
			}
		}

		public string SystemTaktfrequenz
		{
			get
			{
				return mSystemTaktfrequenz;
			}
		}

		public string SystemFreierFestplattenspeicher
		{
			get
			{
				return mSystemFreierFestplattenspeicher;
			}
		}

		public string SystemFestplattenspeicher
		{
			get
			{
				return mSystemFestplattenspeicher;
			}
		}

		public Dictionary<string, Dictionary<string, string>> ModulsInfos
		{
			get
			{
				return mModulInfos;
			}
		}

		/// <summary>
		/// Every string starts empty, so any collector that fails or finds nothing reports an empty
		/// string rather than null.
		/// </summary>
		public NcInfoModel()
		{
			mKundenFirma = string.Empty;
			mKundenName = string.Empty;
			mKundenVorname = string.Empty;
			mKundenRegistrierungsschluessel = string.Empty;
			mSystemOS = string.Empty;
			mSystemVersion = string.Empty;
			mSystemHersteller = string.Empty;
			mSystemComputerName = string.Empty;
			mSystemWindowsDirectory = string.Empty;
			mSystemNetFrameworkVersion = string.Empty;
			mSystemRamTotal = string.Empty;
			mSystemArbeitsspeicherAuslastung = string.Empty;
			mSystemArbeitsspeicherAuslastungProzess = string.Empty;
			mSystemProzessor = string.Empty;
			mSystemProzessorAuslastung = string.Empty;
			mSystemProzessorAuslastungProzess = string.Empty;
			mSystemTaktfrequenz = string.Empty;
			mSystemFreierFestplattenspeicher = string.Empty;
			mSystemFestplattenspeicher = string.Empty;
			mModulInfos = new Dictionary<string, Dictionary<string, string>>();
		}

		/// <summary>
		/// Each call re-queries everything and blocks for at least 200 ms, because both CPU
		/// measurements sleep between two samples. ErstelleKundenDaten has no exception handling,
		/// so a missing or foreign customer object makes the whole call throw before the event is
		/// raised.
		/// </summary>
		public Dictionary<string, string> SystemInfoAbrufen()
		{
			ErstelleSystemDaten();
			ErstelleKundenDaten();
			ErstelleSystemDatenFestplattenspeicher();
			ErstelleSystemDatenCPUAuslastung();
			ErstelleSystemDatenCPUProzessorUndTakt();
			ErstelleSystemNetVersion();
			// The process counter is read for this fixed instance name, not for the current
			// process; if no such instance exists, the counter throws and the field keeps its
			// previous value.
			ErstelleSystemDatenCPUAuslastungProzess("RenviTia.vshost");
			// The 17 keys are distinct, so Add cannot throw here; the memory fields are not
			// included.
			Dictionary<string, string> InfoArray = new Dictionary<string, string>();
			InfoArray.Add("SystemOS", mSystemOS);
			InfoArray.Add("SystemVersion", mSystemVersion);
			InfoArray.Add("SystemHersteller", mSystemHersteller);
			InfoArray.Add("SystemComputerName", mSystemComputerName);
			InfoArray.Add("SystemWindowsDirectory", mSystemWindowsDirectory);
			InfoArray.Add("SystemNetFrameworkVersionen", mSystemNetFrameworkVersion);
			InfoArray.Add("SystemProzessor", mSystemProzessor);
			InfoArray.Add("SystemProzessorAuslastung", mSystemProzessorAuslastung);
			InfoArray.Add("SystemProzessorAuslastungProzess", mSystemProzessorAuslastungProzess);
			InfoArray.Add("KundenFirma", mKundenFirma);
			InfoArray.Add("KundenName", mKundenName);
			InfoArray.Add("KundenVorname", mKundenVorname);
			InfoArray.Add("KundenRegistrierungsschluessel", mKundenRegistrierungsschluessel);
			InfoArray.Add("InstallationsVerzeichnis", NcEnvironment.ProgrammVerzeichnis);
			InfoArray.Add("SystemFestplattenspeicher", mSystemFestplattenspeicher);
			InfoArray.Add("SystemFreierFestplattenspeicher", mSystemFreierFestplattenspeicher);
			InfoArray.Add("SystemTaktfrequenz", mSystemTaktfrequenz);
			// Copying the delegate first keeps an unsubscribe between the null check and the call
			// from causing a NullReferenceException.
			NdNeueInfoDatenVorhanden handler = mNeueInfoDatenVorhanden;
			if (handler != null)
			{
				// Handlers receive the live module dictionary, so changes they make to it are
				// visible to this model.
				handler(InfoArray, mModulInfos);
			}
			return InfoArray;
		}

		internal void LogEmailversenden()
		{
			// Subject order is name, first name, then company in parentheses.
			string Betreff = string.Format("Logging-Bericht des Kunden {0}, {1} ({2})", KundenName, KundenVorname, mKundenFirma);
			string Info = string.Empty;
			foreach (KeyValuePair<string, string> InfoPaar in SystemInfoAbrufen())
			{
				// Info starts empty, so the body begins with a newline; for pairs A=1 and B=2 it
				// becomes "\nA: 1\nB: 2".
				Info = string.Format("{0}\n{1}: {2}", Info, InfoPaar.Key, InfoPaar.Value);
			}
			string StartEmail = "error@support.example";
			string EndEmail = "error@support.example";
			// The SMTP host comes from the application settings key when present; otherwise the
			// fixed fallback host is used.
			string SmtpServer = System.Configuration.ConfigurationManager.AppSettings["LogdatenSmtpServer"] ?? "support.example";
			string Benutzer = "error@support.example";
			string Passwort = "<SMTP_PASSWORD>";
			// The sender, recipient and account settings are fixed literals; only the SMTP host
			// can be changed by configuration.
			NiEmailKonto Konto = new NcEmailKonto();
			Konto.BenutzerName = Benutzer;
			Konto.Passwort = Passwort;
			Konto.SmtpServer = SmtpServer;
			Konto.FromName = StartEmail;
			NiEmail NeueLogEmail = Konto.NeueEmail();
			NeueLogEmail.Betreff = Betreff;
			NeueLogEmail.Text = Info;
			NeueLogEmail.Empfaenger.Add(EndEmail);
			NeueLogEmail.AnlagenPacken = true;
			// Each candidate file in the program directory is attached only if it exists, in this
			// fixed order; missing files are skipped silently.
			string Anhang = Path.Combine(NcEnvironment.ProgrammVerzeichnis, "AppSettings.sdf");
			if (File.Exists(Anhang))
			{
				NeueLogEmail.Anlagen.Add(Anhang);
			}
			Anhang = Path.Combine(NcEnvironment.ProgrammVerzeichnis, "ErrorTrace.log");
			if (File.Exists(Anhang))
			{
				NeueLogEmail.Anlagen.Add(Anhang);
			}
			Anhang = Path.Combine(NcEnvironment.ProgrammVerzeichnis, "ErrorTrace.log.backup");
			if (File.Exists(Anhang))
			{
				NeueLogEmail.Anlagen.Add(Anhang);
			}
			Anhang = Path.Combine(NcEnvironment.ProgrammVerzeichnis, "error.log");
			if (File.Exists(Anhang))
			{
				NeueLogEmail.Anlagen.Add(Anhang);
			}
			Anhang = Path.Combine(NcEnvironment.ProgrammVerzeichnis, "error.log.backup");
			if (File.Exists(Anhang))
			{
				NeueLogEmail.Anlagen.Add(Anhang);
			}
			Anhang = Path.Combine(NcEnvironment.ProgrammVerzeichnis, "friendly.log");
			if (File.Exists(Anhang))
			{
				NeueLogEmail.Anlagen.Add(Anhang);
			}
			Anhang = Path.Combine(NcEnvironment.ProgrammVerzeichnis, "friendly.log.backup");
			if (File.Exists(Anhang))
			{
				NeueLogEmail.Anlagen.Add(Anhang);
			}
			// Any exception from sending propagates to the caller, because nothing here catches
			// it.
			NeueLogEmail.Senden();
		}

		[GalmeVio.Framework.Diagnose.Attribute.NcStopwatchTrace()]
		private void ErstelleSystemDaten()
		{
			SuchenNachSystemDaten();
		}

		[GalmeVio.Framework.Diagnose.Attribute.NcStopwatchTrace()]
		private void ErstelleSystemArbeitsspeicherAuslastung()
		{
			SuchenNachSystemArbeitsspeicher();
		}

		[GalmeVio.Framework.Diagnose.Attribute.NcStopwatchTrace()]
		private void ErstelleSystemArbeitsspeicherAuslastungProzess()
		{
			SuchenNachSystemArbeitsspeicherProzess();
		}

		[GalmeVio.Framework.Diagnose.Attribute.NcStopwatchTrace()]
		private void ErstelleSystemArbeitsspeicherGesamt()
		{
			SuchenNachSystemArbeitsspeicherGesamt();
		}

		[GalmeVio.Framework.Diagnose.Attribute.NcStopwatchTrace()]
		private void ErstelleSystemNetVersion()
		{
			SuchenNachSystemNetFrameworkVersion();
		}

		[GalmeVio.Framework.Diagnose.Attribute.NcStopwatchTrace()]
		private void ErstelleSystemDatenCPUProzessorUndTakt()
		{
			SuchenNachSystemDatenCPUProzessorUndTakt();
		}

		[GalmeVio.Framework.Diagnose.Attribute.NcStopwatchTrace()]
		private void ErstelleSystemDatenCPUAuslastung()
		{
			SuchenNachSystemDatenCPUAuslastung();
		}

		[GalmeVio.Framework.Diagnose.Attribute.NcStopwatchTrace()]
		private void ErstelleSystemDatenCPUAuslastungProzess(string pProzessName)
		{
			SuchenNachSystemDatenCPUAuslastungProzess(pProzessName);
		}

		[GalmeVio.Framework.Diagnose.Attribute.NcStopwatchTrace()]
		private void ErstelleSystemDatenFestplattenspeicher()
		{
			SuchenNachSystemDatenFestplattenspeicher();
		}

		/// <summary>
		/// The cast throws InvalidCastException if the rights manager's customer is not an NcKunde.
		/// A null customer passes the cast and then fails with a NullReferenceException on the next
		/// line.
		/// </summary>
		private void ErstelleKundenDaten()
		{
			NcKunde Kunde = (NcKunde)NcEnvironment.Rechteverwaltung.Kunde;
			mKundenFirma = Kunde.KundenFirma;
			mKundenName = Kunde.KundenName;
			mKundenVorname = Kunde.KundenVorname;
			mKundenRegistrierungsschluessel = Kunde.Registrierungsschluessel;
		}

		/// <summary>
		/// Dictionary.Add throws ArgumentException for a module name already added and
		/// ArgumentNullException for a null name; the passed dictionary is stored, not copied.
		/// </summary>
		public void ModulInfoHinzufuegen(string pModulName, Dictionary<string, string> pInfos)
		{
			mModulInfos.Add(pModulName, pInfos);
		}

		private void SuchenNachSystemDatenFestplattenspeicher()
		{
			try
			{
				// Only drive C: is queried; if it does not exist, the loop body never runs.
				ManagementObjectSearcher SysOSObj = new ManagementObjectSearcher("SELECT * FROM Win32_LogicalDisk  WHERE DeviceID = 'C:'");
				ManagementObjectCollection SysOSCol = SysOSObj.Get();
				foreach (ManagementObject CIMObject in SysOSCol)
				{
					mSystemFreierFestplattenspeicher = CIMObject["FreeSpace"].ToString();
					mSystemFestplattenspeicher = CIMObject["Size"].ToString();
				}
				// If the loop did not run, the field is still empty and Convert.ToInt64 throws a
				// FormatException, which the empty catch swallows.
				long VerfuegbarerSpeicher = System.Convert.ToInt64(this.mSystemFreierFestplattenspeicher);
				// Bytes to KiB: 500,107,862,016 bytes / 1024 gives 488,386,584, shown as
				// "488,386,584" under a culture that uses commas. A value of 0 formats to an empty
				// string with this pattern.
				VerfuegbarerSpeicher = VerfuegbarerSpeicher / 1024;
				mSystemFreierFestplattenspeicher = string.Format("{0:##,###}", VerfuegbarerSpeicher);
				VerfuegbarerSpeicher = System.Convert.ToInt64(this.mSystemFestplattenspeicher);
				VerfuegbarerSpeicher = VerfuegbarerSpeicher / 1024;
				mSystemFestplattenspeicher = string.Format("{0:##,###}", VerfuegbarerSpeicher);
			}
			catch
			{
			}
		}

		private void SuchenNachSystemDaten()
		{
			try
			{
				ManagementObjectSearcher SysOSObj = new ManagementObjectSearcher("SELECT * FROM Win32_OperatingSystem");
				ManagementObjectCollection SysOSCol = SysOSObj.Get();
				foreach (ManagementObject CIMObject in SysOSCol)
				{
					// Each property is read in turn; a null property throws on ToString, and the
					// catch then leaves that field and all later ones unset.
					mSystemOS = CIMObject["name"].ToString();
					mSystemVersion = CIMObject["version"].ToString();
					mSystemHersteller = CIMObject["Manufacturer"].ToString();
					mSystemComputerName = CIMObject["csname"].ToString();
					mSystemWindowsDirectory = CIMObject["WindowsDirectory"].ToString();
				}
			}
			catch
			{
			}
		}

		private void SuchenNachSystemArbeitsspeicher()
		{
			try
			{
				PerformanceCounter ramCounter = new PerformanceCounter("Memory", "Available Bytes");
				// NextValue returns a float of bytes; Convert.ToInt64 rounds it to the nearest
				// whole byte before the KiB division.
				long verfuegbarerSpeicher = System.Convert.ToInt64(ramCounter.NextValue());
				verfuegbarerSpeicher = verfuegbarerSpeicher / 1024;
				mSystemArbeitsspeicherAuslastung = string.Format("{0:##,###}", verfuegbarerSpeicher);
				ramCounter.Close();
			}
			catch
			{
			}
		}

		private void SuchenNachSystemArbeitsspeicherProzess()
		{
			long verfuegbarerSpeicher = default(long);
			// Environment.WorkingSet is in bytes; dividing by 1048576 gives whole MiB, so
			// 157,286,400 bytes becomes 150.
			verfuegbarerSpeicher = Environment.WorkingSet;
			verfuegbarerSpeicher = verfuegbarerSpeicher / 1048576;
			mSystemArbeitsspeicherAuslastungProzess = string.Format("{0:##,###}", verfuegbarerSpeicher);
		}

		private void SuchenNachSystemArbeitsspeicherGesamt()
		{
			try
			{
				ManagementObjectSearcher SysOSObj = new ManagementObjectSearcher("SELECT totalphysicalmemory FROM Win32_ComputerSystem");
				ManagementObjectCollection SysOSCol = SysOSObj.Get();
				long memory = new long();
				foreach (ManagementObject CIMObject in SysOSCol)
				{
					// If several systems were returned, the last one wins; with none, memory stays
					// 0 and formats to an empty string.
					memory = long.Parse(CIMObject["totalphysicalmemory"].ToString());
				}
				memory = memory / 1024;
				mSystemRamTotal = string.Format("{0:##,###}", memory);
				char[] tmpChar = new char[] { '|' };
				// WMI's Win32_OperatingSystem Name joins several values with '|'; keeping the part
				// before the first '|' leaves only the OS caption in mSystemOS.
				string[] osTmp = this.mSystemOS.Split(tmpChar);
				this.mSystemOS = osTmp[0];
			}
			catch
			{
			}
		}

		private void SuchenNachSystemNetFrameworkVersion()
		{
			// Reset first so a repeated call does not append to the previous list, and so a
			// missing key leaves it empty.
			mSystemNetFrameworkVersion = string.Empty;
			RegistryKey rk = Registry.LocalMachine;
			rk = rk.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP");
			if (rk == null) return;
			foreach (string skName in rk.GetSubKeyNames())
			{
				// Each subkey name under NDP is appended with a ", " prefix; for subkeys v3.5 and
				// v4 the result is ", v3.5, v4".
				mSystemNetFrameworkVersion = string.Format("{0}, {1}", mSystemNetFrameworkVersion, skName);
			}
			// Removing the leading comma turns ", v3.5, v4" into " v3.5, v4", leaving the leading
			// space in place.
			this.mSystemNetFrameworkVersion = this.mSystemNetFrameworkVersion.TrimStart(new char[]
			{
				','
			});
		}

		private void SuchenNachSystemDatenCPUProzessorUndTakt()
		{
			try
			{
				ManagementObjectSearcher SysOSObj = new ManagementObjectSearcher("SELECT * FROM Win32_processor");
				ManagementObjectCollection SysOSCol = SysOSObj.Get();
				foreach (ManagementObject CIMObject in SysOSCol)
				{
					// On a machine with several processor sockets, the last processor returned
					// overwrites the earlier ones.
					mSystemProzessor = CIMObject["Name"].ToString();
					mSystemTaktfrequenz = CIMObject["MaxClockSpeed"].ToString();
				}
				// Convert.ToInt32 on an empty string throws if no processor was returned, and the
				// catch leaves the unformatted value as it was.
				mSystemTaktfrequenz = string.Format("{0:##,###}", System.Convert.ToInt32(mSystemTaktfrequenz));
			}
			catch
			{
			}
		}

		private void SuchenNachSystemDatenCPUAuslastung()
		{
			try
			{
				PerformanceCounter performanceCounter = new PerformanceCounter();
				performanceCounter = new PerformanceCounter();
				// The counter targets total CPU time across all processors, which ranges from 0 to
				// 100.
				performanceCounter.CategoryName = "Processor";
				performanceCounter.CounterName = "% Processor Time";
				performanceCounter.InstanceName = "_Total";
				mSystemProzessorAuslastung = performanceCounter.NextValue().ToString();
				// The first NextValue of a new counter has no earlier sample and returns 0; the
				// second read after the delay gives the real average over those 100 ms.
				System.Threading.Thread.Sleep(100);
				float m_perf = performanceCounter.NextValue();
				// Rounded to one decimal, so 37.4562 becomes 37.5; ToString uses the current
				// culture's decimal separator.
				m_perf = (float)System.Math.Round(m_perf, 1);
				mSystemProzessorAuslastung = m_perf.ToString();
				performanceCounter.Close();
			}
			catch
			{
			}
		}

		private void SuchenNachSystemDatenCPUAuslastungProzess(string pProzessName)
		{
			try
			{
				// Process-level processor time is summed across cores, so it can exceed 100 on
				// multi-core machines. It uses the same two-sample pattern as the total CPU
				// reading.
				PerformanceCounter performanceCounter = new PerformanceCounter("Process", "% Processor Time", pProzessName);
				mSystemProzessorAuslastungProzess = performanceCounter.NextValue().ToString();
				System.Threading.Thread.Sleep(100);
				float m_perf = performanceCounter.NextValue();
				m_perf = (float)System.Math.Round(m_perf, 1);
				mSystemProzessorAuslastungProzess = m_perf.ToString();
				performanceCounter.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Eight 32-bit fields laid out in declaration order to match the Win32 layout; uint fields
		/// cap each size at 4 GB.
		/// </summary>
		public struct MEMORYSTATUS
		{
			public uint dwLength;
			public uint dwMemoryLoad;
			public uint dwTotalPhys;
			public uint dwAvailPhys;
			public uint dwTotalPageFile;
			public uint dwAvailPageFile;
			public uint dwTotalVirtual;
			public uint dwAvailVirtual;
		}
	}
}
