/*
 * Declares read-only access to a root context.
 */
namespace OblaLio.UserInterface
{
    public interface IHasRootContext
    {
        IRootContext RootContext { get; }
    }
}
