/*
 * Abstract moniker base whose subclasses also expose a moniker for their curve-proxy owner.
 */
namespace OblaLio 
{
    public abstract class HasParentCurveProxyMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        public abstract IMoniker<IHasCurveProxy> HasCurveProxyMoniker { get; }
    }
}
