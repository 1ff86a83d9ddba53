using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V23.Unsupported
{
    using OblaLio.Api.V23.Geometry;
    using OblaLio.Api.V23.Modeler;

    public partial class BodyMethods
    {
        private static UnsupportedBodyMethodsStatic factory;

        private static UnsupportedBodyMethodsStatic Static
        {
            // The helper is created on first use and then reused; the null check is not locked, so
            // two threads racing here can each create one, and the last assignment wins.
            get { return factory ?? (factory = SingleCall.Create<UnsupportedBodyMethodsStatic>()); }
        }

        /// <summary>
        /// This method projects planar lines along a direction until they hit a face. It property projects those lines that hit circular edges transfroming the lines to conics.
        /// </summary>
        /// <param name="targetFaces">A selection of faces in which lines should be projected onto</param>
        /// <param name="trimmedCurves">A selection of planar lines (or 2dbounded plcurves)</param>
        /// <param name="dir">The direction to project </param>
        /// <param name="distance">A maximum distance to project. If not enough, the lines are not projected</param>
        /// <param name="plane">Interpret trimmedCurves as 2dBounder plcurves on this plane</param>
        public static ICollection<ITrimmedCurve> ProjectPlanarLines(ICollection<Face> targetFaces, ICollection<ITrimmedCurve> trimmedCurves, Direction dir, double distance, Plane plane = null)
        {
            // Passes straight to the helper, which rejects null or empty faces and curves, a zero
            // direction and any point curve before any projection is done.
            return Static.ProjectPlanarLines(targetFaces, trimmedCurves, dir, distance, plane);
        }

        /// <summary>
        /// This method projects planar lines along a direction until they hit a face. It property projects those lines that hit circular edges transfroming the lines to conics.
        /// </summary>
        /// <param name="targetFaces">A selection of faces in which lines should be projected onto</param>
        /// <param name="trimmedCurves">A selection of planar lines (or 2dbounded plcurves)</param>
        /// <param name="dir">The direction to project </param>
        /// <param name="plane">Interpret trimmedCurves as 2dBounder plcurves on this plane</param>
        public static ICollection<ITrimmedCurve> ProjectPlanarLines(ICollection<Face> targetFaces, ICollection<ITrimmedCurve> trimmedCurves, Direction dir, Plane plane = null)
        {
            // Box.Empty is the starting value for the union, so after the loop the box holds every
            // target face, measured in world coordinates through the identity matrix.
            Box b = Box.Empty;
            foreach (Face f in targetFaces)
            {
                b |= f.GetBoundingBox(Matrix.Identity);
            }

            // Starts at zero, so if no corner is farther than the plane origin the projection
            // distance stays zero.
            double maxDist = 0;
            foreach (Point p in b.Corners)
            {
                // Without a plane, distances are measured from the first curve's start point,
                // which lies in the curves' own plane.
                double d = ((plane != null ? plane.Frame.Origin : trimmedCurves.First().StartPoint) - p).Magnitude;
                if (d > maxDist)
                {
                    maxDist = d;
                }
            }

            // Doubling the farthest corner distance gives slack. For example, a corner 5 units
            // from the plane origin gives a projection distance of 10.
            return Static.ProjectPlanarLines(targetFaces, trimmedCurves, dir, maxDist * 2, plane);
        }

        /// <summary>
        /// Create a solid body from a list of points (vertices). Every 3 points are considered to be a new triangle of that body.
        /// Furthermore, the most outer triangle's normal should point outwards the created body 
        /// </summary>
        /// <param name="vertices">Every 3 points are considered to be a new triangle of that body</param>
        public static ICollection<Body> CreateFromFacets(IList<Point> vertices)
        {
            // The vertex count should be a multiple of three, since each run of three points makes
            // one triangle.
            return Static.CreateFromFacets(vertices);
        }

        /// <summary>
        /// Stitches a collection of sheet bodies together.
        /// </summary>
        /// <param name="iBodies">The collection of sheet bodies to stitch together.</param>
        /// <param name="iTolerance">The stitching tolerance.</param>
        /// <param name="tracker">Trackers are designed to accept logical operations 
        /// and thus are not to be used as printf or Debug.WriteLine substitutes.</param>
        public static ICollection<Body> StitchBodies(ICollection<Body> iBodies, double iTolerance, Tracker tracker)
        {
            // The label "toolBodies" is the name passed to the unwrap step along with the bodies,
            // not the name of this parameter.
            ICollection<OblaLio.Modeler.ISolidBody> bodies = Body.Unwrap("toolBodies", iBodies);
            ICollection<OblaLio.Modeler.ISolidBody> result = new List<OblaLio.Modeler.ISolidBody>();
            // The helper fills result with the stitched bodies, so result has to be created before
            // the call.
            Static.StitchBodies(bodies, result, iTolerance, tracker);
            ICollection<Body> ret = new List<Body>();
            foreach (OblaLio.Modeler.ISolidBody sb in result)
            {
                // Each stitched modeler body is wrapped again so callers only ever see API bodies.
                ret.Add(Body.Wrap(sb));
            }

            return ret;

        }

        /// <summary>
        /// Tessellates several bodies in one call, each with its own body and face options, and
        /// passes no tracker.
        /// </summary>
        public static void GetTessellation(ICollection<TessellationOptions2> tessOptions, out ICollection<BodyTessellation> tessellatedFacets)
        {
            // The out value is cleared first and is then set by the helper.
            tessellatedFacets = null;
            List<KeyValuePair<OblaLio.Modeler.ISolidBody, TessellationOptions2>> bodies = new List<KeyValuePair<OblaLio.Modeler.ISolidBody, TessellationOptions2>>();
            foreach (TessellationOptions2 kvp in tessOptions)
            {
                // Each option set is keyed by its target body's modeler subject, and list order is
                // kept so results can be matched back by index.
                bodies.Add(new KeyValuePair<OblaLio.Modeler.ISolidBody, TessellationOptions2>(kvp.TargetBody.Subject, kvp));
            }

            Static.GetBodiesTessellation(bodies, out tessellatedFacets, null);
        }

        /// <summary>
        /// For a given body, this function find faces associated with incorrect edge geometry.
        /// Incorrect edge geometry can happen when you have several face sets neighboring each other, while
        /// the edges between them are not matching each other.
        /// </summary>
        /// <param name="body">source body whose faces shall be examined</param>
        public static ICollection<Face> FindBadFaces(Body body)
        {
            return Static.FindBadFaces(body);
        }

        /// <summary>
        /// Offsets, potentially a portion, of a given body faces. Body offset by normal directions and additional parameters of body faces.
        /// </summary>
        /// <param name="body">source body to be offset</param>
        /// <param name="faces">source list of faces of the body, indicated portion of the body, to apply the offset on. If set to null, all the body faces are offset.</param>
        /// <param name="offsetDistance">offset distance</param>
        /// <param name="errorInfo">offset error information if the offset fails</param>
        public static bool OffsetBodyFaces(Body body, IList<Face> faces, double offsetDistance, out OffsetErrorInfo errorInfo)
        {
            return Static.OffsetBodyFaces(body, faces, offsetDistance, out errorInfo);
        }

        /// <summary>
        /// The overload of OffsetBodyFaces method which takes the linear tolerance as an argument
        /// Offsets, potentially a portion, of a given body faces. Body offset by normal directions and additional parameters of body faces.
        /// </summary>
        /// <param name="body">source body to be offset</param>
        /// <param name="faces">source list of faces of the body, indicated portion of the body, to apply the offset on. If set to null, all the body faces are offset.</param>
        /// <param name="offsetDistance">offset distance</param>
        /// <param name="tolerance">linear tolerance to offset</param>
        /// <param name="errorInfo">offset error information if the offset fails</param>
        public static bool OffsetBodyFaces(Body body, IList<Face> faces, double offsetDistance, double tolerance, out OffsetErrorInfo errorInfo)
        {
            return Static.OffsetBodyFaces(body, faces, offsetDistance, tolerance, out errorInfo);
        }

        /// <summary>
        /// The angle is in degrees and is turned into radians inside the helper. The distance is a
        /// length in model units.
        /// </summary>
        public static IList<IList<Edge>> FindGaps(Body body, double angle = 10.0, double distance = 1E-4)
        {
            return Static.FindGaps(body, angle, distance);
        }

        /// <summary>
        /// Each inner list is one gap, given as the edges that bound it, as returned by FindGaps.
        /// </summary>
        public static bool FixGaps(Body body, IList<IList<Edge>> gaps, double angle = 10.0, double distance = 1E-4)
        {
            return Static.FixGaps(body, gaps, angle, distance);
        }

        /// <summary>
        /// Finds and closes the gaps in one write operation and returns false if anything throws.
        /// </summary>
        public static bool FindAndFixGaps(Body body, double angle = 10.0, double distance = 1E-4)
        {
            return Static.FindAndFixGaps(body, angle, distance);
        }

        /// <summary>
        /// Uses the same angle and distance rules as FindGaps, and likewise returns an empty list
        /// on failure.
        /// </summary>
        public static IList<IList<Edge>> FindMissingFaces(Body body, double angle = 10, double distance = 1E-04)
        {
            return Static.FindMissingFaces(body, angle, distance);
        }

        /// <summary>
        /// Returns null, not an empty collection, when the two bodies have no intersection curves.
        /// </summary>
        public static ICollection<ITrimmedCurve> GetIntersectionCurves(Body iTarget, Body iBlank)
        {
            return Static.GetIntersectionCurves(iTarget, iBlank);
        }

        /// <summary>
        /// Clear the error bodies - can be called before performing an operation such as stitch
        /// to ensure that the error bodies only belong to the current operation.
        /// </summary>
        public static void ClearLastErrorBodies()
        {
            // This only does something when the modeler is a MixedModeler that has a lightweight
            // modeler; otherwise the call does nothing.
            Static.ClearLastErrorBodies();
        }

        /// <summary>
        /// Get the error bodies (if any) associated with the last modeler operation.
        /// These bodies will include the functioning faces for each failed topology
        /// that was attempted (e.g. when stitching a face that is fails).
        /// Be sure to clear the error bodies before performing an operation.
        /// </summary>
        public static IList<Body> GetLastErrorBodies()
        {
            // Returns an empty list when the modeler is not a MixedModeler or has no lightweight
            // modeler.
            return Static.GetLastErrorBodies();
        }

        /// <summary>
        /// Performs a boolean union (Combine) between bodies (geometry that are intersecting or touch each other without intersecting),
        /// as such they are a special type of boolean operations on solid bodies.
        /// </summary>
        /// <param name="bodies">collection of bodies to combine together</param>
        public static ICollection<Body> CombineSolidBodies(ICollection<Body> bodies)
        {
            // The first body in the collection becomes the target and the rest become tools; no
            // merge is done.
            return Static.CombineSolidBodies(bodies);
        }

        public static ICollection<Body> CombineSolidBodies(ICollection<Body> bodies, bool merge)
        {
            ICollection<Body> results = null;
            // Runs the combine inside a write-access remote execution; the result is passed out
            // through the captured variable.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Static.CombineSolidBodies(bodies, merge, out results); });
            return results;
        }

        /// <summary>
        /// Creates a geometry body, representing the revolution of the profile given through a collection of ITrimmedCurve (ICurve bounded with an interval),
        /// about the defined axis, by the defined angle in degrees.
        /// </summary>
        /// <param name="profileCurves">TrimmedCurves representing the sketch profile to be revolved, have to be planar curves, open or closed</param>
        /// <param name="axisOrigin">Origin for the revolution axis</param>
        /// <param name="axisDirection">Direction for the revolution axis</param>
        /// <param name="angleInDegrees">Angle in degrees to revolve with</param>
        public static Body RevolveTrimmedCurves(ICollection<ITrimmedCurve> profileCurves, Point axisOrigin, Direction axisDirection, double angleInDegrees)
        {
            return Static.RevolveTrimmedCurves(profileCurves, axisOrigin, axisDirection, angleInDegrees);
        }

        public static List<Face> BlendFaces(Body body, ICollection<Face> leftSupports, ICollection<Face> rightSupports, double radius)
        {
            // hasPoint is false, so the origin point given here is never used.
            return Static.BlendFaces(body, leftSupports, rightSupports, radius, false, Point.Create(0, 0, 0));
        }

        /// <summary>
        /// Creates a rolling-ball blend transition surface (fillet), across two sets of blend supports, with a given blend radius.
        /// Set stop points (helpPoint) to modify the blend on the given levels (helpPoint represents coordinates).
        /// </summary>
        /// <returns>list of created faces</returns>
        public static List<Face> BlendFaces(Body body, ICollection<Face> leftSupports, ICollection<Face> rightSupports, double radius, Point helpPoint)
        {
            // hasPoint is true, so helpPoint is passed to the modeler as the stop point.
            return Static.BlendFaces(body, leftSupports, rightSupports, radius, true, helpPoint);
        }


        /// <summary>
        /// API for Model Doctor
        /// </summary>
        public static InspectResult InspectModel(ICollection<Topology> entities, InspectOptions options)
        {
            // Returns null when the modeler produces no result.
            return Static.Inspect(entities, options);
        }

        /// <summary>
        /// API for Model Doctor
        /// </summary>
        public static InspectResult InspectModel(Topology entity, InspectOptions options)
        {
            return Static.Inspect(entity, options);
        }

        /// <summary>
        /// API for Model Doctor
        /// </summary>
        public static void RepairBody(ICollection<CheckMessage> defects)
        {
            // Repairs are recorded against the nominal body found from the first entity that has
            // one, if any.
            Static.RepairBody(defects);
        }
    }
}
