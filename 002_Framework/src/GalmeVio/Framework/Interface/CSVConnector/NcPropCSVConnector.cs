/*
 * Settings type for the CSV connector that only forwards an item and a prefix to the
 * NcEinstellungen base.
 */
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.Interface.CSVConnector
{
    class NcPropCSVConnector : NcEinstellungen
    {
        public NcPropCSVConnector(object pItem, string pPrefix)
            : base(pItem, pPrefix)
        { 
        
        }
    }
}
