/*
 * Evaluation that supplies the collection of evaluations to draw.
 */
namespace OblaLio{
    public partial interface IHasDrawMethods : IEvaluation {
        System.Collections.Generic.ICollection<IEvaluation> GetItemsToDraw();
    }
}
