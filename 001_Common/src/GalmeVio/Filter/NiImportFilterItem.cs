/*
 * Import filter contract: TkPropErstellen receives a NiTkProp by ref, so the caller's variable may
 * be replaced, and FortschrittsMeldung raises plain-text progress messages;
 * NdNeueImportFilterInstanz is the factory signature.
 */
using GalmeVio.Framework.Filter.TKProp;

namespace GalmeVio.Filter
{
    public delegate void NdFortschrittsMeldung(string pMeldung);

    public delegate NiImportFilterItem NdNeueImportFilterInstanz(GalmeVio.Interface.NiInterfaceItem pExportInterfaceItem, NiFilterItem pExportFilter, GalmeVio.Interface.NiInterfaceItem pImportFilterItem);

    public interface NiImportFilterItem : NiFilterItem
    {
        #region Methods
        void TkPropErstellen(ref NiTkProp pTkProp);
        #endregion

        #region Events
        event NdFortschrittsMeldung FortschrittsMeldung;
        #endregion
    }
}
