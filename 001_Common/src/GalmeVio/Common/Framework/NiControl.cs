namespace GalmeVio.Common.Framework
{
    /// <summary>
    /// Markiert die Steuerelemente des Frameworks (Nc*-Controls und NcToolTip),
    /// die an die Rechteverwaltung und die ToolTips gebunden werden können.
    /// </summary>
    public interface NiControl
    {
    }
}
