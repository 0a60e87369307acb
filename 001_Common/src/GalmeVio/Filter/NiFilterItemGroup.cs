/*
 * For one export interface, holds general settings, the available export filters keyed by string,
 * the active export filter items and a wizard. ExportFilterItemErstellen takes a target interface
 * and a process kind, while ExportFilterItemEntfernen takes an existing item.
 */
using System.Collections.Generic;
using GalmeVio.Common.Filter;
using GalmeVio.Framework.Filter.Export;
using GalmeVio.Framework.GUI.WizardNeu;
using GalmeVio.Interface;
using Framework.General;
using GalmeVio.Common.Enumerations;

namespace GalmeVio.Filter
{
    public interface NiFilterItemGroup
    {
        #region Properties

        /// <summary>
        /// interface from which the data is exported
        /// </summary>
        NiInterfaceItem ExportInterfaceItem { get; }

        Dictionary<string, NdItemEinstellungErzeugen> AllgemeineEinstellungen { get; }
        /// <summary>
        /// String keys mean each key maps to at most one available export filter.
        /// </summary>
        Dictionary<string, NiExportFilter> VerfuegbareExportFilter { get; }

        NiEventList<NiExportFilterItem> AktiveExportFilterItems { get; }
        NiWizard Wizard { get; }
        #endregion

        #region Methods
        void ExportFilterItemErstellen(NiInterfaceItem pImportInterfaceItem, NeVorgangsArten pVorgangsArt);
        void ExportFilterItemEntfernen(NiExportFilterItem pExportFilterItem);
        #endregion
    }
}
