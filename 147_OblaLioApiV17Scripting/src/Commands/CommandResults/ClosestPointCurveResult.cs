using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of ClosestPoint.Get on a curve or an edge: the evaluation of the curve at the
    /// closest point, and the curve or edge.
    /// </summary>
    public class ClosestPointCurveResult : CurveEvaluation, IClosestPointResult
    {
        public IDocObject Parent
        {
            get;
            private set;
        }

        internal ClosestPointCurveResult(IDocObject parent, CurveEvaluation eval) : base(eval)
        {
            this.Parent = parent;
        }
    }
}
