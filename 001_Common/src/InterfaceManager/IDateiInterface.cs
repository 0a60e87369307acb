/*
 * Creates an NiDatei from a file description and a type.
 */
namespace InterfaceManager
{
    using GalmeVio.Interface;

    public interface IDateiInterface
    {
        NiDatei DateiErzeugen(string dateiBezeichnung, string typ);

    }
}
