/*
 * Maps flat sheet bodies, such as note boxes and the sheets drawn on a flattened sheet metal face,
 * onto the matching faces of the folded part. Wrap first fills two tables keyed by flat modeler
 * face: one gives the folded nominal faces, the other the flat-to-folded matrix. They come from an
 * existing unfolded part, or from flattening a chain of faces outward from the anchor face. Each
 * sheet is then split per flat face. Pieces on planar folded faces are moved rigidly, and pieces
 * on cylindrical bends have their loop curves wrapped using a K-factor based scale. DoCleanup
 * empties both tables at the end of every Wrap; static helpers flatten cylinder edges, develop
 * cones and derive K-factors.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
    /// <summary>
    /// This class handles all sorts of sheet mapping operations. It maps sheets that have no bending information.
    /// </summary>
    public class SheetWrapper
    {
        /// <summary>
        /// Information about the unwrapping of a nominal face.
        /// </summary>
        public class UnwrapInfo
        {
            /// <summary>
            /// A reference to a nominal edge that belongs to the face.
            /// This reference is used to position the flattened face.
            /// </summary>
            public INominalEdge RefNomEdge { get; set; }

            /// <summary>
            /// Average radius over the bend. Null if the face is not part of a bend or if it is a formed patch created by
            /// unfolding.
            /// </summary>
            public double? AverageRadius { get; set; }

            /// <summary>
            /// From the part to the unflattened face. In sheet metal parts, this presumes that the face body coordinates
            /// are the same as part coordinates (true for due-edge and centerline modeling options).
            /// </summary>
            public Matrix FaceTransform { get; set; }

            /// <summary>
            /// The transform that must be applied to other places that reference this unwrapping. For now this only
            /// applies to bends.
            /// </summary>
            public Matrix BendTransform { get; set; }

            /// <summary>
            /// Stores the four values as given. CreateTempFlatFaces seeds the anchor face with
            /// Matrix.Identity and no bend transform. FindContinuationFace passes the running flat
            /// transform, and for a bend neighbor it also passes the unfold transform that carries
            /// later faces across that bend.
            /// </summary>
            public UnwrapInfo(INominalEdge refNomEdge, double? avRadius, Matrix faceTransform, Matrix bendTransform)
            {
                RefNomEdge = refNomEdge;
                AverageRadius = avRadius;
                FaceTransform = faceTransform;
                BendTransform = bendTransform;
            }
        }

        /// <summary>
        /// Lower bound on polyline size before a curve is mapped onto a cylinder or cone. Shorter
        /// polylines are subdivided for up to this many passes. Each pass at most doubles the
        /// segment count, so a two point line grows to 3, 5, 9 and then 17 points and stops.
        /// </summary>
        private const int MinPolylinePointNum = 15;

        /// <summary>
        /// The part whose unfold information CreateMappingTables looks up. Its Type decides whether
        /// unfolded parts are searched for a matching anchor or the part's own unfold info is used.
        /// </summary>
        private readonly IPart part;

        /// <summary>
        /// Thickness, bend table and K-factor settings. On an unfolded part they are taken from the
        /// folded part it came from. For any other part type the field stays null, and
        /// CreateMappingTables then builds no mappings.
        /// </summary>
        private readonly ISheetMetalBehavior behavior;

        /// <summary>
        /// We keep around nominal face relationship information so that it can be referenced later
        /// when locating sheets that should be wrapped. For example:
        /// 
        /// - offset faces: should render on their respective flange (1 or 2)
        /// - thickness faces: should render on the neighbor flange
        /// - flat child sheets of derived sheets: should render only in the flange that derives the sheet
        /// </summary>
        private readonly MultiValueDictionary<IFace, INominalFace> flatToFoldedNomFaces = new MultiValueDictionary<IFace, INominalFace>();

        /// <summary>
        /// Flat modeler face to the matrix that carries geometry from that flat face into folded
        /// part space. It is filled together with flatToFoldedNomFaces, so a face key in one table
        /// also has entries in the other. GetAffectedFaces and GetFlatFaceToFoldedFaceTransform
        /// read it.
        /// </summary>
        private readonly Dictionary<IFace, Matrix> flatToFoldedTransforms = new Dictionary<IFace, Matrix>();

        public SheetWrapper(IPart part)
        {
            this.part = part;
            behavior = null;

            // A folded part carries its own sheet metal behavior, so nothing more is looked up.
            if (part.Type == PartType.SheetMetalFolded)
            {
                behavior = SheetMetalBehavior.GetBehavior(part);
                return;
            }

            // An unfolded part takes the behavior of its folded part, so thickness and K-factor
            // match the folded geometry the sheets are wrapped onto.
            if (part.Type == PartType.SheetMetalUnfolded)
            {
                var unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
                behavior = SheetMetalBehavior.GetBehavior(unfoldInfo.FoldedPart);
            }
        }
        
        /// <summary>
        /// Deletes any temporary bodies.
        /// </summary>
        private void DoCleanup(ICollection<ISolidBody> tmpFaceBodies)
        {
            // Clearing both tables lets the same wrapper serve another Wrap call, because the
            // tables only describe the faces mapped for one call.
            flatToFoldedNomFaces.Clear();
            flatToFoldedTransforms.Clear();

            // dispose all original or section sheets
            foreach (var body in tmpFaceBodies)
            {
                // Disposes the flattened and offset face bodies collected by AddFaceRelation. The
                // collection is empty when an unfolded part supplied the mappings, because those
                // faces belong to that part.
                body.Dispose();
            }
        }

        /// <summary>
        /// Takes a nominal face relation and prepares the flat face body to be mapped in the folded model.
        /// 
        /// The result is three fold:
        /// 1. A mapping from the flat modeler face to the folded nominal face.
        /// 2. A mapping from the flat modeler face to the transform from the flat plane to the folded nominal face.
        /// 3. The copied face that matches the nominal face.
        /// 
        /// The sheet body is only used to produce new sheets precisely on the neighbor flange or on the offset face
        /// or on the derived sheet. This operation must be very quick so we should avoid actual boolean operations.
        /// </summary>
        private void AddFaceRelation(
            KeyValuePair<INominalFace, UnwrapInfo> item,
            IFace flatFace, 
            ICollection<ISolidBody> tmpFlatFaceBodies)
        {
            // GetFlattenedFace applies FaceTransform to place the flattened face in the flat
            // layout, so its inverse, taken below, brings flat geometry back onto the folded face.
            var foldedNomFace = item.Key;
            Matrix transToFlatNomFace = item.Value.FaceTransform;

            // the actual face that we will use to line the sheet body up with
            if (((IDeleteStateProvider)foldedNomFace).IsDeleted)
            {
                // A deleted folded face gets no mapping at all, and its flat body is not
                // registered here.
                return;
            }

            var foldedModelerFace = ((IDesignFace)foldedNomFace).ModelerFace;
            // Only solid bodies can be copied and registered. A flat face on any other kind of
            // body is skipped without any mapping.
            var flatFaceBody = flatFace.Body as ISolidBody;
            if (flatFaceBody == null)
            {
                return;
            }

            // prepare the temp bodies to be processed
            tmpFlatFaceBodies.Add(flatFaceBody);

            // The main flat-to-folded mapping is recorded even if the offset twin below cannot be
            // made.
            flatToFoldedNomFaces.Add(flatFace, foldedNomFace);

            // prepare mappings to be used later
            var flatToFoldedTransform = transToFlatNomFace.Inverse;
            flatToFoldedTransforms.Add(flatFace, flatToFoldedTransform);

            var thickness = behavior.Thickness;

            // we need to copy and move the flat face away form the neighbor flange
            INominalFace predecessorFace;
            // Planar folded faces pair with their sheet offset face across the thickness. Bend
            // faces pair with the opposite face of the same bend.
            if (foldedModelerFace.SurfaceType == SurfaceType.Plane)
            {
                predecessorFace = SheetMetalGeometry.GetSheetOffsetFace(foldedNomFace);
            }
            else
            {
                predecessorFace = SheetMetalGeometry.GetOtherBendFace(foldedNomFace);
            }

            if (predecessorFace == null)
            {
                // there is no offset or opposite bend face to map to
                return;
            }

            // The copy becomes the sheet for the opposite skin, while flatFace itself stays mapped
            // to the folded face. A failed copy leaves only the main mapping.
            var offsetFaceBody = flatFaceBody.Copy(null);
            if (offsetFaceBody == null)
            {
                return;
            }

            // A planar flat face is pushed back by one thickness against its normal and reversed
            // so it faces the other way. For example, thickness 2 with normal +Z moves the copy 2
            // units toward -Z.
            if (flatFace.SurfaceType == SurfaceType.Plane)
            {
                var normal = FaceGeometry.Normal(flatFace);
                offsetFaceBody.Transform(Matrix.CreateTranslation(-thickness * normal));
                offsetFaceBody.Reverse(null);
            }
            else
            {
                // For a non-planar flat face the copy is reversed and then offset by one thickness
                // instead of being translated.
                offsetFaceBody.Reverse(null);
                offsetFaceBody.Offset(thickness, false, null, null);
            }

            tmpFlatFaceBodies.Add(offsetFaceBody);

            // The offset twin reuses the same flat-to-folded matrix. It sits one thickness behind
            // the flat face in the flat layout, so in folded space it lands on the predecessor
            // face it is mapped to.
            var offsetFace = offsetFaceBody.Faces.GetFirstMember();
            flatToFoldedNomFaces.Add(offsetFace, predecessorFace);
            flatToFoldedTransforms.Add(offsetFace, flatToFoldedTransform);
        }

        /// <summary>
        /// Builds a planar sheet that stands for the folded nominal face laid flat and returns its
        /// face. The out map relates each new flat edge (key) to the folded modeler edge it came
        /// from (value). Planar faces are copied and moved by FaceTransform. Cylindrical bends are
        /// rebuilt loop by loop on an aligned plane, with AverageRadius as the U scale. The result
        /// is null for other surfaces or when the radius, reference edge or tangent cannot be had,
        /// and flatFaceBody is null whenever the result is null.
        /// </summary>
        public static IFace GetFlattenedFace(KeyValuePair<INominalFace, UnwrapInfo> item, out Dictionary<IEdge, IEdge> flatToFoldedEdgeMap, out ISolidBody flatFaceBody)
        {
            var foldedNomFace = item.Key;
            var unwrapInfo = item.Value;

            flatToFoldedEdgeMap = new Dictionary<IEdge, IEdge>();
            flatFaceBody = null;

            var foldedModelerFace = ((IDesignFace)foldedNomFace).ModelerFace;
            // A planar face needs no unrolling, because a copy of it is already flat.
            if (foldedModelerFace.SurfaceType == SurfaceType.Plane)
            {
                // Reuse the copy-face algorithm to get a flat-version of the face that we can map to the 3D model.
                var copyTracker = new CopyTracker(TrackerOptions.AcquireNewEdges);
                // The copy tracker records which new edge each folded edge became, and the edge
                // map is built from that record.
                flatFaceBody = foldedNomFace.Parent.Form.Body.CopyFaces(CollectionHelper.Collection(foldedModelerFace), copyTracker);
                if (flatFaceBody == null)
                {
                    return null;
                }

                foreach (var foldedModelerEdge in foldedModelerFace.Edges)
                {
                    IEdge flatEdge;
                    // copy tracker maps all original edges to the modified ones, but we only care about those still in the final model
                    if (copyTracker.TryGetNewEdge(foldedModelerEdge, out flatEdge))
                    {
                        // Keyed by the copied edge with the folded edge as value, which is the
                        // direction FindContinuationFace looks up.
                        flatToFoldedEdgeMap.Add(flatEdge, foldedModelerEdge);
                    }
                }

                // Places the copy in the flat layout. The anchor uses identity, and faces further
                // along the chain use the running flat transform.
                flatFaceBody.Transform(unwrapInfo.FaceTransform);

                return flatFaceBody.Faces.GetFirstMember();
            }

            // Only surfaces that SheetMetalGeometry accepts as unfoldable reach this branch.
            // Anything else falls through to the final null.
            if (SheetMetalGeometry.IsUnfoldableSurface(foldedModelerFace))
            {
                // Here we need more intelligence. Many bend sheets are trimmed and don't cover the full cylinder. Some bends
                // may have multiple loops. We generate a new cylinder body and a plane (similar to what we do in normal
                // bend unfolding) and we copy the loops over creating the appropriate sheet body.

                var surf = foldedModelerFace.GetSurface<ICylinder>();

                // shouldn't happen, but better safe than sorry
                if (surf == null)
                {
                    return null;
                }

                double radius;
                IEdge startingEdge = null;
                Point3D startingVertexPos;
                Direction cbtOut;
                Direction cbtIn;
                ICylinder finalCyl;
                IPlane finalPlane;
                Matrix transCylPlaneToActualFace;
                var loops = new List<ICollection<ITrimmedCurve>>();
                var foldedModelerEdgeToTrimmed = new Dictionary<IEdge, ITrimmedCurve>();

                if (unwrapInfo.AverageRadius == null)
                {
                    // if we were not able to get the average radius we can't make this
                    return null;
                }
                else
                {
                    // AverageRadius is the neutral radius and is later passed as the U scale, so a
                    // U span of θ radians becomes θ × radius in flat length. For example, radius
                    // 2.4 over a quarter turn gives 2.4 × π/2 ≈ 3.77.
                    radius = unwrapInfo.AverageRadius.Value;
                }

                if (unwrapInfo.RefNomEdge == null)
                {
                    // we can't really position the flat face correctly without this background.
                    return null;
                }

                startingEdge = ((IDesignEdge)unwrapInfo.RefNomEdge).ModelerEdge;
                if (startingEdge == null)
                {
                    return null;
                }
                // The start point of the reference edge and the outward cross-boundary tangent at
                // parameter 0 fix where the unrolling starts and in which direction it runs.
                startingVertexPos = startingEdge.StartPoint;

                // Get the outward-going cross-boundary tangent.
                if (!EdgeHelper.TryGetCrossBoundaryTangent(
                    foldedModelerFace,
                    startingEdge,
                    0.0,
                    out cbtOut,
                    out cbtIn))
                {
                    return null;
                }

                // We want to un-roll the cylinder to the plane such that we can roll it back into the original location
                // and get the same behavior; as in it would appear curved if wrapped back on the cylindrical surface.
                // Creating an aligned cylinder and plane, using the same method as in bend edge parameter curve creation.
                SheetMetalBendGeometry.CreateAlignedCylinderAndPlane(
                    foldedModelerFace, surf, startingVertexPos, cbtOut, out finalCyl, out finalPlane);

                // then we need to create the appropriate rigid body move from aligned to actual
                transCylPlaneToActualFace = Matrix.CreateTransformToFrame(
                    finalCyl.Origin + finalCyl.Radius * finalCyl.DirX, finalCyl.DirY, finalCyl.DirZ);

                // Each loop becomes one chain of flattened curves joined in fin order. If
                // CompositeCurve refuses a curve, the whole face yields null.
                foreach (var loop in foldedModelerFace.Loops)
                {
                    CompositeCurve compoCurve = null;
                    var loopEdges = new Set<IEdge>();
                    foreach (var fin in loop.Fins)
                    {
                        var flatModelerEdge = fin.Edge;
                        // An edge met twice in one loop, as a seam edge is, is flattened only
                        // once.
                        if (loopEdges.Contains(flatModelerEdge))
                        {
                            continue;
                        }

                        loopEdges.Add(flatModelerEdge);

                        // The neutral radius is the U scale. No tangent overrides and no reference
                        // U values are given, so the wrap-around adjustments in TryCreateFlatLine
                        // stay off.
                        var newTrCurve = CreatePlanarCurveForEdge(
                            finalCyl,
                            flatModelerEdge,
                            fin.IsReversed,
                            radius,
                            null,
                            null,
                            null);

                        // An edge whose flattening returns null is left out of both the loop and
                        // the edge map.
                        if (newTrCurve != null)
                        {
                            foldedModelerEdgeToTrimmed.Add(flatModelerEdge, newTrCurve);
                            if (compoCurve == null)
                            {
                                compoCurve = new CompositeCurve(newTrCurve);
                            }
                            else if (!compoCurve.Add(newTrCurve))
                            {
                                return null;
                            }
                        }
                    }

                    // Loops that produced no curve are dropped rather than passed as empty
                    // boundaries.
                    if (compoCurve != null && compoCurve.TrimmedCurves.Count > 0)
                    {
                        loops.Add(compoCurve.TrimmedCurves);
                    }
                }

                // The tolerance is 200 × LengthAccuracy. Each edge is flattened and fitted on its
                // own, so neighbouring curve ends need not meet to LengthAccuracy.
                flatFaceBody = Modeler.DefaultModeler.Modeler.CreateModel().CreateOrientedTrimmedSheet(
                    finalPlane,
                    false,
                    200.0 * Accuracy.LengthAccuracy,
                    loops,
                    null,
                    null);

                if (flatFaceBody == null)
                {
                    return null;
                }

                var finalFlatFace = flatFaceBody.Faces.GetFirstMember();

                // unfortunately we don't keep track of what comes from where, so we need to
                // compare positions.
                foreach (var finalFlatEdge in finalFlatFace.Edges)
                {
                    // Each new flat edge takes the first not yet matched folded edge whose
                    // flattened curve midpoint lies on it. Folded edges that produced no curve can
                    // never match.
                    foreach (var foldedModelerEdge in foldedModelerFace.Edges)
                    {
                        ITrimmedCurve trimmedCurve;
                        // A folded edge matched once is not offered again, so two flat edges
                        // cannot claim the same folded edge.
                        if (flatToFoldedEdgeMap.ContainsValue(foldedModelerEdge))
                        {
                            continue;
                        }

                        if (!foldedModelerEdgeToTrimmed.TryGetValue(foldedModelerEdge, out trimmedCurve))
                        {
                            continue;
                        }

                        if (finalFlatEdge.ContainsPoint(trimmedCurve.MidPoint))
                        {
                            flatToFoldedEdgeMap.Add(finalFlatEdge, foldedModelerEdge);
                            break;
                        }
                    }
                }

                // FaceTransform and the aligned-to-actual frame move are combined and applied in
                // one step, which places the flat sheet in the flat layout.
                var finalTransform = unwrapInfo.FaceTransform * transCylPlaneToActualFace;
                flatFaceBody.Transform(finalTransform);

                return finalFlatFace;
            }

            // Surfaces that are neither planar nor unfoldable get no flattened face.
            return null;
        }

        /// <summary>
        /// Scales curve based on the scale.
        /// </summary>
        public static CompositeCurve CreateFlatCurveForFin(
            ISurface conicalSurf,
            ParamUV originUv,
            IFin fin,
            double scale)
        {
            // Starts from the fin edge's parameter curve on the fin's face, and gives null when
            // that curve cannot be turned into a spline.
            var uvCurve = fin.Edge.GetPCurve(fin.Face);
            if (SplineCurve.Create(uvCurve) == null)
            {
                return null;
            }

            // The vertex array holds interleaved U,V pairs. U is shifted by originUv and
            // multiplied by scale, while V is only shifted. For example, U 2.0 and V 1.0 with
            // origin (0.5, 0.25) and scale 3 become 4.5 and 0.75.
            var uvVertexArray = new double[uvCurve.VertexArray.Length];
            // scale for U
            for (var i = 0; i < uvCurve.VertexArray.Length / 2; i++)
            {
                uvVertexArray[2 * i] = scale * (uvCurve.VertexArray[2 * i] - originUv.U);
                uvVertexArray[2 * i + 1] = uvCurve.VertexArray[2 * i + 1] - originUv.V;
            }
            uvCurve.VertexArray = uvVertexArray; // modify scaled curve

            // The spline is rebuilt from the scaled data and returned as a one-member composite
            // curve.
            return new CompositeCurve(TrimmedCurve.Create(SplineCurve.Create(uvCurve)));
        }

        /// <summary>
        /// This method finds all duplicate points in an array and returns just unique points
        /// </summary>
        private static Point3D[] RemoveDuplicatePoints(Point3D[] polyLine)
        {
            // An empty array is returned as the same instance.
            if (polyLine.Length == 0)
            {
                return polyLine;
            }
            var uniquePts = new List<Point3D>();
            uniquePts.Add(polyLine[0]);
            // Only consecutive equal points are merged, using exact equality, so a point that
            // comes back later stays. For example, A, A, B, A becomes A, B, A.
            for (var i = 1; i < polyLine.Length; i++)
            {
                if (polyLine[i] != polyLine[i - 1])
                {
                    uniquePts.Add(polyLine[i]);
                }
            }
            return uniquePts.ToArray();
        }

        private static double AddUvPoint(IList pointList, ParamUV paramPt, double uScale, double prevU)
        {
            // Keeps U continuous across the periodic seam. A jump of more than π from the previous
            // U is taken as a crossing and undone by a full turn. For example, previous 6.2 and
            // current 0.1 differ by 6.1, so current becomes 0.1 + 2π ≈ 6.38.
            var currentU = paramPt.U;
            if (Math.Abs(currentU - prevU) > Math.PI)
            {
                if (currentU < prevU)
                {
                    currentU += 2 * Math.PI;
                }
                else
                {
                    currentU -= 2 * Math.PI;
                }
            }
            // Flat X is U times uScale, which is arc length when U is an angle and uScale a
            // radius. Flat Y is the V parameter unchanged.
            pointList.Add(new Point3D(currentU * uScale, paramPt.V, 0));
            // The unwrapped U is returned so the next point is compared with it rather than with
            // the raw projection.
            return currentU;
        }

        private static List<Point3D> GetFlatPoints(ICylinder cyl, ITrimmedCurve foldedTrimmedCurve,
            Point3D startVtxPosition, Point3D endVtxPosition, double uScale)
        {
            // Start U comes from projecting the start vertex, not from the first polyline point.
            var paramPt = ((IHasSurface)cyl).ProjectPoint(startVtxPosition).Param;
            var startU = paramPt.U;
            // The polyline follows the curve's own direction. For an edge flagged as reversed it
            // is flipped so it runs from the start vertex.
            var foldedPointList = foldedTrimmedCurve.GetPolyline();
            var edge = foldedTrimmedCurve as IEdge;
            if (edge != null && edge.IsReversed)
            {
                Array.Reverse(foldedPointList);
            }
            // Consecutive duplicates are removed so no zero-length step reaches the unwrapping or
            // the fit.
            foldedPointList = RemoveDuplicatePoints(foldedPointList);
            var foldedPointCount = foldedPointList.Length;
            var flatPolyline = new List<Point3D>();
            double prevU;
            // Seam case on a 2π-periodic cylinder: the start lies within one degree below the
            // period and the next point has larger U. The start is then moved one period down so
            // the walk begins just below zero; for example, 6.27 becomes 6.27 − 2π ≈ −0.013.
            if (cyl.ParameterizationU.IsPeriodic && foldedPointCount > 1)
            {
                var projU = ((IHasSurface)cyl).ProjectPoint(foldedPointList[1]).Param.U;
                if (projU > startU)
                {
                    var period = cyl.ParameterizationU.Period;
                    if ((period - startU) < Math.PI / 180 && Math.Abs(period - 2 * Math.PI) < Accuracy.FitTolerance)
                    {
                        startU -= period;
                    }
                }
            }

            var firstPointInPolyline = new Point3D(startU * uScale, paramPt.V, 0);
            flatPolyline.Add(firstPointInPolyline); // `AddUvPoint()` method assumes `foldedPointList[0]` same as startVtxPosition
            prevU = startU;
            // Only interior points are added here. The first and last polyline points are replaced
            // by the projected vertex positions, so the flat curve ends exactly at the vertices.
            for (var i = 1; i < foldedPointCount - 1; i++)
            {
                prevU = AddUvPoint(flatPolyline, ((IHasSurface)cyl).ProjectPoint(foldedPointList[i]).Param,
                    uScale, prevU);
            }

            // The end vertex also goes through AddUvPoint, so it is unwrapped against the last
            // interior U. A one-point polyline still yields two points, start and end.
            AddUvPoint(flatPolyline, ((IHasSurface)cyl).ProjectPoint(endVtxPosition).Param, uScale, prevU);

            return flatPolyline;
        }

        private static bool PointsNearlyLinear(IList<Point3D> points)
        {
            // A point lies on the line through the first and last points when |a|·|b| equals
            // |a·b|, that is, when the vectors from the first point are parallel or antiparallel.
            // Points behind the start also pass. The list must hold at least one point.
            var count = points.Count;
            var startPt = points[0];
            var lastStartVect = points[count - 1] - startPt;
            for (var i = 0; i < count; i++)
            {
                var curStartVect = points[i] - startPt;

                var rem = lastStartVect.Magnitude * curStartVect.Magnitude;
                if (!Accuracy.EqualLengths(rem, Math.Abs(Vector.Dot(lastStartVect, curStartVect))))
                {
                    return false;
                }
            }
            return true;
        }

        // The endpoint locations must remain consistent even when the geometry type changes;
        // the conversion always goes from spline to line or vice versa, where that's required.
        private static ITrimmedCurve CreateFlatSplineCurve(ICylinder cyl, double uScale,
            ITrimmedCurve foldedTrimmedCurve, Point3D startVtxPosition, Point3D endVtxPosition, bool reverse,
            bool periodic, Direction? startTangentOverride, Direction? endTangentOverride)
        {
            // Flat points run from the start vertex to the end vertex in curve order. reverse is
            // only applied when the result is built.
            var flatPointList = GetFlatPoints(cyl, foldedTrimmedCurve, startVtxPosition, endVtxPosition, uScale);
            ITrimmedCurve newTrCurve;
            var foldedPointCount = flatPointList.Count;
            var startPt = flatPointList[0];
            var endPt = flatPointList[foldedPointCount - 1];
            // An open curve has distinct ends lying closer than FitTolerance. If all its points
            // are also collinear, it becomes a line segment between those ends, with the ends
            // swapped when reverse is set.
            if (!periodic && startPt != endPt)
            {
                var diffVect = startPt - endPt;
                if (diffVect.Magnitude < Accuracy.FitTolerance)
                {
                    if (PointsNearlyLinear(flatPointList))
                    {
                        if (reverse)
                        {
                            newTrCurve = new LineSegment(endPt, startPt);
                        }
                        else
                        {
                            newTrCurve = new LineSegment(startPt, endPt);
                        }

                        return newTrCurve;
                    }
                }
            }

            ISpline spline;
            // Tangent overrides are used only when both are present. The curve is then a cubic
            // through the two end points alone, and interior points are not used.
            if (startTangentOverride != null && endTangentOverride != null)
            {
                var startVertexPoint = flatPointList.GetFirstMember();
                var endVertexPoint = flatPointList.GetLastMember();
                var vect = startVertexPoint - endVertexPoint;

                // Both tangents are scaled to one third of the chord between the ends. For
                // example, ends 6 apart give tangent vectors of length 2.
                var endTangentScale = vect.Magnitude / 3;

                Vector? scaledStartTangent = startTangentOverride == null
                    ? (Vector?) null
                    : startTangentOverride*endTangentScale;

                Vector? scaledEndTangent = endTangentOverride == null
                    ? (Vector?) null
                    : endTangentOverride*endTangentScale;

                // With reverse the end points are swapped, so the cubic runs from the end vertex
                // to the start vertex.
                if (reverse)
                {
                    spline =
                        SplineCurve.InterpolateCubic(
                            new List<Point3D> {endVertexPoint, startVertexPoint},
                            -scaledEndTangent,
                            scaledStartTangent,
                            periodic);
                }
                else
                {
                    spline =
                        SplineCurve.InterpolateCubic(
                            new List<Point3D> { startVertexPoint, endVertexPoint },
                            -scaledStartTangent,
                            scaledEndTangent,
                            periodic);
                }

                if (spline == null)
                {
                    return null;
                }

                // The result is trimmed to the spline's full parameter interval.
                newTrCurve = TrimmedCurve.Create(spline.Curve, spline.GetInterval());
            }
            else
            {
                // Without overrides, a spline is fitted through every flat point, with
                // LengthAccuracy as the requested tolerance. The point list is reversed in place
                // first when asked.
                var tolerance = Accuracy.LengthAccuracy;
                if (reverse)
                {
                    flatPointList.Reverse();
                }

                newTrCurve = Modeler.DefaultModeler.Modeler
                    .CreateSplineByFittingPts(flatPointList, new Vector(0, 0, 0), new Vector(0, 0, 0), tolerance, periodic, out tolerance);

                if (newTrCurve == null)
                {
                    return null;
                }
            }

            // check for reduction to linear
            ITrimmedCurve reducedTrimmedCurve;
            CurveType curveTypeOut;
            // A fitted spline that simplifies to simpler geometry, such as a line, replaces the
            // fit, so straight flat edges stay exact.
            if (TrimmedCurve.GetCurveType(newTrCurve) == CurveType.Spline &&
                CurveSimplifyHelper.TrySimplifyGeometry(newTrCurve, out reducedTrimmedCurve, out curveTypeOut))
            {
                newTrCurve = reducedTrimmedCurve;
            }

            return newTrCurve;
        }

        private static bool TryCreateFlatLine(ICylinder cyl, ITrimmedCurve foldedTrCurve, bool reverse, double uScale,
            Point3D startVtxPoint, Point3D endVtxPoint, double vtxTol, 
            IList<ParamUV> paramPts, out ITrimmedCurve flatTrCurve)
        {
            // Returns true with a flat point curve or line segment. Returns false when the caller
            // should fit a spline instead.
            flatTrCurve = null;
            var foldedCurveType = TrimmedCurve.GetCurveType(foldedTrCurve);
            var minU = double.MinValue;
            var maxU = double.MaxValue;
            ParamUV startPt;
            ParamUV endPt;
            if (paramPts != null)
            {
                // After this loop minU holds the largest U of paramPts and maxU the smallest, and
                // the two are then pushed apart by the angle accuracy. Below, a U above that range
                // is moved down one period and a U below it moved up, so flattened ends fall among
                // the reference parameters.
                foreach (var paramPt in paramPts)
                {
                    if (minU < paramPt.U) minU = paramPt.U;
                    if (maxU > paramPt.U) maxU = paramPt.U;
                }
                maxU -= Accuracy.AngleAccuracy;
                minU += Accuracy.AngleAccuracy;
            }

            var cylPeriod = cyl.ParameterizationU.Period;
            // Other curve types are handled here only when their geometry is a point curve, which
            // flattens to a point curve. Any other curve returns false and is fitted as a spline.
            if (foldedCurveType != CurveType.Line && foldedCurveType != CurveType.Circle)
            {
                var foldedPointCurve = foldedTrCurve.GetGeometry<IPointCurve>();
                if (foldedPointCurve == null)
                {
                    return false;
                }

                var startParam = ((IHasSurface)cyl).ProjectPoint(startVtxPoint).Param;

                if (paramPts != null)
                {
                    if (startParam.U > minU)
                    {
                        // This branch shifts by 2π, while the circle and line branches shift by
                        // the cylinder's own period.
                        startParam = new ParamUV(startParam.U - Math.PI * 2, startParam.V);
                    }
                    else if (startParam.U < maxU)
                    {
                        startParam = new ParamUV(startParam.U + Math.PI * 2, startParam.V);
                    }
                }

                var ptOnPlane = new Point3D(startParam.U * uScale, startParam.V, 0);
                var pointCurve = new PointGeometryCurve(ptOnPlane);
                flatTrCurve = TrimmedCurve.Create(pointCurve);
                return true;
            }

            startPt = ((IHasSurface)cyl).ProjectPoint(startVtxPoint).Param;
            endPt = ((IHasSurface)cyl).ProjectPoint(endVtxPoint).Param;

            // A circle maps to a line only when its ends share V within 10 × FitTolerance, so that
            // it runs around the axis at constant height. Otherwise the spline path takes over.
            if (foldedCurveType == CurveType.Circle)
            {
                var linearDipTol = 10 * Accuracy.FitTolerance;
                if (Math.Abs(startPt.V - endPt.V) > linearDipTol)
                {
                    return false;
                }

                if (paramPts != null)
                {
                    if (startPt.U > minU)
                    {
                        startPt = new ParamUV(startPt.U - cylPeriod, startPt.V);
                    }
                    else if (startPt.U < maxU)
                    {
                        startPt = new ParamUV(startPt.U + cylPeriod, startPt.V);
                    }

                    if (endPt.U > minU)
                    {
                        endPt = new ParamUV(endPt.U - cylPeriod, endPt.V);
                    }
                    else if (endPt.U < maxU)
                    {
                        endPt = new ParamUV(endPt.U + cylPeriod, endPt.V);
                    }
                }
            }
            else if (foldedCurveType == CurveType.Line && paramPts != null)
            {
                if (startPt.U > minU)
                {
                    startPt = new ParamUV(startPt.U - cylPeriod, startPt.V);
                }
                else if (startPt.U < maxU)
                {
                    startPt = new ParamUV(startPt.U + cylPeriod, startPt.V);
                }

                if (endPt.U > minU)
                {
                    endPt = new ParamUV(endPt.U - cylPeriod, endPt.V);
                }
                else if (endPt.U < maxU)
                {
                    endPt = new ParamUV(endPt.U + cylPeriod, endPt.V);
                }
            }

            // for degenerate small curves, a linear segment will be produced
            var startPt1 = new Point3D(startPt.U * uScale, startPt.V, 0);
            var endPt1 = new Point3D(endPt.U * uScale, endPt.V, 0);
            // Coinciding flat ends give false so the spline path handles the curve. A full circle
            // is such a case, because its start and end project to the same U.
            if (startPt1 == endPt1)
            {
                return false;
            }

            // reverse only swaps the segment's ends.
            flatTrCurve = reverse
                ? (ITrimmedCurve)new LineSegment(endPt1, startPt1)
                : new LineSegment(startPt1, endPt1);
            return true;
        }

        public static ITrimmedCurve FlattenTrimmedCurve(ICylinder cyl, ITrimmedCurve foldedTrCurve, bool reverse,
            bool periodic, double uScale, Point3D startVtxPoint, Point3D endVtxPoint,
            double vtxTol, Direction? startTangentOverride, Direction? endTangentOverride,
            IList<ParamUV> paramPts)
        {
            ITrimmedCurve flatTrCurve;
            // A line or point curve is tried first so straight and degenerate edges stay exact.
            // The spline path handles every other case, whether open or closed.
            if (TryCreateFlatLine(cyl, foldedTrCurve, reverse, uScale, startVtxPoint, endVtxPoint, vtxTol, paramPts, out flatTrCurve))
            {
                return flatTrCurve;
            }

            // else whether open or closed, we will make a spline
            return CreateFlatSplineCurve(cyl, uScale, foldedTrCurve, startVtxPoint, endVtxPoint, reverse,
                periodic, startTangentOverride, endTangentOverride);
        }

        public static ITrimmedCurve CreatePlanarCurveForEdge(
            ICylinder cyl,
            IEdge edge,
            bool reverse,
            double uScale,
            Direction? startTangentOverride,
            Direction? endTangentOverride,
            IList<ParamUV> paramPts)
        {
            Point3D startVertexPos;
            Point3D endVertexPos;
            // Vertex positions are taken in the edge's own direction, so for a reversed edge the
            // End vertex gives the start. An end without a vertex uses the curve's end point.
            if (edge.IsReversed)
            {
                startVertexPos = edge.End != null ? edge.End.Position : edge.StartPoint;
                endVertexPos = edge.Start != null ? edge.Start.Position : edge.EndPoint;
            }
            else
            {
                startVertexPos = edge.Start != null ? edge.Start.Position : edge.StartPoint;
                endVertexPos = edge.End != null ? edge.End.Position : edge.EndPoint;
            }

            // The fit is periodic only when Start and End compare equal and the edge
            // parameterization is periodic, as for a full circle.
            var periodic = edge.Start == edge.End && edge.Parameterization.IsPeriodic;

            var precision = EdgeHelper.PrecisionWithVertices(edge);

            // reverse is combined with the edge's own reversal as an exclusive or. A reversed edge
            // that is asked to be reversed again is flattened forward; true and true give false.
            return FlattenTrimmedCurve(
                cyl,
                edge,
                edge.IsReversed != reverse,
                periodic,
                uScale,
                startVertexPos,
                endVertexPos,
                precision,
                startTangentOverride,
                endTangentOverride,
                paramPts);
        }

        /// <summary>
        /// Finds a linear edge of given nominal cylindrical face that can be a good reference to anchor the unfolding
        /// of a cylindrical face on a plane.
        ///
        /// Finding the best edge is vital for proper curve alignment when unfolding so if curves don't line up, think
        /// about how this method is selecting the starting edge.
        /// </summary>
        /// <param name="startNomFace">The nominal face we want to start the unfolding from.</param>
        /// <param name="refPlane">
        /// An optional reference plane. If specified, it will try to locate an edge that is coincident and
        /// inside the plane.
        /// </param>
        /// <param name="bendGeom">
        /// An optional method argument to help in finding wrapping face edge.
        /// </param>
        /// <returns>A nominal edge or null if not found.</returns>
        public static INominalEdge FindStartEdgeForUnfolding(INominalFace startNomFace, IPlane refPlane, SheetMetalBendGeometry bendGeom = null)
        {
            // Only unfoldable surfaces get a start edge. Any other face returns null at once.
            if (SheetMetalGeometry.IsUnfoldableSurface(startNomFace.ModelerFace))
            {
                var startModelerFace = startNomFace.ModelerFace;

                // to reduced the search space, let's collect a few candidates
                var linearEdges = new Set<IEdge>();
                // Candidates are the linear edges of outer loops only, so holes never anchor the
                // unrolling.
                foreach (var loop in LoopHelper.WalkOuterLoops(startModelerFace.Loops))
                {
                    foreach (var edge in loop.Edges)
                    {
                        ILine line;
                        if (!EdgeHelper.IsLinearEdge(edge, out line))
                        {
                            continue;
                        }

                        // simply reduce the number of inspected edges
                        if (refPlane != null &&
                            (!refPlane.ContainsPoint(edge.StartPoint) ||
                            !refPlane.ContainsPoint(edge.EndPoint)))
                        {
                            continue;
                        }

                        // if smooth, could be linear edge with same-radius bend 
                        if (edge.IsSmooth && startModelerFace.GetAdjacentFace(edge).SurfaceType == SurfaceType.Plane)
                        {
                            return startNomFace.Parent.Form.GetDesignEdge(edge);
                        }

                        linearEdges.Add(edge);
                    }
                }

                // Second pass: a smooth edge shared with another cylinder is chosen when it
                // belongs to neither support of the given bend geometry. Without bendGeom and both
                // of its supports, this pass never returns.
                foreach (var edge in linearEdges)
                {
                    var tempEdge = startNomFace.Parent.Form.GetDesignEdge(edge);

                    // if smooth, “Transitional Bend” base their edge orientation on their linear edges
                    if (edge.IsSmooth && startModelerFace.GetAdjacentFace(edge).SurfaceType == SurfaceType.Cylinder && bendGeom != null && bendGeom.Support1 != null && bendGeom.Support2 != null)
                    {
                        if (!bendGeom.Support1.ContainsEdge(tempEdge) && !bendGeom.Support2.ContainsEdge(tempEdge))
                            return tempEdge;
                    }
                }

                // unfolding will follow the unquie parameter direction. Either U or V may result in more accurate initial linkage so we check both
                var checkUParam = startModelerFace.ParameterizationV.Type == ParamType.Periodic;
                // for half pipe style faces also try the opposite parameterization
                if (startModelerFace.SurfaceType == SurfaceType.Spline)
                {
                    foreach (var edge in linearEdges)
                    {
                        var edgeStartParam = startModelerFace.ProjectPoint(edge.StartPoint);
                        var edgeEndParam = startModelerFace.ProjectPoint(edge.EndPoint);

                        if(Accuracy.EqualLengths(edgeStartParam.Param.U, edgeEndParam.Param.U))
                        {
                            checkUParam = true;
                            break;
                        }
                    }
                }

                var testParam = checkUParam
                    ? startModelerFace.BoxUV.IntervalU.Start
                    : startModelerFace.BoxUV.IntervalV[0.5];

                // An edge qualifies when the closest surface point to its midpoint lies within
                // FitTolerance of the chosen iso-curve. The first qualifying edge ends the search.
                // A smooth edge is returned itself; otherwise a smooth coincident partner found by
                // GetSmoothAlignEdge is preferred, then the edge itself.
                foreach (var edge in linearEdges)
                {
                    var testPoint = ((ITrimmedCurve) edge).MidPoint;
                    var closestPoint = startModelerFace.ProjectPointToSurface(testPoint);

                    double distVal;
                    if (checkUParam)
                    {
                        var constUPoint = startModelerFace.Evaluate(new ParamUV(testParam, closestPoint.Param.V))
                            .Point;
                        distVal = (constUPoint - closestPoint.Point).Magnitude;
                    }
                    else
                    {
                        var constVPoint = startModelerFace.Evaluate(new ParamUV(closestPoint.Param.U, testParam))
                            .Point;
                        distVal = (constVPoint - closestPoint.Point).Magnitude;
                    }
                    if (distVal < Accuracy.FitTolerance)
                    {
                        // also if smooth it could be the starting edge
                        if (edge.IsSmooth)
                        {
                            return startNomFace.Parent.Form.GetDesignEdge(edge);
                        }

                        // maybe the edge is the end of a smooth cylinder edge.
                        var alignEdge = GetSmoothAlignEdge(linearEdges, edge);
                        if (alignEdge != null)
                        {
                            return startNomFace.Parent.Form.GetDesignEdge(alignEdge);
                        }

                        // but this is good edge also.
                        return startNomFace.Parent.Form.GetDesignEdge(edge);
                    }
                }

                // we are out of options here, cylinder edges might be too close to the boundaries. In some cases
                // this creates a very small sliver which results in boundaries missing the actual part edges.
                // let's tighten the boundaries based on our relative fit tolerance.
                if (!startModelerFace.TightenPCurves(Accuracy.FitTolerance))
                {
                    return null;
                }

                // The UV box is read again after tightening, before the second pass.
                testParam = checkUParam
                    ? startModelerFace.BoxUV.IntervalU.Start
                    : startModelerFace.BoxUV.IntervalV[0.5];
                foreach (var edge in linearEdges)
                {
                    var testPoint = ((ITrimmedCurve)edge).MidPoint;
                    var closestPoint = startModelerFace.ProjectPointToSurface(testPoint);

                    double distVal;
                    if (checkUParam)
                    {
                        var constUPoint = startModelerFace.Evaluate(new ParamUV(testParam, closestPoint.Param.V))
                            .Point;
                        distVal = (constUPoint - closestPoint.Point).Magnitude;
                    }
                    else
                    {
                        var constVPoint = startModelerFace.Evaluate(new ParamUV(closestPoint.Param.U, testParam))
                            .Point;
                        distVal = (constVPoint - closestPoint.Point).Magnitude;
                    }
                    // The second pass accepts edges up to 2 × FitTolerance from the iso-curve.
                    if (distVal < Accuracy.FitTolerance * 2)
                    {
                        // also if smooth it could be the starting edge
                        if (edge.IsSmooth)
                        {
                            return startNomFace.Parent.Form.GetDesignEdge(edge);
                        }

                        // maybe the edge is the end of a smooth cylinder edge.
                        var alignEdge = GetSmoothAlignEdge(linearEdges, edge);
                        if (alignEdge != null)
                        {
                            return startNomFace.Parent.Form.GetDesignEdge(alignEdge);
                        }

                        // but this is good edge also.
                        return startNomFace.Parent.Form.GetDesignEdge(edge);
                    }
                }

                // maybe this is a thickness face, behind which there could be more edges to pick.
                var refFace = OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(startNomFace, null, null, null);
                if (refFace != null)
                {
                    var refModelerFace = refFace.ModelerFace;
                    testParam = checkUParam
                        ? refModelerFace.BoxUV.IntervalU.Start
                        : refModelerFace.BoxUV.IntervalV[0.5];
                    foreach (var edge in linearEdges)
                    {
                        var neighborModelerFace = EdgeHelper.GetNeighborFace(edge, startModelerFace);
                        // Candidates whose neighbor face cannot be found are skipped.
                        if (neighborModelerFace == null)
                        {
                            continue;
                        }
                        var commonEdges = refModelerFace.GetCommonEdges(neighborModelerFace);
                        if (commonEdges.Count == 0)
                        {
                            continue;
                        }

                        foreach (var refEdge in commonEdges)
                        {
                            ILine line;
                            if (!EdgeHelper.IsLinearEdge(refEdge, out line))
                            {
                                continue;
                            }

                            var testPoint = ((ITrimmedCurve)refEdge).MidPoint;
                            var closestPoint = refModelerFace.ProjectPointToSurface(testPoint);

                            double distVal;
                            if (checkUParam)
                            {
                                var constUPoint = refModelerFace.Evaluate(
                                    new ParamUV(testParam, closestPoint.Param.V)).Point;
                                distVal = (constUPoint - closestPoint.Point).Magnitude;
                            }
                            else
                            {
                                var constVPoint = refModelerFace.Evaluate(
                                    new ParamUV(closestPoint.Param.U, testParam)).Point;
                                distVal = (constVPoint - closestPoint.Point).Magnitude;
                            }
                            if (distVal < Accuracy.FitTolerance)
                            {
                                return startNomFace.Parent.Form.GetDesignEdge(edge);
                            }
                        }
                    }
                }
            }

            return null;
        }

        private static IEdge GetSmoothAlignEdge(IEnumerable<IEdge> linearEdges, IEdge refEdge)
        {
            // The reference must itself be linear, or null is returned. The result is the first
            // other candidate in enumeration order that is linear, smooth and on a line coincident
            // with the reference.
            ILine refLine;
            if (!EdgeHelper.IsLinearEdge(refEdge, out refLine))
            {
                return null;
            }

            foreach (var linearEdge in linearEdges)
            {
                if (linearEdge == refEdge)
                {
                    continue;
                }

                ILine line;
                if (EdgeHelper.IsLinearEdge(linearEdge, out line))
                {
                    if (GeometryComparisonHelper.CoincidentForms(refLine, line) && linearEdge.IsSmooth)
                    {
                        return linearEdge;
                    }
                }
            }

            return null;
        }

        private ICollection<ISolidBody> CreateTempFlatFaces(
            INominalFace foldedNoteAnchorFace,
            ISolidBody noteBoxInFlat
            )
        {
            // The list holds the temporary bodies that DoCleanup disposes. Each early return hands
            // it back empty, with no mappings added.
            var tmpFlatFaceBodies = new List<ISolidBody>();

            // this set is to avoid adding a cycle to our processing. Probably not possible, but better be safe that sorry.
            var processedFaces = new Set<INominalFace>();

            // contains initial faces
            var bucket = new Dictionary<INominalFace, UnwrapInfo>();

            // A bend anchor needs its neutral radius and a start edge. Failing either leaves
            // nothing mapped.
            if (SheetMetalGeometry.IsUnfoldableSurface(foldedNoteAnchorFace.ModelerFace))
            {
                double? avRadius;
                if (!TryComputeAverageRadius(foldedNoteAnchorFace, out avRadius))
                {
                    return tmpFlatFaceBodies;
                }

                // Doing anchor positioning after unfolding (using RefNomEdge). This way
                // we actually don't even need to unfold the whole part since each individual
                // nominal face is unfolded.
                IPlane refPlane = null;
                // The first face of the flat note box, when planar, limits the start edge search
                // to edges lying in that plane.
                if (noteBoxInFlat != null)
                {
                    refPlane =
                        noteBoxInFlat.Faces.GetFirstMember().Surface
                            as IPlane;
                }

                var refNomEdge = FindStartEdgeForUnfolding(foldedNoteAnchorFace, refPlane);
                if (refNomEdge == null)
                {
                    return tmpFlatFaceBodies;
                }

                // The anchor is flattened in place, with an identity face transform and no bend
                // transform.
                bucket.Add(foldedNoteAnchorFace,
                    new UnwrapInfo(refNomEdge, avRadius, Matrix.Identity, null));
            }
            else
            {
                // all faces that belong to a part will have an unwrapping.
                bucket.Add(foldedNoteAnchorFace,
                    new UnwrapInfo(null, null, Matrix.Identity, null));
            }

            // if there is no sheet to unwrap, there is not much we need to do here.
            if (noteBoxInFlat == null)
            {
                return tmpFlatFaceBodies;
            }

            // The flat note box face is the region the chain must cross. Only faces overlapping
            // it, and edges crossing its boundary, continue the walk.
            var flatFace = noteBoxInFlat.Faces.GetFirstMember();
            // Running transform for the current position in the chain. Each crossed bend
            // multiplies in its unfold transform.
            var transToFlat = Matrix.Identity;
            // the bucket is created around the initial anchor. While unwrapping, we find new faces that we will process, too.
            do
            {
                // grab the first, remove it
                var item = bucket.GetFirstMember();
                // Each pass removes one face, and FindContinuationFace adds at most one. The
                // bucket therefore never holds more than one face, and the walk is a single chain
                // from the anchor through the note box.
                bucket.Remove(item.Key);

                var foldedNomFace = item.Key;
                Dictionary<IEdge, IEdge> flatToFoldedEdgeMap;
                ISolidBody flatFaceBody;
                var foldedModelerFace = GetFlattenedFace(item, out flatToFoldedEdgeMap, out flatFaceBody);
                // If a face cannot be flattened, the bucket is now empty and the loop ends.
                if (foldedModelerFace == null)
                {
                    continue;
                }

                // Mappings and temporaries for this face and its offset twin are recorded before
                // searching onward, so a failed search still keeps this face.
                AddFaceRelation(item, foldedModelerFace, tmpFlatFaceBodies);

                Matrix bendTransform;
                // find continuation face
                if (!FindContinuationFace(
                    processedFaces, foldedNomFace, foldedModelerFace, flatToFoldedEdgeMap, flatFace, transToFlat, bucket, out bendTransform))
                {
                    // false means no further face crosses the note box edge, or a step failed. The
                    // chain stops there, keeping what was mapped.
                    break;
                }

                // Faces beyond a bend get this product as their FaceTransform. The bend itself was
                // queued with the transform from before it.
                transToFlat = transToFlat * bendTransform;
            }
            while (bucket.Count > 0);

            return tmpFlatFaceBodies;
        }

        public static bool EdgeIntersectsNote(IEdge edge, IFace noteFace)
        {
            // True as soon as any edge of the note face meets the given edge. A note face with no
            // edges gives false.
            foreach (var noteEdge in noteFace.Edges)
            {
                var trimPoints = TrimHelper.IntersectCurves(noteEdge, edge);
                if (trimPoints.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        private bool TryComputeAverageRadius(INominalFace nomFace, out double? avRadius)
        {
            // When true is returned for a planar sheet face without a bend, avRadius stays null
            // because such a face needs no radius.
            avRadius = null;
            var bendGeom = SheetMetalBendGeometry.Find(nomFace, behavior.Thickness);
            if (bendGeom == null)
            {
                if (nomFace.ModelerFace.SurfaceType == SurfaceType.Plane && SheetMetalHelper.IsSheetFace(nomFace))
                {
                    return true;
                }
                return false;
            }

            ISheetMetalJunction seqJunction;
            // Junction values such as an override allowance and vee die width apply only when the
            // face belongs to a bend junction. Otherwise defaults are used.
            var unfoldParams = SheetMetalHelper.TryGetBendJunction(nomFace, out seqJunction)
                ? new BendUnfoldParameters(seqJunction)
                : new BendUnfoldParameters();

            // standard cylinder nomFace
            var cylNomFace = bendGeom.GetInnerFace();
            if (cylNomFace == null)
            {
                return false;
            }
            var cyl = cylNomFace.ModelerFace.Surface as ICylinder;
            if (cyl == null)
            {
                return false;
            }

            double bendArcAngle;
            if (!bendGeom.ComputeBendArcAngle(out bendArcAngle))
            {
                return false;
            }

            // An override bend allowance is an arc length over the bend, so dividing it by the arc
            // angle gives the radius at which that length arises. For example, allowance 3.77 over
            // π/2 gives 2.4.
            if (unfoldParams.OverrideBendAllowance != null)
            {
                avRadius = unfoldParams.OverrideBendAllowance.Value/bendArcAngle;
                return true;
            }

            var innerRadius = cyl.Radius;
            var thickness = behavior.Thickness;

            double kVal;
            if (!FindKFactor(behavior, unfoldParams.VeeDieWidth, innerRadius, thickness, bendArcAngle, out kVal))
            {
                return false;
            }

            // Neutral radius is the inner radius plus K times thickness. For example, inner radius
            // 2, thickness 1 and K 0.4 give 2.4.
            avRadius = innerRadius + kVal*thickness;
            return true;
        }

        private bool FindContinuationFace(
            Set<INominalFace> processedFaces,
            INominalFace foldedNomFace,
            IFace flatFace,
            Dictionary<IEdge, IEdge> flatToFoldedEdgeMap,
            IFace noteBoxFace,
            Matrix transToFlat,
            Dictionary<INominalFace, UnwrapInfo> bucket,
            out Matrix bendTransform
            )
        {
            // Identity is returned unless a bend is crossed.
            bendTransform = Matrix.Identity;
            // The face is marked processed first so it is never queued again, even when nothing is
            // found.
            processedFaces.Add(foldedNomFace);

            var foldedModelerFace = ((IDesignFace) foldedNomFace).ModelerFace;
            var nomBody = foldedNomFace.Parent;

            // the flat face must overlap the note box
            var boxFlatFace = flatFace.GetBoundingBox(Matrix.Identity);
            // The note box is inflated by 10 × FitTolerance, so faces that only touch its boundary
            // still count.
            var noteBoxFlatFace =
                noteBoxFace.GetBoundingBox(Matrix.Identity)
                    .Inflate(10*Accuracy.FitTolerance);
            if (Box.Intersect(noteBoxFlatFace, boxFlatFace).IsEmpty)
            {
                return false;
            }

            // test all edges
            foreach (var edge in flatFace.Edges)
            {
                // Seam edges join the face to itself and lead to no other face.
                if (edge.IsSeam)
                {
                    continue;
                }

                // A cheap box test comes before the curve intersection test.
                var edgeBox = edge.GetBoundingBox(Matrix.Identity);
                if (Box.Intersect(noteBoxFlatFace, edgeBox).IsEmpty)
                {
                    continue;
                }

                if (!EdgeIntersectsNote(edge, noteBoxFace))
                {
                    continue;
                }

                // check to see if the other face we can use
                IEdge foldedModelerEdgeFromTrimmed;
                IFace foldedModelerNeighborFace = null;
                // Only edges that the flattening related to a folded edge can lead on. An edge
                // that crosses the note box but has no folded neighbor ends the walk with false.
                if (flatToFoldedEdgeMap.TryGetValue(edge, out foldedModelerEdgeFromTrimmed))
                {
                    foldedModelerNeighborFace = EdgeHelper.GetNeighborFace(foldedModelerEdgeFromTrimmed, foldedModelerFace);
                }

                if (foldedModelerNeighborFace == null)
                {
                    return false;
                }

                // Only smooth edges continue the chain. A sharp edge is passed over, and the next
                // edge is tried.
                if (!foldedModelerEdgeFromTrimmed.IsSmooth)
                {
                    continue;
                }

                if (foldedModelerNeighborFace.SurfaceType != SurfaceType.Plane && !SheetMetalGeometry.IsUnfoldableSurface(foldedModelerNeighborFace))
                {
                    continue;
                }

                var neighborNomEdge = nomBody.Form.GetDesignEdge(foldedModelerEdgeFromTrimmed);
                var neighborNomFace = nomBody.Form.GetDesignFace(foldedModelerNeighborFace);
                if (neighborNomFace == null)
                {
                    return false;
                }
                // Faces already handled or already queued are skipped, which also prevents cycles.
                if (processedFaces.Contains(neighborNomFace) || bucket.ContainsKey(neighborNomFace))
                {
                    continue;
                }

                UnwrapInfo newUnwrapInfo;

                // if still planar we trust what we flattened, otherwise we will unwrap it again.
                if (foldedModelerNeighborFace.SurfaceType == SurfaceType.Plane)
                {
                    newUnwrapInfo = new UnwrapInfo(
                        neighborNomEdge,
                        null,
                        transToFlat,
                        bendTransform);
                }
                else
                {
                    // bend transformation applies not only to the refNomEdge, but to any edges adjancent to the bend as well.
                    Matrix bendTransform2;
                    double? bendAllowance;
                    double arcAngle;

                    // compute unwrap values again and place unwrapinfo in bucket.
                    var stepUnfoldInfos = new Dictionary<SheetMetalBendStep, BendStepUnfoldInfo>();
                    ISheetMetalJunction seqJunction;
                    // A curved neighbor must belong to a junction of type Bend, or the walk ends.
                    if (!SheetMetalHelper.TryGetJunction(neighborNomFace, out seqJunction, true))
                    {
                        return false;
                    }
                    if (seqJunction.Type != SheetMetalJunctionType.Bend)
                    {
                        return false;
                    }
                    var unfoldParams = new BendUnfoldParameters(seqJunction);

                    var neighborBendGeom = SheetMetalBendGeometry.Find(neighborNomFace, behavior.Thickness);
                    if (neighborBendGeom == null)
                    {
                        return false;
                    }
                    // Supplies the transform that carries later faces across the bend and the arc
                    // angle. When its allowance value is not null, that value becomes the
                    // neighbor's AverageRadius.
                    if (!neighborBendGeom.ComputeUnfoldTransform(
                        behavior,
                        neighborNomEdge,
                        unfoldParams,
                        stepUnfoldInfos,
                        out bendAllowance,
                        out bendTransform2,
                        out arcAngle))
                    {
                        return false;
                    }

                    // Otherwise the neutral radius is computed the same way as in
                    // TryComputeAverageRadius: inner radius plus K times thickness.
                    if (bendAllowance == null)
                    {
                        double innerRadius;
                        if (!neighborBendGeom.TryGetInnerRadius(out innerRadius))
                        {
                            return false;
                        }

                        var thickness = behavior.Thickness;

                        double kVal;
                        if (!FindKFactor(behavior, unfoldParams.VeeDieWidth, innerRadius, thickness, arcAngle, out kVal))
                        {
                            return false;
                        }

                        bendAllowance = innerRadius + kVal*thickness;
                    }

                    // Handed back to CreateTempFlatFaces, so faces past this bend are placed with
                    // the combined transform while the bend uses the current one.
                    bendTransform = bendTransform2;
                    newUnwrapInfo = new UnwrapInfo(neighborNomEdge, bendAllowance, transToFlat, bendTransform);
                }

                // Only the first qualifying edge queues a face, and the method returns right
                // after.
                bucket.Add(neighborNomFace, newUnwrapInfo);
                return true;
            }
            // No edge led to a usable neighbor, so the chain ends.
            return false;
        }

        private ICollection<ISolidBody> CreateMappingTables(
            ICollection<ISolidBody> sheetsToWrap,
            INominalFace foldedNoteAnchorFace,
            ISolidBody noteBoxBodyInFlat)
        {
            // Without behavior there is no sheet metal data, and with no sheets there is nothing
            // to map.
            if (behavior == null || sheetsToWrap.Count == 0)
            {
                return EmptyCollection<ISolidBody>.Default;
            }

            ISheetMetalUnfoldInfo unfoldInfo = null;
            // For a folded part, the unfolded part whose live anchor face is this note's anchor
            // face supplies the mapping. The first match is used.
            if (part.Type == PartType.SheetMetalFolded)
            {
                foreach (var unfoldedPart in SheetMetalUnfoldInfo.GetUnfoldedParts(part, null))
                {
                    var info = SheetMetalUnfoldInfo.GetUnfoldInfo(unfoldedPart);
                    var anchorFace = info.UnfoldAnchorFace;
                    if (!((IDeleteStateProvider)anchorFace).IsDeleted && anchorFace == foldedNoteAnchorFace)
                    {
                        unfoldInfo = info;
                        break;
                    }
                }
            }
            else if (part.Type == PartType.SheetMetalUnfolded)
            {
                unfoldInfo = SheetMetalUnfoldInfo.GetUnfoldInfo(part);
            }

            // without an unfolded part we unwrap the faces ourselves
            if (unfoldInfo == null)
            {
                // With no matching unfolded part, faces are flattened here, and their temporary
                // bodies are returned for disposal.
                return CreateTempFlatFaces(foldedNoteAnchorFace, noteBoxBodyInFlat);
            }

            // The union of all sheet boxes, inflated by 100 × FitTolerance, limits which flat
            // faces are examined.
            var sheetsBox = Box.Empty;
            foreach (var sheet in sheetsToWrap)
            {
                sheetsBox = sheetsBox.IsEmpty
                    ? sheet.GetBoundingBox(Matrix.Identity)
                    : Box.Unite(sheetsBox, sheet.GetBoundingBox(Matrix.Identity));
            }
            sheetsBox = sheetsBox.Inflate(100 * Accuracy.FitTolerance);

            foreach (var nomBody in unfoldInfo.Parent.Bodies)
            {
                // Bodies without a flat transform are not part of the unfolding and are skipped.
                var flatTransform = unfoldInfo.GetTransform(nomBody);
                if (flatTransform == null)
                {
                    continue;
                }

                // The inverse of the body's flat transform carries flat geometry back to the
                // folded part.
                var flatToFoldedTransform = flatTransform.Inverse;
                foreach (var flatFace in nomBody.Form.Body.GetFaces(sheetsBox))
                {
                    var flatNomFace = nomBody.Form.GetDesignFace(flatFace);
                    // One flat face can stand for several folded faces. All of them share the
                    // face's single transform, so the indexer stores the same matrix each time.
                    foreach (var foldedNomFace in unfoldInfo.GetFoldedNominalFaces(flatNomFace))
                    {
                        flatToFoldedNomFaces.Add(flatFace, foldedNomFace);
                        flatToFoldedTransforms[flatFace] = flatToFoldedTransform;
                    }
                }
            }

            // The unfolded part owns these faces, so there are no temporaries to dispose.
            return EmptyCollection<ISolidBody>.Default;
        }

        public bool Wrap(
            INominalFace foldedNoteAnchorFace,
            ISolidBody noteBoxInFlat,
            ISolidBody extendedNoteBoxInFlat,
            IList<ISolidBody> sheetsToWrap,
            bool needOffsetWraps,
            Dictionary<IFace, IList<ISolidBody>> noteBoxesInFolded,
            Dictionary<IFace, IList<ISolidBody>> foldedSheets,
            ref Dictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> flatSheets)
        {
            // Gives false when there is nothing to wrap. The note box wrap below is the other path
            // that reports false.
            if (sheetsToWrap == null || sheetsToWrap.Count == 0)
            {
                return false;
            }

            // The extended note box, when given, decides which faces get mapped. The plain note
            // box is what gets wrapped further down.
            var tmpFaceBodies = CreateMappingTables(sheetsToWrap, foldedNoteAnchorFace, extendedNoteBoxInFlat ?? noteBoxInFlat);
            IList<ISolidBody> offsetSheets = new List<ISolidBody>();
            var succeeded = false;
            try
            {
                // Relates each sheet to the flat faces it lies on and their folded faces. It reads
                // the tables just filled, so it must come after CreateMappingTables.
                var affectedFaces = GetAffectedFaces(sheetsToWrap);
                if (needOffsetWraps)
                {
                    // Offset copies sit one thickness behind the sheets so they land on the
                    // opposite skin. They are temporary and disposed in finally.
                    offsetSheets = GetSheetsOnOffsetFaces(affectedFaces);
                }

                // Offset sheets are matched against the same tables. When this wrapper flattened
                // the faces itself, the offset twins from AddFaceRelation are what they can land
                // on.
                var offsetAffectedFaces = GetAffectedFaces(offsetSheets);

                foreach (var sheet in sheetsToWrap)
                {
                    if (!CreateWrappedSheets(sheet, affectedFaces, foldedSheets, flatSheets))
                    {
                        break;
                    }
                }

                foreach (var sheet in offsetSheets)
                {
                    if (!CreateWrappedSheets(sheet, offsetAffectedFaces, foldedSheets, flatSheets))
                    {
                        break;
                    }
                }

                if (noteBoxInFlat != null)
                {
                    var noteBoxAffectedFaces = GetAffectedFaces(ListHelper.List(noteBoxInFlat));
                    // Note box pieces go to noteBoxesInFolded, and no flat copies are kept because
                    // flatSheets is passed as null.
                    if (!CreateWrappedSheets(noteBoxInFlat, noteBoxAffectedFaces, noteBoxesInFolded, null))
                    {
                        return false;
                    }
                }

                succeeded = true;
            }
            finally
            {
                // Offset copies are disposed on every path, whether the wrap succeeded or not.
                foreach (var sheet in offsetSheets)
                {
                    sheet.Dispose();
                }

                // On failure, all output maps are emptied and their bodies disposed, so the
                // caller gets nothing partial.
                if (!succeeded)
                {
                    foreach (var sheets in foldedSheets.Values)
                    {
                        foreach (var sheet in sheets)
                        {
                            sheet.Dispose();
                        }
                    }
                    foldedSheets.Clear();

                    foreach (var sheets in noteBoxesInFolded.Values)
                    {
                        foreach (var sheet in sheets)
                        {
                            sheet.Dispose();
                        }
                    }
                    noteBoxesInFolded.Clear();

                    foreach (var faceSheets in flatSheets.Values)
                    {
                        foreach (var sheets in faceSheets.Values)
                        {
                            foreach (var sheet in sheets)
                            {
                                sheet.Dispose();
                            }
                        }
                    }
                    flatSheets.Clear();
                }
                else if (tmpFaceBodies.Count > 0)
                {
                    // the flat sheets refer to temporary faces, so they are of no use to the caller
                    var flatSheetBodies = new Set<ISolidBody>();
                    foreach (var faceSheets in flatSheets.Values)
                    {
                        foreach (var sheets in faceSheets.Values)
                        {
                            foreach (var sheet in sheets)
                            {
                                flatSheetBodies.Add(sheet);
                            }
                        }
                    }

                    foreach (var sheet in flatSheetBodies)
                    {
                        sheet.Dispose();
                    }
                    flatSheets.Clear();
                    // The caller's reference is set to null so it can tell the flat sheets were
                    // dropped.
                    flatSheets = null;
                }

                // The tables are cleared and temporaries disposed last, after the flat sheets that
                // refer to those temporaries are gone.
                DoCleanup(tmpFaceBodies);
            }

            return true;
        }

        private IList<ISolidBody> GetSheetsOnOffsetFaces(
            Dictionary<ISolidBody, IMultiValueDictionary<IFace, INominalFace>> flatFacesToFoldedFaces)
        {
            IList<ISolidBody> offsetSheets = new List<ISolidBody>();
            var thickness = behavior.Thickness;
            foreach (var item in flatFacesToFoldedFaces)
            {
                // Each affected sheet is copied, reversed and moved one thickness against the
                // normal of the first flat face it lies on. For example, thickness 1.5 with normal
                // +Z moves the copy to Z − 1.5.
                var offsetSheet = item.Key.Copy(null);
                offsetSheet.Reverse(null);
                var offsetDir = -FaceGeometry.Normal(item.Value.Keys.GetFirstMember());
                var offset = thickness * offsetDir;
                offsetSheet.Transform(Matrix.CreateTranslation(offset));
                offsetSheets.Add(offsetSheet);
            }
            return offsetSheets;
        }

        private Matrix GetFlatFaceToFoldedFaceTransform(IFace flatFace)
        {
            Matrix transform;
            // null means the face was never mapped.
            if (flatToFoldedTransforms.TryGetValue(flatFace, out transform))
            {
                return transform;
            }
            return null;
        }

        private bool CreateWrappedSheets(
            ISolidBody sheetBody,
            IDictionary<ISolidBody, IMultiValueDictionary<IFace, INominalFace>> flatSheetToFlatFoldedFaceMap,
            IDictionary<IFace, IList<ISolidBody>> foldedSheets,
            IDictionary<ISolidBody, IDictionary<IFace, IList<ISolidBody>>> flatSheets)
        {
            IMultiValueDictionary<IFace, INominalFace> flatToFoldedFaces;
            // A sheet that lies on no mapped flat face cannot be wrapped and reports false.
            if (!flatSheetToFlatFoldedFaceMap.TryGetValue(sheetBody, out flatToFoldedFaces))
            {
                return false;
            }

            // One entry per flat face, each holding the pieces of the sheet that lie on it. The
            // pieces are disposed in finally.
            var splitSheets = SplitSheet(sheetBody, flatToFoldedFaces.Keys);
            try
            {
                foreach (var item in splitSheets)
                {
                    var flatFace = item.Key;
                    var pieces = item.Value;

                    // Flat copies are grouped by flat body and then by flat face. Copies are
                    // stored because the pieces themselves are disposed at the end.
                    if (flatSheets != null)
                    {
                        var flatBody = (ISolidBody)flatFace.Body;
                        foreach (var piece in pieces)
                        {
                            IDictionary<IFace, IList<ISolidBody>> faceSheets;
                            if (!flatSheets.TryGetValue(flatBody, out faceSheets))
                            {
                                faceSheets = new Dictionary<IFace, IList<ISolidBody>>();
                                flatSheets.Add(flatBody, faceSheets);
                            }

                            IList<ISolidBody> sheets;
                            if (!faceSheets.TryGetValue(flatFace, out sheets))
                            {
                                sheets = new ListWithExtraCount<ISolidBody>();
                                faceSheets.Add(flatFace, sheets);
                            }

                            sheets.Add(piece.Copy(null));
                        }
                    }

                    foreach (var piece in pieces)
                    {
                        // A piece is placed once on each folded face that its flat face stands
                        // for.
                        foreach (var foldedNomFace in flatToFoldedFaces.GetValues(flatFace))
                        {
                            var transToFolded = GetFlatFaceToFoldedFaceTransform(flatFace);
                            if (transToFolded == null)
                            {
                                return false;
                            }

                            // A planar target needs only a rigid move by the flat-to-folded
                            // matrix.
                            if (foldedNomFace.ModelerFace.SurfaceType == SurfaceType.Plane)
                            {
                                var foldedSheet = piece.Copy(null);
                                foldedSheet.Transform(transToFolded);

                                var foldedFace = foldedNomFace.ModelerFace;
                                IList<ISolidBody> foldedFaceSheets;
                                if (!foldedSheets.TryGetValue(foldedFace, out foldedFaceSheets))
                                {
                                    foldedFaceSheets = new ListWithExtraCount<ISolidBody>();
                                    foldedSheets.Add(foldedFace, foldedFaceSheets);
                                }
                                foldedFaceSheets.Add(foldedSheet);
                            }
                            else
                            {
                                // The flat face supplies the plane the wrap works in, and the flat
                                // pieces lie on it.
                                var flatPlane = flatFace.GetSurface<IPlane>();
                                ICylinder alignedCylinder;
                                IList<ICollection<ITrimmedCurve>> foldedLoops = new List<ICollection<ITrimmedCurve>>();
                                ISolidBody foldedSheet = null;

                                // For a face piece, every loop of its first face is wrapped curve
                                // by curve in loop order, and a trimmed sheet is built on the
                                // folded surface.
                                if (piece.Faces.Count > 0)
                                {
                                    foreach (var loop in piece.Faces.GetFirstMember().Loops)
                                    {
                                        IList<ITrimmedCurve> loopCurves = new List<ITrimmedCurve>();
                                        foreach (var fin in loop.Fins)
                                        {
                                            // Curves of reversed fins are reversed copies, so each
                                            // loop is fed as a directed chain.
                                            ITrimmedCurve finCurve = fin.Edge;
                                            if (fin.IsReversed)
                                            {
                                                finCurve = TrimmedCurve.ReverseTrimmedCurve(TrimmedCurve.Copy(fin.Edge));
                                            }
                                            loopCurves.Add(finCurve);
                                        }

                                        var wrappedCurves = WrapTrimCurves(behavior, foldedNomFace, loopCurves, flatPlane, transToFolded, out alignedCylinder);
                                        // This WrapTrimCurves overload returns an empty map on any
                                        // failure and handles only cylinders. A count mismatch
                                        // therefore means the piece cannot be wrapped, and the
                                        // whole call fails.
                                        if (wrappedCurves.Keys.Count != loopCurves.Count)
                                        {
                                            return false;
                                        }

                                        IList<ITrimmedCurve> foldedLoop = new List<ITrimmedCurve>();
                                        // The map is keyed by the curve instances passed in, so
                                        // looking them up in loop order rebuilds the loop.
                                        foreach (var loopCurve in loopCurves)
                                        {
                                            foldedLoop.Add(wrappedCurves[loopCurve]);
                                        }
                                        foldedLoops.Add(foldedLoop);
                                    }

                                    foldedSheet = Modeler.DefaultModeler.Modeler.CreateModel().CreateTrimmedSheet(
                                        foldedNomFace.ModelerFace.Surface, Accuracy.FitTolerance, foldedLoops, true);
                                }
                                else if (piece.Edges.Count > 0)
                                {
                                    // Wire pieces from SplitSheet hold one imprinted edge each, so
                                    // only the first edge is wrapped into a curve body.
                                    var wrappedCurves = WrapTrimCurves(
                                        behavior,
                                        foldedNomFace,
                                        CollectionHelper.Create(new ITrimmedCurve[] { piece.Edges.GetFirstMember() }),
                                        flatPlane,
                                        transToFolded,
                                        out alignedCylinder);
                                    if (wrappedCurves.Keys.Count != 1)
                                    {
                                        return false;
                                    }

                                    foldedSheet = Modeler.DefaultModeler.Modeler.CreateModel().CreateCurve(wrappedCurves.Values.GetFirstMember());
                                }

                                // A null result from the modeler is dropped without failing the
                                // call.
                                if (foldedSheet != null)
                                {
                                    var foldedFace = foldedNomFace.ModelerFace;
                                    IList<ISolidBody> foldedFaceSheets;
                                    if (!foldedSheets.TryGetValue(foldedFace, out foldedFaceSheets))
                                    {
                                        foldedFaceSheets = new ListWithExtraCount<ISolidBody>();
                                        foldedSheets.Add(foldedFace, foldedFaceSheets);
                                    }
                                    foldedFaceSheets.Add(foldedSheet);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                // Pieces are disposed on every path. Only the copies made above survive in the
                // outputs.
                foreach (var item in splitSheets)
                {
                    foreach (var piece in item.Value)
                    {
                        piece.Dispose();
                    }
                }
            }

            return true;
        }

        private Dictionary<ISolidBody, IMultiValueDictionary<IFace, INominalFace>> GetAffectedFaces(IList<ISolidBody> sheetBodies)
        {
            var affectedFaces = new Dictionary<ISolidBody, IMultiValueDictionary<IFace, INominalFace>>();
            if (sheetBodies.Count == 0)
            {
                return affectedFaces;
            }

            foreach (var flatFace in flatToFoldedNomFaces.Keys)
            {
                // Only planar flat faces are candidates, because sheets are matched to them by
                // plane coincidence.
                var flatPlane = flatFace.Surface as IPlane;
                if (flatPlane == null)
                {
                    continue;
                }

                var flatFaceBox = flatFace.GetBoundingBox(Matrix.Identity);
                Matrix transform;
                if (!flatToFoldedTransforms.TryGetValue(flatFace, out transform))
                {
                    continue;
                }

                foreach (var sheetBody in sheetBodies)
                {
                    // Box overlap is checked first, then the precise test.
                    if (Box.Intersect(sheetBody.GetBoundingBox(Matrix.Identity), flatFaceBox).IsEmpty)
                    {
                        continue;
                    }

                    if (sheetBody.Faces.Count > 0)
                    {
                        // A face sheet must lie on a plane coincident with the flat face, judged
                        // by its first face only.
                        var sheetPlane = sheetBody.Faces.GetFirstMember().GetGeometry<IPlane>();
                        if (sheetPlane == null || !GeometryComparisonHelper.CoincidentForms(flatPlane, sheetPlane))
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // A wire sheet qualifies when its first edge lies in the flat plane. A
                        // body with neither faces nor edges is skipped.
                        if (sheetBody.Edges.Count <= 0)
                        {
                            continue;
                        }

                        ITrimmedCurve sheetCurve = sheetBody.Edges.GetFirstMember();
                        if (!flatPlane.ContainsCurve(sheetCurve))
                        {
                            continue;
                        }
                    }

                    ICollection<INominalFace> foldedNomFaces;
                    if (!flatToFoldedNomFaces.TryGetValues(flatFace, out foldedNomFaces))
                    {
                        continue;
                    }

                    // Each sheet's entry is created on its first hit and collects flat face to
                    // folded face pairs over every matching flat face.
                    foreach (var foldedNomFace in foldedNomFaces)
                    {
                        if (!affectedFaces.ContainsKey(sheetBody))
                        {
                            affectedFaces.Add(sheetBody, new MultiValueDictionary<IFace, INominalFace>());
                        }
                        affectedFaces[sheetBody].Add(flatFace, foldedNomFace);
                    }
                }
            }

            return affectedFaces;
        }

        private void AddManifoldSheetsToList(IFace flatFace, ISolidBody solidBody, MultiValueDictionary<IFace, ISolidBody> flatFaceToSheet)
        {
            // A manifold body is kept whole, but only if it still has faces.
            if (solidBody.IsManifold)
            {
                if (solidBody.Faces.Count > 0)
                {
                    flatFaceToSheet.Add(flatFace, solidBody);
                }
                return;
            }

            // A non-manifold result is separated, with every non-manifold joint unstitched, and
            // only pieces with faces are kept. Wire leftovers are dropped.
            var options = new SeparateOptions { UnstitchNonManifold = UnstitchNonManifold.All };
            foreach (var body in solidBody.SeparateManifold(options))
            {
                if (body.Faces.Count > 0)
                {
                    flatFaceToSheet.Add(flatFace, body);
                }
            }
        }

        private MultiValueDictionary<IFace, ISolidBody> SplitSheet(ISolidBody sheetBody, IEnumerable<IFace> faces)
        {
            var flatFaceToSheet = new MultiValueDictionary<IFace, ISolidBody>();

            // wire bodies are imprinted on each face
            if (sheetBody.Faces.Count == 0)
            {
                if (sheetBody.Edges.Count > 0)
                {
                    // Every given face is tried, with no box test, and each imprinted edge becomes
                    // its own curve body.
                    foreach (var face in faces)
                    {
                        var faceBody = (face.Body as ISolidBody).CopyFaces(CollectionHelper.Create(new IFace[] { face }), null);
                        foreach (var edge in sheetBody.Edges)
                        {
                            foreach (var item in faceBody.ImprintCurves(CollectionHelper.Create(new ITrimmedCurve[] { edge })))
                            {
                                foreach (var imprintedEdge in item.Value)
                                {
                                    var curveBody = Modeler.DefaultModeler.Modeler.CreateModel().CreateCurve(imprintedEdge);
                                    flatFaceToSheet.Add(face, curveBody);
                                }
                            }
                        }
                        // The face copy only hosts the imprint and is disposed afterwards.
                        faceBody.Dispose();
                    }
                }
                return flatFaceToSheet;
            }

            // The sheet box is inflated by 10 × FitTolerance, so faces that meet the sheet only
            // along its edge are still tried.
            var sheetBox = sheetBody.GetBoundingBox(Matrix.Identity).Inflate(10 * Accuracy.FitTolerance);
            foreach (var face in faces)
            {
                var faceBox = face.GetBoundingBox(Matrix.Identity);
                if (Box.Intersect(sheetBox, faceBox).IsEmpty)
                {
                    continue;
                }

                // The Boolean works on copies, so the input sheet and the face's body stay
                // untouched.
                var sheetCopy = sheetBody.Copy(null);
                var faceBody = (face.Body as ISolidBody).CopyFaces(CollectionHelper.Create(new IFace[] { face }), null);

                var options = new BooleanOptions();
                // Intersect keeps only the part of the sheet copy that lies over the face. Open,
                // disjoint and non-manifold results are accepted and split below.
                options.AcceptOpenBody = true;
                options.AllowDisjoint = NominalBody.GetAllowDisjoint(BooleanOperation.Intersect);
                options.DoBooleanOnlyIfIntersect = true;
                options.IntersectBody = true;
                options.OpenBody = true;
                options.AllowNonManifold = true;

                // On success, the disjoint bodies split off the copy and the copy itself are both
                // passed to AddManifoldSheetsToList.
                if (sheetCopy.Boolean(faceBody, BooleanOperation.Intersect, options, null, null))
                {
                    foreach (var body in sheetCopy.SeparateDisjoint(false))
                    {
                        AddManifoldSheetsToList(face, body, flatFaceToSheet);
                    }
                    AddManifoldSheetsToList(face, sheetCopy, flatFaceToSheet);
                }

                // Copies not kept as pieces are disposed at once.
                if (!flatFaceToSheet.Values.Contains(sheetCopy))
                {
                    sheetCopy.Dispose();
                }
                if (!flatFaceToSheet.Values.Contains(faceBody))
                {
                    faceBody.Dispose();
                }
            }

            // orient the pieces like the faces they lie on
            foreach (var item in flatFaceToSheet)
            {
                // Every piece here has a face, because AddManifoldSheetsToList keeps only bodies
                // with faces. A piece whose first face normal points against the face normal is
                // reversed.
                var faceNormal = FaceGeometry.Normal(item.Key);
                foreach (var sheet in item.Value)
                {
                    var sheetNormal = FaceGeometry.Normal(sheet.Faces.GetFirstMember());
                    if (Vector.Dot(faceNormal, sheetNormal) < 0)
                    {
                        sheet.Reverse(null);
                    }
                }
            }

            return flatFaceToSheet;
        }

        public static Dictionary<ITrimmedCurve, ITrimmedCurve> WrapTrimCurves(
            ISheetMetalBehavior behavior,
            INominalFace foldedNomFace,
            ICollection<ITrimmedCurve> trimmedCurves,
            IPlane flatFacePlane,
            Matrix transToFolded,
            out ICylinder alignedCylinder)
        {
            var res = new Dictionary<ITrimmedCurve, ITrimmedCurve>();
            IPlane alignedPlane;
            double uScale;
            // One set of wrap data serves all curves: an aligned plane, an aligned cylinder and
            // the U scale. If it cannot be found, the map is empty.
            if (!CollectWrapInformation(behavior, foldedNomFace, flatFacePlane, transToFolded, out alignedPlane, out alignedCylinder, out uScale))
            {
                return res;
            }

            foreach (var trCurve in trimmedCurves)
            {
                // Each curve is first moved into folded space, where the aligned plane lies, and
                // then wrapped.
                var wrappedCurve = CreateCurveOnCylinder(alignedPlane, alignedCylinder, TrimmedCurve.Create(trCurve, transToFolded), uScale);
                if (wrappedCurve == null)
                {
                    // Any failure empties the map, so callers see either all curves or none.
                    res.Clear();
                    break;
                }
                res.Add(trCurve, wrappedCurve);
            }

            return res;
        }

        public static IList<KeyValuePair<Point3D, Point3D>> WrapPoints(
            ISheetMetalBehavior behavior,
            INominalFace foldedNomFace,
            ICollection<Point3D> points,
            IPlane flatFacePlane,
            Matrix transToFolded)
        {
            IList<KeyValuePair<Point3D, Point3D>> res = new List<KeyValuePair<Point3D, Point3D>>();
            ICylinder alignedCylinder;
            IPlane alignedPlane;
            double uScale;
            // If the wrap data cannot be found, the list is empty.
            if (!CollectWrapInformation(behavior, foldedNomFace, flatFacePlane, transToFolded, out alignedPlane, out alignedCylinder, out uScale))
            {
                return res;
            }

            foreach (var point in points)
            {
                // Plane U times uScale, which is one over the neutral radius, is an angle on the
                // aligned cylinder, and V is kept. For example, with uScale 1/2.4 a point at U
                // 3.77 goes to an angle of about π/2.
                var planeParam = ((IHasSurface)alignedPlane).ProjectPoint(point).Param;
                var wrappedPoint = alignedCylinder.Evaluate(new ParamUV(uScale * planeParam.U, planeParam.V)).Point;
                res.Add(new KeyValuePair<Point3D, Point3D>(point, wrappedPoint));
            }

            return res;
        }

        public static bool ComputeUScale(ISheetMetalBehavior behavior, IFace cylFace, ICylinder cyl, double? veeDieWidth, double bendAngle, out double uScale)
        {
            // The normal at the face's (0,0) proportion is compared with the direction toward the
            // axis. Unless they agree, the face is the outer skin, and its radius is reduced by
            // the thickness to get the inner radius.
            var faceProp = cylFace.EvalProportion(0, 0);
            var toAxis = (cyl.Axis.ProjectPoint(faceProp.Point).Point - faceProp.Point).Direction;
            var flip = true;
            var normal = faceProp.Normal;
            if (cylFace.IsReversed)
            {
                normal = -normal;
            }
            if (normal.IsSameAs(toAxis))
            {
                flip = false;
            }

            var innerRadius = cyl.Radius;
            var thickness = behavior.Thickness;
            if (flip)
            {
                innerRadius -= thickness;
            }

            // If FindKFactor fails, uScale is left at the face radius.
            uScale = cyl.Radius;
            double kVal;
            if (!FindKFactor(behavior, veeDieWidth, innerRadius, thickness, bendAngle, out kVal))
            {
                return false;
            }

            // For example, an outer face of radius 3, thickness 1 and K 0.4 give inner radius 2
            // and uScale 2.4.
            uScale = innerRadius + kVal * thickness;
            return true;
        }

        public static bool ComputeUnwrapScale(ISheetMetalBehavior behavior, INominalFace foldedNomFace, IFace cylFace, ICylinder cyl, Point3D refPointInFace, out double uScale)
        {
            double? overrideBendAllowance = null;
            double? veeDieWidth = null;
            ISheetMetalJunction seqJunction;
            // Override allowance and vee die width are read only when the face is in a bend
            // junction.
            if (SheetMetalHelper.TryGetBendJunction(foldedNomFace, out seqJunction))
            {
                overrideBendAllowance = seqJunction.OverrideBendAllowance;
                veeDieWidth = seqJunction.VeeDieWidth;
            }

            uScale = cyl.Radius;

            double? bendAngle = null;
            // The bend angle from bend geometry is used only together with an override allowance,
            // and it needs both supports.
            if (overrideBendAllowance.HasValue)
            {
                var bendGeom = SheetMetalBendGeometry.Find(foldedNomFace, behavior.Thickness);
                double arcAngle;
                if (bendGeom != null && bendGeom.Support1 != null && bendGeom.Support2 != null && bendGeom.ComputeBendArcAngle(out arcAngle))
                {
                    bendAngle = arcAngle;
                }
            }

            // Otherwise the angle is the face's cross-section width divided by its radius. For
            // example, width 4.71 at radius 3 gives about 1.57.
            if (!bendAngle.HasValue)
            {
                double faceWidth;
                if (!ComputeFaceWidth(refPointInFace, cyl.Axis.Direction, cylFace, out faceWidth))
                {
                    return false;
                }
                bendAngle = faceWidth / cyl.Radius;
            }

            // An override allowance gives the scale directly as allowance over angle.
            if (overrideBendAllowance.HasValue)
            {
                uScale = overrideBendAllowance.Value / bendAngle.Value;
                return true;
            }

            if (!ComputeUScale(behavior, cylFace, cyl, veeDieWidth, bendAngle.Value, out uScale))
            {
                return false;
            }

            return true;
        }

        public static bool CollectWrapInformation(ISheetMetalBehavior behavior, INominalFace foldedNomFace, IPlane flatFacePlane,
            Matrix transToFolded, out IPlane alignedPlane, out ICylinder alignedCylinder, out double uScale)
        {
            alignedPlane = null;
            alignedCylinder = null;
            uScale = 0;

            // Deleted or absent faces, and faces that are not cylinders, give false with null
            // outputs and a zero scale.
            if (foldedNomFace == null || ((IDeleteStateProvider)foldedNomFace).IsDeleted)
            {
                return false;
            }

            var face = ((IDesignFace)foldedNomFace).ModelerFace;
            if (face.SurfaceType != SurfaceType.Cylinder)
            {
                return false;
            }

            // Look for a linear edge that is on the folded flange plane.
            IEdge startingEdge = null;
            // The flat plane is moved into folded space. A linear edge lying on it is where the
            // flange meets the bend, and the wrapping starts there.
            var foldedFacePlane = flatFacePlane.CreateTransformedCopy(transToFolded);
            foreach (var edge in face.Edges)
            {
                ILine line;
                if (EdgeHelper.IsLinearEdge(edge, out line) && foldedFacePlane.ContainsCurve(edge))
                {
                    startingEdge = edge;
                    break;
                }
            }
            if (startingEdge == null)
            {
                return false;
            }

            var startPoint = startingEdge.StartPoint;

            Direction cbtOut, cbtIn;
            if (!EdgeHelper.TryGetCrossBoundaryTangent(face, startingEdge, 0.0, out cbtOut, out cbtIn))
            {
                return false;
            }

            var cyl = face.GetSurface<ICylinder>().Clone();
            if (cyl == null)
            {
                return false;
            }

            double unwrapScale;
            if (!ComputeUnwrapScale(behavior, foldedNomFace, face, cyl, startingEdge.MidPoint, out unwrapScale))
            {
                return false;
            }
            // Wrapping runs the other way from flattening, so the scale is inverted: flat length
            // times one over the neutral radius is an angle. For example, neutral radius 2.4 gives
            // uScale ≈ 0.417.
            uScale = 1.0 / unwrapScale;

            // The aligned cylinder has its origin on the axis beside the edge start, X toward that
            // start, Y against the outward tangent, and the same radius. The aligned plane passes
            // through the start point and is spanned by Y and the axis.
            var axisPoint = cyl.Axis.ProjectPoint(startPoint).Point;
            var dirX = (startPoint - axisPoint).Direction;
            var dirY = -cbtOut;
            alignedCylinder = new Cylinder(axisPoint, dirX, dirY, cyl.Radius);
            alignedPlane = new Plane(startPoint, dirY, alignedCylinder.Axis.Direction);
            return true;
        }

        private static ITrimmedCurve CreateUvCurve(IList<Point3D> uvPoints, bool bPeriodic, double uScale, ISurface surf)
        {
            // The unscaled plane parameters are interpolated first. Then only the X of each
            // control point is multiplied by uScale, which stretches the spline along U by that
            // factor.
            var spline = SplineCurve.InterpolateCubic(uvPoints, null, null, bPeriodic);
            if (spline == null)
            {
                return null;
            }

            NurbsData nurbsData;
            IList<ControlPoint> controlPoints;
            spline.GetNurbsData(out nurbsData, out controlPoints);

            IList<ControlPoint> scaledControlPoints = new List<ControlPoint>();
            for (var i = 0; i < controlPoints.Count; i++)
            {
                var position = controlPoints[i].Position;
                var weight = controlPoints[i].Weight;
                var scaledPosition = new Point3D(uScale * position.X, position.Y, 0);
                scaledControlPoints.Add(new ControlPoint(scaledPosition, weight));
            }

            ITrimmedCurve uvCurve;
            // The scaled spline is laid on the surface as a UV curve. It is returned only when
            // TryGetSingleMember succeeds.
            if (CollectionHelper.TryGetSingleMember(
                Modeler.DefaultModeler.Modeler.CreateSplineUV(new BSplineData(nurbsData, scaledControlPoints), surf), out uvCurve))
            {
                return uvCurve;
            }

            return null;
        }

        public static ITrimmedCurve CreateCurveOnCylinder(IPlane alignedPlane, ICylinder cyl, ITrimmedCurve trCurve, double uScale)
        {
            // A scale below LengthAccuracy gives null.
            if (uScale < Accuracy.LengthAccuracy)
            {
                return null;
            }

            // Curves that do not lie in the aligned plane cannot be mapped.
            if (!alignedPlane.ContainsCurve(trCurve))
            {
                return null;
            }

            var curveToBeWrapped = trCurve.Curve;
            // The polyline at default accuracy is densified to at least MinPolylinePointNum
            // points, so the UV fit has enough samples. A two point line becomes 3, 5, 9 and then
            // 17 points.
            IList<Point3D> pointList = new List<Point3D>(curveToBeWrapped.GetPolyline(
                trCurve.Interval, PolylineAccuracy.Default));
            if (pointList.Count < MinPolylinePointNum)
            {
                for (var i = 0; i < MinPolylinePointNum; i++)
                {
                    pointList = SubdividePolyline(curveToBeWrapped, pointList);
                    if (pointList.Count >= MinPolylinePointNum)
                    {
                        break;
                    }
                }
            }
            // A curve whose polyline stays below two points cannot be fitted.
            if (pointList.Count < 2)
            {
                return null;
            }

            // Only plane parameters are kept, with Z set to zero.
            IList<Point3D> uvPoints = new List<Point3D>();
            foreach (var point in pointList)
            {
                var planeParam = ((IHasSurface)alignedPlane).ProjectPoint(point).Param;
                uvPoints.Add(new Point3D(planeParam.U, planeParam.V, 0));
            }

            var startEval = trCurve.EvalProportion(0);
            var endEval = trCurve.EvalProportion(1);
            // A closed curve is fitted as a periodic spline.
            if (startEval.Point == endEval.Point)
            {
                return CreateUvCurve(uvPoints, true, uScale, cyl);
            }

            var startParam = new ParamUV(uScale * uvPoints[0].X, uvPoints[0].Y);
            var endParam = new ParamUV(uScale * uvPoints[uvPoints.Count - 1].X, uvPoints[uvPoints.Count - 1].Y);
            var startPoint = cyl.Evaluate(startParam).Point;
            var endPoint = cyl.Evaluate(endParam).Point;
            // Ends that meet once wrapped, within 10 × FitTolerance, are fitted open without
            // extension. An example is a flat line exactly one neutral circumference long, which
            // wraps to a full 2π.
            if (Point3D.GetDistanceOfTwoPoints(startPoint, endPoint) < 10 * Accuracy.FitTolerance)
            {
                return CreateUvCurve(uvPoints, false, uScale, cyl);
            }

            // extend the curve a bit at both ends so that the ends of the wrapped curve are well defined
            var count = pointList.Count;
            Direction startTangent, endTangent;
            // Tangents are matched to the polyline ends, which may run opposite to the curve's
            // parameter direction.
            if (pointList[0] == startEval.Point)
            {
                startTangent = startEval.Tangent;
                endTangent = endEval.Tangent;
            }
            else
            {
                startTangent = endEval.Tangent;
                endTangent = startEval.Tangent;
            }

            // Directions point outward from the first and last polyline segments. A zero segment
            // gives null.
            var startDir = (pointList[0] - pointList[1]).Direction;
            if (startDir.IsZero)
            {
                return null;
            }
            var endDir = (pointList[count - 1] - pointList[count - 2]).Direction;
            if (endDir.IsZero)
            {
                return null;
            }

            // Tangents are flipped so each points out of the curve at its end.
            if (Vector.Dot(startDir, startTangent) < 0)
            {
                startTangent = -startTangent;
            }
            if (Vector.Dot(endDir, endTangent) < 0)
            {
                endTangent = -endTangent;
            }

            // Each end is extended by 10% of the curve length. For example, a curve of length 20
            // gets 2 more at each end.
            var extension = 0.1 * trCurve.Length;
            var extendedStart = pointList[0] + extension * startTangent;
            var extendedEnd = pointList[count - 1] + extension * endTangent;
            var extendedStartParam = ((IHasSurface)alignedPlane).ProjectPoint(extendedStart).Param;
            var extendedEndParam = ((IHasSurface)alignedPlane).ProjectPoint(extendedEnd).Param;
            uvPoints.Insert(0, new Point3D(extendedStartParam.U, extendedStartParam.V, 0));
            uvPoints.Add(new Point3D(extendedEndParam.U, extendedEndParam.V, 0));

            var extendedCurve = CreateUvCurve(uvPoints, false, uScale, cyl);
            if (extendedCurve == null)
            {
                return null;
            }
            // The extended curve is trimmed back to the projections of the true wrapped end
            // points.
            var startT = extendedCurve.ProjectPoint(startPoint).Param;
            var endT = extendedCurve.ProjectPoint(endPoint).Param;
            // If the projections come out in the wrong order, the extensions are discarded and the
            // plain points are fitted instead.
            if (startT >= endT)
            {
                uvPoints.RemoveAt(0);
                uvPoints.RemoveAt(uvPoints.Count - 1);
                return CreateUvCurve(uvPoints, false, uScale, cyl);
            }

            return new TrimmedCurve(extendedCurve.Curve, new Interval(startT, endT));
        }

        private static IList<Point3D> SubdividePolyline(ICurve curve, IList<Point3D> pointList)
        {
            var count = pointList.Count;
            // Fewer than two points cannot be subdivided and are returned as given.
            if (count < 2)
            {
                return pointList;
            }

            var res = new List<Point3D> { pointList[0] };
            for (var i = 1; i < count; i++)
            {
                var segment = pointList[i] - pointList[i - 1];
                var length = segment.Magnitude;
                // A segment no longer than LengthAccuracy is dropped together with its end point.
                if (length <= Accuracy.LengthAccuracy)
                {
                    continue;
                }

                // A segment longer than FitTolerance gets the curve point nearest its midpoint,
                // unless that point coincides with one of the segment's ends.
                if (length > Accuracy.FitTolerance)
                {
                    var midPoint = pointList[i - 1] + 0.5 * segment;
                    var pointOnCurve = curve.ProjectPoint(midPoint).Point;
                    if ((pointOnCurve - pointList[i - 1]).Magnitude > Accuracy.LengthAccuracy &&
                        (pointOnCurve - pointList[i]).Magnitude > Accuracy.LengthAccuracy)
                    {
                        res.Add(pointOnCurve);
                    }
                }

                res.Add(pointList[i]);
            }

            return res;
        }

        public static bool ComputeFaceWidth(Point3D refPoint, Direction bendAxis, IFace face, out double width)
        {
            // A plane through refPoint, normal to the bend axis, cuts straight across the bend.
            IPlane cutPlane = new Plane(refPoint, bendAxis);
            var faceBody = (ISolidBody)face.Body;
            width = 0;
            // The face is copied so its inner loops can be removed. The using block disposes the
            // copy on every path.
            using (var faceCopy = faceBody.CopyFaces(CollectionHelper.Create(new IFace[] { face }), null))
            {
                if (faceCopy == null)
                {
                    return false;
                }

                var copiedFace = faceCopy.Faces.GetFirstMember();

                // holes must not reduce the measured width
                var innerLoops = ListHelper.Filter(copiedFace.Loops, loop => !loop.IsOuter);
                if (!CollectionHelper.IsEmpty(innerLoops))
                {
                    var removedLoops = new List<ILoop>();
                    copiedFace.RemoveInternalLoops(innerLoops, null, removedLoops);
                }

                var intersection = copiedFace.IntersectSurface(cutPlane);
                if (intersection == null || intersection.IntersectionCurves.Count == 0)
                {
                    return false;
                }

                // Width is the total length of all cut curves, so separate strips add up.
                foreach (var intersectionCurve in intersection.IntersectionCurves)
                {
                    width = width + intersectionCurve.Curve.Length;
                }

                return true;
            }
        }

        public static Point3D MapConePointToPlanePoint(ICone cone, Point3D point, double scale, bool isOnSeam)
        {
            // The neutral cone keeps the frame and half angle but scales the radius. For example,
            // radius 5 and scale 0.9 give 4.5.
            ICone neutralCone = new Cone(cone.Origin, cone.DirX, cone.DirY, cone.Radius * scale, cone.HalfAngle);
            ParamUV param;
            return MapConePointToPlanePoint(cone, neutralCone, null, point, isOnSeam, out param);
        }

        public static Point3D MapConePointToPlanePoint(ICone cone, ICone neutralCone, ParamUV? prevParam, Point3D point, bool isOnSeam, out ParamUV param)
        {
            // The apex has no U. It gets U 0 and the V from projecting the neutral apex onto the
            // axis.
            if (point == cone.Apex)
            {
                param = new ParamUV(0, cone.Axis.ProjectPoint(neutralCone.Apex).Param);
            }
            else
            {
                param = ((IHasSurface)cone).ProjectPoint(point).Param;
                // U is unwrapped against the previous point by one period when the jump exceeds
                // half a period.
                if (prevParam.HasValue)
                {
                    var period = cone.ParameterizationU.Period;
                    if (Math.Abs(param.U - prevParam.Value.U) > 0.5 * period)
                    {
                        param = param.U > prevParam.Value.U
                            ? new ParamUV(param.U - period, param.V)
                            : new ParamUV(param.U + period, param.V);
                    }
                }
            }

            // Seam snapping applies only to the first point of a sequence.
            var planeParam = MapConeParamPointToPlaneParamPoint(neutralCone, param, !prevParam.HasValue && isOnSeam);
            return new Point3D(planeParam.U, planeParam.V, 0);
        }

        public static Point3D MapConeParamPointToPlanePoint(ICone neutralCone, ParamUV coneParamPt)
        {
            var planeParam = MapConeParamPointToPlaneParamPoint(neutralCone, coneParamPt);
            return new Point3D(planeParam.U, planeParam.V, 0);
        }

        public static ParamUV MapConeParamPointToPlaneParamPoint(ICone neutralCone, ParamUV paramPoint, bool isOnSeam)
        {
            // A U within angle accuracy of 0 or 2π, or any point flagged as on the seam, is
            // snapped to U 0, so the seam lands on one side of the flat pattern.
            if (isOnSeam ||
                Math.Abs(paramPoint.U - 2 * Math.PI) < Accuracy.AngleAccuracy ||
                Math.Abs(paramPoint.U) < Accuracy.AngleAccuracy)
            {
                paramPoint = new ParamUV(0, paramPoint.V);
            }

            return MapConeParamPointToPlaneParamPoint(neutralCone, paramPoint);
        }

        public static ParamUV MapConeParamPointToPlaneParamPoint(ICone neutralCone, ParamUV paramPoint)
        {
            var u = paramPoint.U;
            var v = paramPoint.V;
            var halfAngle = neutralCone.HalfAngle;
            // Develops the cone. An angle u around the axis becomes u·sin(half angle) in the
            // plane, and the distance from the apex is v/cos + radius/sin. The apex lands at (0,
            // −radius/sin), and U 0 lies on the Y axis. For example, half angle 30°, radius 1, u π
            // and v 0 give (2, −2), which is 2 from the apex at (0, −2).
            var planeAngle = u * Math.Sin(halfAngle);
            var slantRadius = v / Math.Cos(halfAngle) + neutralCone.Radius / Math.Sin(halfAngle);
            var x = slantRadius * Math.Sin(planeAngle);
            var y = v / Math.Cos(halfAngle) - slantRadius * (1 - Math.Cos(planeAngle));
            return new ParamUV(x, y);
        }

        public static ParamUV MapPlaneParamPointToConeParamPoint(
            ICone neutralCone,
            ParamUV apexParams,
            ParamUV anchorParamPoint,
            ParamUV apexPointMappedOnPlane,
            ParamUV anchorPointMappedOnPlane,
            ParamUV planeParamPoint,
            Direction planeDirZ)
        {
            // Inverse of the development. The plane angle between the apex-to-anchor and
            // apex-to-point vectors, divided by sin|half angle|, gives U, negated when plane U is
            // negative. V is interpolated from apex to anchor by the distance ratio: twice the
            // anchor's distance, with apex V −2 and anchor V 0, gives V 2.
            var apexToAnchor = new Vector(
                anchorPointMappedOnPlane.U - apexPointMappedOnPlane.U,
                anchorPointMappedOnPlane.V - apexPointMappedOnPlane.V,
                0);
            var apexToPoint = new Vector(
                planeParamPoint.U - apexPointMappedOnPlane.U,
                planeParamPoint.V - apexPointMappedOnPlane.V,
                0);

            double angle;
            Vector.TryGetAngleBetween(apexToAnchor, apexToPoint, out angle);

            var u = angle / Math.Sin(Math.Abs(neutralCone.HalfAngle));
            if (planeParamPoint.U < 0)
            {
                u = -u;
            }

            var v = apexParams.V + (anchorParamPoint.V - apexParams.V) * apexToPoint.Magnitude / apexToAnchor.Magnitude;
            return new ParamUV(u, v);
        }

        public static IList<ParamUV> MapPlanarPointsToConeParamPoints(ICone con, Point3D anchorPoint, IPlane alignedPlane,
            IList<Point3D> pointList, double scale)
        {
            IList<ParamUV> res = new List<ParamUV>();
            // Apex and anchor are mapped once with seam snapping and reused as references for
            // every point.
            ICone neutralCone = new Cone(con.Origin, con.DirX, con.DirY, con.Radius * scale, con.HalfAngle);
            var apexParams = new ParamUV(0, neutralCone.Axis.ProjectPoint(neutralCone.Apex).Param);
            var anchorParams = ((IHasSurface)neutralCone).ProjectPoint(anchorPoint).Param;
            var apexOnPlane = MapConeParamPointToPlaneParamPoint(neutralCone, apexParams, true);
            var anchorOnPlane = MapConeParamPointToPlaneParamPoint(neutralCone, anchorParams, true);
            var planeDirZ = alignedPlane.DirZ;
            foreach (var point in pointList)
            {
                var planeParam = ((IHasSurface)alignedPlane).ProjectPoint(point).Param;
                var coneParam = MapPlaneParamPointToConeParamPoint(
                    neutralCone, apexParams, anchorParams, apexOnPlane, anchorOnPlane, planeParam, planeDirZ);
                res.Add(coneParam);
            }
            return res;
        }

        public static ITrimmedCurve CreateCurveOnCone(IPlane alignedPlane, ICone con, ITrimmedCurve trCurveInPlane,
            double scale, Point3D anchorPoint, Matrix transformToConeFrame)
        {
            if (scale < Accuracy.LengthAccuracy)
            {
                return null;
            }

            // The curve is brought into the cone frame through the inverse of transformToConeFrame
            // before it is sampled.
            var trCurveInConeFrame = TrimmedCurve.Create(trCurveInPlane, transformToConeFrame.Inverse);
            var curveToBeWarped = trCurveInConeFrame.Curve;
            IList<Point3D> pointList = new List<Point3D>(curveToBeWarped.GetPolyline(
                trCurveInConeFrame.Interval, PolylineAccuracy.RenderingHighAccuracy));
            if (pointList.Count < MinPolylinePointNum)
            {
                for (var i = 0; i < MinPolylinePointNum; i++)
                {
                    pointList = SubdividePolyline(curveToBeWarped, pointList);
                    if (pointList.Count >= MinPolylinePointNum)
                    {
                        break;
                    }
                }
            }
            if (pointList.Count < 2)
            {
                return null;
            }

            var newUvList = MapPlanarPointsToConeParamPoints(con, anchorPoint, alignedPlane, pointList, scale);
            // The parameter points are fitted directly as a UV spline on the cone.
            return Modeler.DefaultModeler.Modeler.CreateSplineUV(newUvList, con);
        }

        public static void CreateAlignedConeAndPlane(IFace coneFace, ICone con, Point3D anchorPoint, Direction cbtOut,
            out ICone alignedCone, out IPlane alignedPlane)
        {
            var axisPoint = con.Axis.ProjectPoint(anchorPoint).Point;
            var anchorParam = ((IHasSurface)con).ProjectPoint(anchorPoint).Param;
            var dirX = (anchorPoint - axisPoint).Direction;
            // Y is perpendicular to the axis and to X, and it is flipped to agree with −cbtOut.
            var dirY = Vector.Cross(con.Direction, dirX).Direction;
            dirY = Vector.Dot(dirY, -cbtOut) < 0 ? -dirY : dirY;
            // Radius at the anchor's V is the base radius plus V·tan(half angle). For example,
            // radius 2, V 1 and 45° give 3.
            var radius = con.Radius + anchorParam.V * Math.Tan(con.HalfAngle);
            var apexToAxisPoint = (axisPoint - con.Apex).Direction;
            // The half angle is made negative when X×Y points back toward the apex.
            var opensAwayFromApex = Vector.Dot(Vector.Cross(dirX, dirY).Direction, apexToAxisPoint) > 0;
            var halfAngle = Math.Abs(con.HalfAngle);
            if (!opensAwayFromApex)
            {
                halfAngle = -halfAngle;
            }

            alignedCone = new Cone(axisPoint, dirX, dirY, radius, halfAngle);
            // The plane is always the global XY plane at the origin.
            alignedPlane = new Plane(Point3D.Origin, Direction.DirX, Direction.DirY);
        }

        public static bool CollectWrapInformation(ISheetMetalBehavior behavior, INominalFace foldedNomFace, IPlane flatFacePlane,
            Matrix transToFolded, out IPlane alignedPlane, out ICone alignedCone, out double scale, out Point3D anchorPoint,
            out Matrix transformToConeFrame)
        {
            alignedPlane = null;
            alignedCone = null;
            scale = 1.0;
            anchorPoint = Point3D.Origin;
            transformToConeFrame = Matrix.Identity;

            var modelerFace = ((IDesignFace) foldedNomFace).ModelerFace;
            if (modelerFace.SurfaceType != SurfaceType.Cone)
            {
                return false;
            }

            double? veeDieWidth = null;

            ISheetMetalJunction seqJunction;
            if (SheetMetalHelper.TryGetBendJunction(foldedNomFace, out seqJunction))
            {
                veeDieWidth = seqJunction.VeeDieWidth;
            }

            var nomFace = foldedNomFace;
            var face = modelerFace;

            var cone = face.GetSurface<ICone>();
            if (cone == null)
            {
                return false;
            }

            // The face normal at proportion (0,0) is compared with the direction to the axis. When
            // the normal points toward the axis the face is the inner skin; otherwise flip is set.
            var faceProp = face.EvalProportion(0, 0);
            var axis1 = (cone.Axis.ProjectPoint(faceProp.Point).Point - faceProp.Point).Direction;
            var flip = true;
            var normal = faceProp.Normal;
            if (face.IsReversed)
            {
                normal = -normal;
            }
            if (Vector.Dot(normal, axis1) > 0)
            {
                flip = false;
            }

            var thickness = behavior.Thickness;
            double radius;
            if (flip)
            {
                // For the outer skin, the mid radius comes from the nearest thickness-related
                // face, which must exist and not be deleted.
                var nearestFace =
                    OffsetRelationshipHelper.FindNearestThicknessRelationshipFace(nomFace, thickness, faceProp.Point, null);
                if (nearestFace == null || ((IDeleteStateProvider) nearestFace).IsDeleted)
                {
                    return false;
                }
                if (!GetMidRadius(nearestFace.ModelerFace, out radius))
                {
                    return false;
                }
            }
            else
            {
                if (!GetMidRadius(face, out radius))
                {
                    return false;
                }
            }

            double kVal;
            // The angle passed is −1. FindKFactor uses its absolute value, so a bend table lookup
            // uses 1 radian.
            if (!SheetWrapper.FindKFactor(behavior, veeDieWidth, radius, thickness, -1, out kVal))
            {
                return false;
            }

            // Go through the edges on the face.
            // Look for a linear edge that is on the flange plane.
            IEdge startingEdge = null;
            var foldedFacePlane = flatFacePlane.CreateTransformedCopy(transToFolded);
            foreach (var edge in face.Edges)
            {
                ILine line;
                if (!EdgeHelper.IsLinearEdge(edge, out line) || !foldedFacePlane.ContainsCurve(edge))
                {
                    continue;
                }

                startingEdge = edge;
                break;
            }
            if (startingEdge == null)
            {
                return false;
            }

            // The anchor is the end vertex of the first linear edge lying in the folded flange
            // plane.
            anchorPoint = startingEdge.EndVertexPoint;

            Direction cbtOut, cbtIn;
            if (!EdgeHelper.TryGetCrossBoundaryTangent(face, startingEdge, 0.0, out cbtOut, out cbtIn))
            {
                return false;
            }

            CreateAlignedConeAndPlane(face, cone, anchorPoint, cbtOut, out alignedCone, out alignedPlane);

            // The V parameter curve at 0 of the aligned cone, simplified to a line, gives the
            // ruling direction, which is then oriented along the cone's Z.
            var zlineBase = CurveSimplifyHelper.SimplifyCurveToLine(alignedCone.GetVParamCurve(0));
            if (zlineBase == null)
            {
                return false;
            }

            var dir = Vector.Dot(zlineBase.Direction, alignedCone.DirZ) < 0 ? -zlineBase.Direction : zlineBase.Direction;
            var cross2 = Direction.Cross(dir, alignedCone.DirX);
            // The frame origin is one radius out along X, with axes from ruling × X and the
            // ruling.
            transformToConeFrame = Matrix.CreateTransformToFrame(
                alignedCone.Origin + alignedCone.Radius*alignedCone.DirX,
                cross2,
                dir);

            var origScale = alignedCone.Radius;
            if (flip)
            {
                origScale -= thickness;
            }
            // The scale relates the neutral radius to the aligned radius. For example, aligned
            // radius 3 on the outer skin, thickness 1 and K 0.4 give (2 + 0.4)/3 = 0.8.
            scale = (origScale + kVal*thickness)/alignedCone.Radius;
            return true;
        }

        public static Dictionary<ITrimmedCurve, ITrimmedCurve> WrapTrimCurves(
            ISheetMetalBehavior behavior,
            INominalFace foldedNomFace,
            ICollection<ITrimmedCurve> trimmedCurves,
            IPlane flatFacePlane,
            Matrix transToFolded,
            out ICone alignedCone)
        {
            var res = new Dictionary<ITrimmedCurve, ITrimmedCurve>();
            IPlane alignedPlane;
            double scale;
            Point3D anchorPoint;
            Matrix transformToConeFrame;
            if (!CollectWrapInformation(behavior, foldedNomFace, flatFacePlane, transToFolded,
                out alignedPlane, out alignedCone, out scale, out anchorPoint, out transformToConeFrame))
            {
                return res;
            }

            // Each curve is moved into folded space and wrapped. A curve that fails to wrap is
            // stored as null, and the remaining curves are still wrapped.
            foreach (var trCurve in trimmedCurves)
            {
                var wrappedCurve = CreateCurveOnCone(alignedPlane, alignedCone, TrimmedCurve.Create(trCurve, transToFolded),
                    scale, anchorPoint, transformToConeFrame);
                res.Add(trCurve, wrappedCurve);
            }

            return res;
        }

        public static Dictionary<ITrimmedCurve, ITrimmedCurve> WrapTrimCurves(
            ISheetMetalBehavior behavior,
            INominalFace foldedNomFace,
            ICollection<ITrimmedCurve> trimmedCurves,
            IPlane flatFacePlane,
            Matrix transToFolded)
        {
            var res = new Dictionary<ITrimmedCurve, ITrimmedCurve>();
            // Only surfaces that SheetMetalGeometry treats as conical are handled. Others give an
            // empty map.
            if (!SheetMetalGeometry.IsConicalModelerSurface(foldedNomFace.ModelerFace))
            {
                return res;
            }

            double scale;
            Point3D apex, anchorPoint, basePoint;
            INominalEdge anchorNomEdge;
            Direction refDir;
            if (
                !CollectWrapInformation(
                    behavior, foldedNomFace, flatFacePlane, transToFolded, out anchorNomEdge, out apex, out scale,
                    out anchorPoint, out refDir))
            {
                return res;
            }

            // Skew detection also returns the apex used from here on.
            var isSkew = SheetMetalGeometry.IsSkewConicalModelerSurface(
                foldedNomFace.ModelerFace, anchorPoint, out apex);
            var lengthToApex = 0.0;
            var param = 0.0;
            ITrimmedCurve baseTrimmedCurve = null;
            basePoint = Point3D.Origin;
            if (isSkew)
            {
                var bendGeom = SheetMetalBendGeometry.Find(foldedNomFace, behavior.Thickness);
                if (bendGeom == null || bendGeom.Support1 == null || bendGeom.Support2 == null)
                {
                    return res;
                }
                IEdge baseEdge = null;
                // The base edge comes from the support that does not hold the anchor edge.
                if (bendGeom.Support1.ContainsEdge(anchorNomEdge))
                {
                    baseEdge = ((IDesignEdge)bendGeom.Support2.GetOneNominalEdge()).ModelerEdge;
                }
                if (bendGeom.Support2.ContainsEdge(anchorNomEdge))
                {
                    baseEdge = ((IDesignEdge)bendGeom.Support1.GetOneNominalEdge()).ModelerEdge;
                }
                if (baseEdge == null)
                {
                    return res;
                }

                var conicalFace = foldedNomFace.ModelerFace;
                // The base curve, and the anchor's position on it as param and basePoint, are
                // computed once for all curves.
                baseTrimmedCurve = SheetMetalBendGeometry.ComputeSkewConicalBaseCurve(
                    conicalFace, apex, ((IDesignEdge)anchorNomEdge).ModelerEdge, baseEdge, out lengthToApex);
                if (baseTrimmedCurve == null)
                {
                    return res;
                }
                SheetMetalBendGeometry.TryGetSkewConicalBaseCurveParam(baseTrimmedCurve, anchorPoint, apex, out param, out basePoint);
            }

            foreach (var trCurveOrig in trimmedCurves)
            {
                // Each curve is moved into folded space before it is mapped onto the surface.
                var trCurveCopy = TrimmedCurve.Create(trCurveOrig, transToFolded);

                ITrimmedCurve newTrimmedCurve;
                if (!isSkew)
                {
                    newTrimmedCurve = CreateCurveOnConicalSurface(foldedNomFace.ModelerFace, trCurveCopy, scale,
                        anchorPoint, apex, refDir);
                }
                else
                {
                    newTrimmedCurve = CreateCurveOnSkewConicalSurface(foldedNomFace.ModelerFace, trCurveCopy,
                        basePoint, param, baseTrimmedCurve, lengthToApex, scale, apex, refDir);
                }
                res.Add(trCurveOrig, newTrimmedCurve);
            }

            return res;
        }

        private static bool CollectWrapInformation(ISheetMetalBehavior behavior, INominalFace foldedNomFace, IPlane flatFacePlane,
            Matrix transToFolded, out INominalEdge anchorNomEdge, out Point3D apex, out double scale, out Point3D anchorPoint,
            out Direction refDir)
        {
            scale = 1.0;
            anchorPoint = Point3D.Origin;
            refDir = Direction.Zero;
            apex = Point3D.Origin;
            anchorNomEdge = null;

            var modelerFace = ((IDesignFace)foldedNomFace).ModelerFace;
            ISurface conicalSurface;
            if (!SheetMetalGeometry.IsConicalModelerSurface(modelerFace, false, out apex, out conicalSurface))
            {
                return false;
            }

            BendUnfoldParameters unfoldParams;
            ISheetMetalJunction seqJunction;
            if (!SheetMetalHelper.TryGetBendJunction(foldedNomFace, out seqJunction))
            {
                unfoldParams = new BendUnfoldParameters();
            }
            else
            {
                unfoldParams = new BendUnfoldParameters(seqJunction);
            }

            // Without bend geometry, or without a bend arc angle, no scale can be derived.
            var bendGeom = SheetMetalBendGeometry.Find(foldedNomFace, behavior.Thickness);
            if (bendGeom == null)
            {
                return false;
            }
            
            double bendArcAngle;
            if (!bendGeom.ComputeBendArcAngle(out bendArcAngle))
            {
                return false;
            }

            var face = modelerFace;

            // Go through the edges on the face.
            // Look for a linear edge that is on the flange plane.
            var foldedFacePlane = flatFacePlane.CreateTransformedCopy(transToFolded);
            IEdge startingEdge = null;
            foreach (var edge in face.Edges)
            {
                ILine line;
                if (!EdgeHelper.IsLinearEdge(edge, out line) || !foldedFacePlane.ContainsCurve(edge))
                {
                    continue;
                }

                startingEdge = edge;
                break;
            }
            if (startingEdge == null)
            {
                return false;
            }

            // The anchor is the midpoint of the first linear edge in the folded flange plane. Its
            // nominal edge is reported so the skew base edge can be found.
            anchorNomEdge = foldedNomFace.Parent.Form.GetDesignEdge(startingEdge);
            anchorPoint = startingEdge.MidPoint;

            double percentScale;
            bool flip;
            double radius;
            if (!SheetMetalBendGeometry.ComputeGeneralizedConeScale(behavior, face, anchorPoint, unfoldParams, bendArcAngle, 
                out percentScale, out flip, out radius))
            {
                return false;
            }
            scale = percentScale;

            // refDir is perpendicular to the cone ruling through the anchor and points away from the anchor edge
            var refEdgeDir = EdgeHelper.OutwardNormal(face, startingEdge, anchorPoint);
            var conAxis = (anchorPoint - apex).Direction;
            var normal = FaceGeometry.Normal(face, anchorPoint);
            refDir = Direction.Cross(conAxis, normal);
            if (Vector.Dot(refDir, refEdgeDir) > 0)
            {
                refDir = -refDir;
            }

            return true;
        }

        private static ParamUV MapPlaneParamPointToConicalSurfaceParamPoint(IFace conicalFace,
            ICircle alignedCircle, Point3D anchorPoint, Point3D point, Point3D apex, double scale, Direction refDir)
        {
            var conToAnchorDir = (anchorPoint - apex).Direction;
            // Points on the ruling through the anchor map straight onto the surface.
            if (new Line(apex, conToAnchorDir).ContainsPoint(point))
            {
                return conicalFace.ProjectPointToSurface(point).Param; 
            }

            // Any other point is taken at the anchor's distance along its own direction from the
            // apex, giving an arc from the anchor. Arc length / scale / circle radius is the angle
            // on the aligned circle; arc 3, scale 1.5 and radius 2 give 1. The distance beyond the
            // anchor is then added along the ruling through that circle point, and the result is
            // projected onto the face.
            var conToAnchorDist = (anchorPoint - apex).Magnitude;
            var conToPointDir = (point - apex).Direction;
            var pointOnCon = apex + conToAnchorDist * conToPointDir;
            var refDir2 = Direction.Cross(conToAnchorDir, refDir);
            var theAngle = new Arc(apex, anchorPoint, pointOnCon, refDir2).Length / scale / alignedCircle.Radius;

            var circlePoint = alignedCircle.Evaluate(theAngle).Point;

            var newLength = (point - apex).Magnitude - conToAnchorDist;
            conToPointDir = (circlePoint - apex).Direction;
            var finalPoint = circlePoint + newLength * conToPointDir;
            return conicalFace.ProjectPointToSurface(finalPoint).Param;
        }

        private static IList<ParamUV> MapPlanarPointsToConicalSurfaceParamPoints(IFace conicalFace,
            Point3D anchorPoint, Point3D apex, IList<Point3D> pointList, double scale, Direction refDir)
        {
            IList<ParamUV> res = new List<ParamUV>();

            // The reference circle is the U parameter curve through the anchor, or else the V
            // curve. Without one, the list is empty.
            var tmpUvAnchorPoint = conicalFace.ProjectPointToSurface(anchorPoint).Param;
            ICircle circle;
            var isValid = SheetMetalBendGeometry.TryGetGeneralizedConeCircle(
                conicalFace.Surface.GetUParamCurve(tmpUvAnchorPoint.V), out circle);
            if (!isValid)
            {
                isValid = SheetMetalBendGeometry.TryGetGeneralizedConeCircle(
                    conicalFace.Surface.GetVParamCurve(tmpUvAnchorPoint.U), out circle);
            }
            if (!isValid)
            {
                return res;
            }
            var dir = (anchorPoint - circle.Origin).Direction;
            // Circle X points to the anchor and Y along refDir, so angle 0 is the anchor.
            var alignedCircle = new Circle(circle.Origin, dir, refDir, circle.Radius);
            foreach (var pt in pointList)
            {
                var ptUv = MapPlaneParamPointToConicalSurfaceParamPoint(
                    conicalFace, alignedCircle, anchorPoint, pt, apex, scale, refDir);
                res.Add(ptUv);
            }
            return res;
        }

        private static ITrimmedCurve CreateCurveOnConicalSurface(IFace conicalFace,
            ITrimmedCurve trCurve, double scale, Point3D anchorPoint, Point3D apex, Direction refDir)
        {
            if (scale < Accuracy.LengthAccuracy)
            {
                return null;
            }

            var curveToBeWarped = trCurve.Curve;
            IList<Point3D> pointList = new List<Point3D>(curveToBeWarped.GetPolyline(
                trCurve.Interval, PolylineAccuracy.RenderingHighAccuracy));
            if (pointList.Count < MinPolylinePointNum)
            {
                for (var i = 0; i < MinPolylinePointNum; i++)
                {
                    pointList = SubdividePolyline(curveToBeWarped, pointList);
                    if (pointList.Count >= MinPolylinePointNum)
                    {
                        break;
                    }
                }
            }
            if (pointList.Count < 2)
            {
                return null;
            }

            var newUvList = MapPlanarPointsToConicalSurfaceParamPoints(conicalFace, anchorPoint, apex, pointList, scale, refDir);
            return Modeler.DefaultModeler.Modeler.CreateSplineUV(newUvList, conicalFace.Surface);
        }

        private static ParamUV MapPlaneParamPointToSkewConicalSurfaceParamPoint(IFace skewConicalFace,
            ITrimmedCurve baseTrimmedCurve, Point3D basePoint, double baseParam,
            Point3D apex, double lengthToApex, Point3D point, double scale, Direction refDir)
        {
            var apexToBaseDir = (basePoint - apex).Direction;
            if (new Line(apex, apexToBaseDir).ContainsPoint(point))
            {
                var param = skewConicalFace.ProjectPointToSurface(point).Param;
                return param; 
            }

            // Works like the plain conical case, but arc length / scale is walked along the base
            // curve from the base parameter instead of around a circle.
            var refDir2 = Direction.Cross(apexToBaseDir, refDir);
            var apexToBaseDist = (basePoint - apex).Magnitude; // = convexLength
            var apexToPointDir = (point - apex).Direction;
            var pointOnCon = apex + apexToBaseDist * apexToPointDir;
            var newLength = (point - apex).Magnitude - apexToBaseDist;
            var arc = new Arc(apex, basePoint, pointOnCon, refDir2);

            double circleParam;
            CurveHelper.TryGetLengthParam(baseTrimmedCurve.Curve, baseParam, arc.Length / scale, out circleParam);
            var circlePoint = baseTrimmedCurve.Evaluate(circleParam).Point;

            apexToPointDir = (circlePoint - apex).Direction;
            var finalPoint = circlePoint + newLength * apexToPointDir;
            var param1 = skewConicalFace.ProjectPointToSurface(finalPoint).Param;
            return param1;
        }

        private static IList<ParamUV> MapPlanarPointsToSkewConicalSurfaceParamPoints(IFace skewConicalFace,
            ITrimmedCurve baseTrimmedCurve, Point3D basePoint, double baseParam, double lengthToApex,
            Point3D apex, IList<Point3D> pointList, double scale, Direction refDir)
        {
            IList<ParamUV> res = new List<ParamUV>();
            foreach (var pt in pointList)
            {
                var param = MapPlaneParamPointToSkewConicalSurfaceParamPoint(skewConicalFace,
                    baseTrimmedCurve, basePoint, baseParam,
                    apex, lengthToApex, pt, scale, refDir);
                res.Add(param);
            }
            return res;
        }

        private static ITrimmedCurve CreateCurveOnSkewConicalSurface(IFace skewConicalFace,
            ITrimmedCurve trCurve, Point3D basePoint, double baseParam, ITrimmedCurve baseTrimmedCurve,
            double lengthToApex, double scale, Point3D apex, Direction refDir)
        {
            if (scale < Accuracy.LengthAccuracy)
            {
                return null;
            }
            
            var curveToBeWarped = trCurve.Curve;
            IList<Point3D> highPolylinePointList = new List<Point3D>(curveToBeWarped.GetPolyline(
                trCurve.Interval, PolylineAccuracy.RenderingHighAccuracy));
            if (highPolylinePointList.Count < MinPolylinePointNum)
            {
                for (var i = 0; i < MinPolylinePointNum; i++)
                {
                    highPolylinePointList = SubdividePolyline(curveToBeWarped, highPolylinePointList);
                    if (highPolylinePointList.Count >= MinPolylinePointNum)
                    {
                        break;
                    }
                }
            }
            if (highPolylinePointList.Count < 2)
            {
                return null;
            }

            // The mapped parameters are fitted as a UV spline on the face's surface.
            var newUvList = MapPlanarPointsToSkewConicalSurfaceParamPoints(skewConicalFace, 
                baseTrimmedCurve, basePoint, baseParam, lengthToApex, apex, highPolylinePointList, scale, refDir);
            return Modeler.DefaultModeler.Modeler.CreateSplineUV(newUvList, skewConicalFace.Surface);
        }

        public static bool GetMidRadius(IFace bendFace, out double radius)
        {
            // −1 is reported when the face is neither a cylinder nor a cone.
            radius = -1.0;
            var cylinder1 = bendFace.GetSurface<ICylinder>();
            if (cylinder1 != null)
            {
                radius = cylinder1.Radius;
                return true;
            }
            var cone = bendFace.GetSurface<ICone>();
            if (cone == null)
            {
                return false;
            }
            // Cone radius is taken at the middle of the face's V range. For example, radius 2,
            // centre V 1 and half angle 45° give 3.
            radius = cone.Radius + bendFace.BoxUV.Center.V*Math.Tan(cone.HalfAngle);
            return true;
        }

        private static void ComputeKFromGraph(double x1, double y1, double x, out double y)
        {
            // Piecewise graph: 0 at x 0, a straight line up to (x1, y1), a straight line from
            // there to 0.5 at x 4, and 0.5 beyond. For example, x1 1, y1 0.3 and x 2.5 give 0.3 +
            // (0.2/3)·1.5 = 0.4.
            if (Accuracy.EqualDoubles(x, x1))
            {
                y = y1;
            }
            else if (Accuracy.EqualDoubles(x, 0))
            {
                y = 0;
            }
            else if (x < 4 || x < x1) // x1 may exceed 4, so it also bounds the interpolated range
            {
                double m, b;

                // Below x1 the line runs through the origin, also when x1 lies above 4.
                if (x < x1)
                {
                    m = y1/x1;
                    b = 0;
                    y = m*x + b;
                }
                else
                {
                    m = (0.5 - y1)/(4 - x1);
                    b = y1;
                    y = m*(x - x1) + b;
                }
            }
            else
            {
                // Reached only when x is at or above both 4 and x1.
                y = 0.5;
            }
        }

        private static bool GetKFactorFromBendTable(
            BendTable bendTable, KFactorType kFactorType, double thickness, double? veeDieWidth, double innerRadius,
            double bendArcAngle, out double kFromTable)
        {
            kFromTable = 0;
            if (bendTable == null)
            {
                return false;
            }

            double bendAngle;
            BendTable.CompensationType compType;
            double bendRadius;
            double od;
            bool ret;
            try
            {
                // Finds the nearest table entry. By use below, bendAngle receives the compensation
                // value, od the entry's bend angle, and bendRadius its radius.
                ret = bendTable.TryGetNearestBendCompensation(thickness, veeDieWidth, innerRadius, bendArcAngle,
                    out bendRadius, out od, out bendAngle, out compType);
            }
            catch (BendTableLoadException e)
            {
                // Load errors are rethrown as command exceptions.
                throw CommandException.Create(e.Message);
            }

            if (!ret)
            {
                return false;
            }

            // A zero entry angle would divide by zero below, so such an entry counts as not found.
            if (Accuracy.EqualDoubles(od, 0))
            {
                return false;
            }

            double bendAllowance;
            switch (compType)
            {
                case BendTable.CompensationType.BendAllowance:
                    // Allowance tables give the allowance directly.
                    bendAllowance = bendAngle;
                    break;
                case BendTable.CompensationType.BendDeductionOml:
                    // Outside mold line deduction: the allowance is twice the tangent length (R +
                    // T)·tan(angle/2) minus the deduction. For example, R 2, T 1 and 90° give
                    // tangent length 3, and deduction 2.23 gives allowance 3.77.
                    var tangentLength = (bendRadius + thickness)*Math.Tan(0.5*od);
                    bendAllowance = 2*tangentLength - bendAngle;
                    break;
                case BendTable.CompensationType.BendDeductionTangent:
                    // Tangent deduction uses twice the setback at radius R + T, minus the
                    // deduction.
                    var setback = SheetMetalGeometry.GetSetback(bendRadius + thickness, od);
                    bendAllowance = 2*setback - bendAngle;
                    break;
                default:
                    throw CommandException.Create(Properties.Resources.UnknownBendTableTypeError);
            }

            // The allowance is scaled from the entry angle to this bend's angle, then K =
            // (allowance / angle − R) / T. For example, 3.77 over π/2 with R 2 and T 1 gives K
            // 0.4.
            bendAllowance = (bendAllowance*bendArcAngle)/od;
            var kBasedOnTable = (bendAllowance/bendArcAngle - bendRadius)/thickness;
            if (kFactorType == KFactorType.Variable)
            {
                // Variable K: the table K is anchored at the entry's R/T and read off the graph at
                // this bend's inner radius over thickness.
                var tritTable = bendRadius/thickness;
                var radAngBased = innerRadius/thickness;
                ComputeKFromGraph(tritTable, kBasedOnTable, radAngBased, out kFromTable);
            }
            else
            {
                kFromTable = kBasedOnTable;
            }

            return true;
        }

        /// <summary>
        /// Computes the approximate K-factor value that corresponds to the values passed in.  This K-factor is computed from a K-factor graph. Various bend
        /// table values may override a K-factor graph value. This function also handles what to do when knowledge of the value being sought is unavailable.
        /// </summary>
        /// <param name="behavior">The current bend behavior settings, used here to provide bend table names and K-factor-specific settings.</param>
        /// <param name="veeDieWidth">The current vee die width, if any, used when exploring the correct bend table compensation value.</param>
        /// <param name="innerRadius">The inner radius of the bend.</param>
        /// <param name="thickness">The thickness of the bend.</param>
        /// <param name="angle">The angle of the bend, used with bend tables to find the correct value.</param>
        /// <param name="kFactor">The output of the K-factor value, if found.</param>
        /// <returns>True if a K-factor was found, false otherwise.</returns>
        public static bool FindKFactor(ISheetMetalBehavior behavior, double? veeDieWidth, double innerRadius, double thickness, double angle, out double kFactor)
        {
            kFactor = 0;

            // Thickness or inner radius at or below DoubleAccuracy gives false.
            if (behavior == null || thickness <= Accuracy.DoubleAccuracy || innerRadius <= Accuracy.DoubleAccuracy)
            {
                return false;
            }

            BendTable bendTable;
            try
            {
                bendTable = BendTableDB.GetBendTable(behavior.BendTable);
            }
            catch (BendTableLoadException e)
            {
                throw CommandException.Create(e.Message);
            }

            // try to find the K-factor value from a bend table, if one is defined.
            if (bendTable != null && bendTable.HasBendCompensationTables)
            {
                // The sign of the angle is dropped for the lookup.
                var found = GetKFactorFromBendTable(bendTable, behavior.KFactorType, thickness, veeDieWidth, innerRadius,
                    Math.Abs(angle), out kFactor);
                if (found)
                {
                    return true;
                }
                
                // K-factor not found in a bend table but the bend table is set to disallow the K-factor fallback,
                // so this is an explicit failure here
                if (bendTable.KFactorFallback == false)
                {
                    return false;
                }
            }

            // legacy files use the K-factor value as it is stored
            if (LegacyBehavior.IsLegacy(1.193))
            {
                kFactor = behavior.KFactor;
                return true;
            }

            // if the K-factor is based on the inner radius, we find the approximate value via
            // computation based on a graph.
            if (behavior.KFactorType == KFactorType.Variable)
            {
                // Variable K: the graph is anchored at R/T = 1 with the stored K. For example, K
                // 0.3 and inner radius 2.5 × thickness give 0.4.
                ComputeKFromGraph(1, behavior.KFactor, innerRadius/thickness, out kFactor);
            }
            else
            {
                // else the K-factor value by material is stored with the sheet metal behavior - just return it out.
                kFactor = behavior.KFactor;
            }

            return true;
        }
    }
}
