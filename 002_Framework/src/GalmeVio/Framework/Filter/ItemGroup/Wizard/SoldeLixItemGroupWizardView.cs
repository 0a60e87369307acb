/*
 * Passes a SoldeLixItemGroupWizardModel to the base wizard view and adds only the fixed title
 * "Einstellungen".
 */
using GalmeVio.Framework.GUI.Wizard;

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
