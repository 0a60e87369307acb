#region Using


using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Amib.Threading;
using GalmeVio.Framework.Diagnose.Attribute;

#endregion


namespace GalmeVio.Framework.General.Threading
{
	/// <summary>
	/// Wraps an Amib.Threading IWorkItemsGroup under a name and raises
	/// AufgabenGruppeAbgearbeitetEvent whenever that group reports idle.
	/// </summary>
	public class NcAufgabenGruppe
	{
		#region Delegates


		/// <summary>
		/// Definition der Ereignis-EventHandler-Funktion fuer das Event, das von der AufgabenGruppe ausgeloest wird, wenn
		/// alle Aufgaben abgearbeitet wurden
		/// </summary>
		public delegate void NdAufgabenGruppeAbgearbeitet(NcAufgabenGruppe pAufgabenGruppe);


		#endregion

		private String mName = String.Empty;
		private IWorkItemsGroup mWorkItemGruppe;
		private NdAufgabenGruppeAbgearbeitet mAufgabenGruppeAbgearbeitet;

		/// <summary>
		/// Gibt an, ob alle Aufgaben abgearbeitet wurden
		/// </summary>
		public bool AlleThreadsAbgearbeitet
			// Threading - OK
		{
			[NcErrorTrace]
			get
			{
				// This is the group's state at the moment of the call and can change right
				// afterwards.
				return mWorkItemGruppe.IsIdle;
			}
		}


		/// <summary>
		/// Name der Aufgabengruppe
		/// </summary>
		public string Name
			// Threading - OK
		{
			[NcErrorTrace]
			get
			{
				return mName;
			}
		}


		/// <summary>
		/// Event, das durch diese AufgabenGruppe ausgeloest wird, wenn alle Aufgaben abgearbeitet wurden
		/// </summary>
		[NcErrorTrace]
		public event NdAufgabenGruppeAbgearbeitet AufgabenGruppeAbgearbeitetEvent
		{
			// Synchronized locks on this instance, so adding and removing handlers cannot
			// interleave.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mAufgabenGruppeAbgearbeitet += value;
			}

			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mAufgabenGruppeAbgearbeitet -= value;
			}
		}


		/// <summary>
		/// Instances are created only inside this assembly. The OnIdle subscription is made once
		/// here and is never removed in this class.
		/// </summary>
		[NcErrorTrace]
		internal NcAufgabenGruppe(String pName, IWorkItemsGroup pWorkItemGruppe)
		{
			mName = pName;
			mWorkItemGruppe = pWorkItemGruppe;
			mWorkItemGruppe.OnIdle += WorkItemsOnIdleEventHandler;
		}


		/// <summary>
		/// Subscribers receive this wrapper, not the raw group, so they can read Name.
		/// </summary>
		[NcErrorTrace]
		private void WorkItemsOnIdleEventHandler(IWorkItemsGroup workItemsGroup)
		{
			// Informiert die registrierten Module, dass alle Aufgabenteile
			// der AufgabenGruppe abgearbeitet wurden
			if (mAufgabenGruppeAbgearbeitet != null)
				mAufgabenGruppeAbgearbeitet(this);
		}


		/// <summary>
		/// Haelt alle Aufgaben an, die noch nicht gestartet wurden.
		/// </summary>
		[NcErrorTrace]
		public void Abbrechen()
		{
			mWorkItemGruppe.Cancel();
		}


		/// <summary>
		/// Startet die Bearbeitung der AufgabenGruppe
		/// </summary>
		[NcErrorTrace]
		public void Start()
		{
			mWorkItemGruppe.Start();
		}


		/// <summary>
		/// Wartet bis alle Aufgaben abgearbeitet wurden
		/// </summary>
		[NcErrorTrace]
		public void WartenBisAlleAufgabenAbgearbeitetSind()
		{
			// Blocks the calling thread with no timeout.
			mWorkItemGruppe.WaitForIdle();
		}


		/// <summary>
		/// Fuegt der AufgabenGruppe eine weitere Aufgabe hinzu
		/// </summary>
		/// <param name="pAufgabe">Zeiger auf die Aufgabe</param>
		/// <param name="pArg">Anzuhaengendes Argument fuer den Aufruf</param>
		/// <returns>Zeiger auf die Aufgabe oder Liste von Aufgaben, die gestartet wurden</returns>
		[NcErrorTrace]
		public NcAufgabe AufgabeHinzufuegen<P>(NdAufgabeP<P> pAufgabe, P pArg)
			// Threading - OK
		{
			// All overloads go through NcAufgabenHelper, so queueing behaves the same as for
			// callers that hold an IWorkItemsGroup directly.
			return NcAufgabenHelper.AufgabeHinzufuegen<P>(mWorkItemGruppe, pAufgabe, pArg);
		}


		/// <summary>
		/// Fuegt der AufgabenGruppe eine weitere Aufgabe hinzu
		/// </summary>
		/// <param name="pAufgabe">Zeiger auf die Aufgabe</param>
		/// <returns>Zeiger auf die Aufgabe oder Liste von Aufgaben, die gestartet wurden</returns>
		[NcErrorTrace]
		public NcAufgabe<R> AufgabeHinzufuegen<R>(NdAufgabeR<R> pAufgabe)
			// Threading - OK
		{
			return NcAufgabenHelper.AufgabeHinzufuegen<R>(mWorkItemGruppe, pAufgabe);
		}


		/// <summary>
		/// Fuegt der AufgabenGruppe eine weitere Aufgabe hinzu
		/// </summary>
		/// <param name="pAufgabe">Zeiger auf die Aufgabe</param>
		/// <param name="pArg">Anzuhaengendes Argument fuer den Aufruf</param>
		/// <param name="pPrioritaet">Prioritaet, mit der die Aufgabe ausgefuehrt wird</param>
		/// <returns>Zeiger auf die Aufgabe oder Liste von Aufgaben, die gestartet wurden</returns>
		[NcErrorTrace]
		public NcAufgabe<R> AufgabeHinzufuegen<P, R>(NdAufgabePR<P, R> pAufgabe, P pArg, ThreadPriority pPrioritaet)
			// Threading - OK
		{
			// The helper maps ThreadPriority to the pool's WorkItemPriority.
			return NcAufgabenHelper.AufgabeHinzufuegen<P, R>(mWorkItemGruppe, pAufgabe, pArg, pPrioritaet);
		}


		/// <summary>
		/// Fuegt der AufgabenGruppe eine weitere Aufgabe hinzu
		/// </summary>
		/// <param name="pAufgabe">Zeiger auf die Aufgabe</param>
		/// <param name="pArg">Anzuhaengendes Argument fuer den Aufruf</param>
		/// <returns>Zeiger auf die Aufgabe oder Liste von Aufgaben, die gestartet wurden</returns>
		[NcErrorTrace]
		public NcAufgabe<R> AufgabeHinzufuegen<P, R>(NdAufgabePR<P, R> pAufgabe, P pArg)
			// Threading - OK
		{
			// Queued with ThreadPriority.Normal.
			return NcAufgabenHelper.AufgabeHinzufuegen<P, R>(mWorkItemGruppe, pAufgabe, pArg);
		}
	}
}
