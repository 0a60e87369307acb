namespace GalmeVio.Common.Filter
{
    using GalmeVio.Interface;

    /// <summary>
    /// Delegat mit Methodensignatur für die Methode: FilterEinstellungErzeugen
    /// </summary>
    public delegate NiFilterItemEinstellung NdItemEinstellungErzeugen(string pName, GalmeVio.Filter.NiFilterItem pImportFilter, GalmeVio.Filter.NiFilterItem pExportFilter, NiInterfaceItem pImportItem, NiInterfaceItem pExportItem);
}
