/*
 * Holds the interface and filter items for an export and an import side, set by the constructor
 * and replaceable through properties. Two NcTkProp settings objects are built lazily through the
 * overridable TKPropErstellen, one per prefix. Subclasses report progress through StatusGeaendert,
 * which forwards text and title to StatusGeaendertEvent subscribers.
 */
using GalmeVio.Framework.Filter.TKProp;
using GalmeVio.Interface;

namespace GalmeVio.Filter.Export
{
	public abstract class NcExportFilterModel
	{
		public delegate void NdStatusGeaendert( string pStatusText, string pStatusTitel );

		NiInterfaceItem mExportInterfaceItem;
		NiInterfaceItem mImportInterfaceItem;
		NiFilterItem mExportFilter;
		NiFilterItem mImportFilter;
		bool mAutomatisiert = false;

		NcTkProp mTkProp = null;
		NcTkProp mTkPropAutomatisiert = null;

		protected bool Automatisiert
		{
			get
			{
				return mAutomatisiert;
			}

			set
			{
				mAutomatisiert = value;
			}
		}

		public NcTkProp TkProp
		{
			get
			{
				// The object is created on first access and cached, but a null result from the
				// factory is retried on every later access.
				if( mTkProp == null )
				{
					mTkProp = TKPropErstellen( "ArtikelExport" );
				}
				
				return mTkProp;
			}
		}

		public NcTkProp TkPropAutomatisiert
		{
			get
			{
				if( mTkPropAutomatisiert == null )
				{
					mTkPropAutomatisiert = TKPropErstellen( "ArtikelExportAutomatisiert" );
					// Only the automated settings object loads its settings at once;
					// TKPropErstellen must not return null here, or this call fails.
					mTkPropAutomatisiert.EinstellungenLaden( false );
				}

				return mTkPropAutomatisiert;
			}
		}

		public NiInterfaceItem ExportInterfaceItem
		{
			get
			{
				return mExportInterfaceItem;
			}

			set
			{
				mExportInterfaceItem = value;
			}
		}

		public NiInterfaceItem ImportInterfaceItem
		{
			get
			{
				return mImportInterfaceItem;
			}

			set
			{
				mImportInterfaceItem = value;
			}
		}

		public NiFilterItem ExportFilter
		{
			get
			{
				return mExportFilter;
			}

			set
			{
				mExportFilter = value;
			}
		}

		public NiFilterItem ImportFilter
		{
			get
			{
				return mImportFilter;
			}

			set
			{
				mImportFilter = value;
			}
		}

		public event NdStatusGeaendert StatusGeaendertEvent;

		public NcExportFilterModel( NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter ) 
		{
			mExportInterfaceItem = pExportInterfaceItem;
			mImportInterfaceItem = pImportInterfaceItem;
			mExportFilter = pExportFilter;
			mImportFilter = pImportFilter;
		}

		protected void StatusGeaendert( string pStatusText, string pStatusTitel )
		{
			// Without subscribers the status change is dropped.
			if( StatusGeaendertEvent != null )
			{
				StatusGeaendertEvent( pStatusText, pStatusTitel );
			}
		}
		/// <summary>
		/// The short form sends null as title.
		/// </summary>
		protected void StatusGeaendert( string pStatusText )
		{
			StatusGeaendert( pStatusText, null );
		}

		/// <summary>
		/// Returns null unless a subclass overrides it to build the object for the given prefix.
		/// </summary>
		protected virtual NcTkProp TKPropErstellen( string pPrefix )
		{
			return null;
		}
	}

}
