/*
 * Builds the leader geometry of a datum feature symbol and, for planar datum features, works out
 * where an extension line should start on the model. A default leader drops from the middle of the
 * frame's bottom edge in two shoulder-length steps. The constructor stores the frame and leader
 * points, then asks the instance helper for the extension start point. That helper may also move
 * the leader end to the mirror of the frame point through the start point. The static overloads
 * test the datum feature's faces against the annotation frame plane and pick the start point from
 * face and frame-plane intersections or from projected face edges.
 */
using System.Collections.Generic;

using OblaLio.Geometry;


namespace OblaLio.Annotations
{
    public class DatumFeatureSymbolLeader : IDatumFeatureSymbolLeader
    {
        readonly Point3D framePoint;
        readonly Point3D startPoint;
        readonly Point3D endPoint;
        readonly Point3D? extensionLineStartPoint;
        readonly bool filledTriangle;
        readonly bool attachToLeader;

        /// <summary>
        /// The frame point is the midpoint of the bottom edge, and the start and end points lie one
        /// and two shoulder lengths beyond it, against the bottom-to-top direction. Example: bottom
        /// corners (0,0) and (10,0), top-left (0,5), shoulder 2 gives frame point (5,0), start
        /// (5,-2) and end (5,-4).
        /// </summary>
        public static IDatumFeatureSymbolLeader GetDefaultDatumFeatureSymbolLeader(IDatumFeatureSymbolPresentation presentation)
		{
			Direction fbDir = (presentation.RightBottomFrameCorner - presentation.LeftBottomFrameCorner).Direction;
			Direction tbDir = (presentation.LeftTopFrameCorner - presentation.LeftBottomFrameCorner).Direction;
			double height = (presentation.LeftBottomFrameCorner - presentation.RightBottomFrameCorner).Magnitude;
			Point3D fp = presentation.LeftBottomFrameCorner + (height / 2) * fbDir;
			Point3D sp = fp - presentation.LeaderShoulderLength * tbDir;
			Point3D ep = sp - presentation.LeaderShoulderLength * tbDir;
			return new DatumFeatureSymbolLeader(presentation.DatumFeatureSymbol.DatumFeature, ((IAnnotation)presentation.DatumFeatureSymbol).Frame, fp, sp, ep, presentation.DatumFeatureSymbol.FilledTriangle, presentation.DatumFeatureSymbol.AttachedToLeader);
		}

        /// <summary>
        /// The fields must be set before the helper call, because that instance method reads
        /// attachToLeader, framePoint and startPoint.
        /// </summary>
        public DatumFeatureSymbolLeader(IDatumFeature datumFeature, IFrame frame, Point3D framePoint, Point3D startPoint, Point3D endPoint, bool filledTriangle, bool attachToLeader)
        {
            this.framePoint = framePoint;
            this.startPoint = startPoint;
            this.endPoint = endPoint;
            this.filledTriangle = filledTriangle;
            this.attachToLeader = attachToLeader;

            Point3D? leaderEndPointWith3dExtension;
            this.extensionLineStartPoint = GetExtensionLineStartPoint(datumFeature, frame, endPoint, out leaderEndPointWith3dExtension);
            if (leaderEndPointWith3dExtension.HasValue)
            {
                this.endPoint = leaderEndPointWith3dExtension.Value;
            }
        }

        public Point3D FramePoint
        {
            get { return framePoint; }
        }

        public Point3D StartPoint
        {
            get { return startPoint; }
        }

        public Point3D EndPoint
        {
            get { return endPoint; }
        }

        public Point3D? ExtensionLineEndPoint
        {
            get { return extensionLineStartPoint; }
        }

        public bool FilledTriangle
        {
            get { return filledTriangle; }
        }
		
		/// <summary>
		/// Only a leader that is not attached to another leader gets an extension line, computed
		/// with drawingOnly true. When the faces are parallel to the frame plane, or the symbol is
		/// attached, the end point becomes the start point pushed one frame-to-start distance
		/// further along the same line. Example: frame (5,0) and start (5,-2) give end (5,-4).
		/// </summary>
		Point3D? GetExtensionLineStartPoint(IDatumFeature datumFeature, IFrame frame, Point3D leaderEndPoint, out Point3D? leaderEndPointWith3dExtension)
        {
            leaderEndPointWith3dExtension = null;
            bool extend3dPlaneCase = false;

            var result = !attachToLeader ?
                GetExtensionLineStartPoint(datumFeature, frame, leaderEndPoint, true, out extend3dPlaneCase) :
                (Point3D?)null;

            if (extend3dPlaneCase || this.attachToLeader)
            {
                Direction dirratiorLeaderFrame = (framePoint - startPoint).Direction;
                double magnitudeFrameLeader = (framePoint - startPoint).Magnitude;
                leaderEndPointWith3dExtension = startPoint + (-magnitudeFrameLeader) * dirratiorLeaderFrame;
            }
            return result;
        }

