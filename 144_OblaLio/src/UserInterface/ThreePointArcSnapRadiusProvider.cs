/*
 * Supplies the geometry a radius snap needs while a three-point arc is placed, by overriding the
 * hooks of CircularCreationSnapRadiusProvider. GetCurve gives the circle of the live arc through
 * the start vertex, the second vertex and the cursor. GetRadiusCurve builds a circle of a given
 * radius through the two vertices. GetSnapPoint picks a point on that circle near the cursor, and
 * GetTrackCurve returns the circle as is. Each hook reads the same handler's vertices and context.
 */
using System;
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// While creating a circle at an unconstrained radius, we support snapping
    /// to the desired circle radius exactly.
    /// </summary>
    internal class ThreePointArcSnapRadiusProvider : CircularCreationSnapRadiusProvider
    {
        /// <summary>
        /// Kept here as well as passed to the base constructor, so the overrides can read the
        /// handler's vertices and context.
        /// </summary>
        private readonly ThreePointArcHandler handler;

        public ThreePointArcSnapRadiusProvider( ThreePointArcHandler handler )
            : base( handler )
        {
            this.handler = handler;
        }

        protected override ICircle GetCurve( Point3D cursorPoint )
        {
            // Returns null, meaning there is no current circle, until the vertex count reaches
            // three; a null arc or a curve that is not a circle also gives null.
            if ( this.handler.Vertices.Count < 3 )
                return null;
            ITrimmedCurve curve = ArcFactory.CreateThreePointArc( this.handler.StartVertex,this.handler.Vertices[ 1 ], cursorPoint);
            if ( curve == null )
                return null;
            return curve.GetCurve<ICircle>();
        }

        protected override ITrimmedCurve GetRadiusCurve( Point3D cursorPoint, double radius )
        {
            // The circle's plane normal comes from the sketching plane when there is one;
            // otherwise it is derived from the chord between the two vertices and the direction to
            // the cursor.
            Direction sketchingNormal;
            IPlane plane = handler.CurrentContext.SketchingPlane;
            if ( plane != null )
                sketchingNormal = plane.DirZ;
            else
            {
                Direction baseDir = ( handler.Vertices[1] - handler.StartVertex).Direction;
                // If the cursor lies along the chord line from the start vertex, the cross product
                // would be zero, so any perpendicular to the chord is taken instead.
                if ( baseDir.IsParallelTo( ( cursorPoint - handler.StartVertex ).Direction ) )
                {
                    sketchingNormal = baseDir.ArbitraryPerpendicular;
                }
                else
                {
                    Vector crossDir = 
                        Vector.Cross(baseDir,
                                     ( cursorPoint - handler.StartVertex ).Direction );
                    sketchingNormal = crossDir.Direction;
                }
            }
            
            // The cursor is passed along with the two vertices and the radius; a null result means
            // no circle was produced, and no snap curve is returned.
            var circle = CircleFactory.CreateTwoPointRadiusCircle( handler.StartVertex, handler.Vertices[1], radius, cursorPoint, sketchingNormal );
            
            if ( circle == null )
                return null;

            return TrimmedCurve.Create( circle );
        }

        protected override Point3D GetSnapPoint( Point3D cursorPoint, ITrimmedCurve newCurve )
        {
            // Find desired start point; if this is the start vertex, compute
            // a desired end point so that the start point is properly aligned.
            Point3D startPoint = newCurve.ProjectPoint( cursorPoint ).Point;
            // A projection landing exactly on either vertex is replaced by the point at the middle
            // of the two vertices' parameters, or half a turn past it, whichever is nearer the
            // cursor. For example, vertex parameters 0 and π/2 give candidates at π/4 and 5π/4.
            if ( startPoint == handler.StartVertex || startPoint == handler.Vertices[1] )
            {
                double parameter = newCurve.ProjectPoint( handler.StartVertex ).Param;
                double otherParameter = newCurve.ProjectPoint( handler.Vertices[1] ).Param;
                Point3D firstEndpoint = newCurve.Evaluate( ( parameter + otherParameter ) / 2 ).Point;
                Point3D secondEndpoint = newCurve.Evaluate( Math.PI + ( parameter + otherParameter ) / 2 ).Point;
                if ( ( cursorPoint - firstEndpoint ).Magnitude < ( cursorPoint - secondEndpoint ).Magnitude )
                    startPoint = firstEndpoint;
                else
                    startPoint = secondEndpoint;
            }
            return startPoint;
        }

        /// <summary>
        /// The tracking curve is the radius circle itself, unchanged, whatever the snap point is.
        /// </summary>
        protected override ITrimmedCurve GetTrackCurve( Point3D snapPoint, ITrimmedCurve newCurve )
        {
            return newCurve;
        }
    }
}
