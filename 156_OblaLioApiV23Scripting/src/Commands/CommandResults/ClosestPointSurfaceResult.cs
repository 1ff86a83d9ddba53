/*
 * A surface evaluation tagged with the design face it came from, which lets it act as a
 * closest-point result. Parent has a public setter, unlike the curve version.
 */
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using SurfaceEvaluation = OblaLio.Api.V23.Geometry.SurfaceEvaluation;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    public class ClosestPointSurfaceResult : SurfaceEvaluation, IClosestPointResult
    {
        public OblaLio.Api.V23.Geometry.Point Point
        {
            get { return base.Point; }
        }

        public IDocObject Parent { get; set; }

        /// <summary>
        /// The base call reads parent.Shape.Geometry before the body runs, so a null parent throws
        /// a NullReferenceException at that dereference.
        /// </summary>
        internal ClosestPointSurfaceResult( IDesignFace parent, ISurfaceEvaluation eval )
            : base( parent.Shape.Geometry, eval ) 
        {
            Parent = parent;
        }

        internal ClosestPointSurfaceResult( IDesignFace parent, SurfaceEvaluation eval )
            : base( eval )
        {
            Parent = parent;
        }
    }
}
