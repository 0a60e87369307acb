/*
 * Describes an export filter instance tied to source and target interfaces, an import filter, a
 * wizard and a process kind; NdNeuenExportFilterErstellen is the factory signature for creating
 * one.
 */
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.GUI.WizardNeu;
using GalmeVio.Interface;

namespace GalmeVio.Filter
{
    public delegate NiExportFilterItem NdNeuenExportFilterErstellen(NiInterfaceItem pQuellInterfaceItem, NeVorgangsArten pVorgangsArt, string pFiltername, System.Type pZielFilterTyp, NiInterfaceItem pZielInterfaceItem, bool pAutomatisiert);

    public interface NiExportFilterItem : NiFilterItem
    {
        #region Properties
        NiInterfaceItem ExportInterfaceItem { get; }
        NiInterfaceItem ImportInterfaceItem { get; }
        NiImportFilterItem ImportFilterItem { get; }
        NiWizard Wizard { get; }
        NeVorgangsArten VorgangsArt { get; }
        #endregion
    }
}
