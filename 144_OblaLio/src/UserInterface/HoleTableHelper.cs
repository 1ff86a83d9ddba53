using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Annotations;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Builds a hole table on a planar face and picks its coordinate origin from three kinds of
    /// candidates: perpendicular face pairs, bolt-circle patterns and datum feature pairs.
    /// </summary>
    public static class HoleTableHelper
    {
        /// <summary>
        /// Returns an empty list, never null, when either argument is null or the face cannot host
        /// a table.
        /// </summary>
        public static ICollection<OriginOfMeasurement> GetOriginsOfMeasurement(INominalFace faceIn, IPlane plane)
        {
            var articulatedOriginOfMeasurements = new List<OriginOfMeasurement>();

            if ((faceIn == null) || (plane == null))
            {
                return articulatedOriginOfMeasurements;
            }

            // The coordinate table can only be referenced from faces that are planar and perpendicular to the workspace normal
            IFace faceToEvaluate = faceIn.ModelerFace;
            if (!faceToEvaluate.IsPlanar() || !faceToEvaluate.Normal().IsParallelTo(plane.DirZ))
            {
                return articulatedOriginOfMeasurements;
            }

            // Candidates are appended in this order, so the selection in
            // TryGetHoleTableCoordinateOrigin keeps the earliest of any equal distances.
            GetOriginsOfMeasurementFromPerpendicularPlanarFaces(faceIn, plane, articulatedOriginOfMeasurements);
            GetOriginsOfMeasurementFromCircularHolePatterns(faceIn, plane, articulatedOriginOfMeasurements);
            GetOriginsOfMeasurementFromDatumFeatures(faceIn, plane, articulatedOriginOfMeasurements);

            return articulatedOriginOfMeasurements;
        }

        /// <summary>
        /// Pairs planar faces of closed bodies that are perpendicular to the base face and to each
        /// other, and adds the point where their traces on the base plane cross.
        /// </summary>
        private static void GetOriginsOfMeasurementFromPerpendicularPlanarFaces(INominalFace faceIn, IPlane plane, List<OriginOfMeasurement> originsOfMeasurement)
        {
            var faceList = new List<INominalFace>();
            var faceModelerList = new List<IFace>();
            Direction perpendicularDirection = faceIn.ModelerFace.Normal();

            // Get all the planar faces perpendicular to the surface normal on solid bodies
            foreach (INominalBody nomBody in faceIn.Parent.Parent.Bodies)
            {
                // Open bodies are skipped so that sheet faces never define an origin.
                if (nomBody.Form.Body.IsClosedBody)
                {
                    foreach (INominalFace nomFace in nomBody.Faces)
                    {
                        IFace modelerFace = nomFace.ModelerFace;
                        if (modelerFace.IsPlanar() && perpendicularDirection.IsPerpendicularTo(modelerFace.Normal()))
                        {
                            faceList.Add(nomFace);
                            faceModelerList.Add(modelerFace);
                        }
                    }
                }
            }

            // If there are not enough perpendicular faces, ignore this approach to finding origin choices
            if (faceList.Count < 2)
            {
                return;
            }

            // Get all the direction of the normal on each face
            var faceDirectionList = new List<Direction>(faceModelerList.Count);
            foreach (IFace faceModeler in faceModelerList)
            {
                faceDirectionList.Add(faceModeler.Normal());
            }

            // From the list of all perpendicular faces, find out which ones are perpendicular to each other for evaluation
            var faceCombinations = new List<Pair<INominalFace, INominalFace>>();
            for (int i = 0; i < faceList.Count; i++)
            {
                // Starting at i + 1 visits each unordered pair once, so a pair never appears twice
                // or matched with itself.
                for (int j = i + 1; j < faceList.Count; j++)
                {
                    if (faceDirectionList[i].IsPerpendicularTo(faceDirectionList[j]))
                    {
                        faceCombinations.Add(new Pair<INominalFace, INominalFace>(faceList[i], faceList[j]));
                    }
                }
            }

            // If there are not enough perpendicular pairs of faces, igonore
            if (faceCombinations.Count == 0)
            {
                return;
            }

            // We now have a list of pairs of perpendicular faces, we can start checking for perpendicularity to the sketch plane
            IPlane baseFacePlane = faceIn.GetGeometry<IPlane>();
            Point3D maxPoint = new Point3D(Double.MaxValue, Double.MaxValue, 0);
            Direction firstDir = plane.DirX;
            Direction secondDir = -plane.DirZ;

            // If we have 2+ pairs of the same perpendicular faces, we will use the first solution and flip the X axis until X and Y are 90 degrees rotated
            INominalFace firstFace = faceIn;
            INominalFace faceFirstPair = null; // The first face for the origin of measurement pair of planes
            INominalFace lineFirstFace = null; // The face whose trace is held in lineOriginOfMeasurement1
            ILine lineOriginOfMeasurement1 = null;
            Direction lineOriginOfMeasurement1Direction = Direction.Zero;

            foreach (Pair<INominalFace, INominalFace> perpendicularFacePair in faceCombinations)
            {
                // Pairs arrive grouped by their first face, so the first intersection line is only
                // recomputed when that face changes.
                if (!ReferenceEquals(lineFirstFace, perpendicularFacePair.First))
                {
                    lineFirstFace = perpendicularFacePair.First;
                    lineOriginOfMeasurement1 = baseFacePlane.Intersect(lineFirstFace.GetGeometry<IPlane>());
                    lineOriginOfMeasurement1Direction = lineOriginOfMeasurement1.Direction;
                }
                faceFirstPair = perpendicularFacePair.First;

                // When we have multiple face pairs we need to check the first one encountered does not end up 90 degrees rotated from the sketch plane
                INominalFace workFacePair = perpendicularFacePair.Second;
                ILine lineOfOrigin2 = baseFacePlane.Intersect(workFacePair.GetGeometry<IPlane>());
                // A first line perpendicular to the sketch X direction already has the right
                // orientation, so no swap is needed.
                if (!lineOriginOfMeasurement1Direction.IsPerpendicularTo(firstDir))
                {
                    // We could have multiple pairs from the same face so we need to do more checking
                    bool performSwap = false;
                    if (lineOriginOfMeasurement1Direction.IsSameAs(firstDir) || lineOriginOfMeasurement1Direction.IsOppositeTo(firstDir))
                    {
                        performSwap = true;
                    }
                    else
                    {
                        // The angle is folded into 0 to 90 degrees. For example, 300 degrees
                        // becomes 60, and 100 becomes 80. Below 45 degrees, the first line runs
                        // closer to X than to Y.
                        if (Vector.TryGetAngleClockwiseViewedInDir(lineOriginOfMeasurement1Direction, firstDir, secondDir, out double angle)) // Clockwise
                        {
                            // Use whichever is smaller, clockwise or counter clockwise rotation
                            // 270+ degrees or PI to 2PI normalizes to rotation 90 or less
                            if (angle > Math.PI)
                            {
                                angle = Math.PI * 2 - angle; // If rotation is 270 degrees, rotate 90 degrees in the counterclockwise direction
                            }

                            // Rotations greater than 90 degress can be calculated smaller in that direction giving the same results
                            if (angle > Math.PI / 2)
                            {
                                angle = Math.PI - angle;
                            }

                            // We have the smallest rotation, if the angle is less than 45 then we should swap
                            if (angle < Math.PI / 4)
                            {
                                performSwap = true;
                            }
                        }
                    }

                    // The swap affects only the roles recorded for this origin.
                    // lineOriginOfMeasurement1 and the face it was computed from keep their values,
                    // so after a swap the next pair with the same first face reuses the line.
                    if (performSwap)
                    {
                        INominalFace faceOfOrigin = faceFirstPair;
                        faceFirstPair = workFacePair;
                        workFacePair = faceOfOrigin;
                    }
                }

                // Deliberately convert the geometry to only the lines, to stop the points from outside the bounds causing issues
                if (CurvesHelper.TryIntersectLines(lineOriginOfMeasurement1, lineOfOrigin2, out Point3D origin) == LineIntersection.OK)
                {
                    originsOfMeasurement.Add(new OriginOfMeasurement(faceFirstPair, workFacePair, firstFace, origin));
                }
            }
        }

        /// <summary>
        /// Collects each distinct bolt-circle pattern reachable from the face's circular edges
        /// once, then adds its circle centre projected onto the plane.
        /// </summary>
        private static void GetOriginsOfMeasurementFromCircularHolePatterns(INominalFace faceIn, IPlane plane, List<OriginOfMeasurement> originsOfMeasurement)
        {
            var patternList = new List<IPattern>();

            // Keep a list of patterns evaluated
            foreach (INominalEdge edge in faceIn.Edges)
            {
                if (edge.IsGeometry<ICircle>() && BoltCircleHelper.TryGetBoltCirclePattern(edge, plane, out IPattern circularPattern))
                {
                    // Several holes in one pattern return the same pattern, and this check
                    // prevents duplicate origins.
                    if (!patternList.Contains(circularPattern))
                    {
                        patternList.Add(circularPattern);
                    }
                }
            }

            foreach (IPattern pattern in patternList)
            {
                if (CircularPatternHelper.TryMakeCircle(pattern, out ICircle circle))
                {
                    originsOfMeasurement.Add(new OriginOfMeasurement(faceIn, pattern, plane.ProjectPoint(circle.Origin).Point));
                }
            }
        }

        /// <summary>
        /// Tries every ordered pair of datum features, so (A, B) and (B, A) are evaluated
        /// separately and can give two candidates.
        /// </summary>
        private static void GetOriginsOfMeasurementFromDatumFeatures(INominalFace faceIn, IPlane plane, List<OriginOfMeasurement> originsOfMeasurement)
        {
            // Does not check for faces that share a common line, for example a T shape with a small perpendicular plane sharing the edge with the base_face
            // That selection could also be good for a reference frame, however it is more likely to be a mistake
            var datumFeatureList = new List<IDatumFeature>(faceIn.Parent.Parent.GetChildren<IDatumFeature>());
            // At least two datum features are needed to form a frame.
            if (datumFeatureList.Count < 2)
            {
                return;
            }

            // Get the common plane
            IPlane baseFacePlane = faceIn.GetGeometry<IPlane>();

            // Pairs of datum features with the planes of their datum reference frame
            var datumReferenceFrameList = new List<Tuple<IDatumFeature, IDatumFeature, List<IPlane>>>();

            for (int i = 0; i < datumFeatureList.Count; i++)
            {
                for (int j = 0; j < datumFeatureList.Count; j++)
                {
                    if (i != j && baseFacePlane.TryGetDatumReferenceFrame(new[] { datumFeatureList[i], datumFeatureList[j] }, out List<IPlane> processList))
                    {
                        datumReferenceFrameList.Add(new Tuple<IDatumFeature, IDatumFeature, List<IPlane>>(datumFeatureList[i], datumFeatureList[j], processList));
                    }
                }
            }

            if (datumReferenceFrameList.Count == 0) // 0 items included
            {
                return;
            }

            Point3D maxPoint = new Point3D(Double.MaxValue, Double.MaxValue, 0);

            foreach (Tuple<IDatumFeature, IDatumFeature, List<IPlane>> workReferenceFrames in datumReferenceFrameList)
            {
                // These are the datums at each axis used to isolate the face for the origin
                IDatumFeature datumX = workReferenceFrames.Item1;
                IDatumFeature datumY = workReferenceFrames.Item2;

                INominalFace faceOfOrigin = faceIn;

                // The plane intersections that define the origin of measurement
                ILine axisX = baseFacePlane.Intersect(workReferenceFrames.Item3[1]);
                ILine axisY = baseFacePlane.Intersect(workReferenceFrames.Item3[2]);

                // Deliberately convert the geometry to only the lines, to stop the points from outside the bounds causing issues
                if (CurvesHelper.TryIntersectLines(axisX, axisY, out Point3D origin) == LineIntersection.OK)
                {
                    originsOfMeasurement.Add(new OriginOfMeasurement(faceOfOrigin, datumX, datumY, origin));
                }
            }
        }

        /// <summary>
        /// Picks the candidate whose projected origin is closest to the projected bounding-box
        /// minimum. Returns false with all outputs null and the origin at Point3D.Origin when there
        /// are no candidates.
        /// </summary>
        public static bool TryGetHoleTableCoordinateOrigin(INominalFace faceIn, IPlane plane, out Point3D origin, out INominalFace faceX, out INominalFace faceY, out IPattern circularPattern, out List<IDatumFeature> datumFeatures)
        {
            faceX = faceY = null;
            circularPattern = null;
            datumFeatures = null;
            origin = Point3D.Origin;

            var articulatedOriginOfMeasurements = GetOriginsOfMeasurement(faceIn, plane);

            // Some parts like blocks and spheres will not find any valid origins of measurement
            if (articulatedOriginOfMeasurements.Count == 0)
            {
                return false;
            }

            // Try and find the best choice for an origin
            Box boundingBox = faceIn.Parent.GetBoundingBox(Matrix.Identity);
            Point3D boundsMin = plane.ProjectPoint(boundingBox.Min).Point;

            double minDistance = Double.MaxValue;
            foreach (OriginOfMeasurement originOfMeasurement in articulatedOriginOfMeasurements)
            {
                double distance = (plane.ProjectPoint(originOfMeasurement.Origin).Point - boundsMin).Magnitude;
                // The strict comparison keeps the first candidate when distances are tied.
                if (minDistance > distance)
                {
                    minDistance = distance;
                    faceX = originOfMeasurement.FaceX;
                    faceY = originOfMeasurement.FaceY;
                    circularPattern = originOfMeasurement.CircularPattern;
                    datumFeatures = originOfMeasurement.DatumFeatures;
                    origin = originOfMeasurement.Origin;
                }
            }

            return true;
        }

        /// <summary>
        /// A table is created only with both faces and no pattern, or with neither face. Exactly
        /// one face, or two faces plus a pattern, returns false.
        /// </summary>
        public static bool TryCreateHoleTable(IEvaluation parent, INominalFace face, INominalFace faceX, INominalFace faceY, IPattern circularPattern, List<IDatumFeature> datumFeatures, out IHoleTable holeTable)
        {
            holeTable = null;
            if (((faceX != null && faceY != null && circularPattern == null)) || ((faceX == null && faceY == null)))
            {
                holeTable = HoleTable.Create(parent, face, faceX, faceY, circularPattern, datumFeatures);
                holeTable.RectangularCoordinateOrigin.SetDefaultDirections();
                return true;
            }

            return false;
        }
    }
}
