/*
 * SC proxy variant that adds only a moniker typed as IGenericCurveProxy.
 */
namespace OblaLio{
    public partial interface IGenericCurveProxy : IGenericSCProxy {
        IMoniker<IGenericCurveProxy> Moniker { get; }
    }
}
