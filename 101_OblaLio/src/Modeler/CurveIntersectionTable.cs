/*
 * Finds where a set of trimmed curves meet and groups those meeting points into shared vertices.
 * First, curve pairs whose inflated bounding boxes overlap are picked, using a quadtree for planar
 * input or an octree in 3D. The modeler then intersects those pairs. Edges of one body that share
 * a topology vertex, self-intersections, closure points and polygon corners are added as further
 * connections. All connection positions are merged within length accuracy into Vertex objects. The
 * finished table lists, for each input curve in array order, the (parameter, vertex) pairs on it,
 * and it is only built through the static factories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public class CurveIntersectionTable
    {

        /// <summary>
        /// Indexed by position within the grouped output, so each Vertex.Id equals its index here.
        /// </summary>
        private readonly Vertex[] vertices;
        /// <summary>
        /// The input curves in caller order; curveToVertex is parallel to this array.
        /// </summary>
        private readonly ITrimmedCurve[] curveArray;

        //Each List<Pair<double, Vertex>> holds the parameters and the corresponding Vertex, for a given input curve.
        private readonly List<Pair<double, Vertex>>[] curveToVertex;

        /// <summary>
        /// Passed as a method group to the tree intersection calls alongside GetBox, and returns
        /// its argument unchanged.
        /// </summary>
        private static T Identity<T>(T x) { return x; }

        /// <summary>
        /// Planar variant: boxes are measured in the plane's own frame, so only UV overlap decides
        /// which pairs get intersected. The united UV box of all curves is returned through
        /// overallBoxUV.
        /// </summary>
        public static CurveIntersectionTable CreatePlanar(IPlane plane, ITrimmedCurve[] curveArray, out BoxUV overallBoxUV)
        {
            var overallBox = BoxUV.Empty;
            // Runs once per curve inside the quadtree call and widens overallBox as a side effect.
            // A null result means the curve has no box and takes no part in pairing.
            Converter<ITrimmedCurve, BoxUV?> GetBox = (ITrimmedCurve trimmedCurve) =>
            {
                // The inverse of the frame transform maps world coordinates into the plane's
                // frame, where X and Y serve as U and V and Z is dropped.
                var bounds = trimmedCurve.GetBoundingBox(Matrix.CreateTransformToFrame(plane.Frame).Inverse);
                if (bounds.IsEmpty)
                    return null;
                Point3D min = bounds.Min;
                Point3D max = bounds.Max;
                var box2D = new BoxUV(new ParamUV(min.X, min.Y), new ParamUV(max.X, max.Y));
                // Inflating by twice the length accuracy makes curves that merely touch still
                // overlap, so their end-to-end contact is not skipped.
                box2D = box2D.Inflate(2 * Accuracy.LengthAccuracy);
                overallBox = BoxUV.Unite(overallBox, box2D);
                return box2D;
            };

            var toIntersect = new List<Pair<int, int>>();
            // Each pair's First.First and Second.First are used as indices into curveArray, so the
            // pair list can be matched back to curves.
            foreach (var pair in Quadtree.IntersectObjectBoxes(curveArray, curveArray, GetBox, Identity))
                toIntersect.Add(new Pair<int, int>(pair.First.First, pair.Second.First));

            // Read only after the pair loop has finished, once GetBox has accumulated every
            // curve's box.
            overallBoxUV = overallBox;
            return Create(curveArray, toIntersect, plane);
        }

        /// <summary>
        /// 3D variant: octree box overlap picks the candidate pairs, and the union of all inflated
        /// boxes is returned. The optional tracker reports two top-level steps, tree search and
        /// pair collection.
        /// </summary>
        public static CurveIntersectionTable Create(ITrimmedCurve[] curveArray, out Box overallBox, ITaskTracker taskTracker = null)
        {
            var box = Box.Empty;

            // Adds each inflated box into the captured total, so the total is complete only after
            // the octree call has visited every curve.
            Converter<ITrimmedCurve, Box?> GetBox = (ITrimmedCurve trimmedCurve) =>
            {
                var b = trimmedCurve.GetBoundingBox(Matrix.Identity);
                if (b.IsEmpty)
                    return null;

                b = b.Inflate(2 * Accuracy.LengthAccuracy);
                box += b;
                return b;
            };

            var toIntersect = new List<Pair<int, int>>();

            if (taskTracker != null)
            {
                // Two top-level steps; Push nests the octree's own progress under the first of
                // them.
                taskTracker.Start(2);
                taskTracker.Push();
            }

            var intersections = Octree.IntersectObjectBoxes(curveArray, curveArray, GetBox, Identity, null, null);

            if (taskTracker != null)
            {
                taskTracker.Pop();
                taskTracker.Step();
                taskTracker.Push();
                // The nested progress for collecting pairs is sized to the curve count, not the
                // pair count.
                taskTracker.Start(curveArray.Length);
            }

            int i = 0;
            int iter = curveArray.Length;
            foreach (var pair in intersections)
            {
                toIntersect.Add(new Pair<int, int>(pair.First.First, pair.Second.First));
                // Steps once per curveArray.Length pairs. For example, 10 curves and 35 pairs give
                // steps at i = 0, 10, 20 and 30, so four steps.
                if (taskTracker != null && (i % iter) == 0)
                    taskTracker.Step();
                i++;
            }

            if (taskTracker != null)
            {
                taskTracker.Pop();
                taskTracker.Step();
            }

            overallBox = box;
            return Create(curveArray, toIntersect, null);
        }

        /// <summary>
        /// An edge's start parameter depends on its direction. A reversed edge on interval [0, 5]
        /// starts at 5.
        /// </summary>
        private static double GetStartParam(IEdge edge)
        {
            Interval interval = ((ITrimmedCurve)edge).Interval;
            return edge.IsReversed ? interval.End : interval.Start;
        }

        /// <summary>
        /// The mirror of GetStartParam: a reversed edge on [0, 5] ends at 0.
        /// </summary>
        private static double GetEndParam(IEdge edge)
        {
            Interval interval = ((ITrimmedCurve)edge).Interval;
            return edge.IsReversed ? interval.Start : interval.End;
        }

        /// <summary>
        /// Runs the modeler's pairwise intersection and turns the results into vertices in four
        /// phases. The i-th list from IntersectCurves corresponds to toIntersect[i]. The plane is
        /// null for the 3D path and is passed on to the point grouping.
        /// </summary>
        private static CurveIntersectionTable Create(ITrimmedCurve[] curveArray, List<Pair<int, int>> toIntersect, IPlane plane)
        {
            var intersectionCurveLists = DefaultModeler.Modeler.IntersectCurves(curveArray, toIntersect);

            //Phase 1: edges of the same body that were found not to intersect are still connected at their shared vertices
            for (int i = 0; i < intersectionCurveLists.Count; i++)
            {
                // The casts yield null for curves that are not edges, and such pairs are left as
                // the intersector reported them.
                var firstEdge = curveArray[toIntersect[i].First] as IEdge;
                var secondEdge = curveArray[toIntersect[i].Second] as IEdge;
                // Only pairs with no reported hit, both being edges of the same body, are patched.
                // Pairs that already have hits keep them unchanged.
                if (intersectionCurveLists[i].Count != 0 || firstEdge == null || secondEdge == null || firstEdge.Body != secondEdge.Body)
                    continue;

                var shared = default(LazyList<IIntersectionGeometry>);
                // Vertex identity, not geometry, decides the match. Each edge end is paired with
                // the shared vertex at the parameter matching that edge's direction.
                if (firstEdge.Start != null && firstEdge.Start == secondEdge.Start)
                    shared.Add(new CurveCurveIntPoint(firstEdge, secondEdge, GetStartParam(firstEdge), GetStartParam(secondEdge)));
                else if (firstEdge.Start != null && firstEdge.Start == secondEdge.End)
                    shared.Add(new CurveCurveIntPoint(firstEdge, secondEdge, GetStartParam(firstEdge), GetEndParam(secondEdge)));

                // When an edge starts and ends at the same vertex, its end would duplicate the
                // start connection, so it is not checked again.
                if (firstEdge.End != firstEdge.Start)
                {
                    if (firstEdge.End != null && firstEdge.End == secondEdge.Start)
                        shared.Add(new CurveCurveIntPoint(firstEdge, secondEdge, GetEndParam(firstEdge), GetStartParam(secondEdge)));
                    else if (firstEdge.End != null && firstEdge.End == secondEdge.End)
                        shared.Add(new CurveCurveIntPoint(firstEdge, secondEdge, GetEndParam(firstEdge), GetEndParam(secondEdge)));
                }

                // The patched list replaces the empty result only if at least one shared vertex
                // was found.
                if (shared.Count > 0)
                    intersectionCurveLists[i] = shared.List;
            }

            //Phase 2: collect valid connections, get information on coincident curves
            var connections = new List<CurveIntersectionTable.CurveConnection>();
            var coincidentConnections = new List<CurveIntersectionTable.CoincidentCurveConnection>();

            for (int i = 0; i < intersectionCurveLists.Count; i++)
            {
                // first and second keep the order of toIntersect. Point hits then record
                // evaluations on each curve, while overlapping stretches become coincident
                // connections. Any other result kind is ignored.
                ITrimmedCurve first = curveArray[toIntersect[i].First];
                ITrimmedCurve second = curveArray[toIntersect[i].Second];
                foreach (IIntersectionGeometry intRes in intersectionCurveLists[i])
                {
                    var cci = intRes as CurveCurveIntPoint;
                    if (cci != null)
                    {
                        connections.Add(new CurveConnection(first, second, cci.First, cci.Second));
                        continue;
                    }
                    var cc = intRes as CurveCurveIntersectionCurve;
                    if (cc != null)
                        coincidentConnections.Add(new CoincidentCurveConnection(first, second, cc));
                }
            }

            //Phase 3: finally, we collect the self-intersections of each curve
            foreach (var trimmedCurve in curveArray)
            {
                // Splines and polygons get their own self-connections. Curves of any other kind
                // add nothing in this phase.
                var spline = trimmedCurve.GetCurve<ISpline>();
                if (spline != null)
                {
                    // Each self-intersection is recorded as a connection of the curve with itself
                    // at one evaluation, so grouping can turn it into a vertex on that curve.
                    var intervals = spline.FindSelfIntersections(trimmedCurve.Interval);
                    foreach (var interval in intervals)
                    {
                        var ce = spline.Evaluate(interval);
                        connections.Add(new CurveIntersectionTable.CurveConnection(trimmedCurve, trimmedCurve, ce, ce));
                    }

                    // A closed spline that is not periodic has two distinct parameters at one
                    // location. Adding both end evaluations lets grouping merge them into one
                    // vertex that carries both parameters.
                    if (!spline.Parameterization.IsPeriodic && trimmedCurve.IsClosed())
                    {
                        var interval = spline.GetInterval();

                        var _start = spline.Evaluate(interval.Start);
                        var _end = spline.Evaluate(interval.End);
                        connections.Add(new CurveIntersectionTable.CurveConnection(trimmedCurve, trimmedCurve, _start, _start));
                        connections.Add(new CurveIntersectionTable.CurveConnection(trimmedCurve, trimmedCurve, _end, _end));
                    }
                    continue;
                }
                var poly = trimmedCurve.GetCurve<IPolygon>();
                if (poly != null)
                {
                    //need to find the vertices at which the polygon is not continuous and add those points.
                    foreach (var point in PolygonPoint.GetCurvePoints(trimmedCurve))
                    {
                        // The point's parameter is clamped against the trimmed interval's start
                        // using the polygon's parameterization before it is recorded.
                        double param = poly.Parameterization.ClampMin(point.Param, trimmedCurve.Interval.Start);

                        connections.Add(new CurveIntersectionTable.CurveConnection(trimmedCurve, trimmedCurve, new ParamPoint(trimmedCurve, param), new ParamPoint(trimmedCurve, param)));
                    }
                }
            }

            //Phase 4: we group the vertices with their parameters on each curve they intersect

            //this dictionary connects trimmed curves with (param, vertex), where the vertex is the points it intersects in
            var dictionary = new Dictionary<ITrimmedCurve, List<Pair<double, Vertex>>>();

            // Every position to be grouped: point connections, plus two entries per coincident
            // stretch, one for each end.
            var points = new List<IHasPosition>(connections);
            foreach (var coincident in coincidentConnections)
            {
                points.Add(new CoincidentAtVertex() { Connection = coincident, StartForFirst = true });
                points.Add(new CoincidentAtVertex() { Connection = coincident, StartForFirst = false });
            }

            // Positions within length accuracy of one another fall into the same group, and each
            // group becomes one Vertex.
            var vertices = PointGrouper<IHasPosition>.Group(points, Accuracy.LengthAccuracy, plane, null);
            var vertexArray = new Vertex[vertices.Count];

            // Each coincident stretch is indexed under both of its curves, so CreateVertex can
            // find overlaps through any curve present at a vertex.
            var coincidentDictionary = new MultiValueDictionary<ITrimmedCurve, CoincidentCurveConnection>();

            foreach (var coincident in coincidentConnections)
            {
                coincidentDictionary.Add(coincident.FirstTrimmedCurve, coincident);
                coincidentDictionary.Add(coincident.SecondTrimmedCurve, coincident);
            }

            for (int i = 0; i < vertices.Count; i++)
            {
                Dictionary<ITrimmedCurve, List<double>> curvesAtVertex;
                // The vertex id is the loop index, which keeps Id equal to the vertex's place in
                // vertexArray.
                vertexArray[i] = CreateVertex(i, vertices[i], coincidentDictionary, out curvesAtVertex);

                foreach (var pair in curvesAtVertex)
                {
                    List<Pair<double, Vertex>> list;
                    if (!dictionary.TryGetValue(pair.Key, out list))
                    {
                        list = new List<Pair<double, Vertex>>();
                        dictionary[pair.Key] = list;
                    }
                    foreach (double param in pair.Value)
                    {
                        // A curve can appear at a vertex with more than one distinct parameter,
                        // for example at a closed spline's two ends, and each of those parameters
                        // gets its own entry.
                        list.Add(new Pair<double, Vertex>(param, vertexArray[i]));
                    }
                }
            }

            // Lists are looked up by curve reference. A curve with no vertices gets an empty list,
            // so no entry is ever null.
            var curveToVertex = new List<Pair<double, Vertex>>[curveArray.Length];
            for (int i = 0; i < curveArray.Length; i++)
            {
                List<Pair<double, Vertex>> values;
                if (dictionary.TryGetValue(curveArray[i], out values))
                {
                    curveToVertex[i] = values;
                }
                else
                {
                    curveToVertex[i] = new List<Pair<double, Vertex>>();
                }
            }

            return new CurveIntersectionTable(curveArray, vertexArray, curveToVertex);
        }

        /// <summary>
        /// Records a parameter for a curve at one vertex unless the curve's parameterization judges
        /// it equal to one already recorded. It returns whether the parameter was added, and the
        /// caller relies on this to count entries exactly.
        /// </summary>
        private static bool AddParameter(Dictionary<ITrimmedCurve, List<double>> curvesAtVertex, ITrimmedCurve curve, double parameter)
        {
            List<double> list;
            if (!curvesAtVertex.TryGetValue(curve, out list))
            {
                list = new List<double>();
                curvesAtVertex[curve] = list;
            }

            foreach (double param in list)
            {
                if (curve.Parameterization.ClampedEqualParameters(param, parameter))
                    return false;
            }

            list.Add(parameter);
            return true;
        }

        /// <summary>
        /// Turns one group of positions into a Vertex. Point connections and coincident endpoints
        /// give each curve's distinct parameters. The vertex also collects every coincident stretch
        /// that ends at it or whose intersection curve passes through its position.
        /// </summary>
        private static Vertex CreateVertex(int id, PointGrouper<IHasPosition>.Vertex protoVertex, MultiValueDictionary<ITrimmedCurve, CoincidentCurveConnection> coincidentDictionary, out Dictionary<ITrimmedCurve, List<double>> curvesAtVertex)
        {
            curvesAtVertex = new Dictionary<ITrimmedCurve, List<double>>();
            int length = 0;

            // For a self-connection, first and second are the same curve, so its parameter is
            // recorded only once.
            foreach (var curveConnection in protoVertex.PositionSources.OfType<CurveConnection>())
            {
                if (AddParameter(curvesAtVertex, curveConnection.FirstTrimmedCurve, curveConnection.FirstCurveEvaluation.Param))
                    length++;
                if (curveConnection.SecondTrimmedCurve != curveConnection.FirstTrimmedCurve && AddParameter(curvesAtVertex, curveConnection.SecondTrimmedCurve, curveConnection.SecondCurveEvaluation.Param))
                    length++;
            }
            var resolved = new HashSet<CoincidentCurveConnection>();
            // Both ends of a stretch that fall in this group add their parameters on both curves,
            // and the stretch counts as resolved here.
            foreach (var coincidentAtVertex in protoVertex.PositionSources.OfType<CurveIntersectionTable.CoincidentAtVertex>())
            {
                if (AddParameter(curvesAtVertex, coincidentAtVertex.FirstCurve, coincidentAtVertex.ParamOnFirst))
                    length++;
                if (AddParameter(curvesAtVertex, coincidentAtVertex.SecondCurve, coincidentAtVertex.ParamOnSecond))
                    length++;

                resolved.Add(coincidentAtVertex.Connection);
            }

            // Catches a vertex lying inside an overlap rather than at its ends. A stretch on any
            // curve already present counts if its intersection curve contains the position, and
            // the HashSet drops repeats.
            foreach (var pair in curvesAtVertex)
            {
                foreach (var coincidence in coincidentDictionary.GetValues(pair.Key))
                {
                    if (coincidence.IntCurve.Curve.ContainsPoint(protoVertex.Position))
                        resolved.Add(coincidence);
                }
            }

            //collect data
            Pair<ITrimmedCurve, double>[] curves = new Pair<ITrimmedCurve, double>[length];
            int j = 0;
            foreach (var pair in curvesAtVertex)
            {
                foreach (double param in pair.Value)
                {
                    curves[j++] = new Pair<ITrimmedCurve, double>(pair.Key, param);
                }
            }

            var coincidentRelationships = new CoincidentCurveConnection[resolved.Count];
            resolved.CopyTo(coincidentRelationships, 0);

            return new Vertex(id, protoVertex.Position, curves, coincidentRelationships);
        }


        private CurveIntersectionTable(ITrimmedCurve[] curveArray, Vertex[] vertices, List<Pair<double, Vertex>>[] curveToVertex)
        {
            this.curveArray = curveArray;
            this.vertices = vertices;
            this.curveToVertex = curveToVertex;
        }

        public IList<Vertex> Vertices
        {
            get { return vertices.AsReadOnly(); }
        }

        public IList<ITrimmedCurve> CurveArray
        {
            get { return curveArray.AsReadOnly(); }
        }

        public IList<List<Pair<double, Vertex>>> CurveToVertex
        {
            get { return curveToVertex.AsReadOnly(); }
        }

        /// <summary>
        /// Represents a location in space where trimmed curves are connected.
        /// </summary>
        public class Vertex : IHasPosition
        {
            /// <summary>
            /// Same as the vertex's index in the table.
            /// </summary>
            private readonly int id;
            private readonly Point3D position;
            /// <summary>
            /// The curves through this vertex, each with one distinct parameter.
            /// </summary>
            private readonly Pair<ITrimmedCurve, double>[] curves;
            /// <summary>
            /// The overlaps that end at this vertex or pass through it.
            /// </summary>
            private readonly CoincidentCurveConnection[] coincidentRelationships;

            internal Vertex(int id, Point3D position, Pair<ITrimmedCurve, double>[] curves, CoincidentCurveConnection[] coincidentRelationships)
            {
                this.id = id;
                this.position = position;
                this.curves = curves;
                this.coincidentRelationships = coincidentRelationships;
            }

            /// <summary>
            /// The index of this vertex within <see cref="CurveIntersectionTable.Vertices"/>.
            /// </summary>
            public int Id
            {
                get { return id; }
            }

            /// <summary>
            /// The coordinates for the vertex in space.
            /// </summary>
            public Point3D Position
            {
                get { return position; }
            }

            /// <summary>
            /// All the trimmed curves joined at this vertex, along with the corresponding parameters.
            /// </summary>
            public ICollection<Pair<ITrimmedCurve, double>> TrimmedCurves
            {
                get { return curves.AsReadOnly(); }
            }

            /// <summary>
            /// Determines whether the two given trimmed curves are joined or left separate here.
            /// </summary>
            /// <param name="a">The first trimmed curve.</param>
            /// <param name="b">The second trimmed curve.</param>
            /// <param name="paramA">The parameter of the first curve.</param>
            /// <param name="paramB">The parameter of the second curve.</param>
            /// <returns><c>true</c> if the curves should be connected.</returns>
            public bool CoincidentHere(ITrimmedCurve a, ITrimmedCurve b, double paramA, double paramB)
            {
                IParameterization paramAParameterization = a.Parameterization;
                IParameterization paramBParameterization = b.Parameterization;

                foreach (CoincidentCurveConnection c in coincidentRelationships)
                {
                    if (c.FirstTrimmedCurve == a && c.SecondTrimmedCurve == b)
                    {
                        Interval intervalA = new Interval(c.IntCurve.StartParamOnFirst, c.IntCurve.EndParamOnFirst);
                        // Only the range on the second curve is built with
                        // Interval.CreatePositive, while the first uses the stored start and end
                        // as given.
                        Interval intervalB = Interval.CreatePositive(c.IntCurve.StartParamOnSecond, c.IntCurve.EndParamOnSecond);
                        if (intervalA.Contains(paramA, paramAParameterization)
                            && intervalB.Contains(paramB, paramBParameterization))
                            return true;
                    }
                    if (c.FirstTrimmedCurve == b && c.SecondTrimmedCurve == a)
                    {

                        Interval intervalA = new Interval(c.IntCurve.StartParamOnFirst, c.IntCurve.EndParamOnFirst);
                        Interval intervalB = Interval.CreatePositive(c.IntCurve.StartParamOnSecond, c.IntCurve.EndParamOnSecond);
                        if (intervalA.Contains(paramB, paramBParameterization)
                            && intervalB.Contains(paramA, paramAParameterization))
                            return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Represents the intersection of two trimmed curves.
        /// </summary>
        public class CurveConnection : IHasPosition
        {
            private readonly ITrimmedCurve firstTrimmedCurve;
            private readonly ITrimmedCurve secondTrimmedCurve;
            private readonly ICurveEvaluation firstCurveEvaluation;
            private readonly ICurveEvaluation secondCurveEvaluation;

            public CurveConnection(ITrimmedCurve firstTrimmedCurve, ITrimmedCurve secondTrimmedCurve,
                                   ICurveEvaluation firstCurveEvaluation, ICurveEvaluation secondCurveEvaluation)
            {
                this.firstTrimmedCurve = firstTrimmedCurve;
                this.secondTrimmedCurve = secondTrimmedCurve;
                this.firstCurveEvaluation = firstCurveEvaluation;
                this.secondCurveEvaluation = secondCurveEvaluation;
            }

            /// <summary>
            /// The first <see cref="ITrimmedCurve"/> that intersects.
            /// </summary>
            public ITrimmedCurve FirstTrimmedCurve
            {
                get { return firstTrimmedCurve; }
            }

            /// <summary>
            /// The second <see cref="ITrimmedCurve"/> that intersects.
            /// </summary>
            public ITrimmedCurve SecondTrimmedCurve
            {
                get { return secondTrimmedCurve; }
            }

            /// <summary>
            /// The point on <see cref="FirstTrimmedCurve"/> corresponding to the intersection.
            /// </summary>
            public ICurveEvaluation FirstCurveEvaluation
            {
                get { return firstCurveEvaluation; }
            }

            /// <summary>
            /// The point on <see cref="SecondTrimmedCurve"/> corresponding to the intersection.
            /// </summary>
            public ICurveEvaluation SecondCurveEvaluation
            {
                get { return secondCurveEvaluation; }
            }

            /// <summary>
            /// The two evaluated points may differ by up to the intersection tolerance, so their
            /// midpoint is used when grouping.
            /// </summary>
            public Point3D Position
            {
                get { return Point3D.GetMidPoint(FirstCurveEvaluation.Point, SecondCurveEvaluation.Point); }
            }
        }

        /// <summary>
        /// Represents a joining of two <see cref="ITrimmedCurve"/>s over a stretch of intersection.
        /// </summary>
        public class CoincidentCurveConnection
        {

            private readonly ITrimmedCurve firstTrimmedCurve;
            private readonly ITrimmedCurve secondTrimmedCurve;
            private readonly CurveCurveIntersectionCurve intCurve;

            public CoincidentCurveConnection(ITrimmedCurve firstTrimmedCurve, ITrimmedCurve secondTrimmedCurve, CurveCurveIntersectionCurve intCurve)
            {
                this.firstTrimmedCurve = firstTrimmedCurve;
                this.secondTrimmedCurve = secondTrimmedCurve;
                this.intCurve = intCurve;
            }

            /// <summary>
            /// The first curve in the coincident stretch.
            /// </summary>
            public ITrimmedCurve FirstTrimmedCurve
            {
                get { return firstTrimmedCurve; }
            }

            /// <summary>
            /// The second curve in the coincident stretch.
            /// </summary>
            public ITrimmedCurve SecondTrimmedCurve
            {
                get { return secondTrimmedCurve; }
            }

            /// <summary>
            /// Holds the stretch's start and end parameters on both curves. CreateVertex tests its
            /// Curve for containment of a vertex position.
            /// </summary>
            public CurveCurveIntersectionCurve IntCurve
            {
                get { return intCurve; }
            }

        }

        /// <summary>
        /// Grouping entry for one end of a coincident stretch. It is a struct and is built twice
        /// per stretch, once with StartForFirst true and once false.
        /// </summary>
        private struct CoincidentAtVertex : IHasPosition
        {

            public CoincidentCurveConnection Connection { get; set; }

            public ITrimmedCurve FirstCurve
            {
                get { return this.Connection.FirstTrimmedCurve; }
            }

            public ITrimmedCurve SecondCurve
            {
                get { return this.Connection.SecondTrimmedCurve; }
            }

            public double ParamOnFirst
            {
                // StartForFirst picks the same end on both curves, pairing start on the first with
                // start on the second, or end with end.
                get { return this.StartForFirst ? this.Connection.IntCurve.StartParamOnFirst : this.Connection.IntCurve.EndParamOnFirst; }
            }

            public double ParamOnSecond
            {
                get { return this.StartForFirst ? this.Connection.IntCurve.StartParamOnSecond : this.Connection.IntCurve.EndParamOnSecond; }
            }

            public bool StartForFirst { get; set; }

            public Point3D Position
            {
                get
                {
                    // Each curve is evaluated at its own end parameter, and the midpoint of the
                    // two points is used, as for CurveConnection.
                    return Point3D.GetMidPoint(
                        this.FirstCurve.Evaluate(this.ParamOnFirst).Point,
                        this.SecondCurve.Evaluate(this.ParamOnSecond).Point
                        );
                }
            }
        }

    }
}
