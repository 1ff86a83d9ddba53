/*
 * A type that implements this for several evaluation types, as IInstance does, gets same-named
 * members with different return types, so at least one of them must be implemented explicitly.
 */
namespace OblaLio
{
    public interface IHasMoniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        IMoniker<TEvaluation> Moniker { get; }
        IMoniker<TEvaluation> GetTargetMoniker(IEvalContext sourceContext);
    }
}
