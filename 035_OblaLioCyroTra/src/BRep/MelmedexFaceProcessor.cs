/*
 * Turns a modeler face into the data a topology cell needs: a surface kind, an int array, a double
 * array and an evaluator, which ProcessFace hands to the engine's CreateTopoCell along with the
 * moniker text. GetFaceData tests the face surface against plane, cylinder, cone, sphere, torus
 * and modeler surface, in that order. Each analytic branch emits the four face parameter limits,
 * followed by its frame in world space and its radii. Modeler surfaces are trimmed to the face,
 * checked when procedural, and flattened into control points, knots and weights; a failed check
 * drops to the generic layout, which carries limits only. Mesh faces bypass this path and get a
 * fixed faceted cell with a mesh evaluator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.CyroTra;
using OblaLio.CyroTra.BRep;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Plane = OblaLio.Geometry.Plane;

namespace OblaLio.CyroTra.BRep
{
    public static class MelmedexFaceProcessor
    {
        /// <summary>
        /// Ignores GetFaceData's result and passes the lengths of both arrays as unsigned counts
        /// beside the arrays themselves.
        /// </summary>
        public static IMelmedexTopologyReference ProcessFace(ICyroTraEngine modelManagerEngine, IMelmedexPartReference parentPartReference,
                                                        IFace face, IMoniker entityMoniker, IFaceInfo faceInfo, Matrix toWorldFromLocal)
        {
            Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType geomType;
            int[] ints;
            double[] doubles;
            IMelmedexBRepEvaluator eval;
            GetFaceData(face, faceInfo, toWorldFromLocal, out geomType, out ints, out doubles, out eval);
            return modelManagerEngine.CreateTopoCell(parentPartReference, entityMoniker.ToString(), geomType,
                                                    (uint)ints.Length, ints, (uint)doubles.Length, doubles, eval);
        }

        /// <summary>
        /// Creates the topo cell for MeshFace
        /// </summary>
        public static IMelmedexTopologyReference ProcessMeshFace(ICyroTraEngine modelManagerEngine, IMelmedexPartReference parentPartReference,
                                                        IMesh meshBody, IMelmedexConnectedMesh connectedMesh, string entityLabel)
        {
            MelmedexMeshFaceEvaluator meshFaceEvaluator = new MelmedexMeshFaceEvaluator(meshBody, connectedMesh);
            // A one-entry int array holding 1, the value the analytic layouts use for a face that
            // is not reversed.
            int[] faceIndicator = new int[] { 1 };
            double[] faceLimits = new double[] { 0, 0, 1, 1 }; //face limits irrelevant here as it is MeshFace

            return modelManagerEngine.CreateTopoCell(parentPartReference, entityLabel,
                                                    Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType.kABrFacetedSurface,
                                                    (uint)faceIndicator.Length, faceIndicator, (uint)faceLimits.Length, faceLimits, meshFaceEvaluator);
        }

        /// <summary>
        /// Always returns true, because every typed branch returns true and a rejected modeler
        /// surface falls through to the generic branch. Branch order decides the kind when a
        /// surface would match more than one test.
        /// </summary>
        public static bool GetFaceData(IFace face, IFaceInfo tessellation, Matrix toWorldFromLocal,
                                       out Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType geomType, out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            // The guarded geometry is used only inside this block; the arrays copy values out of
            // it, and the evaluators receive the face rather than geomGuard.Geom.
            using (GeomGuard geomGuard = new GeomGuard(face.Surface))
            {
                var plane = geomGuard.Geom as Plane;
                if (plane != null)
                {
                    geomType = Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType.kABrPlane;
                    return GetPlaneFaceData(face, plane, tessellation, toWorldFromLocal, out ints, out doubles, out eval);
                }

                var cylinder = geomGuard.Geom as Cylinder;
                if (cylinder != null)
                {
                    geomType = Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType.kABrCirCyl;
                    return GetCylinderFaceData(face, cylinder, tessellation, toWorldFromLocal, out ints, out doubles, out eval);
                }

                var cone = geomGuard.Geom as Cone;
                if (cone != null)
                {
                    geomType = Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType.kABrCirCone;
                    return GetConeFaceData(face, cone, tessellation, toWorldFromLocal, out ints, out doubles, out eval);
                }

                var sphere = geomGuard.Geom as Sphere;
                if (sphere != null)
                {
                    geomType = Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType.kABrSphere;
                    return GetSphereFaceData(face, sphere, tessellation, toWorldFromLocal, out ints, out doubles, out eval);
                }

                var tor = geomGuard.Geom as Torus;
                if (tor != null)
                {
                    geomType = Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType.kABrTorus;
                    return GetTorusFaceData(face, tor, tessellation, toWorldFromLocal, out ints, out doubles, out eval);
                }

                var nurbsSurface = geomGuard.Geom as IModelerSurface;
                if (nurbsSurface != null)
                {
                    geomType = Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType.kABrNurbSurf;

                    // The procedural flag makes GetNurbsFaceData verify that the face vertices
                    // still lie on the modeler version of the surface before that version is used.
                    if (GetNurbsFaceData(face, nurbsSurface, tessellation, toWorldFromLocal, out ints, out doubles, out eval,
                        geomGuard.Geom is IProceduralSurface))
                        return true;
                    // Proceed to "generic data" treatment below
                }

                geomType = Melmedex.Common.Interop.MelmedexBRepTypes.eABrTopoType.kABrUnknown;

                // Reached for surfaces that match none of the tests and for rejected procedural
                // surfaces; it replaces the null outputs left by the failed attempt.
                GetGenericFaceData(face, geomGuard.Geom as ISurface, tessellation, toWorldFromLocal, out ints, out doubles, out eval);
            }

            return true;
        }

        /// <summary>
        /// Produces 10 doubles: u start, v start, u end, v end, then the frame origin and Z
        /// direction in world space. The first int is 0 for a reversed face and 1 otherwise, and
        /// every typed layout uses the same rule.
        /// </summary>
        private static bool GetPlaneFaceData(IFace face, IPlane plane, IFaceInfo tessellation, Matrix toWorldFromLocal,
                                             out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            BoxUV box = face.BoxUV;

            Point3D origin = toWorldFromLocal * plane.Frame.Origin;
            Direction normal = toWorldFromLocal * plane.Frame.DirZ;

            ints = new[] { face.IsReversed ? 0 : 1 };
            doubles = new[] { box.IntervalU.Start, box.IntervalV.Start, box.IntervalU.End, box.IntervalV.End,
                              origin.X, origin.Y, origin.Z, normal.X, normal.Y, normal.Z };
            eval = new MelmedexFaceEvaluator(face, tessellation, toWorldFromLocal);
            return true;
        }

        /// <summary>
        /// Uses the plane layout with the world axis in place of the normal and the radius
        /// appended, for 11 doubles.
        /// </summary>
        private static bool GetCylinderFaceData(IFace face, ICylinder cylinder, IFaceInfo tessellation, Matrix toWorldFromLocal,
                                                out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            BoxUV box = face.BoxUV;

            Point3D origin = toWorldFromLocal * cylinder.Frame.Origin;
            Direction axis = toWorldFromLocal * cylinder.Frame.DirZ;

            ints = new[] { face.IsReversed ? 0 : 1 };
            doubles = new[] { box.IntervalU.Start, box.IntervalV.Start, box.IntervalU.End, box.IntervalV.End,
                              origin.X, origin.Y, origin.Z, axis.X, axis.Y, axis.Z, cylinder.Radius };
            eval = new MelmedexFaceEvaluator(face, tessellation, toWorldFromLocal);
            return true;
        }

        /// <summary>
        /// Produces 13 doubles: the cylinder layout followed by the cosine and sine of the half
        /// angle, both computed here from cone.HalfAngle.
        /// </summary>
        private static bool GetConeFaceData(IFace face, ICone cone, IFaceInfo tessellation, Matrix toWorldFromLocal,
                                            out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            BoxUV box = face.BoxUV;

            Point3D origin = toWorldFromLocal * cone.Frame.Origin;
            Direction axis = toWorldFromLocal * cone.Frame.DirZ;

            ints = new[] { face.IsReversed ? 0 : 1 };
            doubles = new[]
                        {
                            box.IntervalU.Start, box.IntervalV.Start, box.IntervalU.End, box.IntervalV.End,
                            origin.X, origin.Y, origin.Z, axis.X, axis.Y, axis.Z, cone.Radius, Math.Cos(cone.HalfAngle),
                            Math.Sin(cone.HalfAngle)
                        };
            eval = new MelmedexFaceEvaluator(face, tessellation, toWorldFromLocal);
            return true;
        }

        /// <summary>
        /// Produces 8 doubles: the limits, the world centre and the radius; no axis is sent for a
        /// sphere.
        /// </summary>
        private static bool GetSphereFaceData(IFace face, ISphere sphere, IFaceInfo tessellation, Matrix toWorldFromLocal,
                                              out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            BoxUV box = face.BoxUV;
            Point3D origin = toWorldFromLocal * sphere.Frame.Origin;
            ints = new[] { face.IsReversed ? 0 : 1 };
            doubles = new[]
                        {
                            box.IntervalU.Start, box.IntervalV.Start, box.IntervalU.End, box.IntervalV.End,
                            origin.X, origin.Y, origin.Z, sphere.Radius
                        };
            eval = new MelmedexFaceEvaluator(face, tessellation, toWorldFromLocal);
            return true;
        }

        /// <summary>
        /// Produces 15 doubles: the cylinder-style prefix, the major and minor radii, and then the
        /// same world axis written a second time.
        /// </summary>
        private static bool GetTorusFaceData(IFace face, ITorus torus, IFaceInfo tessellation, Matrix toWorldFromLocal,
                                             out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            BoxUV box = face.BoxUV;

            Point3D origin = toWorldFromLocal * torus.Frame.Origin;
            Direction axis = toWorldFromLocal * torus.Frame.DirZ;

            ints = new[] { face.IsReversed ? 0 : 1 };
            doubles = new[] { box.IntervalU.Start, box.IntervalV.Start, box.IntervalU.End, box.IntervalV.End,
                              origin.X, origin.Y, origin.Z, axis.X, axis.Y, axis.Z, torus.MajorRadius, torus.MinorRadius,
                              axis.X, axis.Y, axis.Z };
            eval = new MelmedexFaceEvaluator(face, tessellation, toWorldFromLocal);
            return true;
        }

        /// <summary>
        /// Projects every vertex of every loop onto the candidate surface. A vertex fails only when
        /// its gap is at least 1e-13 and also differs from the vertex's own precision by at least
        /// Accuracy.LengthAccuracy; for example, a gap of 0, or one equal to the vertex precision,
        /// passes. A face with no loop vertices passes.
        /// </summary>
        private static bool IsNurbsVersionOfProceduralSurfaceParameterizationValid(IFace face, IModelerSurface surface)
        {
            foreach (var loop in face.Loops)
            {
                foreach (var vertex in loop.Vertices)
                {
                    var projection = surface.ProjectPoint(vertex.Position);

                    var distanceFromVertex = vertex.Position - projection.Point;

                    if (distanceFromVertex.Magnitude >= 1e-13 && 
                        Math.Abs(distanceFromVertex.Magnitude - vertex.Precision) >= Accuracy.LengthAccuracy)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Trimming comes first, so both the validation and the extracted control points and knots
        /// describe the subset that covers the face.
        /// </summary>
        private static bool GetNurbsFaceData(IFace face, IModelerSurface nurbsSurface, IFaceInfo tessellation, Matrix toWorldFromLocal,
                                            out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval, bool isFromProceduralSurface = false)
        {
            IModelerSurface trimmedNurbSurface = TrimNurbsSurface(face, nurbsSurface);

            if (isFromProceduralSurface)
            {
                var isParameterValid = IsNurbsVersionOfProceduralSurfaceParameterizationValid(face, trimmedNurbSurface);
                if (!isParameterValid)
                {
                    ints = null;
                    doubles = null;
                    eval = null;
                    // Returning null outputs with false makes GetFaceData fall back to the generic
                    // layout.
                    return false;
                }
            }

            NurbsSurfaceData nurbsData = trimmedNurbSurface.GetNurbsData(true);
            NurbsData uNurbsData = nurbsData.UNurbsData;
            int degreeU = uNurbsData.Degree;
            IList<double> knotsU = GetKnotVector(uNurbsData.Knots);
            // Gives the usable parameter span of the knot vector, which is written out only as the
            // period of a periodic direction.
            Interval rangeU = GetRange(degreeU, knotsU);
            bool isPeriodicU = uNurbsData.IsPeriodic;

            // The face limits come from the face's own UV box, not from the trimmed surface.
            Interval intervalU = face.BoxUV.IntervalU;
            NurbsData vNurbsData = nurbsData.VNurbsData;
            int degreeV = vNurbsData.Degree;
            IList<double> knotsV = GetKnotVector(vNurbsData.Knots);
            Interval rangeV = GetRange(degreeV, knotsV);
            bool isPeriodicV = vNurbsData.IsPeriodic;

            Interval intervalV = face.BoxUV.IntervalV;
            int controlsNum_U = nurbsData.ControlPoints.GetLength(0);
            int controlsNum_V = nurbsData.ControlPoints.GetLength(1);

            // Builds a header of 15 ints. Entries 1 and 2 both carry the rational flag, and
            // entries 9 to 14 match the block sizes written into doubles below.
            ints = new int[] {
                    /*0*/   face.IsReversed ? 0 : 1,
                    /*1*/   nurbsData.rational ? 1 : 0,
                    /*2*/   nurbsData.rational ? 1 : 0,
                    /*3*/   uNurbsData.IsClosed ? 1 : 0,
                    /*4*/   vNurbsData.IsClosed ? 1 : 0,
                    /*5*/   isPeriodicU ? 1 : 0,
                    /*6*/   isPeriodicV ? 1 : 0,
                    /*7*/   0, /* AdaptiveUGridPointDelta = 0 */
                    /*8*/   0, /* AdaptiveVGridPointDelta = 0 */
                    /*9*/   controlsNum_U,
                    /*10*/  controlsNum_V,
                    /*11*/  knotsU.Count,
                    /*12*/  knotsV.Count,
                    /*13*/  degreeU,
                    /*14*/  degreeV
                };

            // Counts 8 header doubles, 3 per control point, every expanded knot, and one weight
            // per control point when rational. Example: 4 by 3 control points with 8 and 7 knots,
            // rational, gives 8 + 36 + 15 + 12 = 71.
            int bufferSize = 8;
            bufferSize += controlsNum_U * controlsNum_V * 3;
            bufferSize += knotsU.Count + knotsV.Count;
            if (nurbsData.rational)
                bufferSize += controlsNum_U * controlsNum_V;


            int dataIndex = 0;
            doubles = new double[bufferSize];
            doubles[dataIndex++] = intervalU.Start;
            doubles[dataIndex++] = intervalV.Start;
            doubles[dataIndex++] = intervalU.End;
            doubles[dataIndex++] = intervalV.End;
            // Each period slot holds the knot range span for a periodic direction and 0 otherwise.
            doubles[dataIndex++] = isPeriodicU ? rangeU.Span : 0;
            doubles[dataIndex++] = isPeriodicV ? rangeV.Span : 0;
            // C# evaluates the left index first, so slots 6 and 7 are taken in turn and both
            // receive Accuracy.LengthAccuracy, leaving dataIndex at 8 where the control points
            // begin.
            doubles[dataIndex++] = doubles[dataIndex++] = Accuracy.LengthAccuracy;
            for (int i = 0; i < controlsNum_U; i++)
            {
                for (int j = 0; j < controlsNum_V; j++)
                {
                    // controlsList stores three coordinates per point in row-major order with V
                    // varying fastest, so point (i, j) starts at 3 * (i * controlsNum_V + j).
                    int index = i * controlsNum_V + j;
                    int location = 3 * index;
                    Point3D p = new Point3D(nurbsData.controlsList[location], nurbsData.controlsList[location + 1], nurbsData.controlsList[location + 2]);
                    // Only the positions move to world space; the knots and weights are written
                    // unchanged.
                    p = toWorldFromLocal * p;
                    doubles[dataIndex++] = p.X;
                    doubles[dataIndex++] = p.Y;
                    doubles[dataIndex++] = p.Z;
                }
            }

            foreach (double knot in knotsU)
            {
                doubles[dataIndex++] = knot;
            }
            foreach (double knot in knotsV)
            {
                doubles[dataIndex++] = knot;
            }

            if (nurbsData.rational)
            {
                for (int i = 0; i < controlsNum_U; i++)
                {
                    for (int j = 0; j < controlsNum_V; j++)
                    {
                        // Weights follow the same row-major order as the points.
                        int pid = i * controlsNum_V + j;
                        doubles[dataIndex++] = nurbsData.weightsList[pid];
                    }
                }
            }
            eval = new MelmedexFaceEvaluator(face, tessellation, toWorldFromLocal);

            return true;
        }

        /// <summary>
        /// Returns the input unchanged when either face span is at most Accuracy.LengthAccuracy or
        /// when Subset throws; otherwise it returns the subset over the face box.
        /// </summary>
        private static IModelerSurface TrimNurbsSurface(IFace face, IModelerSurface surfaceToTrim)
        {
            if (face.BoxUV.IntervalU.Span <= Accuracy.LengthAccuracy || face.BoxUV.IntervalV.Span <= Accuracy.LengthAccuracy)
                return surfaceToTrim;


            double startU = face.BoxUV.IntervalU.Start;
            double endU = face.BoxUV.IntervalU.End;
            var surfaceParam = surfaceToTrim.Parameterization;

            // In a non-periodic direction, the box is widened by half the accuracy on each side
            // and clamped to any finite parameter bound, while a periodic direction keeps the face
            // interval as it is. Example: a face starting exactly at a bound of 0 is widened below
            // 0 and then clamped back to 0.
            if (!surfaceToTrim.GetNurbsData(false).UNurbsData.IsPeriodic)
            {
                startU -= Accuracy.LengthAccuracy / 2;
                endU += Accuracy.LengthAccuracy / 2;

                if (surfaceParam.U.Bounds.Start.HasValue)
                {
                    if (startU < surfaceParam.U.Bounds.Start.Value)
                        startU = surfaceParam.U.Bounds.Start.Value;
                }
                if (surfaceParam.U.Bounds.End.HasValue)
                {
                    if (endU > surfaceParam.U.Bounds.End.Value)
                        endU = surfaceParam.U.Bounds.End.Value;
                }
            }


            double startV = face.BoxUV.IntervalV.Start;
            double endV = face.BoxUV.IntervalV.End;
            if (!surfaceToTrim.GetNurbsData(false).VNurbsData.IsPeriodic)
            {
                startV -= Accuracy.LengthAccuracy / 2;
                endV += Accuracy.LengthAccuracy / 2;

                if (surfaceParam.V.Bounds.Start.HasValue)
                {
                    if (startV < surfaceParam.V.Bounds.Start.Value)
                        startV = surfaceParam.V.Bounds.Start.Value;
                }
                if (surfaceParam.V.Bounds.End.HasValue)
                {
                    if (endV > surfaceParam.V.Bounds.End.Value)
                        endV = surfaceParam.V.Bounds.End.Value;
                }
            }

            var trimmedSurface = new Interval(startU, endU);
            var trimmedSurface2 = new Interval(startV, endV);
            var trimmedSurface3 = new BoxUV(trimmedSurface, trimmedSurface2);

            try
            {
                // If Subset throws, the exception is written to the console and the untrimmed
                // surface is used instead.
                return surfaceToTrim.Subset(trimmedSurface3);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex);
            }

            return surfaceToTrim;
        }

        private static bool GetGenericFaceData(IFace face, ISurface surface, IFaceInfo tessellation, Matrix toWorldFromLocal,
                                               out int[] ints, out double[] doubles, out IMelmedexBRepEvaluator eval)
        {
            BoxUV box = face.BoxUV;
            ints = new[] { face.IsReversed ? 0 : 1 };
            doubles = new[] { box.IntervalU.Start, box.IntervalV.Start, box.IntervalU.End, box.IntervalV.End };
            eval = new MelmedexFaceEvaluator(face, tessellation, toWorldFromLocal);
            return true;
        }

        /// <summary>
        /// The parameter domain runs from knot index degree to Count - 1 - degree. Example: degree
        /// 2 with knots 0,0,0,0.5,1,1,1 gives indices 2 and 4, so the range is 0 to 1.
        /// </summary>
        private static Interval GetRange(int degree, IList<double> knotVector)
        {
            int startKnotIndex = degree;
            int endKnotIndex = knotVector.Count - 1 - degree;
            return Interval.CreatePositive(knotVector[startKnotIndex], knotVector[endKnotIndex]);
        }

        /// <summary>
        /// Expands each distinct knot into a flat list by repeating it as often as its
        /// multiplicity; for example, 0 ×3, 0.5 ×1 and 1 ×3 give seven values. A zero multiplicity
        /// adds nothing.
        /// </summary>
        private static IList<double> GetKnotVector(IEnumerable<Knot> knots)
        {
            var knotVec = new List<double>();
            foreach (var knot in knots)
            {
                for (int i = 0; i < knot.Multiplicity; i++)
                {
                    knotVec.Add(knot.Parameter);
                }
            }
            return knotVec;
        }
    }

    #region Hot Fix

    /// <summary>
    /// Hands a MelmedexMeshFaceEvaluatorCOM built from the mesh body and connected mesh to the
    /// MelmedexBRepEvaluator base; ProcessMeshFace passes the result to CreateTopoCell.
    /// </summary>
    public class MelmedexMeshFaceEvaluator : MelmedexBRepEvaluator
    {
        public MelmedexMeshFaceEvaluator(IMesh meshBody, IMelmedexConnectedMesh connectedMesh)
            : base(new MelmedexMeshFaceEvaluatorCOM(meshBody, connectedMesh))
        {
        }
    }

    #endregion
}
