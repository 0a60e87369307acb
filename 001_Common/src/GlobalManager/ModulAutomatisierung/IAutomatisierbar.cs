/*
 * Contract for automatable modules: start data fetching and transfer, get notified when automation
 * starts and ends, and raise events when fetching or transfer finishes.
 */
namespace GlobalManager.ModulAutomatisierung
{
    public delegate void DatenAbrufenBeendetDelegate();

    public delegate void DatenUebertragenBeendetDelegate();

    public interface IAutomatisierbar
    {
        void DatenAbrufenStarten();

        void DatenUebertragenStarten();

        void AutomatisierungGestartet();

        void AutomatisieungBeendet();

        event DatenAbrufenBeendetDelegate DatenAbrufenBeendetEvent;

        event DatenUebertragenBeendetDelegate DatenUebertragenBeendetEvent;
    }
}