        /// <summary>
        /// Returns null unless the datum feature's master is a PlanarSurfaceDatumFeature or it is a
        /// target set whose first determinant is planar. A null datum feature also returns null.
        /// </summary>
        static Point3D? GetExtensionLineStartPoint(IDatumFeature datumFeature, IFrame frame, Point3D leaderEndPoint, bool drawingOnly, out bool planeParallelToFaces)
        {
            planeParallelToFaces = false;

            Point3D? extensionLineStartPoint = null;

            if (datumFeature == null || !(datumFeature.GetMaster() is PlanarSurfaceDatumFeature))
            {
                if (!(datumFeature is IDatumTargetSetDatumFeature))
                {
                    return extensionLineStartPoint;
                }
                List<INominalFace> det = new List<INominalFace>(datumFeature.Determinants);
                if (det.Count == 0 || det[0].GetGeometry<IPlane>() == null)
                {
                    return extensionLineStartPoint;
                }
            }
            // Suppressed here means an occurrence whose root instance is an IFramedEvaluation, and
            // only such features go on when drawingOnly is true.
            bool isSupressed = datumFeature is IOccurrence && ((IOccurrence)datumFeature).RootInstance is IFramedEvaluation;
            Plane framePlane = new Plane(frame.Origin, frame.DirX, frame.DirY);
            foreach (INominalFace face in datumFeature.Determinants)
            {
                // The checks above only test the first target-set determinant, so faces that are
                // not planar are skipped here.
                IPlane facePlane = (IPlane)face.GetGeometry<IPlane>();
                if (facePlane != null && framePlane.Direction.IsParallelTo(facePlane.Direction))
                {
                    planeParallelToFaces = true;
                    break;
                }
            }

            // An extension is not computed for drawing-only calls on unsuppressed features, nor
            // when any face is parallel to the frame plane.
            if ((drawingOnly && !isSupressed) || planeParallelToFaces)
                return extensionLineStartPoint;

            // Every determinant must be planar and perpendicular to the frame plane, and the
            // leader end, projected onto the face, must fall outside its trimmed area. Otherwise
            // there is no extension line.
            foreach (INominalFace achiveFace in datumFeature.Determinants)
            {
                IPlane achivePlane = (IPlane)achiveFace.GetGeometry<IPlane>();
                if (achivePlane == null || !framePlane.Direction.IsPerpendicularTo(achivePlane.Direction))
                {
                    return extensionLineStartPoint;
                }
                ParamUV paramUV = ((IHasSurface)((IDesignFace)achiveFace).ModelerFace).ProjectPointToSurface(leaderEndPoint).Param;
                if (((ITrimmedSurface)((IDesignFace)achiveFace).ModelerFace).ContainsParam(paramUV))
                {
                    return extensionLineStartPoint;
                }
            }
            // For features that are not target sets, each master face is intersected with the
            // frame plane moved into master space. Curve end points are mapped back by the inverse
            // of the inverse, and the one nearest the leader end wins.
            double nearestDistance = double.MaxValue;
            if (!(datumFeature is IDatumTargetSetDatumFeature))
            {
                foreach (INominalFace evalFace in datumFeature.Determinants)
                {
                    Matrix inverse = TransformOcc.GetTransformFromMaster(evalFace).Inverse;
                    INominalFace master = evalFace.GetMaster();
                    IPlane renderPlane = framePlane.CreateTransformedCopy(inverse);
                    ISurfaceSurfaceIntersection intersection = ((ITrimmedSurface)((IDesignFace)master).ModelerFace).IntersectSurface((ISurface)renderPlane);
                    if (intersection != null)
                    {
                        foreach (SurfaceIntersectionCurve item in intersection.IntersectionCurves)
                        {
                            Point3D[] pointArray = new Point3D[]
                            {
                                inverse.Inverse * item.Curve.StartPoint,
                                inverse.Inverse * item.Curve.EndPoint
                            };

                            foreach (Point3D p in pointArray)
                            {
                                double d = (p - leaderEndPoint).Magnitude;
                                if (nearestDistance > d)
                                {
                                    nearestDistance = d;
                                    extensionLineStartPoint = new Point3D?(p);
                                }
                            }
                        }
                    }
                }
            }
            // As a fallback, edge polylines are projected onto the frame plane and the farthest
            // pair is found. pgPoints and span carry over from one face to the next.
            if (!extensionLineStartPoint.HasValue)
            {
                List<Point3D> pgPoints = new List<Point3D>();
                int index = -1;
                int otherIndex = -1;
                double span = double.MinValue;

                foreach (INominalFace evalFace in datumFeature.Determinants)
                {
                    foreach (INominalEdge edge in evalFace.Edges)
                    {
                        foreach (Point3D p in ((IDesignEdge)edge).TrimmedCurve.GetPolyline(PolylineAccuracy.Minimum))
                        {
                            pgPoints.Add(framePlane.ProjectPoint(p).Point);
                        }
                    }
                    for (int i = 0; i < pgPoints.Count; i++)
                    {
                        for (int j = i + 1; j < pgPoints.Count; j++)
                        {
                            double d = (pgPoints[i] - pgPoints[j]).Magnitude;
                            if (span < d)
                            {
                                span = d;
                                index = i;
                                otherIndex = j;
                            }
                        }
                    }
                    double fd = (pgPoints[index] - leaderEndPoint).Magnitude;
                    double sd = (pgPoints[otherIndex] - leaderEndPoint).Magnitude;
                    // The nearer extreme is used only when the leader end is farther than the span
                    // from at least one of them, that is, beyond the face's extent. Example:
                    // extremes (0,0) and (10,0), span 10, end (12,0) picks (10,0), while end (5,0)
                    // picks nothing.
                    if (fd > span || sd > span)
                    {
                        extensionLineStartPoint = new Point3D?(fd < sd ? pgPoints[index] : pgPoints[otherIndex]);
                    }
                    // For a target set, the loop stops at the first face that yields a point.
                    if (datumFeature is IDatumTargetSetDatumFeature && extensionLineStartPoint.HasValue)
                    {
                        break;
                    }
                }
            }
            return extensionLineStartPoint;
        }

        /// <summary>
        /// Discards the parallel-faces flag. With drawingOnly left false, suppression does not gate
        /// the calculation.
        /// </summary>
        public static Point3D? GetExtensionLineStartPoint(IDatumFeature datumFeature, IFrame frame, Point3D leaderEndPoint, bool drawingOnly = false)
        {
            return GetExtensionLineStartPoint(datumFeature, frame, leaderEndPoint, drawingOnly, out var _);
        }
    }
}
