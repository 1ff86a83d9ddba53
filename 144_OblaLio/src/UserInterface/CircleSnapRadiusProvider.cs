/*
 * Supplies circles centred on the sketch handler's start vertex to the circular snap-radius logic
 * of its base class. GetCurve builds the candidate circle from the cursor's distance,
 * GetRadiusCurve builds one for a given radius, and the snap and track curves come straight from
 * that circle. Every circle lies in the handler's section plane with its DirZ as axis, so both
 * circle builders return null while no plane exists.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class CircleSnapRadiusProvider : CircularCreationSnapRadiusProvider
    {
        #region Private Fields (1) 

        private readonly SketchHandler handler;

        #endregion Private Fields 


        #region Constructors (1) 

        public CircleSnapRadiusProvider(SketchHandler handler) 
            : base(handler)
        {
            this.handler = handler;
        }

        #endregion Constructors 


        #region Protected Methods (5) 

        /// <summary>
        /// Circles centred exactly on the start vertex are excluded before the base class's own
        /// checks run.
        /// </summary>
        protected override bool CheckCircle(ICircle circle)
        {
            return circle.Origin != this.handler.StartVertex && base.CheckCircle(circle);
        }

        protected override ICircle GetCurve(Point3D cursorPoint)
        {
            // No circle is offered while nothing has been placed, while the cursor sits on the
            // start vertex (zero radius), or while no mouse operation is active.
            if (this.handler.Vertices.Count == 0 || 
                cursorPoint == this.handler.StartVertex ||
                this.handler.MouseOperation == MouseOperation.None)
                return null;
            IPlane plane = this.handler.SectionPlane;
            if (plane == null)
                return null;
            // The radius is the cursor's distance from the start vertex: start (0,0,0) and cursor
            // (3,4,0) give radius 5.
            return new Circle(this.handler.StartVertex, plane.DirZ, (cursorPoint - this.handler.StartVertex).Magnitude);
        }

        protected override ITrimmedCurve GetRadiusCurve(Point3D cursorPoint, double radius)
        {
            IPlane plane = this.handler.SectionPlane;
            if (plane == null)
                return null;
            return TrimmedCurve.Create(new Circle(this.handler.StartVertex, plane.DirZ, radius));
        }

        protected override Point3D GetSnapPoint(Point3D cursorPoint, ITrimmedCurve newCurve)
        {
            return newCurve.ProjectPoint(cursorPoint).Point;
        }

        protected override ITrimmedCurve GetTrackCurve(Point3D snapPoint, ITrimmedCurve newCurve)
        {
            return newCurve;
        }

        #endregion Protected Methods 
    }
}
