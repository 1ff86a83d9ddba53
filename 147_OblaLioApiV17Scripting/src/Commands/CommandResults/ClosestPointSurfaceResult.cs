using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Commands.CommandResults
{
    /// <summary>
    /// The result of ClosestPoint.Get on a face, or on a body whose face holds the point: the
    /// evaluation of the surface at the closest point, and the face.
    /// </summary>
    public class ClosestPointSurfaceResult : SurfaceEvaluation, IClosestPointResult
    {
        public IDocObject Parent
        {
            get;
            private set;
        }

        internal ClosestPointSurfaceResult(IDesignFace parent, SurfaceEvaluation eval) : base(eval)
        {
            this.Parent = parent;
        }
    }
}
