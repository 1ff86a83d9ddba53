using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// Geometry queries and tidying used when a nominal thread is placed on or rebuilt from a round face.
    /// </summary>
    public static class NominalThreadGeometryHelper
    {
        /// <summary>
        /// Sets every output of a failed thread geometry build to its default and returns false.
        /// </summary>
        public static bool Failed(out FaceReplacementTracker tracker, out IDictionary<IFace, NominalThreadFaceUpdateCategory> faceDict,
            out List<ICurve> sheetRootCurves, out ILine outwardAxisLine, out Direction xDir, out bool isEnd, out double signedOffset,
            out Point3D? newStartPointForDepth, out ISolidBody newBody, out INominalThreadSizeChoiceFallbackData sizeChoiceFallbackData)
        {
            tracker = null;
            faceDict = null;
            sheetRootCurves = null;
            outwardAxisLine = null;
            xDir = default(Direction);
            isEnd = false;
            signedOffset = 0;
            newStartPointForDepth = null;
            newBody = null;
            sizeChoiceFallbackData = null;
            return false;
        }

        /// <summary>
        /// The part of the line that spans the box: from the lowest to the highest projection of the box corners onto it.
        /// </summary>
        public static ITrimmedCurve ProjectLineToBox(Box box, ILine line)
        {
            double min = double.MaxValue;
            double max = double.MinValue;
            foreach (Point3D corner in box.Corners)
            {
                double param = line.ProjectPoint(corner).Param;
                if (param < min)
                    min = param;
                if (param > max)
                    max = param;
            }
            return TrimmedCurve.Create(line, new Interval(min, max));
        }

        /// <summary>
        /// Empties the body of the nominal body's form, so its geometry can be built again.
        /// </summary>
        public static void CleanNominalBody(INominalBody nomBody)
        {
            ModelerHelper.CleanSolidBody(nomBody.Form.Body);
        }

        /// <summary>
        /// Radius of a cylindrical or conical face about the axis, measured at the face's extreme point along the
        /// axis direction (for a cone, the radius at the end the axis points to). False for other faces.
        /// </summary>
        public static bool TryGetFaceRadius(IDesignFace face, ILine axis, out double radius)
        {
            if (face == null || axis == null || !IsRoundSurface(face.ModelerFace.Geometry.Surface))
            {
                return TryGetHelper.Failed(out radius);
            }
            Point3D extremePoint;
            if (!BoundedSpatialHelper.TryGetExtremePoint(face.ModelerFace, axis.Direction, out extremePoint))
            {
                return TryGetHelper.Failed(out radius);
            }
            radius = (extremePoint - axis.ProjectPoint(extremePoint).Point).Magnitude;
            return true;
        }

        /// <summary>
        /// The largest radius of the faces about the thread's axis; false when the axis or no face radius is found.
        /// </summary>
        public static bool TryGetMaximumFaceRadius<TFace>(IEnumerable<TFace> faces, INominalThread nomThread, out double radius) where TFace : IDesignFace
        {
            ILine axis;
            if (!NominalThreadHelper.TryGetThreadAxis(nomThread, out axis))
            {
                return TryGetHelper.Failed(out radius);
            }
            bool found = false;
            radius = 0;
            foreach (TFace face in faces)
            {
                double faceRadius;
                if (TryGetFaceRadius(face, axis, out faceRadius) && (!found || faceRadius > radius))
                {
                    radius = faceRadius;
                    found = true;
                }
            }
            return found;
        }

        /// <summary>
        /// The axis of a cylindrical or conical face at its circular edge: axisPoint is the edge's centre on the
        /// axis, outwardDirection runs along the axis away from the face (out of the material at that edge).
        /// </summary>
        public static bool TryGetThreadGeometryInMaster(IEdge edge, IFace face, out Point3D axisPoint, out Direction outwardDirection)
        {
            ICircle circle = edge == null ? null : edge.Geometry.Curve as ICircle;
            ISurface surface = face == null ? null : face.Geometry.Surface;
            if (circle == null || !IsRoundSurface(surface))
            {
                return TryGetHelper.Failed(out axisPoint, out outwardDirection);
            }
            ILine axis = ((IHasAxis)surface).Axis;
            Interval faceSpan;
            if (!BoundedSpatialHelper.TryGetExtremesAlongLine(face, axis, out faceSpan))
            {
                return TryGetHelper.Failed(out axisPoint, out outwardDirection);
            }
            ICurveEvaluation onAxis = axis.ProjectPoint(circle.Axis.Origin);
            axisPoint = onAxis.Point;
            // The edge bounds the face at the nearer end of its span along the axis.
            bool atEnd = System.Math.Abs(faceSpan.End - onAxis.Param) <= System.Math.Abs(onAxis.Param - faceSpan.Start);
            outwardDirection = atEnd ? axis.Direction : -axis.Direction;
            return true;
        }

        /// <summary>
        /// The thread's frame at the point at proportion along the circular edge: the face normal
        /// there, the axis point and outward direction (as the four-argument form), whether the edge
        /// is at the end of the face along its axis, the radial direction from the axis to the point
        /// (also the frame's x direction), and whether the thread is internal (the face looks
        /// towards the axis, as in a tapped hole).
        /// </summary>
        public static bool TryGetThreadGeometryInMaster(IEdge edge, IFace face, double proportion, out Point3D startPoint, out Direction normal,
            out Point3D axisPoint, out Direction outwardDirection, out bool isEnd, out Direction radialDirection, out bool isInternal, out Direction xDir)
        {
            startPoint = default(Point3D);
            normal = radialDirection = xDir = default(Direction);
            isEnd = isInternal = false;
            if (!TryGetThreadGeometryInMaster(edge, face, out axisPoint, out outwardDirection))
            {
                return false;
            }
            startPoint = edge.EvalProportion(proportion).Point;
            Vector radial = startPoint - axisPoint;
            if (Accuracy.LengthIsZero(radial.Magnitude))
            {
                return false;
            }
            isEnd = Vector.Dot(outwardDirection, ((IHasAxis)face.Geometry.Surface).Axis.Direction) > 0;
            radialDirection = xDir = radial.Direction;
            normal = FaceGeometry.Normal(face, startPoint);
            isInternal = Vector.Dot(normal, radialDirection) < 0;
            return true;
        }

        /// <summary>
        /// TryGetThreadGeometryInMaster on the master edge and face: pos is the point on the edge,
        /// pitch the face normal there, origin and forward the axis point and outward direction,
        /// normal the radial direction.
        /// </summary>
        public static bool TryGetThreadGeometry(INominalEdge nomEdge, INominalFace nomFace, double proportion, out Point3D pos, out Direction pitch,
            out Point3D origin, out Direction forward, out Direction normal, out bool internalThread)
        {
            bool isEnd;
            Direction xDir;
            IEdge edge = Occurrence.GetMaster<INominalEdge>(nomEdge).ModelerEdge;
            IFace face = Occurrence.GetMaster<INominalFace>(nomFace).ModelerFace;
            return TryGetThreadGeometryInMaster(edge, face, proportion, out pos, out pitch, out origin, out forward, out isEnd, out normal, out internalThread, out xDir);
        }

        /// <summary>
        /// The point on the axis the thread depth is measured from: the centre of the threaded
        /// edge; with the newer estimate, when the face beyond the edge is a cone about the axis (a
        /// countersink or chamfer at the start of the thread), the far end of that cone.
        /// </summary>
        public static bool TryGetThreadMeasurementOriginPointGuess(IEdge edge, IFace face, ILine outwardAxis, bool isInternal, bool useNewAlgorithm, out Point3D origin)
        {
            origin = default(Point3D);
            if (edge == null || face == null || outwardAxis == null)
            {
                return false;
            }
            origin = outwardAxis.ProjectPoint(edge.EvalProportion(0.5).Point).Point;
            if (!useNewAlgorithm)
            {
                return true;
            }
            foreach (IFace other in edge.Faces)
            {
                ICone cone = other == face ? null : other.Geometry.Surface as ICone;
                Point3D extremePoint;
                if (cone != null && cone.Axis.Direction.IsParallelTo(outwardAxis.Direction) &&
                    BoundedSpatialHelper.TryGetExtremePoint(other, outwardAxis.Direction, out extremePoint))
                {
                    origin = outwardAxis.ProjectPoint(extremePoint).Point;
                }
            }
            return true;
        }

        /// <summary>
        /// The categories of the faces of the swept thread bodies: a face swept from one profile
        /// curve (it holds that curve's mid point) takes the curve's category; a face holding the mid
        /// points of several curves (a cap of the profile) takes none. threadSurface is the surface
        /// of a thread face, or null when there is none.
        /// </summary>
        public static IDictionary<IFace, NominalThreadFaceUpdateCategory> ClassifyThreadSweptFaces(IEnumerable<ISolidBody> bodies,
            IDictionary<ITrimmedCurve, NominalThreadFaceUpdateCategory> sweptEdges, out ISurface threadSurface)
        {
            threadSurface = null;
            var faceDict = new Dictionary<IFace, NominalThreadFaceUpdateCategory>();
            foreach (ISolidBody body in bodies)
            {
                foreach (IFace face in ((IBodyWithFacesInternal)body).Faces)
                {
                    int found = 0;
                    NominalThreadFaceUpdateCategory category = default(NominalThreadFaceUpdateCategory);
                    foreach (KeyValuePair<ITrimmedCurve, NominalThreadFaceUpdateCategory> swept in sweptEdges)
                    {
                        Point3D midPoint = swept.Key.EvalProportion(0.5).Point;
                        if (Accuracy.LengthIsZero((face.ProjectPoint(midPoint).Point - midPoint).Magnitude))
                        {
                            found++;
                            category = swept.Value;
                        }
                    }
                    if (found != 1)
                        continue;
                    faceDict[face] = category;
                    if (threadSurface == null && category.ThreadFaceType == NominalThreadFaceType.ThreadFace)
                        threadSurface = face.Geometry.Surface;
                }
            }
            return faceDict;
        }

        /// <summary>
        /// The types of the edges of the threaded body that bound a thread face: an edge on a root
        /// curve of the thread sheets is a root edge, one between two thread flanks a crest edge (of
        /// a well-formed thread; else another thread edge), one at an end or runout face an end or
        /// runout edge, and one where the thread meets the body's own faces a circle boundary (a
        /// circle about the axis) or a threaded-face edge. Edges that bound no thread face are left
        /// out.
        /// </summary>
        public static IDictionary<IEdge, NominalThreadEdgeType> ClassifyThreadEdges(ISolidBody body, IDictionary<IFace, NominalThreadFaceUpdateCategory> faceDict,
            IList<ICurve> sheetRootCurves, ILine outwardAxisLine, INominalFace threadedNomFace, bool isWellFormed)
        {
            var edgeDict = new Dictionary<IEdge, NominalThreadEdgeType>();
            foreach (IEdge edge in ((IBodyWithEdgesInternal)body).Edges)
            {
                var types = new List<NominalThreadFaceType?>();
                foreach (IFace face in edge.Faces)
                {
                    NominalThreadFaceUpdateCategory category;
                    types.Add(faceDict.TryGetValue(face, out category) ? category.ThreadFaceType : null);
                }
                if (!types.Exists(type => type != null))
                    continue;
                bool isRoot = sheetRootCurves != null && sheetRootCurves.Any(curve => GeometryComparisonHelper.CoincidentForms(curve, edge));
                if (types.Contains(NominalThreadFaceType.RunoutFace))
                    edgeDict[edge] = types.TrueForAll(type => type == NominalThreadFaceType.RunoutFace) && !isRoot ? NominalThreadEdgeType.RunoutCrestEdge : NominalThreadEdgeType.RunoutOtherEdge;
                else if (types.Contains(NominalThreadFaceType.EndFace))
                    edgeDict[edge] = NominalThreadEdgeType.ThreadEndEdge;
                else if (isRoot)
                    edgeDict[edge] = NominalThreadEdgeType.ThreadRootEdge;
                else if (types.Contains(null))
                    edgeDict[edge] = IsCircleAboutAxis(edge, outwardAxisLine) ? NominalThreadEdgeType.ThreadCircleBoundary : NominalThreadEdgeType.ThreadThreadedFace;
                else if (isWellFormed && types.TrueForAll(type => type == NominalThreadFaceType.ThreadFace))
                    edgeDict[edge] = NominalThreadEdgeType.ThreadCrestEdge;
                else
                    edgeDict[edge] = NominalThreadEdgeType.ThreadOtherEdge;
            }
            return edgeDict;
        }

        /// <summary>
        /// The standard size choices offered for a new thread on the face: the size of the
        /// hinted table (of every table when there is no such table) closest above the diameter of
        /// the radius guess, when it suits the face; empty when none does.
        /// </summary>
        public static IList<NominalThreadSizeChoice> GetDefaultStandardSeriesAndSizeCollection(INominalFace nomFace, double threadOuterRadiusGuess, ILine threadLine,
            Numeric.IUnits units, bool internalThread, string tableHint)
        {
            var choices = new List<NominalThreadSizeChoice>();
            NominalThreadSizeTable hinted;
            IEnumerable<NominalThreadSizeTable> tables = NominalThreadSizeTable.TryGetTable(tableHint, out hinted)
                ? new[] { hinted }
                : (IEnumerable<NominalThreadSizeTable>)NominalThreadSizeTable.SizeTables;
            NominalThreadSizeTable table;
            int index;
            if (NominalThreadSizeTable.TryFindClosestLargerSizeTableEntry(tables, 2 * threadOuterRadiusGuess, units, internalThread, false, out table, out index))
            {
                var choice = new NominalThreadStandardSizeChoice(table.SeriesName, table[index].Name);
                if (choice.IsValidForThreadedFace(nomFace, threadLine, internalThread))
                    choices.Add(choice);
            }
            return choices;
        }

        private static bool IsCircleAboutAxis(IEdge edge, ILine axis)
        {
            ICircle circle = edge.Geometry.Curve as ICircle;
            return circle != null && axis != null && circle.Axis.Direction.IsParallelTo(axis.Direction)
                && Accuracy.LengthIsZero((circle.Axis.Origin - axis.ProjectPoint(circle.Axis.Origin).Point).Magnitude);
        }

        /// <summary>
        /// The default depth of a new thread on the face from the edge: through the whole face
        /// (null), or, when blind is allowed and the far end of the face is a bottom (the face
        /// beyond its far circular edge has no other edge, as a flat or drilled hole bottom), the
        /// face's length along the axis less the clearance; the whole length when that leaves none.
        /// </summary>
        public static bool TryCalculateDefaultDepthTypeAndValue(INominalEdge nomEdge, INominalFace nomFace, double clearance, bool allowBlind, out double? depth)
        {
            depth = null;
            Point3D axisPoint;
            Direction outwardDirection;
            IFace face = nomFace == null ? null : Occurrence.GetMaster<INominalFace>(nomFace).ModelerFace;
            if (nomEdge == null || face == null ||
                !TryGetThreadGeometryInMaster(Occurrence.GetMaster<INominalEdge>(nomEdge).ModelerEdge, face, out axisPoint, out outwardDirection))
            {
                return false;
            }
            Interval faceSpan;
            if (!BoundedSpatialHelper.TryGetExtremesAlongLine(face, new Line(axisPoint, outwardDirection), out faceSpan))
            {
                return false;
            }
            if (!allowBlind)
            {
                return true;
            }
            INominalEdge farEdge;
            bool startIsEnd = Vector.Dot(outwardDirection, ((IHasAxis)face.Geometry.Surface).Axis.Direction) > 0;
            if (!CanThreadFace(nomFace, !startIsEnd, out farEdge) || farEdge == nomEdge)
            {
                return true;
            }
            foreach (INominalFace bottom in farEdge.Faces)
            {
                if (bottom != nomFace && bottom.Edges.Count == 1)
                {
                    double length = faceSpan.Span - System.Math.Abs(clearance);
                    depth = Accuracy.LengthIsPositive(length) ? length : faceSpan.Span;
                }
            }
            return true;
        }

        /// <summary>
        /// Whether the edge is a circle bounding a cylindrical or conical face coaxial with it.
        /// </summary>
        public static bool CanThreadEdge(INominalEdge nomEdge)
        {
            INominalFace nomFace;
            return CanThreadEdge(nomEdge, out nomFace);
        }

        public static bool CanThreadEdge(INominalEdge nomEdge, out INominalFace nomFace)
        {
            nomFace = null;
            ICircle circle;
            if (!TryGetCircle(nomEdge, out circle))
            {
                return false;
            }
            foreach (INominalFace face in nomEdge.Faces)
            {
                if (IsCoaxialRoundFace(face, circle))
                {
                    nomFace = face;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tries the side of a circular edge whose fin has the given IsReversed: nomFace is that side's face,
        /// also when it cannot be threaded (the result is then false).
        /// </summary>
        public static bool CanThreadEdge(INominalEdge nomEdge, out INominalFace nomFace, bool isReversed)
        {
            nomFace = null;
            ICircle circle;
            if (!TryGetCircle(nomEdge, out circle))
            {
                return false;
            }
            foreach (IFin fin in ((IDesignEdge)nomEdge).ModelerEdge.Fins)
            {
                if (fin.IsReversed != isReversed)
                    continue;
                foreach (INominalFace face in nomEdge.Faces)
                {
                    if (face.ModelerFace == fin.Face)
                    {
                        nomFace = face;
                        return IsCoaxialRoundFace(face, circle);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the circular edge of a cylindrical or conical face at its end (isEnd) or its start along the
        /// face's axis direction.
        /// </summary>
        public static bool CanThreadFace(INominalFace nomFace, bool isEnd, out INominalEdge nomEdge)
        {
            nomEdge = null;
            if (nomFace == null)
            {
                return false;
            }
            IHasAxis round = ((IDesignFace)nomFace).ModelerFace.Geometry.Surface as IHasAxis;
            if (round == null || !IsRoundSurface((ISurface)round))
            {
                return false;
            }
            ILine axis = round.Axis;
            double best = 0;
            foreach (INominalEdge edge in nomFace.Edges)
            {
                ICircle circle = ((IDesignEdge)edge).ModelerEdge.Geometry.Curve as ICircle;
                if (circle == null || !IsCoaxialRoundFace(nomFace, circle))
                    continue;
                double param = axis.ProjectPoint(circle.Axis.Origin).Param;
                if (nomEdge == null || (isEnd ? param > best : param < best))
                {
                    nomEdge = edge;
                    best = param;
                }
            }
            return nomEdge != null;
        }

        private static bool TryGetCircle(INominalEdge nomEdge, out ICircle circle)
        {
            circle = nomEdge == null ? null : ((IDesignEdge)nomEdge).ModelerEdge.Geometry.Curve as ICircle;
            return circle != null;
        }

        private static bool IsRoundSurface(ISurface surface)
        {
            return surface is ICylinder || surface is ICone;
        }

        private static bool IsCoaxialRoundFace(IDesignFace face, ICircle circle)
        {
            ISurface surface = face.ModelerFace.Geometry.Surface;
            if (!IsRoundSurface(surface))
            {
                return false;
            }
            ILine axis = ((IHasAxis)surface).Axis;
            Point3D center = circle.Axis.Origin;
            return axis.Direction.IsParallelTo(circle.Axis.Direction)
                && Accuracy.LengthIsZero((center - axis.ProjectPoint(center).Point).Magnitude);
        }
    }
}
