/*
 * Delegate for a shop reload request; returns a bool result.
 */
namespace InterfaceManager
{
    public delegate bool ReloadShopsEventHandler();
}
