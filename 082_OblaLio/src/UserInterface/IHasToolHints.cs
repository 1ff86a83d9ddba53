/*
 * Declares a single read-only tool hint string.
 */
namespace OblaLio.UserInterface
{
    public interface IHasToolHints
    {
        string Hint { get; }
    }
}
