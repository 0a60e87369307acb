/*
 * Shows a configuration page with three parts: a two-level tree of interfaces and their item
 * groups, a list of the interface items in the selected group, and a list of processes built from
 * the active export filter items of every filter. Each tree node and list row carries a status
 * icon derived from a wizard's GesamtStatusErmitteln. Most of these checks run on background
 * threads, which are recorded in mThreads and write icons back through SetTreeViewImage and
 * SetListenEintragImage. The host must call OnControlAngezeigt first, because its one-time
 * Initialisieren subscribes to model events, fills the tree and defines the list columns.
 * BeforeControlVerlassen aborts any status threads that are still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.Steuerelemente.IconListe;
using GalmeVio.Interface;
using GalmeVio.Framework.Ressourcen;
using GalmeVio.Filter;
using GalmeVio.Framework.Filter.Vorgaenge.Wizard;
using GalmeVio.Common.Framework.GUI;
using Framework.General;
using GalmeVio.Framework.GUI;
using GalmeVio.Common.Filter;


namespace GalmeVio.Framework.Konfiguration
{
  /// <summary>
  /// Host page for the configuration steps; as an NiBenachrichtigungsControl it is told when it is
  /// shown (OnControlAngezeigt) and asked before it is left (BeforeControlVerlassen).
  /// </summary>
  internal class NcKonfigurationenView : UserControl, NiBenachrichtigungsControl
  {
	#region Private Felder
	/// <summary>
	/// Indices into ilIcons. They match the order of the Images.Add calls in the constructor, so
	/// reordering those calls changes which icon each constant selects.
	/// </summary>
	private const Int32 BildIndexHaken = 0;
	private const Int32 BildIndexKreuz = 1;
	private const Int32 BildIndexAusrufezeichen = 2;
	private const Int32 BildIndexSanduhr = 3;

	/// <summary>
	/// Its InterfaceItemGroups list drives the group nodes of the tree, both on first fill and
	/// through its added and removed events.
	/// </summary>
	private NcKonfigurationenModel mModel;
	/// <summary>
	/// Holds every status thread started by this control; entries are removed only in
	/// BeforeControlVerlassen, and only once they have finished.
	/// </summary>
	private List<System.Threading.Thread> mThreads = new List<Thread>();
	/// <summary>
	/// Set by Initialisieren so that events are subscribed and list columns are added only once,
	/// even if the control is shown repeatedly.
	/// </summary>
	private Boolean mBereitsInitialisiert;
	#endregion

	#region Konsturktoren/Destruktor
	public NcKonfigurationenView(NcKonfigurationenModel pModel)
	{
	  InitializeComponent();

	  mModel = pModel;

	  // Order must stay Haken, Kreuz, Ausrufezeichen, Sanduhr to match the BildIndex constants.
	  ilIcons.Images.Add(Bilder.Haken24x24);
	  ilIcons.Images.Add(Bilder.Kreuz24x24);
	  ilIcons.Images.Add(Bilder.Ausrufezeichen24x24);
	  ilIcons.Images.Add(Bilder.Sanduhr24x24);

	  // OwnerDrawText lets the tree draw icons and lines itself; only the node text goes through
	  // trvInterfaceItemGroups_DrawNode.
	  this.trvInterfaceItemGroups.DrawMode = TreeViewDrawMode.OwnerDrawText;
	  this.trvInterfaceItemGroups.DrawNode += new DrawTreeNodeEventHandler(trvInterfaceItemGroups_DrawNode);
	}
	#endregion

	#region TreeView
	/// <summary>
	/// Only mouse clicks carry coordinates, so any other Click is ignored. GetNodeAt returns null
	/// on empty space, which TreeViewItemClicked treats as no selection and uses to disable every
	/// button.
	/// </summary>
	private void trvInterfaceItemGroups_Click(Object sender, EventArgs e)
	{
		if (!(e is MouseEventArgs))
		{ 
			return;
		}

	  var tmpNode = trvInterfaceItemGroups.GetNodeAt((e as MouseEventArgs).X, (e as MouseEventArgs).Y);

	  this.TreeViewItemClicked(tmpNode);
	}

	/// <summary>
	/// Matches the node by Name, which is the designation used as key when nodes are added. A group
	/// match fills the item list; otherwise an interface match disables the list and decides
	/// whether groups may be added; a null node disables all buttons. The item list is cleared
	/// before either lookup, so a name matching neither leaves it empty.
	/// </summary>
	private void TreeViewItemClicked(TreeNode tmpNode)
	{
		if (tmpNode != null)
		{
			lstInterfaceItems.Eintraege.Clear();
			// A top-level interface node whose name equals a group designation is treated here as
			// that group.
			var tmpInterfaceGroup = mModel.InterfaceItemGroups.Where(g => g.InterfaceItemGroupBezeichnung == tmpNode.Name).FirstOrDefault();

			if (tmpInterfaceGroup != null && tmpInterfaceGroup is NiInterfaceItemGroup)
			{
				lstInterfaceItems.Enabled = true;
				btnInterfaceItemGroupHinzufuegen.Enabled = false;

				foreach(var tmpInterfaceItem in (tmpInterfaceGroup as NiInterfaceItemGroup).InterfaceItems)
				{
					NiFilterItemGroup tmpFilterItemGroup = null;

					// Every filter is searched and tmpFilterItemGroup is overwritten each time;
					// the ContainsKey check means only the first matching filter creates the row
					// for an item.
					foreach (var tmpFilter in NcEnvironment.Filter)
					{
						tmpFilterItemGroup = tmpFilter.FilterItemGroups.Where(f => f.ExportInterfaceItem.Name == tmpInterfaceItem.Name).FirstOrDefault();

						if (tmpFilterItemGroup != null && !lstInterfaceItems.Eintraege.ContainsKey(tmpInterfaceItem.Name))
						{
							NcListenEintrag tmpElement = lstInterfaceItems.NeuerListenEintrag(tmpInterfaceItem.Name);
							tmpElement.Elemente["Text"].Value = new NcItemContainer(tmpInterfaceItem);
							tmpElement.Elemente["StatusIcon"].Value = tmpInterfaceItem.Icon24x24;
							lstInterfaceItems.Eintraege.Add(tmpInterfaceItem.Name, tmpElement);
							// Called directly on the UI thread, so these row icons are set before
							// this method returns, unlike the tree icons.
							this.FilterItemGroupStatusErmitteln(new object[] { tmpElement, tmpFilterItemGroup });

							// Enabled as soon as any listed item has wizard states; this branch
							// never sets it back to false.
							if (tmpFilterItemGroup.Wizard.AnzahlWizardZustaende > 0)
							{
								btnAllgemeineInterfaceItemEinstellungenKonfigurieren.Enabled = true;
							}
						}
					}
				}

				// Removing a group is allowed only where the owning interface also allows creating
				// groups.
				if ((tmpInterfaceGroup as NiInterfaceItemGroup).Interface.InterfaceItemGroupErstellenErlaubt)
				{
					btnInterfaceItemGroupEntfernen.Enabled = true;
				}
				else
				{
					btnInterfaceItemGroupEntfernen.Enabled = false;
				}

				if ((tmpInterfaceGroup as NiInterfaceItemGroup).Wizard.AnzahlWizardZustaende > 0)
				{
					btnItemInterfaceGroupKonfigurieren.Enabled = true;
				}
				else
				{
					btnItemInterfaceGroupKonfigurieren.Enabled = false;
				}

				// Stops here so that the interface lookup below runs only for nodes that are not
				// groups.
				return;
			}

			var tmpInterface = NcEnvironment.Interface.Where(i => i.InterfaceBezeichnung == tmpNode.Name).FirstOrDefault();

			if (tmpInterface != null && tmpInterface is NiInterface)
			{
				btnAllgemeineInterfaceItemEinstellungenKonfigurieren.Enabled = false;
				btnItemInterfaceGroupKonfigurieren.Enabled = false;
				btnInterfaceItemGroupEntfernen.Enabled = false;
				lstInterfaceItems.Enabled = false;

				if ((tmpInterface as NiInterface).InterfaceItemGroupErstellenErlaubt)
				{
					btnInterfaceItemGroupHinzufuegen.Enabled = true;
				}
				else
				{
					btnInterfaceItemGroupHinzufuegen.Enabled = false;
				}
			}
		}
		else
		{
			lstInterfaceItems.Enabled = false;
			btnItemInterfaceGroupKonfigurieren.Enabled = false;
			btnInterfaceItemGroupEntfernen.Enabled = false;
			btnInterfaceItemGroupHinzufuegen.Enabled = false;
			btnAllgemeineInterfaceItemEinstellungenKonfigurieren.Enabled = false;
		}
	}

	/// <summary>
	/// A group whose designation equals its interface's designation is shown by the interface node
	/// itself; any other group becomes a child under the interface node, which is created with the
	/// cross icon if missing. For example, interface A with group A uses node A, while group B
	/// becomes A/B. A status thread is then started for the resulting node.
	/// </summary>
	private void InterfaceItemGroupsItemAddedEventHandler(NiInterfaceItemGroup pItem)
	{
		TreeNode node = null;

		if (pItem.InterfaceItemGroupBezeichnung == pItem.Interface.InterfaceBezeichnung)
		{
			if (!trvInterfaceItemGroups.Nodes.ContainsKey(pItem.Interface.InterfaceBezeichnung))
			{
				node = trvInterfaceItemGroups.Nodes.Add(pItem.Interface.InterfaceBezeichnung, pItem.Interface.InterfaceBezeichnung, "Haken24x24", "Haken24x24");
			}
			else
			{
				node = trvInterfaceItemGroups.Nodes[pItem.Interface.InterfaceBezeichnung];
			}
		}
		else
		{
			if (!trvInterfaceItemGroups.Nodes.ContainsKey(pItem.Interface.InterfaceBezeichnung))
			{
				node = trvInterfaceItemGroups.Nodes.Add(pItem.Interface.InterfaceBezeichnung, pItem.Interface.InterfaceBezeichnung, "Kreuz24x24", "Kreuz24x24");
			}
			else
			{
				node = trvInterfaceItemGroups.Nodes[pItem.Interface.InterfaceBezeichnung];
			}


			// If the child already exists, node still refers to the interface node, and the status
			// thread below updates that node.
			if (!node.Nodes.ContainsKey(pItem.InterfaceItemGroupBezeichnung))
			{
				node = node.Nodes.Add(pItem.InterfaceItemGroupBezeichnung, pItem.InterfaceItemGroupBezeichnung, "Ausrufezeichen24x24", "Ausrufezeichen24x24");
			}

		}

		// The status check runs off the UI thread; it first shows the hourglass and then sets the
		// final icon through SetTreeViewImage.
		System.Threading.Thread tThread = new Thread(new ParameterizedThreadStart(InterfaceItemGroupStatusErmitteln));
		mThreads.Add(tThread);
		tThread.Start(new object[] { node, pItem });

	}

	/// <summary>
	/// Removes only child group nodes under their interface node; a missing interface node or
	/// missing child is ignored.
	/// </summary>
	private void InterfaceItemGroups_ItemRemovedEvent(NiInterfaceItemGroup pItem)
	{
		TreeNode node = null;
		if (pItem.InterfaceItemGroupBezeichnung == pItem.Interface.InterfaceBezeichnung)
		{
			if (!trvInterfaceItemGroups.Nodes.ContainsKey(pItem.Interface.InterfaceBezeichnung))
			{
				trvInterfaceItemGroups.Nodes.RemoveByKey(pItem.Interface.InterfaceBezeichnung);
			}
		}
		else
		{
			if (trvInterfaceItemGroups.Nodes.ContainsKey(pItem.Interface.InterfaceBezeichnung))
			{
				node = trvInterfaceItemGroups.Nodes[pItem.Interface.InterfaceBezeichnung];
			}

			if (node != null && node.Nodes.ContainsKey(pItem.InterfaceItemGroupBezeichnung))
			{
				node.Nodes.RemoveByKey(pItem.InterfaceItemGroupBezeichnung);
			}
		}			

	}

	/// <summary>
	/// Reuses an existing top-level node keyed by the interface designation, or creates it, and
	/// sets the check icon. It is called both for interfaces already present and from
	/// Interface.ItemAddedEvent.
	/// </summary>
	private void InterfaceAddedEventHandler(NiInterface pItem)
	{
		TreeNode node = null;

		if (!trvInterfaceItemGroups.Nodes.ContainsKey(pItem.InterfaceBezeichnung))
		{
			node = trvInterfaceItemGroups.Nodes.Add(pItem.InterfaceBezeichnung, pItem.InterfaceBezeichnung, "Haken24x24", "Haken24x24"); 
		}
		else
		{
			node = trvInterfaceItemGroups.Nodes[pItem.InterfaceBezeichnung];
		}

		this.SetTreeViewImage(node, BildIndexHaken);
	}
	#endregion

	#region Enthaltene Steuerelemente (Events)
	/// <summary>
	/// ShowDialog is modal, so the status recheck and the refresh of the item list and buttons
	/// happen only after the wizard closes.
	/// </summary>
	private void btnItemInterfaceGroupKonfigurieren_Click(object sender, EventArgs e)
	{
	  var tmpInterfaceGroup = GetSelectedItemInterfaceWizard();

	  if (tmpInterfaceGroup != null)
	  {
		tmpInterfaceGroup.Wizard.ShowDialog();

		TreeNode selectedNode = trvInterfaceItemGroups.SelectedNode;

		if (selectedNode != null)
		{
			System.Threading.Thread tThread = new Thread(new ParameterizedThreadStart(InterfaceItemGroupStatusErmitteln));
			mThreads.Add(tThread);
			tThread.Start(new object[] { selectedNode, tmpInterfaceGroup });

			this.TreeViewItemClicked(selectedNode);
		}
	  }

	}

	/// <summary>
	/// Konfiguriert die allgemeinen Einstellungen
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void btnAllgemeineInterfaceItemEinstellungenKonfigurieren_Click(object sender, EventArgs e)
	{
		// Nothing to configure without a selected item row.
		if (lstInterfaceItems.SelektierterListenEintrag == null)
			return;

		NiFilterItemGroup tmpFilterItemGroup = null;

		foreach (var tmpFilter in NcEnvironment.Filter)
		{
			// Matches by the name held in the row's Text cell; every filter with a matching group
			// that has wizard states opens its dialog, one after another.
			tmpFilterItemGroup = tmpFilter.FilterItemGroups.Where(f => f.ExportInterfaceItem.Name == (lstInterfaceItems.SelektierterListenEintrag.Elemente["Text"].Value as NcItemContainer).Name).FirstOrDefault();

			if (tmpFilterItemGroup != null && tmpFilterItemGroup.Wizard.AnzahlWizardZustaende > 0)
			{
				tmpFilterItemGroup.Wizard.ShowDialog();
				this.FilterItemGroupStatusErmitteln(new object[] { lstInterfaceItems.SelektierterListenEintrag, tmpFilterItemGroup });
			}
		}


	}
	#endregion

	#region NiBenachrichtigungsControl Member
	/// <summary>
	/// Wird aufgerufen, wenn das Control aktiviert wird
	/// </summary>
	public void OnControlAngezeigt()
	{
		// Initialisieren must run first so that the tree nodes and list columns exist before
		// status threads start and process rows are built.
		this.Initialisieren();

		List<TreeNode> tmpNodes = new List<TreeNode>();

		// Collects the leaves of the two-level tree: top-level nodes without children, plus all
		// children of the others.
		foreach(TreeNode tmpNode in trvInterfaceItemGroups.Nodes)
		{
			if (tmpNode.Nodes.Count <= 0)
			{
				tmpNodes.Add(tmpNode);
			}
			else
			{
				tmpNodes.AddRange(tmpNode.Nodes.OfType<TreeNode>());
			}
		}

		foreach(var tmpNode in tmpNodes)
		{
			// Nodes whose name is not a group designation in the model, such as interfaces without
			// a group of the same name, get no status thread.
			var tmpInterface = mModel.InterfaceItemGroups.Where(i => i.InterfaceItemGroupBezeichnung == tmpNode.Name).FirstOrDefault();

			if (tmpInterface != null)
			{
				var tThread = new Thread(new ParameterizedThreadStart(InterfaceItemGroupStatusErmitteln));
				mThreads.Add(tThread);
				tThread.Start(new object[] { tmpNode, tmpInterface });
			}
		}

		//Vorgänge aufbereiten
		this.lstVorgaenge.Eintraege.Clear();
		// Because the list was just cleared, every process row is rebuilt and gets a fresh status
		// thread.
		this.VorgangsListeAktuallisieren();
	}

	/// <summary>
	/// Adds one row per active export filter item across all filters, keyed as VorgangsArt:export
	/// item name-&gt;import item. For VorgangsArt V and an export item named Q, the key begins with
	/// "V:Q-&gt;", followed by the import item's string form.
	/// </summary>
	private void VorgangsListeAktuallisieren()
	{
		foreach (var tmpFilter in NcEnvironment.Filter)
		{
			foreach (var tmpFilterItemGroup in tmpFilter.FilterItemGroups)
			{
				foreach (NiExportFilterItem tmpExportFilterItem in tmpFilterItemGroup.AktiveExportFilterItems)
				{
					string tmpKey = string.Format("{0}:{1}->{2}", tmpExportFilterItem.VorgangsArt, tmpFilterItemGroup.ExportInterfaceItem.Name, tmpExportFilterItem.ImportInterfaceItem);
					// Existing keys are skipped, so later calls only append new rows and leave the
					// icons of existing rows as they are.
					if (!lstVorgaenge.Eintraege.ContainsKey(tmpKey))
					{
					  NcListenEintrag tmpEintrag = lstVorgaenge.NeuerListenEintrag(tmpKey);
					  // The hourglass stays until the VorgangStatusErmitteln thread for this row
					  // replaces it.
					  tmpEintrag.Elemente["StatusIcon"].Value = Bilder.Sanduhr24x24;
					  tmpEintrag.Elemente["Kategorie"].Value = new NcItemContainer(tmpExportFilterItem);
					  tmpEintrag.Elemente["ExportInterfaceItem"].Value = new NcItemContainer(tmpExportFilterItem.ExportInterfaceItem);
					  tmpEintrag.Elemente["ExportInterfaceItemIcon"].Value = tmpExportFilterItem.ExportInterfaceItem.Icon24x24;
					  tmpEintrag.Elemente["Pfeil"].Value = "==>";
					  tmpEintrag.Elemente["ImportInterfaceItem"].Value = new NcItemContainer(tmpExportFilterItem.ImportInterfaceItem);
					  tmpEintrag.Elemente["ImportInterfaceItemIcon"].Value = tmpExportFilterItem.ImportInterfaceItem.Icon24x24;

					  lstVorgaenge.Eintraege.Add(tmpKey, tmpEintrag);

					  var tThread = new Thread(new ParameterizedThreadStart(VorgangStatusErmitteln));
					  this.mThreads.Add(tThread);
					  tThread.Start(new object[] { tmpEintrag, tmpExportFilterItem });

					}
				}
			}
		}
		
		//Buttons aktivieren, deaktivieren
		if (lstVorgaenge.Eintraege.Count > 0)
		{
			btnVorgangEntfernen.Enabled = true;
			btnVorgangKonfigurieren.Enabled = true;
		}
		else
		{
			btnVorgangEntfernen.Enabled = false;
			btnVorgangKonfigurieren.Enabled = false;
		}
	}

	/// <summary>
	/// Stellt den aktuellen Status der Interface Item Gruppen dar
	/// </summary>
	/// <param name="pArgs"></param>
	private void InterfaceItemGroupStatusErmitteln(Object pArgs)
	{
	  // pArgs is the object[] {TreeNode, NiInterfaceItemGroup} packed by every caller.
	  var tmpNode = (pArgs as object[])[0] as TreeNode;
	  var tmpInterface = (pArgs as object[])[1] as NiInterfaceItemGroup;

	  // A status value other than the three handled below leaves the hourglass in place.
	  SetTreeViewImage(tmpNode, BildIndexSanduhr);
	  NeEinstellungenStatus tmpStatus = tmpInterface.Wizard.GesamtStatusErmitteln();

	  switch (tmpStatus)
	  {
		case NeEinstellungenStatus.NichtKonfiguriert:
		  this.SetTreeViewImage(tmpNode, BildIndexKreuz);
		  break;
		case NeEinstellungenStatus.TeilweiseKonfiguriert:
		  this.SetTreeViewImage(tmpNode, BildIndexAusrufezeichen);
		  break;
		case NeEinstellungenStatus.Konfiguriert:
		  this.SetTreeViewImage(tmpNode, BildIndexHaken);
		  break;
	  }

	  // The parent icon is the worst child icon: any cross wins at once, otherwise any exclamation
	  // mark, otherwise the check. For children with check, exclamation and check icons, the
	  // parent gets the exclamation mark; a child still on the hourglass counts as checked.
	  if (tmpNode.Parent != null)
	  {
		int tmpImageIndex = BildIndexHaken;
		foreach (TreeNode tNode in tmpNode.Parent.Nodes)
		{
			if (tNode.ImageIndex == BildIndexKreuz)
			{
				tmpImageIndex = BildIndexKreuz;
			  break;
			}
			else if(tNode.ImageIndex == BildIndexAusrufezeichen)
			{
				tmpImageIndex = BildIndexAusrufezeichen;
			}
		}

		//Symbol des Parents ändern
		SetTreeViewImage(tmpNode.Parent, tmpImageIndex);
	  }
	}

	/// <summary>
	/// Same status-to-icon mapping as for tree nodes, applied to a process row; pArgs is
	/// {NcListenEintrag, NiExportFilterItem}.
	/// </summary>
	private void VorgangStatusErmitteln(object pArgs)
	{
	  var tmpEintrag = (pArgs as object[])[0] as NcListenEintrag;
	  var tmpFilterItemGroup = (pArgs as object[])[1] as NiExportFilterItem;

	  NeEinstellungenStatus tmpStatus = tmpFilterItemGroup.Wizard.GesamtStatusErmitteln();
	  switch (tmpStatus)
	  {
		case NeEinstellungenStatus.NichtKonfiguriert:
			SetListenEintragImage(tmpEintrag, Bilder.Kreuz24x24);
		  break;
		case NeEinstellungenStatus.TeilweiseKonfiguriert:
		  SetListenEintragImage(tmpEintrag, Bilder.Ausrufezeichen24x24);
		  break;
		case NeEinstellungenStatus.Konfiguriert:
		  SetListenEintragImage(tmpEintrag, Bilder.Haken24x24);
		  break;
	  }
	}
	#endregion

	#region EventHandler
	public Boolean BeforeControlVerlassen()
	{
		// Works on a copy because entries are removed from mThreads inside the loop.
		List<Thread> tmpThreads = this.mThreads.ToList();

		foreach(var tmpThread in tmpThreads)
		{
			// ThreadState is compared for exact values, so a thread in any other state, for
			// example WaitSleepJoin, is aborted. Finished threads are dropped from the list, and
			// the method always returns true, so leaving is never blocked.
			if (tmpThread.ThreadState != ThreadState.Aborted && tmpThread.ThreadState != ThreadState.Stopped && tmpThread.ThreadState != ThreadState.Suspended)
			{
				tmpThread.Abort();
			}
			else if(this.mThreads.Contains(tmpThread)) { this.mThreads.Remove(tmpThread); }
		}
	  return true;
	}

	/// <summary>
	/// pSpeichernAbfragen is ignored; this does the same as the parameterless overload.
	/// </summary>
	public Boolean BeforeControlVerlassen(Boolean pSpeichernAbfragen)
	{
	  BeforeControlVerlassen();

	  return true;
	}
	#endregion

	#region Interface Methoden
	/// <summary>
	/// The tree is not touched here; a new group appears only when mModel.InterfaceItemGroups
	/// raises ItemAddedEvent.
	/// </summary>
	private void btnInterfaceItemGroupHinzufuegen_Click(object sender, EventArgs e)
	{
		TreeNode tmpNode = trvInterfaceItemGroups.SelectedNode;

		if (tmpNode == null)
			return;

		var tmpInterface = NcEnvironment.Interface.Where(i => i.InterfaceBezeichnung == tmpNode.Name).FirstOrDefault();

		if (tmpInterface != null && tmpInterface.InterfaceItemGroupErstellenErlaubt)
		{
			NcNeueInterfaceItemGroup tmpDialog = new NcNeueInterfaceItemGroup();
			var tmpResult = tmpDialog.ShowDialog(this);

			// Cancelling the dialog or entering an empty name creates nothing.
			if (tmpResult == DialogResult.OK && !String.IsNullOrEmpty(tmpDialog.InterfaceItemGroupName))
			{
				//Neue Interface Item Gruppe erstellen
				tmpInterface.NeueInterfaceItemGroupErstellen(tmpDialog.InterfaceItemGroupName);
			}

			
		}
	}

	private void btnInterfaceItemGroupEntfernen_Click(object sender, EventArgs e)
	{
		TreeNode tmpNode = trvInterfaceItemGroups.SelectedNode;

		// Only child group nodes can be removed; top-level interface nodes return early.
		if (tmpNode == null || tmpNode.Parent == null)
			return;

		var tmpInterface = NcEnvironment.Interface.Where(i => i.InterfaceBezeichnung == tmpNode.Parent.Name).FirstOrDefault();

		if (tmpInterface != null && tmpInterface.InterfaceItemGroupErstellenErlaubt)
		{
			//Interface Item Gruppe entfernen
			var tmpItemInterfaceGroup = tmpInterface.InterfaceItemGroups.Where(i => i.InterfaceItemGroupBezeichnung == tmpNode.Name).FirstOrDefault();
			tmpInterface.InterfaceItemGroupEntfernen(tmpItemInterfaceGroup);
		}
	}

	private void btnVorgangKonfigurieren_Click(object sender, EventArgs e)
	{
		NcListenEintrag selektierterEintrag = this.lstVorgaenge.SelektierterListenEintrag;
		if (selektierterEintrag == null)
			return;
		// The Kategorie cell holds an NcItemContainer wrapping the export filter item this row was
		// built from.
		NiExportFilterItem tmpItemFilterItemGroup = (selektierterEintrag.Elemente["Kategorie"].Value as NcItemContainer).Item as NiExportFilterItem;

		if (tmpItemFilterItemGroup.Wizard.AnzahlWizardZustaende > 0)
		{
			// Exceptions from the wizard or the refresh are written to ErrorLog and Log instead of
			// reaching the caller.
			try
			{
				tmpItemFilterItemGroup.Wizard.ShowDialog();
				// The status is recomputed on the UI thread here, so the row's icon is current
				// before the list refresh.
				this.VorgangStatusErmitteln(new object[] { selektierterEintrag, tmpItemFilterItemGroup });

				this.VorgangsListeAktuallisieren();

			}
			catch (Exception xc)
			{
				NcEnvironment.ErrorLog.AddMessage(xc.Message, this);
				NcEnvironment.Log.Error(xc, false, xc.Message);
			}
		}
	}

	private void btnVorgangHinzufuegen_Click(object sender, EventArgs e)
	{
	  SoldeLixVorgaengeWizardController tmpController = new SoldeLixVorgaengeWizardController();
	  tmpController.ShowDialog();
	  // Adds rows only for newly active export filter items; existing rows are not re-evaluated.
	  VorgangsListeAktuallisieren();
	}

	private void btnVorgangEntfernen_Click(object sender, EventArgs e)
	{
	  var selectedItem = this.lstVorgaenge.SelektierterListenEintrag;
	  if (selectedItem == null)
		return;
	  NiExportFilterItem tmpFilterItemGroup = (selectedItem.Elemente["Kategorie"].Value as NcItemContainer).Item as NiExportFilterItem;

	  if (tmpFilterItemGroup != null)
	  {
		// Polls every 50 ms on the UI thread until the wizard finishes its status calculation, and
		// only then removes the item.
		while (tmpFilterItemGroup.Wizard.StatusWirdErmittelt)
		{
		  System.Threading.Thread.Sleep(50);
		}

		NiFilterItemGroup tmpNewFilterItemGroup = null;
		// Finds the filter item group whose active list holds this item; the inner break only
		// leaves the group loop, and the check below also ends the filter loop.
		foreach (var tmpFilter in NcEnvironment.Filter)
		{
			foreach (var itemGroup in tmpFilter.FilterItemGroups)
			{
				if (itemGroup.AktiveExportFilterItems.Contains(tmpFilterItemGroup))
				{
					tmpNewFilterItemGroup = itemGroup;
					break;
				}

			}

			if (tmpNewFilterItemGroup != null)
			{
				break;
			}
		}

		tmpNewFilterItemGroup.ExportFilterItemEntfernen(tmpFilterItemGroup);
		// Row names are the process keys built in VorgangsListeAktuallisieren.
		if (lstVorgaenge.Eintraege.ContainsKey(selectedItem.Name))
			lstVorgaenge.Eintraege.Remove(selectedItem.Name);

		//Button deaktivieren, falls keine Einträge mehr vorhanden sind
		if (lstVorgaenge.Eintraege.Count <= 0)
		{
			btnVorgangKonfigurieren.Enabled = false;
			btnVorgangEntfernen.Enabled = false;
		}
	  }
	}
	#endregion

	#region Private Methoden
	/// <summary>
	/// Fills a rectangle only as wide as the measured text plus 2 px, starting 1 px left of the
	/// bounds, so the highlight covers the text rather than the whole row. The selected node uses
	/// Highlight and HighlightText whether or not the tree has focus.
	/// </summary>
	private void trvInterfaceItemGroups_DrawNode(object sender, DrawTreeNodeEventArgs e)
	{
	  Font nodeFont = e.Node.NodeFont;
	  // A node without its own font or colour (null or Color.Empty) falls back to the tree's
	  // values.
	  if (nodeFont == null) nodeFont = e.Node.TreeView.Font;
	  Size tS = TextRenderer.MeasureText(e.Node.Text, nodeFont);
	  Rectangle r = new Rectangle(e.Bounds.X - 1, e.Bounds.Y, tS.Width + 2, e.Bounds.Height);

	  Color foreColor = e.Node.ForeColor;
	  if (foreColor == Color.Empty) foreColor = e.Node.TreeView.ForeColor;

	  if (e.Node == e.Node.TreeView.SelectedNode)
	  {
		foreColor = SystemColors.HighlightText;
		if ((e.State & TreeNodeStates.Focused) != 0) foreColor = SystemColors.HighlightText;
	  }

	  Color backColor = e.Node.BackColor;

	  if (backColor == Color.Empty) backColor = e.Node.TreeView.BackColor;

	  if (e.Node == e.Node.TreeView.SelectedNode) backColor = SystemColors.Highlight;

	  SolidBrush backBrush = new SolidBrush(backColor);

	  e.Graphics.FillRectangle(backBrush, r);
	  TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, r, foreColor, TextFormatFlags.VerticalCenter);

	  // The brush is created per draw call and released right after use.
	  backBrush.Dispose();
	}

	/// <summary>
	/// Subscribes to interface additions before replaying existing interfaces, then subscribes to
	/// group additions and removals before replaying existing groups, so each group finds or
	/// creates its interface node.
	/// </summary>
	private void Initialisieren()
	{
	  if (this.mBereitsInitialisiert)
		return;

	  this.mBereitsInitialisiert = true;

	  this.trvInterfaceItemGroups.Click += new EventHandler(trvInterfaceItemGroups_Click);
	  NcEnvironment.Interface.ItemAddedEvent += new NdEventListItemDelegate<NiInterface>(InterfaceAddedEventHandler);

	  // Interfaces that have groups are always included; an interface without groups is shown only
	  // if groups may be created for it.
	  var tmpInterfaces = NcEnvironment.Interface.Where(i => i.InterfaceItemGroups.Count <= 0 ? i.InterfaceItemGroupErstellenErlaubt : true).ToList();
	  foreach (var tmpInterface in tmpInterfaces)
	  {
		InterfaceAddedEventHandler(tmpInterface);
	  }

	  mModel.InterfaceItemGroups.ItemAddedEvent += new NdEventListItemDelegate<NiInterfaceItemGroup>(InterfaceItemGroupsItemAddedEventHandler);
	  mModel.InterfaceItemGroups.ItemRemovedEvent += new NdEventListItemDelegate<NiInterfaceItemGroup>(InterfaceItemGroups_ItemRemovedEvent);

	  foreach (NiInterfaceItemGroup tmpInterface in mModel.InterfaceItemGroups)
	  {
		InterfaceItemGroupsItemAddedEventHandler(tmpInterface);
	  }

	  if (trvInterfaceItemGroups.Nodes.Count > 0)
	  {
		// Setting SelectedNode does not raise Click, so TreeViewItemClicked is not run here and
		// the buttons keep their current Enabled state until the user clicks a node.
		trvInterfaceItemGroups.SelectedNode = trvInterfaceItemGroups.Nodes[0];
	  }
	  else
	  {
		this.TreeViewItemClicked(null);
	  }


	  this.Dock = DockStyle.Fill;

	  // These element names are the keys used by Elemente[...] in the row-building code; renaming
	  // one here means renaming it there too.
	  this.lstInterfaceItems.Elemente.Add(new NcListenEintragElement("StatusIcon") { Typ = NeElementTypen.Bild });
	  this.lstInterfaceItems.Elemente.Add(new NcListenEintragElement("Text") { Typ = NeElementTypen.Text });
	  this.lstVorgaenge.Elemente.Add(new NcListenEintragElement("StatusIcon") { Bezeichnung = "" , Typ = NeElementTypen.Bild });
	  this.lstVorgaenge.Elemente.Add(new NcListenEintragElement("Kategorie") { Bezeichnung = "Vorgang", Typ = NeElementTypen.Text });
	  this.lstVorgaenge.Elemente.Add(new NcListenEintragElement("ExportInterfaceItemIcon") { Bezeichnung = "", Typ = NeElementTypen.Bild });
	  this.lstVorgaenge.Elemente.Add(new NcListenEintragElement("ExportInterfaceItem") { Bezeichnung = "Quellsystem", Typ = NeElementTypen.Text });
	  this.lstVorgaenge.Elemente.Add(new NcListenEintragElement("Pfeil") { Bezeichnung = "", Typ = NeElementTypen.Text });
	  this.lstVorgaenge.Elemente.Add(new NcListenEintragElement("ImportInterfaceItemIcon") { Bezeichnung = "", Typ = NeElementTypen.Bild });
	  this.lstVorgaenge.Elemente.Add(new NcListenEintragElement("ImportInterfaceItem") { Bezeichnung = "Zielsystem", Typ = NeElementTypen.Text });
	}

	/// <summary>
	/// Returns the group for the selected node only if its wizard has states; otherwise it returns
	/// null and the configure handler does nothing.
	/// </summary>
	private NiInterfaceItemGroup GetSelectedItemInterfaceWizard()
	{
	  var tmpNode = trvInterfaceItemGroups.SelectedNode;
	  if (tmpNode == null)
		return null;

	  var tmpInterfaceGroup = mModel.InterfaceItemGroups.Where(g => g.InterfaceItemGroupBezeichnung == tmpNode.Name).FirstOrDefault();

	  if (tmpInterfaceGroup != null && tmpInterfaceGroup.Wizard.AnzahlWizardZustaende > 0)
	  {
		return tmpInterfaceGroup;
	  }
	  else
	  {
		return null;
	  }
	}

	/// <summary>
	/// Same mapping as VorgangStatusErmitteln for item rows; pArgs is {NcListenEintrag,
	/// NiFilterItemGroup}.
	/// </summary>
	private void FilterItemGroupStatusErmitteln(Object pArgs)
	{
	  var tmpEintrag = (pArgs as object[])[0] as NcListenEintrag; 
	  var tmpFilterItemGroup = (pArgs as object[])[1] as NiFilterItemGroup;

	  NeEinstellungenStatus tmpStatus = tmpFilterItemGroup.Wizard.GesamtStatusErmitteln();
	  switch (tmpStatus)
	  {
		case NeEinstellungenStatus.NichtKonfiguriert:
		  SetListenEintragImage(tmpEintrag, Bilder.Kreuz24x24);
		  break;
		case NeEinstellungenStatus.TeilweiseKonfiguriert:
		  SetListenEintragImage(tmpEintrag, Bilder.Ausrufezeichen24x24);
		  break;
		case NeEinstellungenStatus.Konfiguriert:
		  SetListenEintragImage(tmpEintrag, Bilder.Haken24x24);
		  break;
	  }

	}

	/// <summary>
	/// Setzt das Haken/X/Ausrufezeichen-Icon für ein TreeViewNode
	/// </summary>
	/// <param name="pNode"></param>
	/// <param name="pImageIndex"></param>
	private void SetTreeViewImage(TreeNode pNode, Int32 pImageIndex)
	{
		// Status threads cannot change nodes directly; Invoke runs the assignment on the UI thread
		// and blocks the worker until it is done.
		if (trvInterfaceItemGroups.InvokeRequired)
		{
			this.trvInterfaceItemGroups.Invoke(
				new MethodInvoker(
				  () =>
				  {
					  pNode.ImageIndex = pImageIndex;
					  pNode.SelectedImageIndex = pImageIndex;
				  }
				)
			);
		}
		else
		{
			pNode.ImageIndex = pImageIndex;
			pNode.SelectedImageIndex = pImageIndex;
		}
	}

	/// <summary>
	/// The check uses lstVorgaenge for rows of either list; both lists belong to this control's UI
	/// thread.
	/// </summary>
	private void SetListenEintragImage(NcListenEintrag pListenEintrag, Image pImage)
	{
		if (lstVorgaenge.InvokeRequired)
		{
			this.lstVorgaenge.Invoke(
				new MethodInvoker(
				  () =>
				  {
					  pListenEintrag.Elemente["StatusIcon"].Value = pImage;
				  }
				)
			);
		}
		else
		{
			pListenEintrag.Elemente["StatusIcon"].Value = pImage;
		}
	}

	#endregion

	#region Destruktor
	/// <summary>
	/// Disposes only the designer components; threads in mThreads are handled by
	/// BeforeControlVerlassen.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
	  if (disposing && components != null)
	  {
		components.Dispose();
	  }
	  base.Dispose(disposing);
	}
	#endregion

	#region Vom Windows Form Designer generierter Code

	/// <summary>
	/// Erforderliche Designervariable.
	/// </summary>
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// Erforderliche Methode für die Designerunterstützung.
	/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
	/// </summary>
	private void InitializeComponent()
	{
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      this.ilIcons = new System.Windows.Forms.ImageList(this.components);
      this.btnInterfaceItemGroupEntfernen = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
      this.ncLabel1 = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
      this.lbBeschreibungAllgemeineEinstellungen = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
      this.lbVerbindungKonfigurieren = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
      this.btnVorgangEntfernen = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
      this.btnVorgangHinzufuegen = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
      this.lbAllgemeineEinstellungen = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
      this.lbVerbindungen = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
      this.lbVorgaenge = new GalmeVio.Framework.GUI.Steuerelemente.NcLabel(this.components);
      this.pnlTreeView = new GalmeVio.Framework.GUI.Steuerelemente.NcPanel(this.components);
      this.trvInterfaceItemGroups = new GalmeVio.Framework.GUI.Steuerelemente.NcTreeView(this.components);
      this.btnVorgangKonfigurieren = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
      this.lstVorgaenge = new GalmeVio.Framework.GUI.Steuerelemente.IconListe.NcIconListe();
      this.lstInterfaceItems = new GalmeVio.Framework.GUI.Steuerelemente.IconListe.NcIconListe();
      this.btnInterfaceItemGroupHinzufuegen = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
      this.btnAllgemeineInterfaceItemEinstellungenKonfigurieren = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
      this.btnItemInterfaceGroupKonfigurieren = new GalmeVio.Framework.GUI.Steuerelemente.NcButton(this.components);
      this.pnlTreeView.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lstVorgaenge)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lstInterfaceItems)).BeginInit();
      this.SuspendLayout();
      // 
      // ilIcons
      // 
      this.ilIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.ilIcons.ImageSize = new System.Drawing.Size(24, 24);
      this.ilIcons.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // btnInterfaceItemGroupEntfernen
      // 
      this.btnInterfaceItemGroupEntfernen.Location = new System.Drawing.Point(174, 297);
      this.btnInterfaceItemGroupEntfernen.Name = "btnInterfaceItemGroupEntfernen";
      this.btnInterfaceItemGroupEntfernen.Size = new System.Drawing.Size(75, 23);
      this.btnInterfaceItemGroupEntfernen.TabIndex = 18;
      this.btnInterfaceItemGroupEntfernen.Text = "Entfernen";
      this.btnInterfaceItemGroupEntfernen.UseVisualStyleBackColor = true;
      this.btnInterfaceItemGroupEntfernen.Click += new System.EventHandler(this.btnInterfaceItemGroupEntfernen_Click);
      // 
      // ncLabel1
      // 
      this.ncLabel1.AutoSize = true;
      this.ncLabel1.Location = new System.Drawing.Point(10, 358);
      this.ncLabel1.Name = "ncLabel1";
      this.ncLabel1.Size = new System.Drawing.Size(399, 13);
      this.ncLabel1.TabIndex = 17;
      this.ncLabel1.Text = "Erstellen und konfigurieren Sie die Vorgänge zwischen den Quell- und Zielsystemen" +
          "";
      // 
      // lbBeschreibungAllgemeineEinstellungen
      // 
      this.lbBeschreibungAllgemeineEinstellungen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lbBeschreibungAllgemeineEinstellungen.AutoSize = true;
      this.lbBeschreibungAllgemeineEinstellungen.Location = new System.Drawing.Point(466, 30);
      this.lbBeschreibungAllgemeineEinstellungen.Name = "lbBeschreibungAllgemeineEinstellungen";
      this.lbBeschreibungAllgemeineEinstellungen.Size = new System.Drawing.Size(222, 13);
      this.lbBeschreibungAllgemeineEinstellungen.TabIndex = 16;
      this.lbBeschreibungAllgemeineEinstellungen.Text = "Allgeimeine Einstellungen der Systeme tätigen";
      // 
      // lbVerbindungKonfigurieren
      // 
      this.lbVerbindungKonfigurieren.AutoSize = true;
      this.lbVerbindungKonfigurieren.Location = new System.Drawing.Point(10, 30);
      this.lbVerbindungKonfigurieren.Name = "lbVerbindungKonfigurieren";
      this.lbVerbindungKonfigurieren.Size = new System.Drawing.Size(324, 13);
      this.lbVerbindungKonfigurieren.TabIndex = 15;
      this.lbVerbindungKonfigurieren.Text = "Konfigurieren Sie hier den Zugang zu Ihren Quell- und Zielsystemen";
      // 
      // btnVorgangEntfernen
      // 
      this.btnVorgangEntfernen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnVorgangEntfernen.Location = new System.Drawing.Point(174, 502);
      this.btnVorgangEntfernen.Name = "btnVorgangEntfernen";
      this.btnVorgangEntfernen.Size = new System.Drawing.Size(75, 23);
      this.btnVorgangEntfernen.TabIndex = 14;
      this.btnVorgangEntfernen.Text = "Entfernen";
      this.btnVorgangEntfernen.UseVisualStyleBackColor = true;
      this.btnVorgangEntfernen.Click += new System.EventHandler(this.btnVorgangEntfernen_Click);
      // 
      // btnVorgangHinzufuegen
      // 
      this.btnVorgangHinzufuegen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnVorgangHinzufuegen.Location = new System.Drawing.Point(93, 502);
      this.btnVorgangHinzufuegen.Name = "btnVorgangHinzufuegen";
      this.btnVorgangHinzufuegen.Size = new System.Drawing.Size(75, 23);
      this.btnVorgangHinzufuegen.TabIndex = 13;
      this.btnVorgangHinzufuegen.Text = "Hinzufügen";
      this.btnVorgangHinzufuegen.UseVisualStyleBackColor = true;
      this.btnVorgangHinzufuegen.Click += new System.EventHandler(this.btnVorgangHinzufuegen_Click);
      // 
      // lbAllgemeineEinstellungen
      // 
      this.lbAllgemeineEinstellungen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lbAllgemeineEinstellungen.AutoSize = true;
      this.lbAllgemeineEinstellungen.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbAllgemeineEinstellungen.Location = new System.Drawing.Point(465, 7);
      this.lbAllgemeineEinstellungen.Name = "lbAllgemeineEinstellungen";
      this.lbAllgemeineEinstellungen.Size = new System.Drawing.Size(275, 19);
      this.lbAllgemeineEinstellungen.TabIndex = 12;
      this.lbAllgemeineEinstellungen.Text = "Schritt 2: Allgemeine Einstellungen";
      // 
      // lbVerbindungen
      // 
      this.lbVerbindungen.AutoSize = true;
      this.lbVerbindungen.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbVerbindungen.Location = new System.Drawing.Point(9, 7);
      this.lbVerbindungen.Name = "lbVerbindungen";
      this.lbVerbindungen.Size = new System.Drawing.Size(297, 19);
      this.lbVerbindungen.TabIndex = 11;
      this.lbVerbindungen.Text = "Schritt 1: Verbindungen konfigurieren";
      // 
      // lbVorgaenge
      // 
      this.lbVorgaenge.AutoSize = true;
      this.lbVorgaenge.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lbVorgaenge.Location = new System.Drawing.Point(9, 335);
      this.lbVorgaenge.Name = "lbVorgaenge";
      this.lbVorgaenge.Size = new System.Drawing.Size(263, 19);
      this.lbVorgaenge.TabIndex = 10;
      this.lbVorgaenge.Text = "Schritt 3: Vorgänge konfigurieren";
      // 
      // pnlTreeView
      // 
      this.pnlTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.pnlTreeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnlTreeView.Controls.Add(this.trvInterfaceItemGroups);
      this.pnlTreeView.Location = new System.Drawing.Point(12, 50);
      this.pnlTreeView.Name = "pnlTreeView";
      this.pnlTreeView.Size = new System.Drawing.Size(399, 241);
      this.pnlTreeView.TabIndex = 9;
      // 
      // trvInterfaceItemGroups
      // 
      this.trvInterfaceItemGroups.BackColor = System.Drawing.SystemColors.Control;
      this.trvInterfaceItemGroups.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.trvInterfaceItemGroups.Dock = System.Windows.Forms.DockStyle.Fill;
      this.trvInterfaceItemGroups.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.trvInterfaceItemGroups.HideSelection = false;
      this.trvInterfaceItemGroups.ImageIndex = 0;
      this.trvInterfaceItemGroups.ImageList = this.ilIcons;
      this.trvInterfaceItemGroups.ItemHeight = 24;
      this.trvInterfaceItemGroups.Location = new System.Drawing.Point(0, 0);
      this.trvInterfaceItemGroups.Name = "trvInterfaceItemGroups";
      this.trvInterfaceItemGroups.SelectedImageIndex = 0;
      this.trvInterfaceItemGroups.Size = new System.Drawing.Size(397, 239);
      this.trvInterfaceItemGroups.TabIndex = 1;
      // 
      // btnVorgangKonfigurieren
      // 
      this.btnVorgangKonfigurieren.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.btnVorgangKonfigurieren.Location = new System.Drawing.Point(12, 502);
      this.btnVorgangKonfigurieren.Name = "btnVerbindungenKonfigurieren";
      this.btnVorgangKonfigurieren.Size = new System.Drawing.Size(75, 23);
      this.btnVorgangKonfigurieren.TabIndex = 8;
      this.btnVorgangKonfigurieren.Text = "Konfigurieren";
      this.btnVorgangKonfigurieren.UseVisualStyleBackColor = true;
      this.btnVorgangKonfigurieren.Click += new System.EventHandler(this.btnVorgangKonfigurieren_Click);
      // 
      // lstVorgaenge
      // 
      this.lstVorgaenge.AllowUserToAddRows = false;
      this.lstVorgaenge.AllowUserToDeleteRows = false;
      this.lstVorgaenge.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.lstVorgaenge.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.lstVorgaenge.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
      this.lstVorgaenge.BackgroundColor = System.Drawing.SystemColors.Control;
      this.lstVorgaenge.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
      this.lstVorgaenge.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.lstVorgaenge.DefaultCellStyle = dataGridViewCellStyle1;
      this.lstVorgaenge.Location = new System.Drawing.Point(12, 379);
      this.lstVorgaenge.MultiSelect = false;
      this.lstVorgaenge.Name = "lstVorgaenge";
      this.lstVorgaenge.ReadOnly = true;
      this.lstVorgaenge.RowHeadersVisible = false;
      this.lstVorgaenge.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
      this.lstVorgaenge.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.MenuText;
      this.lstVorgaenge.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.lstVorgaenge.Size = new System.Drawing.Size(821, 117);
      this.lstVorgaenge.SpaltenUeberschriftenAnzeigen = true;
      this.lstVorgaenge.TabIndex = 7;
      // 
      // lstInterfaceItems
      // 
      this.lstInterfaceItems.AllowUserToAddRows = false;
      this.lstInterfaceItems.AllowUserToDeleteRows = false;
      this.lstInterfaceItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lstInterfaceItems.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.lstInterfaceItems.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
      this.lstInterfaceItems.BackgroundColor = System.Drawing.SystemColors.Control;
      this.lstInterfaceItems.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
      this.lstInterfaceItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.lstInterfaceItems.ColumnHeadersVisible = false;
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.lstInterfaceItems.DefaultCellStyle = dataGridViewCellStyle2;
      this.lstInterfaceItems.Location = new System.Drawing.Point(469, 50);
      this.lstInterfaceItems.MultiSelect = false;
      this.lstInterfaceItems.Name = "lstInterfaceItems";
      this.lstInterfaceItems.ReadOnly = true;
      this.lstInterfaceItems.RowHeadersVisible = false;
      this.lstInterfaceItems.RowTemplate.DefaultCellStyle.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
      this.lstInterfaceItems.RowTemplate.DefaultCellStyle.SelectionForeColor = System.Drawing.SystemColors.MenuText;
      this.lstInterfaceItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.lstInterfaceItems.Size = new System.Drawing.Size(364, 241);
      this.lstInterfaceItems.SpaltenUeberschriftenAnzeigen = false;
      this.lstInterfaceItems.TabIndex = 6;
      // 
      // btnInterfaceItemGroupHinzufuegen
      // 
      this.btnInterfaceItemGroupHinzufuegen.Location = new System.Drawing.Point(93, 297);
      this.btnInterfaceItemGroupHinzufuegen.Name = "btnInterfaceItemGroupHinzufuegen";
      this.btnInterfaceItemGroupHinzufuegen.Size = new System.Drawing.Size(75, 23);
      this.btnInterfaceItemGroupHinzufuegen.TabIndex = 5;
      this.btnInterfaceItemGroupHinzufuegen.Text = "Hinzufügen";
      this.btnInterfaceItemGroupHinzufuegen.UseVisualStyleBackColor = true;
      this.btnInterfaceItemGroupHinzufuegen.Click += new System.EventHandler(this.btnInterfaceItemGroupHinzufuegen_Click);
      // 
      // btnAllgemeineInterfaceItemEinstellungenKonfigurieren
      // 
      this.btnAllgemeineInterfaceItemEinstellungenKonfigurieren.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnAllgemeineInterfaceItemEinstellungenKonfigurieren.Location = new System.Drawing.Point(469, 297);
      this.btnAllgemeineInterfaceItemEinstellungenKonfigurieren.Name = "btnAllgemeineInterfaceItemEinstellungenKonfigurieren";
      this.btnAllgemeineInterfaceItemEinstellungenKonfigurieren.Size = new System.Drawing.Size(75, 23);
      this.btnAllgemeineInterfaceItemEinstellungenKonfigurieren.TabIndex = 3;
      this.btnAllgemeineInterfaceItemEinstellungenKonfigurieren.Text = "Konfigurieren";
      this.btnAllgemeineInterfaceItemEinstellungenKonfigurieren.UseVisualStyleBackColor = true;
      this.btnAllgemeineInterfaceItemEinstellungenKonfigurieren.Click += new System.EventHandler(this.btnAllgemeineInterfaceItemEinstellungenKonfigurieren_Click);
      // 
      // btnItemInterfaceGroupKonfigurieren
      // 
      this.btnItemInterfaceGroupKonfigurieren.Location = new System.Drawing.Point(12, 297);
      this.btnItemInterfaceGroupKonfigurieren.Name = "btnItemInterfaceGroupKonfigurieren";
      this.btnItemInterfaceGroupKonfigurieren.Size = new System.Drawing.Size(75, 23);
      this.btnItemInterfaceGroupKonfigurieren.TabIndex = 2;
      this.btnItemInterfaceGroupKonfigurieren.Text = "Konfigurieren";
      this.btnItemInterfaceGroupKonfigurieren.UseVisualStyleBackColor = true;
      this.btnItemInterfaceGroupKonfigurieren.Click += new System.EventHandler(this.btnItemInterfaceGroupKonfigurieren_Click);
      // 
      // NcKonfigurationenView
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add(this.btnInterfaceItemGroupEntfernen);
      this.Controls.Add(this.ncLabel1);
      this.Controls.Add(this.lbBeschreibungAllgemeineEinstellungen);
      this.Controls.Add(this.lbVerbindungKonfigurieren);
      this.Controls.Add(this.btnVorgangEntfernen);
      this.Controls.Add(this.btnVorgangHinzufuegen);
      this.Controls.Add(this.lbAllgemeineEinstellungen);
      this.Controls.Add(this.lbVerbindungen);
      this.Controls.Add(this.lbVorgaenge);
      this.Controls.Add(this.pnlTreeView);
      this.Controls.Add(this.btnVorgangKonfigurieren);
      this.Controls.Add(this.lstVorgaenge);
      this.Controls.Add(this.lstInterfaceItems);
      this.Controls.Add(this.btnInterfaceItemGroupHinzufuegen);
      this.Controls.Add(this.btnAllgemeineInterfaceItemEinstellungenKonfigurieren);
      this.Controls.Add(this.btnItemInterfaceGroupKonfigurieren);
      this.Name = "NcKonfigurationenView";
      this.Size = new System.Drawing.Size(844, 534);
      this.pnlTreeView.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.lstVorgaenge)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lstInterfaceItems)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

	}

	#endregion

	/// <summary>
	/// Top-level nodes are keyed by InterfaceBezeichnung; child nodes are keyed by
	/// InterfaceItemGroupBezeichnung.
	/// </summary>
	private GalmeVio.Framework.GUI.Steuerelemente.NcTreeView trvInterfaceItemGroups;
	private GalmeVio.Framework.GUI.Steuerelemente.NcButton btnItemInterfaceGroupKonfigurieren;
	private GalmeVio.Framework.GUI.Steuerelemente.NcButton btnAllgemeineInterfaceItemEinstellungenKonfigurieren;
	private GalmeVio.Framework.GUI.Steuerelemente.NcButton btnInterfaceItemGroupHinzufuegen;
	/// <summary>
	/// Rows are keyed by interface item Name; columns are StatusIcon and Text.
	/// </summary>
	private GalmeVio.Framework.GUI.Steuerelemente.IconListe.NcIconListe lstInterfaceItems;
	/// <summary>
	/// Rows are keyed by the process key; the Kategorie cell holds the export filter item.
	/// </summary>
	private GalmeVio.Framework.GUI.Steuerelemente.IconListe.NcIconListe lstVorgaenge;
	private GalmeVio.Framework.GUI.Steuerelemente.NcButton btnVorgangKonfigurieren;
	private GalmeVio.Framework.GUI.Steuerelemente.NcPanel pnlTreeView;
	private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbVorgaenge;
	private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbVerbindungen;
	private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbAllgemeineEinstellungen;
	private GalmeVio.Framework.GUI.Steuerelemente.NcButton btnVorgangHinzufuegen;
	private GalmeVio.Framework.GUI.Steuerelemente.NcButton btnVorgangEntfernen;
	private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbVerbindungKonfigurieren;
	private GalmeVio.Framework.GUI.Steuerelemente.NcLabel lbBeschreibungAllgemeineEinstellungen;
	private GalmeVio.Framework.GUI.Steuerelemente.NcLabel ncLabel1;
	private GalmeVio.Framework.GUI.Steuerelemente.NcButton btnInterfaceItemGroupEntfernen;
	/// <summary>
	/// Filled in the constructor in the order the BildIndex constants expect.
	/// </summary>
	private ImageList ilIcons;
  }
}
