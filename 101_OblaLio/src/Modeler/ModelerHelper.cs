using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// ModelerHelper
    /// Helper class to help users to query stuffs from modeler. Just for convenience, no internal implementation. That's why
    /// all members in this class are declared as public static
    /// </summary>
    public static class ModelerHelper
    {
        /// <summary>
        /// CreateCappingFaces
        /// </summary>
        /// <param name="edges">The set of (unoriented) planar edges to be capped</param>
        /// <param name="origin">The origin of the capping face plane</param>
        /// <param name="normal">The normal of the capping face plane</param>
        /// <param name="capWithInterior">When <c>true</c>, and if the edges are on a plane whose normal is approximately aligned with <c>normal</c>, generate stitching faces on the limited plane's interior faces.)</param>
        public static ICollection<Pair<float[], int[]>> CreateCappingFaces(ICollection<Pair<Point3D, Point3D>> edges, Point3D origin, Direction normal,
                                                               bool capWithInterior)
        {
            return DefaultModeler.Modeler.CreateCappingFaces(edges, origin, normal, capWithInterior);
        }
        
        /// <summary>
        /// Converts the result from a ConnectedMesh to an OblaLioModeler solid body, provides body rendering data as well.
        /// </summary>
        public static ISolidBody ConvertConnectedMeshToSolid(float[] vertices, int[] faceData, int[] edgeData, int[] vertexData, int[] globalEdgeArray,
            bool mergeFaces, HashSet<int> doubleSidedFaces, double[] ptAndNormal, bool[] mergeableEdges,
            int[][] faceLoops, int[] nonManifoldEdges, int[] nonManifoldVertices, int[] badEdges,
            IProgressTrackerTask progressTracker, out IBodyRendering bodyRendering)
        {
            return DefaultModeler.Modeler.ConvertConnectedMeshToSolid(vertices, faceData, edgeData, vertexData, globalEdgeArray,
                mergeFaces, doubleSidedFaces, ptAndNormal, mergeableEdges, faceLoops,
                nonManifoldEdges, nonManifoldVertices, badEdges, progressTracker, out bodyRendering);
        }

        /// <summary>
        /// Helper to create nurbs surface.
        /// </summary>
        public static ISurface CreateNurbsSurface(NurbsSurfaceData surfData)
        {
            // uK, vK, uN and vN are passed through unchanged; no checks are made here against the
            // lengths of the knot or control lists.
            int uK = surfData.uK,
                vK = surfData.vK,
                uN = surfData.uN,
                vN = surfData.vN;
            bool uClosed = surfData.uClosed, vClosed = surfData.vClosed;
            // Surfaces built here are never periodic, even if uClosed or vClosed is set.
            bool uPeriodic = false, vPeriodic = false;
            IList<double> uKnots = surfData.uKnotsList,
                vKnots = surfData.vKnotsList,
                controls = surfData.controlsList;
            // A null weights list makes the surface non-rational, so any weights are ignored
            // unless the rational flag is set.
            IList<double> weights = surfData.rational ? surfData.weightsList : null;
            return DefaultModeler.Modeler.CreateBSplineSurface(uK, vK, uN, vN, uClosed, vClosed, uPeriodic, vPeriodic, uKnots, vKnots, controls, weights);
        }

        /// <summary>
        /// Helper to convert TrimCurve to spline trim curves.
        /// </summary>
        /// <param name="iniTCurve">Input Trimmedcurve</param>
        /// <param name="enforceNonPeriodic">Enforce non-periodic spline curve</param>
        public static IList<OblaLio.Geometry.ITrimmedCurve> ConvertedToSplineCurves(OblaLio.Geometry.ITrimmedCurve iniTCurve, bool enforceNonPeriodic)
        {
            //sample the trimmed curve as a polyline and interpolate a cubic spline through the points
            List<OblaLio.Geometry.ITrimmedCurve> tCurves = new List<OblaLio.Geometry.ITrimmedCurve>();
            OblaLio.Geometry.ICurve iniCurve = iniTCurve.Curve;
            // The interpolating spline passes only through these sampled points, so the sampling
            // accuracy decides how closely the result follows the original curve.
            OblaLio.Geometry.Point3D[] iniCurvePoints =  iniCurve.GetPolyline(iniTCurve.Interval, new OblaLio.Geometry.PolylineAccuracy(1));
            bool snapTobeClosed = false;
            // Only a periodic source curve asks for a closed spline, and enforceNonPeriodic turns
            // that off.
            if (!enforceNonPeriodic)
                snapTobeClosed = iniCurve.Parameterization.Form == OblaLio.Geometry.ParamForm.Periodic;
            OblaLio.Geometry.ITrimmedCurve sCurve = OblaLio.Geometry.TrimmedCurve.Create(Modeler.SplineCurve.InterpolateCubic(iniCurvePoints, null, null, snapTobeClosed));
            //return list containing single trim curve which is converted from input trimmed curve
            tCurves.Add(sCurve);
            // The result list always holds exactly one curve.
            return tCurves;
        }

        /// <summary>
        /// IntersectCurvesWithBody
        /// </summary>
        public static ICollection<OblaLio.Geometry.ITrimmedCurve> IntersectCurvesWithBody(ICollection<OblaLio.Geometry.ITrimmedCurve> trimCurves, ISolidBody body)
        {
            // A null input gives an empty list, but a missing or deleted body returns the input
            // unchanged.
            if (trimCurves == null)
                return EmptyList<OblaLio.Geometry.ITrimmedCurve>.Default;
            if (body == null || body.IsDeleted)
                return trimCurves;

            LazyList<ITrimmedCurve> curveList = new LazyList<ITrimmedCurve>();
            foreach(ITrimmedCurve trimCurve in trimCurves)
            {
                // One input curve can yield zero or more intersected pieces; all of them are
                // flattened into one list.
                curveList.AddRange(((ISolidBodyInternal)body).IntersectCurve(trimCurve));
            }
            return curveList.List;
        }

        /// <summary>
        /// Helper function to create a planar sheet from a polyline.
        /// </summary>
        public static ISolidBody CreatePlanarSheetFromPolyLine(ICollection<Point3D> polyline)
        {
            // An empty collection throws when pts[0] is read, so callers must pass at least one
            // point.
            Point3D[] pts = CollectionHelper.ToArray(polyline);
            int numPoints = pts.Length;
            // A closing point equal to the first is dropped, so an explicitly closed loop of 4
            // points gives 3 edges.
            numPoints = (pts[0] == pts[numPoints - 1]) ? numPoints - 1 : numPoints;
            if (numPoints < 3)
                return null;
            // edges
            ITrimmedCurve[] tcs = new ITrimmedCurve[numPoints];
            List<Point3D> lastPts = new List<Point3D>();
            double maxDot = -1;
            Point3D? bestPt = null;
            for (int i = 0; i < numPoints; ++i)
            {
                // The modulo closes the loop: the last edge runs from pts[n-1] back to pts[0].
                tcs[i] = LineSegment.Create(pts[i], pts[(i + 1) % numPoints]);
                if (tcs[i] == null)
                    return null;

                // if no point in lastPts, add the first one
                if ((lastPts.Count == 0) && (pts[(i + 1) % numPoints] - pts[i]).Magnitude > Accuracy.LengthAccuracy)
                {
                    lastPts.Add(pts[(i + 1) % numPoints]);
                    lastPts.Add(pts[i]);
                    continue;
                }

                // make sure not on the same line with last two points in lastPts
                if (lastPts.Count == 2)
                {
                    // if two edges are on the same line, find the one with the least dot product
                    // and use it for later construction
                    Vector v1 = (CollectionHelper.GetFirstMember(lastPts) - pts[i]);
                    Vector v2 = (CollectionHelper.GetLastMember(lastPts) - pts[i]);
                    // dot is near 1 when pts[i] lies on the line through the seed points; curDist
                    // = |dot - 1| grows as the point moves away from that line, so the most
                    // off-line vertex is kept.
                    double dot = Math.Abs(OblaLio.Geometry.Vector.Dot(v1.Direction, v2.Direction));
                    if (!v1.Direction.IsZero && !v2.Direction.IsZero)
                    {
                        double curDist = Math.Abs(dot - 1.0);
                        if (curDist > maxDot)
                        {
                            bestPt = pts[i];
                            maxDot = curDist;
                        }
                    }
                }
            }

            // If every vertex is collinear with the seed edge, no third point is added and the
            // method returns null.
            if ((bestPt != null) && (maxDot > Accuracy.DoubleAccuracy) )
            {
                lastPts.Add((Point3D)bestPt);
            }

            if (lastPts.Count != 3)
                return null;

            // The plane comes from the seed edge and the vertex farthest from it, which keeps it
            // well conditioned.
            IPlane plane = Plane.Create(lastPts[0], lastPts[1], lastPts[2]);

            ISolidBody resultBody = DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(plane, tcs, Accuracy.LengthAccuracy);

            if (resultBody != null)
                ((IBodyInternal)resultBody).DeleteMergeableTopology(null);

            return resultBody;
        }

        /// <summary>
        /// Helper function to create an empty solid body, which is a planar sheet at XY plane without any faces.
        /// </summary>
        public static ISolidBody CreateEmptySolidBody()
        {
            ISolidBody result = DefaultModeler.Modeler.CreateModel().CreateSheet(Plane.PlaneXY);
            // Removes every face, leaving a sheet body with no faces.
            CleanSolidBody(result);
            return result;
        }

        /// <summary>
        /// CleanSolidBody
        /// </summary>
        public static void CleanSolidBody(ISolidBody body)
        {
            if(body != null && !body.IsDeleted)
            {
                // The faces are copied into an array first so that the body's face collection is
                // not changed while it is being walked.
                IFace[] allFaces = ArrayHelper.Create<IFace>(((IBodyWithFacesInternal)body).Faces);
                ((IBodyWithFacesInternal)body).DeleteFaces(allFaces, null, new ModelerStatus(true));
            }
        }

        /// <summary>
        /// CreateSolidCone
        /// </summary>
        public static ISolidBody CreateSolidCone(ICone coneSur, Point3D topPt, Point3D bottomPt)
        {
            if (coneSur == null)
                return null;

            ILine axis = coneSur.Axis;
            // first create a cylinder
            ISolidBody cylinderBody = CreateSolidCylinder(new Cylinder(topPt, axis.Direction, 10), topPt, bottomPt);
            if (cylinderBody == null)
                return null;

            // Now walk over both the cylinder face and its ref face
            bool[] def = new bool[] { false, true };
            ISurface coneSurClone = coneSur.Clone();
            foreach (bool refFace in Walk.Over(def))
            {
                ISolidBody retBody = cylinderBody.Copy();

                IFace first = null;
                // now walk over each face and find out the cylinder
                foreach (IFace f in ((IBodyWithFacesInternal)retBody).Faces)
                {
                    if (f.SurfaceType == SurfaceType.Cylinder)
                    {
                        first = f;
                        break;
                    }
                }

                // If the copy has no cylindrical face, first stays null and is passed on as is.
                FaceGeometry geometry = new FaceGeometry(first, coneSurClone, refFace);

                // now replace with cone geometry
                if (((IBodyWithFacesInternal)retBody).ReplaceFaceGeometry(CollectionHelper.Create<IFaceGeometry>(geometry), EmptyCollection<IEdgeGeometry>.Default, null, null, null, null, null))
                {
                    // On success the template body is disposed and the copy is returned to the
                    // caller, who then owns it.
                    cylinderBody.Dispose();
                    return retBody;
                }
                retBody.Dispose();
            }
            cylinderBody.Dispose();
            return null;
        }

        /// <summary>
        /// CreateSolidCylinder
        /// </summary>
        public static ISolidBody CreateSolidCylinder(ICylinder coneSur, Point3D topPt, Point3D bottomPt)
        {
            if (coneSur == null)
                return null;

            double radius = coneSur.Radius;
            ILine axis = coneSur.Axis;
            ICurveEvaluation topEval = axis.ProjectPoint(topPt);
            ICurveEvaluation bottomEval = axis.ProjectPoint(bottomPt);

            // The parameters are ordered so the interval is ascending whichever point is passed as
            // top.
            if (topEval.Param < bottomEval.Param)
            {
                ICurveEvaluation temp = topEval;
                topEval = bottomEval;
                bottomEval = temp;
            }

            Interval tri = new Interval(bottomEval.Param, topEval.Param);

            // The base circle lies at the lower projection, and the sheet is extruded along the
            // axis by the interval length.
            Circle c = new Circle(bottomEval.Point, axis.Direction, radius);
            Plane plane = new Plane(c.Origin, axis.Direction);
            ITrimmedCurve loopCurve = OblaLio.Geometry.TrimmedCurve.Create(c);

            IModel model = DefaultModeler.Modeler.CreateModel();
            ISolidBody srcBody = model.CreateTrimmedSheet(plane, CollectionHelper.Create<ITrimmedCurve>(loopCurve), Accuracy.LengthAccuracy);

            CopyTracker tracker = null;
            ITrimmedCurve trimCurve = OblaLio.Geometry.TrimmedCurve.Create(axis, tri);
            ISolidBody res = model.ExtrudeSketch (CollectionHelper.Create<ITrimmedCurve>(trimCurve), srcBody, tracker, true, 1e-8, true);
            // The source sheet is no longer needed after the extrusion and is disposed here.
            srcBody.Dispose ();
            return res;
        }

        /// <summary>
        /// WalkLoops
        /// </summary>
        public static IEnumerable<ILoop> WalkLoops(IEnumerable<IFace> faces)
        {
            // A null sequence and null faces give no loops instead of throwing.
            if (faces != null)
            {
                foreach (IFace face in faces)
                {
                    if (face == null)
                        continue;
                    foreach (ILoop loop in face.Loops)
                        yield return loop;
                }
            }
        }
    }
}
