/*
 * Filter factory that is connected to an IInterfaceFactory instance.
 */
namespace ModulManager
{
    public interface IFilterFactory
    {
        void ConnectToInterfaceFactory(IInterfaceFactory instance);
    }
}
