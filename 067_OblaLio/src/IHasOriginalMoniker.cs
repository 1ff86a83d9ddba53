/*
 * An instance moniker that also exposes an IMoniker<TEvaluation> as OriginalMoniker.
 */
namespace OblaLio
{
    public interface IHasOriginalMoniker<TEvaluation> : IHasInstanceMoniker, IMoniker
        where TEvaluation : class, IEvaluation
    {
        IMoniker<TEvaluation> OriginalMoniker { get; }
    }
}
