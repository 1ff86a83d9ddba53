/*
 * Each trace pairs a frame with a scope; Back links earlier traces into a chain.
 */
namespace TypeDerivationContracts.Namespace
{
    public interface IStackTrace
    {
        IStackTrace Back { get; }
        IFrame Frame { get; }
        IScope Scope { get; }
    }
}
