/*
 * Defines three closest-point results, each exposing a Point and the IDocObject Parent it lies on:
 * a plain point result, a curve result built from a curve evaluation, and a surface result built
 * from a face and a surface evaluation. The curve and surface results inherit their evaluation
 * data and use new to re-expose the inherited Point, so Point returns the base value.
 */
using Geometry2 = OblaLio.Geometry;
namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of MeasureClosest.
    /// </summary>
    public class ClosestPointResult : Commands.CommandResults.IClosestPointResult
    {
        public Geometry.Point Point
        {
            get;
            private set;
        }

        public IDocObject Parent
        {
            get;
            private set;
        }

        internal ClosestPointResult(IDocObject parent, Geometry.Point point)
        {
            this.Point = point;
            this.Parent = parent;
        }
    }

    /// <summary>
    /// The result of MeasureClosestCurve.
    /// </summary>
    public class ClosestPointCurveResult : Geometry.CurveEvaluation, Commands.CommandResults.IClosestPointResult
    {
        public new Geometry.Point Point => base.Point;

        public IDocObject Parent
        {
            get;
            private set;
        }

        internal ClosestPointCurveResult(IDocObject parent, Geometry.CurveEvaluation eval) : base(eval)
        {
            this.Parent = parent;
        }

        internal ClosestPointCurveResult(IDocObject parent, Geometry2.ICurveEvaluation eval) : base(eval)
        {
            this.Parent = parent;
        }
    }

    /// <summary>
    /// The result of MeasureClosestSurface.
    /// </summary>
    public class ClosestPointSurfaceResult : Geometry.SurfaceEvaluation, Commands.CommandResults.IClosestPointResult
    {
        public new Geometry.Point Point => base.Point;

        /// <summary>
        /// Unlike the other two results, Parent here has a public setter, so it can be replaced
        /// after construction.
        /// </summary>
        public IDocObject Parent
        {
            get;
            set;
        }

        /// <summary>
        /// Passes the face's Shape.Geometry together with the evaluation to the base constructor,
        /// and keeps the face as Parent.
        /// </summary>
        internal ClosestPointSurfaceResult(IDesignFace parent, Geometry2.ISurfaceEvaluation eval):base(parent.Shape.Geometry, eval)
        {
            this.Parent = parent;
        }

        internal ClosestPointSurfaceResult(IDesignFace parent, Geometry.SurfaceEvaluation eval) : base(eval)
        {
            this.Parent = parent;
        }
    }
}
