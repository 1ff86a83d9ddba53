/*
 * Common base for foreign topology types, giving an item a string Id.
 */
namespace OblaLio.Modeler
{
    public interface IForeignTopology
    {
        string Id { get; }
    }
}
