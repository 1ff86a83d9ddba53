/*
 * A curve evaluation that also records which document object was evaluated, so it can serve as a
 * closest-point result. Its two constructors build the evaluation from either the API
 * CurveEvaluation or the core ICurveEvaluation.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using CurveEvaluation = OblaLio.Api.V23.Geometry.CurveEvaluation;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class ClosestPointCurveResult : CurveEvaluation, IClosestPointResult
    {
        /// <summary>
        /// Re-exposes the inherited evaluation point under this name so that it implements
        /// IClosestPointResult.
        /// </summary>
        public OblaLio.Api.V23.Geometry.Point Point
        {
            get { return base.Point; }
        }

        public IDocObject Parent { get; private set; }

        internal ClosestPointCurveResult( IDocObject parent, CurveEvaluation eval )
            : base( eval )
        {
            Parent = parent;
        }

        internal ClosestPointCurveResult( IDocObject parent, ICurveEvaluation eval )
            : base( eval )
        {
            Parent = parent;
        }
    }
}
