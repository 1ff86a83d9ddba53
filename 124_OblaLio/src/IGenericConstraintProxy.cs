/*
 * SC proxy variant that adds only a moniker typed as IGenericConstraintProxy.
 */
namespace OblaLio{
    public partial interface IGenericConstraintProxy : IGenericSCProxy {
        IMoniker<IGenericConstraintProxy> Moniker { get; }
    }
}
