using GalmeVio.Framework.APackage;
using GalmeVio.Framework.Filter.ItemGroup.Definition;
using GalmeVio.Framework.Filter.ItemGroup.Processing;
using GalmeVio.Framework.GUI.Controls.Grid;
using GalmeVio.Framework.GUI.Wizard;
using GalmeVio.Framework.NcApplication;

namespace GalmeVio.Framework.Filter.ItemGroup.Wizard
{
	internal class SoldeLixItemGroupWizardView : NcWizardView
	{
		internal SoldeLixItemGroupWizardView( SoldeLixItemGroupWizardModel pModel )
			: base( pModel )
		{
			Titel = "Einstellungen";
		}
	}
}
