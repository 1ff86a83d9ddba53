/*
 * Declares one call that returns command initializer data as an untyped object.
 */
namespace OblaLio.UserInterface
{
    public interface IHasCommandInitializerData
    {
        object GetData();
    }
}
