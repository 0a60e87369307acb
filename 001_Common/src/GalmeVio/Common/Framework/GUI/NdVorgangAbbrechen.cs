namespace GalmeVio.Common.Framework.GUI
{

    /// <summary>
    /// Delegate für das VorgangAbbrechenEvent einer NiStatusAnzeige
    /// <seealso cref="NiStatusAnzeige.VorgangAbbrechenEvent"/>
    /// </summary>
    public delegate void NdVorgangAbbrechen();

}
