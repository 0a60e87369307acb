/*
 * Connects one export interface item to the import filters of other interface items. A subclass
 * registers export filters with AddExportFilter and then calls Initialisieren. From then on, each
 * interface item that appears, or already exists, gets export filter controllers for the process
 * types saved under "AktiveVorgaenge". Each created controller is paired with an automated twin
 * that is registered with the automation service. The target filter view lets the user tick shops,
 * files and companies; on save, the ticked names are stored and controllers are created or torn
 * down to match. The active item list, the two controller maps and the shared settings map are
 * kept in step by these methods and by the list's removal event.
 */
using GalmeVio.Common.Enumerations;
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using GalmeVio.Framework.General;
using GalmeVio.Filter.Export;
using GalmeVio.Interface;
using GalmeVio.Filter;
using GalmeVio.Framework.Filter.Export;
using GalmeVio.Framework.Filter.ItemGroup.Wizard;
using Framework.General;
using GalmeVio.Common.Filter;
using GalmeVio.Framework.GUI.WizardNeu;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General.Helper;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Filter.ItemGroup
{
	[NcErrorTrace]
	public abstract class SoldeLixItemGroup : NiFilterItemGroup
	{
		/// <summary>
		/// The export side of every pair; its Name is part of the automation key and of the
		/// settings keys.
		/// </summary>
		private NiInterfaceItem mExportInterfaceItem = null;
		private Dictionary<string, NdItemEinstellungErzeugen> mAllgemeineEinstellungen = null;
		private Dictionary<string, UserControl> mAllgemeineEinstellungenUC = new Dictionary<string, UserControl>();
		/// <summary>
		/// Settings shared across controllers, keyed by setting name; the first controller that
		/// brings a key creates the entry and later ones reuse it.
		/// </summary>
		private Dictionary<string, NiFilterItemEinstellung> mAllgemeineItemBezugEinstellungen = new Dictionary<string, NiFilterItemEinstellung>();
		public NcExportZielFilterView mZielFilterView = new NcExportZielFilterView();

		private bool mFirmenAktiv;
		private bool mDateienAktiv;
		private bool mShopsAktiv;
		/// <summary>
		/// Removing an entry here raises ItemRemovedEvent, which the constructor wires to the
		/// handler that cleans up both controller maps.
		/// </summary>
		private NcEventList<NiExportFilterItem> mAktiveExportFilterItems = new NcEventList<NiExportFilterItem>();
		/// <summary>
		/// Interactive controllers per import interface item; a key is dropped as soon as its list
		/// becomes empty.
		/// </summary>
		private Dictionary<NiInterfaceItem, List<NcExportFilterController>> mController = new Dictionary<NiInterfaceItem, List<NcExportFilterController>>();
		/// <summary>
		/// Automated twins of the controllers in mController, grouped by the same import item.
		/// </summary>
		private Dictionary<NiInterfaceItem, List<NcExportFilterController>> mAutomatisierteController = new Dictionary<NiInterfaceItem, List<NcExportFilterController>>();
		/// <summary>
		/// Registered export filters keyed by filter name; ExportFilterItemErstellen walks all of
		/// them for each request.
		/// </summary>
		private Dictionary<string, NiExportFilter> mVerfuegbareExportFilter = new Dictionary<string, NiExportFilter>();

		private string mFilterName = string.Empty;
		private SoldeLixItemGroupWizardController mWizard = null;



		public NiInterfaceItem ExportInterfaceItem
		{
			get
			{
				return mExportInterfaceItem;
			}
		}

		public Dictionary<string, UserControl> AllgemeineEinstellungenUC
		{
			get { return mAllgemeineEinstellungenUC; }
		}

		public Dictionary<string, NdItemEinstellungErzeugen> AllgemeineEinstellungen
		{
			get
			{
				if (mAllgemeineEinstellungen == null)
				{
					mAllgemeineEinstellungen = new Dictionary<string, NdItemEinstellungErzeugen>();
				}

				return mAllgemeineEinstellungen;
			}
		}

		public global::Framework.General.NiEventList<NiExportFilterItem> AktiveExportFilterItems
		{
			get { return mAktiveExportFilterItems; }
		}

		public bool ShopsAktiv
		{
			get { return mShopsAktiv; }
			// The value goes to the view first and then to the field, so both hold the same flag
			// after each set.
			set
			{
				if (mZielFilterView != null)
				{
					mZielFilterView.ShopsAktiv = value;
				}
				mShopsAktiv = value;
			}
		}

		public bool FirmenAktiv
		{
			get { return mFirmenAktiv; }
			set
			{
				if (mZielFilterView != null)
				{
					mZielFilterView.FirmenAktiv = value;
				}
				mFirmenAktiv = value;
			}
		}

		public bool DateienAktiv
		{
			get { return mDateienAktiv; }
			set
			{
				if (mZielFilterView != null)
				{
					mZielFilterView.DateienAktiv = value;
				}
				mDateienAktiv = value;
			}
		}


		public NiWizard Wizard
		{
			get 
			{
				// Built lazily on first access, and the same controller is returned after that.
				if (mWizard == null)
				{
					mWizard = new SoldeLixItemGroupWizardController(this);
				}
				return mWizard; 
			}
		}

		public Dictionary<string, NiExportFilter> VerfuegbareExportFilter
		{
			get { return mVerfuegbareExportFilter; }
		}


		/// <summary>
		/// Runs after an item has left the active list; it takes the controller out of mController
		/// and removes the first automated twin with the same process type.
		/// </summary>
		private void AktiveZielFilterItemRemovedEventHandler(NiExportFilterItem pFilterItem)
		{
			NiInterfaceItem lImportInterfaceItem = pFilterItem.ImportInterfaceItem;

			if (mController.ContainsKey(lImportInterfaceItem))
			{
				if (mController[lImportInterfaceItem].Contains(pFilterItem as NcExportFilterController))
				{
					mController[lImportInterfaceItem].Remove(pFilterItem as NcExportFilterController);
					// Deleting the emptied list keeps the invariant that each key in mController
					// has at least one controller.
					if (mController[lImportInterfaceItem].Count <= 0)
					{
						mController.Remove(lImportInterfaceItem);
					}
				}
			}

			if (mAutomatisierteController.ContainsKey(lImportInterfaceItem))
			{
				foreach (NcExportFilterController lTmpController in mAutomatisierteController[lImportInterfaceItem])
				{
					if (lTmpController.VorgangsArt == pFilterItem.VorgangsArt)
					{
						// The key has the form "process: export->import", for example "V: A->B"
						// for process V, export item A and import item B, matching the key used
						// when the twin was registered.
						NcEnvironment.Automatisierung.AutomatisiertenFilterEntfernen(string.Format("{0}: {1}->{2}", lTmpController.VorgangsArt, mExportInterfaceItem.Name, lTmpController.ImportInterfaceItem.Name));
						mAutomatisierteController[lImportInterfaceItem].Remove(lTmpController);
						if (mAutomatisierteController[lImportInterfaceItem].Count <= 0)
						{
							mAutomatisierteController.Remove(lImportInterfaceItem);
						}
						// The break leaves the foreach right after the Remove, before the
						// enumerator can see the changed list; only one twin is removed per call.
						break;
					}
				}
			}
		}

		/// <summary>
		/// Restores the process types saved for this export/import pair by creating a filter item
		/// for each one.
		/// </summary>
		private void InterfaceItems_ItemAddedEvent(NiInterfaceItem pItem)
		{
			NeVorgangsArten lVorgansart;
			
			try
			{
				List<string> lAktiveVorgaenge = NcEnvironment.AppData.EinstellungLaden<List<string>>(this, "AktiveVorgaenge", ExportInterfaceItem, pItem);
				// Items are created in list order; any exception, such as an unknown name in
				// Enum.Parse, ends the loop silently, so the entries after it are not restored.
				foreach (string lTmpVorgang in lAktiveVorgaenge)
				{
					lVorgansart = (NeVorgangsArten)Enum.Parse(typeof(NeVorgangsArten), lTmpVorgang);
					ExportFilterItemErstellen(pItem, lVorgansart);
				}
			}
			catch (NexAppSettingNichtGefunden)
			{
			}
			catch 
			{
			}
		}

		private void InterfaceItems_ItemRemovedEvent(NiInterfaceItem pItem)
		{
		}

		/// <summary>
		/// The constructor only stores its inputs and wires the removal handler; the view and the
		/// interface item events stay unconnected until Initialisieren runs.
		/// </summary>
		public SoldeLixItemGroup(NiInterfaceItem pInterfaceItem, string pFilterName)
		{
			mExportInterfaceItem = pInterfaceItem;
			mFilterName = pFilterName;
			mAktiveExportFilterItems.ItemRemovedEvent += AktiveZielFilterItemRemovedEventHandler;
		}

		/// <summary>
		/// Call this after all AddExportFilter calls: the replay of existing interface items
		/// searches mVerfuegbareExportFilter, so filters added later are not applied to those
		/// items.
		/// </summary>
		protected void Initialisieren()
		{
			InitialisiereZielFilterView();

			RegistriereAnInterfaceItemListen();
		}

		protected void AddExportFilter(NeVorgangsArten pVorgangsArt, string pFiltername, Type pZielFilterTyp, string pRechteKey, NdNeuenExportFilterErstellen pExportFilterErstellenDelegate, Dictionary<string, UserControl> pAllgemeineIEinstellungen)
		{
			NcExportFilter lExportFilter = new NcExportFilter();
			lExportFilter.VorgangsArt = pVorgangsArt;
			lExportFilter.Filtername = pFiltername;
			lExportFilter.ZielFilterTyp = pZielFilterTyp;
			lExportFilter.RechteKey = pRechteKey;
			lExportFilter.ExportFilterErstellenDelegate = pExportFilterErstellenDelegate;
			// Dictionary.Add throws on a filter name that is already registered.
			mVerfuegbareExportFilter.Add(pFiltername, lExportFilter);
		}


		private NeRechteStatus PruefenObExportFilterAktiv(NcExportFilter pExportFilter)
		{
			// Checks the filter's rights key against this group's ToString(); only Freigeschaltet
			// lets ExportFilterItemErstellen use the filter.
			return NcEnvironment.Rechteverwaltung.PruefeRecht(pExportFilter.RechteKey, ToString());
		}

		/// <summary>
		/// True as soon as one registered export filter's target type is offered by the item; false
		/// when no filters are registered.
		/// </summary>
		private bool PassendeImportFilterVorhanden(NiInterfaceItem pInterfaceItem)
		{
			foreach (NcExportFilter lExportFilter in mVerfuegbareExportFilter.Values)
			{
				if (pInterfaceItem.VerfuegbareImportFilter.ContainsKey(lExportFilter.ZielFilterTyp))
				{
					return true;
				}
			}

			return false;
		}

		
		/// <summary>
		/// Creates a controller for every registered export filter that has the given process type,
		/// a target type the import item offers, and an enabled rights key. There is no check for
		/// an existing controller for the same pair, so calling this twice adds a second set.
		/// </summary>
		public void ExportFilterItemErstellen(NiInterfaceItem pImportInterfaceItem, NeVorgangsArten pVorgangsArt)
		{
			NcExportFilterController lController;
			NcExportFilterController lAutomatisierteController;
			NiImportFilterItem lImportFilterItem;
			NiImportFilterItem lAutomatisierteImportFilterItem;
			List<string>lAktiveVorgaenge;


			foreach (NiExportFilter lExportFilter in mVerfuegbareExportFilter.Values)
			{
				if (lExportFilter.VorgangsArt == pVorgangsArt && 
					pImportInterfaceItem.VerfuegbareImportFilter.ContainsKey(lExportFilter.ZielFilterTyp) &&
					PruefenObExportFilterAktiv((NcExportFilter)lExportFilter) == NeRechteStatus.Freigeschaltet)
				{
					// The final argument false asks for the interactive controller; the same
					// delegate is called with true below for the automated twin.
					lController = (NcExportFilterController)lExportFilter.ExportFilterErstellenDelegate(mExportInterfaceItem, lExportFilter.VorgangsArt, lExportFilter.Filtername, lExportFilter.ZielFilterTyp, pImportInterfaceItem, false);

					if (lController != null)
					{
						lController.FilterController = this;

						if (!mController.ContainsKey(pImportInterfaceItem))
						{
							mController.Add(pImportInterfaceItem, new List<NcExportFilterController>());
						}
						mController[pImportInterfaceItem].Add(lController);

						// The import item's factory for this target type builds the import filter
						// item that belongs to the new controller.
						lImportFilterItem = pImportInterfaceItem.VerfuegbareImportFilter[lExportFilter.ZielFilterTyp](mExportInterfaceItem, lController, pImportInterfaceItem);
						lController.ImportFilterSetzen(lImportFilterItem);

						// This must run after ImportFilterSetzen, because EinstellungenLaden reads
						// the controller's ImportFilterItem.
						EinstellungenLaden(lController);

						lAutomatisierteController = (NcExportFilterController)lExportFilter.ExportFilterErstellenDelegate(mExportInterfaceItem, lExportFilter.VorgangsArt, lExportFilter.Filtername, lExportFilter.ZielFilterTyp, pImportInterfaceItem, true);

						if (lAutomatisierteController != null)
						{
							if (!mAutomatisierteController.ContainsKey(pImportInterfaceItem))
							{
								mAutomatisierteController.Add(pImportInterfaceItem, new List<NcExportFilterController>());
							}
							mAutomatisierteController[pImportInterfaceItem].Add(lAutomatisierteController);

							lAutomatisierteImportFilterItem = pImportInterfaceItem.VerfuegbareImportFilter[lExportFilter.ZielFilterTyp](mExportInterfaceItem, lAutomatisierteController, pImportInterfaceItem);
							lAutomatisierteController.ImportFilterSetzen(lAutomatisierteImportFilterItem);

							NcEnvironment.Automatisierung.AutomatisiertenFilterHinzufuegen(string.Format("{0}: {1}->{2}", lAutomatisierteController.VorgangsArt, mExportInterfaceItem.Name, pImportInterfaceItem.Name), lAutomatisierteController);
						}


						// Only the interactive controller enters the active list; the twin lives
						// only in mAutomatisierteController and in the automation service.
						mAktiveExportFilterItems.Add(lController);

						//Öffnen des Filters beim nächsten Start
						lAktiveVorgaenge = null;
						try
						{
							lAktiveVorgaenge = NcEnvironment.AppData.EinstellungLaden<List<string>>(this, "AktiveVorgaenge", ExportInterfaceItem, pImportInterfaceItem);
						}
						catch (NexAppSettingNichtGefunden)
						{
						}

						// A missing setting leaves the list null, so it starts empty here.
						if (lAktiveVorgaenge == null)
						{
							lAktiveVorgaenge = new List<string>();
						}

						// The process type is saved once per pair, so the restore on the next
						// start asks for it only once, even when several filters share it.
						if (!lAktiveVorgaenge.Contains(pVorgangsArt.ToString()))
						{
							lAktiveVorgaenge.Add(pVorgangsArt.ToString());
							NcEnvironment.AppData.EinstellungSpeichern(this, "AktiveVorgaenge", ExportInterfaceItem, pImportInterfaceItem, lAktiveVorgaenge);
						}

					}
				}
			}
		}

		/// <summary>
		/// Undoes ExportFilterItemErstellen for one item: drops its process type from the saved
		/// list, releases its shared settings, deregisters the automation key, and removes it from
		/// the active list, which in turn runs the removal handler.
		/// </summary>
		public void ExportFilterItemEntfernen(NiExportFilterItem pExportFilterItem)
		{
			List<string> lAktiveVorgaenge;

			lAktiveVorgaenge = null;
			try
			{
				lAktiveVorgaenge = NcEnvironment.AppData.EinstellungLaden<List<string>>(this, "AktiveVorgaenge", ExportInterfaceItem, pExportFilterItem.ImportInterfaceItem);
			}
			catch (NexAppSettingNichtGefunden)
			{
			}

			if (lAktiveVorgaenge == null)
			{
				lAktiveVorgaenge = new List<string>();
			}

			if (lAktiveVorgaenge.Contains(pExportFilterItem.VorgangsArt.ToString()))
			{
				lAktiveVorgaenge.Remove(pExportFilterItem.VorgangsArt.ToString());
				NcEnvironment.AppData.EinstellungSpeichern(this, "AktiveVorgaenge", ExportInterfaceItem, pExportFilterItem.ImportInterfaceItem, lAktiveVorgaenge);
			}

			EinstellungenEntfernen(pExportFilterItem as NcExportFilterController);

			NcEnvironment.Automatisierung.AutomatisiertenFilterEntfernen(string.Format("{0}: {1}->{2}", pExportFilterItem.VorgangsArt, mExportInterfaceItem.Name, pExportFilterItem.ImportInterfaceItem.Name));

			mAktiveExportFilterItems.Remove(pExportFilterItem);
		}



		/// <summary>
		/// Creates the shared settings entries for a controller: the controller's own item-related
		/// settings come first, then those of its import filter item. A key that already exists is
		/// kept.
		/// </summary>
		private void EinstellungenLaden(NcExportFilterController pExportFilterController)
		{
			//Exputspezifische Allgemeine Einstellungen
			foreach (string lKey in pExportFilterController.AllgemeineItemBezogeneEinstellungen.Keys)
			{
				if (!mAllgemeineItemBezugEinstellungen.ContainsKey(lKey))
				{
					mAllgemeineItemBezugEinstellungen.Add(lKey, pExportFilterController.AllgemeineItemBezogeneEinstellungen[lKey](lKey, pExportFilterController.ImportFilterItem, pExportFilterController, pExportFilterController.ImportInterfaceItem, mExportInterfaceItem));
				}
			}

			//Importspezifische Allgemeine Einstellungen
			foreach (string lKey in pExportFilterController.ImportFilterItem.AllgemeineItemBezogeneEinstellungen.Keys)
			{
				if (!mAllgemeineItemBezugEinstellungen.ContainsKey(lKey))
				{
					mAllgemeineItemBezugEinstellungen.Add(lKey, pExportFilterController.ImportFilterItem.AllgemeineItemBezogeneEinstellungen[lKey](lKey, pExportFilterController.ImportFilterItem, pExportFilterController, pExportFilterController.ImportInterfaceItem, mExportInterfaceItem));
				}
			}
		}

		/// <summary>
		/// Removes a shared setting only when no other controller in mController still declares the
		/// same key. Import-side and export-side keys are checked separately, each against the
		/// matching dictionary of the other controllers.
		/// </summary>
		private void EinstellungenEntfernen(NcExportFilterController pExportFilter)
		{
			//Importspezifische Allgemeine Einstellungen
			bool lFound = false;
			foreach (string lKey in pExportFilter.ImportFilterItem.AllgemeineItemBezogeneEinstellungen.Keys)
			{
				if (mAllgemeineItemBezugEinstellungen.ContainsKey(lKey))
				{
					lFound = false;
					foreach (List<NcExportFilterController> lFilterControllerCol in mController.Values)
					{
						foreach (NcExportFilterController lFilter in lFilterControllerCol)
						{
							// The controller being removed is skipped by reference, because it is
							// still in mController while this runs.
							if (!object.ReferenceEquals(lFilter, pExportFilter) && lFilter.ImportFilterItem.AllgemeineItemBezogeneEinstellungen.ContainsKey(lKey))
							{
								lFound = true;
								// This break ends only the inner loop; lFound stays true, so the
								// key is kept.
								break;
							}
						}
					}

					if (!lFound)
					{
						mAllgemeineItemBezugEinstellungen.Remove(lKey);
					}
				}
			}

			//Exportortspezifische Allgemeine Einstellungen
			foreach (string lKey in pExportFilter.AllgemeineItemBezogeneEinstellungen.Keys)
			{
				if (mAllgemeineItemBezugEinstellungen.ContainsKey(lKey))
				{
					lFound = false;
					foreach (List<NcExportFilterController> lFilterControllerCol in mController.Values)
					{
						foreach (NcExportFilterController lFilter in lFilterControllerCol)
						{
							if (!object.ReferenceEquals(lFilter, pExportFilter) && lFilter.AllgemeineItemBezogeneEinstellungen.ContainsKey(lKey))
							{
								lFound = true;
								break;
							}
						}
					}

					if (!lFound)
					{
						mAllgemeineItemBezugEinstellungen.Remove(lKey);
					}
				}
			}
		}


		/// <summary>
		/// Subscribes first and then replays the items that already exist, so both current and
		/// future items go through InterfaceItems_ItemAddedEvent.
		/// </summary>
		private void RegistriereAnInterfaceItemListen()
		{
			try
			{
				NcEnvironment.InterfaceItems.ItemAddedEvent += InterfaceItems_ItemAddedEvent;
				NcEnvironment.InterfaceItems.ItemRemovedEvent += InterfaceItems_ItemRemovedEvent;
				foreach (NiInterfaceItem lInterfaceItem in NcEnvironment.InterfaceItems)
				{
					InterfaceItems_ItemAddedEvent(lInterfaceItem);
				}
			}
			catch (Exception ex)
			{
				// A failure is written to both the error list and the log and does not propagate,
				// so the group stays usable without the replay.
				NcEnvironment.ErrorLog.AddMessage(ex.Message, this);
				NcEnvironment.Log.Error(ex, false, ex.Message);
			}
		}

		private void InitialisiereZielFilterView()
		{
			mZielFilterView.ZielFilterEinstellungenSpeichernEvent += ZielFilterEinstellungenSpeichern;
		}

		/// <summary>
		/// Runs when the view raises its save event; shops, files and companies are each stored and
		/// then synced in that order.
		/// </summary>
		private void ZielFilterEinstellungenSpeichern()
		{
			//Shops
			Dictionary<NiInterfaceItem, bool> lInterfaceItems = NcCastHelper.CastEventDictionaryToDictionary<NiShop, bool, NiInterfaceItem, bool>(mZielFilterView.Shops);
			AktiveInterfaceItemsSpeichern(lInterfaceItems, "Shop");
			InterfaceItemsErstellenUndLoeschen(lInterfaceItems);

			//Dateien
			lInterfaceItems = NcCastHelper.CastEventDictionaryToDictionary<NiDatei, bool, NiInterfaceItem, bool>(mZielFilterView.Dateien);
			AktiveInterfaceItemsSpeichern(lInterfaceItems, "Datei");
			InterfaceItemsErstellenUndLoeschen(lInterfaceItems);

			//Firmen
			lInterfaceItems = NcCastHelper.CastEventDictionaryToDictionary<NiFirma, bool, NiInterfaceItem, bool>(mZielFilterView.Firmen);
			AktiveInterfaceItemsSpeichern(lInterfaceItems, "Firma");
			InterfaceItemsErstellenUndLoeschen(lInterfaceItems);
		}

		/// <summary>
		/// Stores the names of the ticked items. For example, type "Shop", filter name "F" and
		/// export item "E" give setting "AktiveShopZielfilter" with key "F-E".
		/// </summary>
		private void AktiveInterfaceItemsSpeichern(Dictionary<NiInterfaceItem, bool> pInterfaceItems, string pItemTyp)
		{
			List<string> lInterfaceItems;

			lInterfaceItems = new List<string>();
			foreach (KeyValuePair<NiInterfaceItem, bool> lKeyValue in pInterfaceItems)
			{
				if (lKeyValue.Value)
				{
					lInterfaceItems.Add(lKeyValue.Key.Name);
				}
			}
			NcEnvironment.AppSettings.SpeichereListEinstellung(this, string.Format("Aktive{0}Zielfilter", pItemTyp), string.Format("{0}-{1}", mFilterName, mExportInterfaceItem.Name), lInterfaceItems);
		}

		/// <summary>
		/// Compares the ticked state with the active list. A ticked item without an active filter
		/// item gets one for each process type; an unticked item that has one loses all of them.
		/// </summary>
		private void InterfaceItemsErstellenUndLoeschen(Dictionary<NiInterfaceItem, bool> pInterfaceItems)
		{
			List<NiInterfaceItem> lAktiveItemsErstellen;
			List<NiInterfaceItem> lAktiveItemsEntfernen;

			lAktiveItemsErstellen = new List<NiInterfaceItem>();
			lAktiveItemsEntfernen = new List<NiInterfaceItem>();

			foreach (KeyValuePair<NiInterfaceItem, bool> lTmpItem in pInterfaceItems)
			{
				if (lTmpItem.Value)
				{
					if (mAktiveExportFilterItems.Where(f => f.ImportInterfaceItem == lTmpItem.Key).FirstOrDefault() == null)
					{
						lAktiveItemsErstellen.Add(lTmpItem.Key);
					}
				}

				if (!lTmpItem.Value)
				{
					if (mAktiveExportFilterItems.Where(f => f.ImportInterfaceItem == lTmpItem.Key).FirstOrDefault() != null)
					{
						lAktiveItemsEntfernen.Add(lTmpItem.Key);
					}
				}
			}

			//Prüfen ob für die neuen InterfaceItems ein Filter aktiv ist
			foreach (NiInterfaceItem lTmpItem in lAktiveItemsErstellen)
			{
				// Items that offer no import filter for any registered target type are skipped, so
				// they never get filter items.
				if (!PassendeImportFilterVorhanden(lTmpItem))
				{
					continue;
				}
				// Distinct avoids a second call for the same process type, because each call
				// already covers every filter with that type.
				foreach (NeVorgangsArten lVorgangsArt in mVerfuegbareExportFilter.Values.Select(f => f.VorgangsArt).Distinct().ToList())
				{
					ExportFilterItemErstellen(lTmpItem, lVorgangsArt);
				}
			}

			//Löschen von Filtern
			foreach (NiInterfaceItem lTmpItem in lAktiveItemsEntfernen)
			{
				// mController[lTmpItem] is looked up without a key check; the item reached this
				// list only because it has an active filter item, whose controller was added to
				// mController when it was created.
				foreach (NcExportFilterController lTmpExportFilter in mController[lTmpItem])
				{
					EinstellungenEntfernen(lTmpExportFilter);
				}
				// ToList takes a snapshot first, because each Remove raises the handler that
				// changes mController and the active list.
				IEnumerable<NiExportFilterItem> lEnumerable = mAktiveExportFilterItems.Where(f => f.ImportInterfaceItem == lTmpItem).ToList();
				if (lEnumerable != null)
				{
					foreach (NiExportFilterItem lTmp in lEnumerable)
					{
						mAktiveExportFilterItems.Remove(lTmp);
					}
					// An empty saved list means nothing is restored for this pair on the next
					// start.
					NcEnvironment.AppData.EinstellungSpeichern(this, "AktiveVorgaenge", ExportInterfaceItem, lTmpItem, new List<string>());
				}
			}

			((NiSteuerelement)NcEnvironment.HauptMenue).Invalidate();
		}

		/// <summary>
		/// Reads the list stored by AktiveInterfaceItemsSpeichern under the same setting name and
		/// key; a missing setting counts as not active.
		/// </summary>
		private bool PruefenObInterfaceItemAktiv(NiInterfaceItem pInterfaceItem, string pItemTyp)
		{
			List<string> lAktiveInterfaceItemsNamen;

			try
			{
				lAktiveInterfaceItemsNamen = NcEnvironment.AppSettings.LadeListEinstellung(this, string.Format("Aktive{0}Zielfilter", pItemTyp), string.Format("{0}-{1}", mFilterName, mExportInterfaceItem.Name));
				if (lAktiveInterfaceItemsNamen.Contains(pInterfaceItem.Name))
				{
					return true;
				}

				return false;
			}
			catch (NexAppSettingNichtGefunden)
			{
				return false;
			}
		}
	}
}
