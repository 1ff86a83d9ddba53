/*
 * Evaluation exposing a geometric frame, addressed through a framed-evaluation moniker and a
 * target moniker for a source context.
 */
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IFramedEvaluation : IEvaluation, IHasMoniker<IFramedEvaluation> {
        IMoniker<IFramedEvaluation> Moniker { get; }
        IMoniker<IFramedEvaluation> GetTargetMoniker(IEvalContext sourceContext);
        IFrame Frame { get; }
    }
}
