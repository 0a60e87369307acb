namespace GalmeVio.Manager
{
    /// <summary>
    /// Manager der Filter (lädt die filter.*.dll)
    /// </summary>
    public interface NiFilterManager
    {
    }
}
