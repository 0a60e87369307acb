/*
 * Transfer history contract whose calls are keyed by export and import interface, export and
 * import filter, and a transfer kind. EintragAbrufen returns a string list for that combination,
 * EintragSpeichern and EinzelEintragSpeichern each take one transfer key, and Show takes no
 * arguments.
 */
using System.Collections.Generic;
using GalmeVio.Interface;
using GalmeVio.Filter;

namespace GalmeVio.Framework.Filter
{
    public interface NiTransferHistorie
    {
        #region Methods
        List<string> EintragAbrufen(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, string pTransferart);
        void EintragSpeichern(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, string pTransferart, string pTransferKey);
        void EinzelEintragSpeichern(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, string pTransferart, string pTransferKey);
        void  Show();
        #endregion
    }
}
