/*
 * Abstract base for a named interface that holds an observable list of item groups. Name and
 * description are fixed at construction. The create and remove hooks do nothing here, so
 * subclasses must override them.
 */
using GalmeVio.Interface;
using GalmeVio.Framework.General;
using Framework.General;

namespace GalmeVio.Framework.Interface
{
	public abstract class NcInterface : NiInterface
	{
		#region Eigenschaften
		public string InterfaceName { get; private set; }

		public string InterfaceBezeichnung { get; private set; }

		public NiEventList<NiInterfaceItemGroup> InterfaceItemGroups { get { return mInterfaceItemGroups; } }
		private NiEventList<NiInterfaceItemGroup> mInterfaceItemGroups = new NcEventList<NiInterfaceItemGroup>();


		/// <summary>
		/// This stays false unless a subclass sets it.
		/// </summary>
		public bool InterfaceItemGroupErstellenErlaubt { get; protected set; }
		#endregion

		#region Konstruktoren
		public NcInterface(string pInterfaceName, string pInterfaceBezeichnung)
		{
			InterfaceName = pInterfaceName;
			InterfaceBezeichnung = pInterfaceBezeichnung;
		}
		#endregion

		#region Methoden
		public virtual void NeueInterfaceItemGroupErstellen(string pName)
		{

		}

		public virtual void InterfaceItemGroupEntfernen(NiInterfaceItemGroup pInterfaceItemGroup)
		{

		}
		#endregion
	}
}
