
/*
 * Offers one generic operation that detaches a relationship from its determinant evaluation, given
 * a parent and a list of view relationships; both type parameters must be reference types.
 */
namespace OblaLio.Drawing
{
    public interface IDetachableRelationship<TEvaluation, TViewRelationship> 
        where TEvaluation : class, IEvaluation 
        where TViewRelationship : class, IViewRelationship
    {
        void DetachFromDeterminant(
            TEvaluation determinant,
            IEvaluation parent,
            System.Collections.Generic.List<TViewRelationship> newRelationships
        );
    }
}
