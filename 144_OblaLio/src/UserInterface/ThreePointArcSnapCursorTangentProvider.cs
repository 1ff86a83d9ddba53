/*
 * Offers at most one tangent snap point while a three-point arc is being placed. Snap builds the
 * arc through the start vertex, the second vertex and the cursor. It then fits a circle in that
 * arc's plane through the two vertices and the cursor's projection on the curve under the cursor.
 * It reports the first crossing of that circle with the curve where their tangents are parallel.
 * The handler is the shared state: its vertices drive Snap and its context is passed through.
 */
using OblaLio.Geometry;
using OblaLio.UserInterface.Snap;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// While creating a three point arc, cursor tangent lines to other curve objects
    /// snap in.  Note that this only creates a prefiltered set of data to check.
    /// </summary>
    internal class ThreePointArcSnapCursorTangentProvider : ISnapProvider
    {
        /// <summary>
        /// Source of the vertices and the interaction context; read on every Snap call and never
        /// changed here.
        /// </summary>
        private readonly ThreePointArcHandler handler;

        public ThreePointArcSnapCursorTangentProvider( ThreePointArcHandler handler )
        {
            this.handler = handler;
        }

        public IEnumerable<SnapInstance> Snap( Point3D cursorPoint, SnapInfo snapInfo )
        {
            if ( this.handler.Vertices.Count < 3 )
                yield break;
            // A null arc from these three points ends the sequence with no snaps.
            ITrimmedCurve curve = ArcFactory.CreateThreePointArc(handler.StartVertex,handler.Vertices[1],
                                                                  cursorPoint);
            if ( curve == null )
                yield break;

            ICircle circle = curve.GetCurve<ICircle>();
            if ( circle == null )
                yield break;

            ITrimmedCurve fillet = snapInfo.TrimmedCurve;
            if ( fillet == null )
                yield break;

            // The cursor is projected onto the curve under it, so the circle fit starts from a
            // point that lies on that curve rather than from the raw cursor position.
            var cursorParam = new ParamPoint( fillet, fillet.ProjectPoint( cursorPoint ).Param );
            ICircle newFillet;
            bool circleCircle = FilletHelper.ThreePointCircle( circle.Plane, handler.StartVertex, handler.Vertices[ 1 ], cursorParam, out newFillet );
            if (!circleCircle)
                yield break;

            // Crossings whose tangents are not parallel are skipped, and the yield break after the
            // first match keeps the result to a single snap.
            foreach ( var intersection in TrimHelper.IntersectCurves( TrimmedCurve.Create( newFillet ), fillet ) )
            {
                Direction filletTangent = intersection.First.Tangent;
                if ( !filletTangent.IsParallelTo( intersection.Second.Tangent ) )
                    continue;

                yield return new TangentSnapInstance( new ParamPoint( fillet, intersection.Second.Param ), Category );
                yield break;
            }
        }

        /// <summary>
        /// Snap reads snapInfo.TrimmedCurve, and without a curve it yields nothing.
        /// </summary>
        public bool NeedsCurve
        {
            get { return true; }
        }

        public SnapCategory Category
        {
            get { return SnapCategory.SnapCurveParallel; }
        }

        public void Reset()
        {
        }

        public IInteractionContext CurrentContext {
            get
            {
                return handler.CurrentContext;
            }
        }
    }
}
