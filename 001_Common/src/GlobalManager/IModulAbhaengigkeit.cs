/*
 * A module dependency as a name and value pair.
 */
namespace GlobalManager
{
    public interface IModulAbhaengigkeit
    {
        string Abhaengigkeit { get; }

        string Wert { get; }
    }
}
