namespace GalmeVio.Common.Interface
{
    using GalmeVio.Interface;
    using Filter;


    /// <summary>
    /// delegate für das EinstellungErzeugenEvent
    /// </summary>
    /// <param name="pName">Name des zu erzeugenden Importfilters</param>
    /// <param name="pInterfaceItemgroup">Importquelle</param>
    public delegate NiFilterItemEinstellung NdInterfaceItemGroupEinstellungErzeugen(string pName, NiInterfaceItemGroup pInterfaceItemgroup);
}
