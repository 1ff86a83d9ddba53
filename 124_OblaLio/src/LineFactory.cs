/*
 * Builds an infinite line from whatever the user has selected. The choice of construction depends
 * on the selection size: one object, two objects, three objects, or many mesh points. One object
 * gives a hole axis, a cone axis, an edge, a mesh-fitted axis or a face-pin normal. Two objects
 * are tried as point pair, plane pair, face cut and point with plane, in that order. Three
 * parallel axes are fitted to a circle, and three or more mesh points go through
 * GetAxisFromMeshPoints. That method takes the direction from the surface normals and the position
 * from a 2D circle fit in the plane normal to that direction. The public helpers also return null
 * rather than throwing when an object yields no usable geometry.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Linq;


namespace OblaLio
{
    /// <summary>
    /// Stateless factory: every method works only on its arguments and returns null when no line
    /// can be derived.
    /// </summary>
    public static class LineFactory
    {
        #region Public

        /// <summary>
        /// Gets a line from the specified selection.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <returns></returns>
        public static ILine CreateLineFromObjects(ICollection<IEvaluation> selection)
        {
            // An empty selection gives no line. Each count branch below tries its constructions in
            // a fixed order and returns the first non-null result; if every attempt fails, control
            // falls through to the final null.
            if (selection.Count == 0) return null;

            // Single object: the tests run in order and the first match wins, so a hole that has
            // an axis never reaches the face or mesh-point logic.
            if (selection.Count == 1)
            {
                IEvaluation eval = selection.First();
                if (eval is INominalHole hole)
                {
                    if (hole.Axis != null)
                        return hole.Axis;
                }
                if (eval is INominalFace)
                {
                    INominalFace nomFace = (INominalFace)eval;
                    // Geometry is read from the master face and then mapped into this occurrence
                    // with m, so every returned axis is in occurrence space.
                    INominalFace master = nomFace.GetMaster<INominalFace>();
                    Matrix m = TransformOcc.GetTransformFromMaster(nomFace);
                    Modeler.IFace face = master.ModelerFace;
                    if (face.Surface is IModelerSurface modelerSurf && modelerSurf.IsEllipticCone)
                    {
                        // For an elliptic cone, the parameter curves taken through the center of
                        // the face's UV box are tried. The first one that is an ellipse supplies
                        // the axis; the U-direction curve is checked before the V-direction curve.
                        BoxUV uv = face.BoxUV;
                        ITrimmedCurve uParam = face.GetUParamCurve(uv.Center.V);
                        if (uParam != null)
                        {
                            IEllipse ellipse = uParam.GetGeometry<IEllipse>();
                            if (ellipse != null) return ellipse.Axis.CreateTransformedCopy(m);
                        }

                        ITrimmedCurve vParam = face.GetVParamCurve(uv.Center.U);
                        if (vParam != null)
                        {
                            IEllipse ellipse = vParam.GetGeometry<IEllipse>();
                            if (ellipse != null) return ellipse.Axis.CreateTransformedCopy(m);
                        }
                    }
                }
                if (eval is IBlockEdge)
                {
                    IBlockEdge blockEdge = eval as IBlockEdge;
                    // An edge gives a line anchored at its start vertex and pointing toward its
                    // end vertex.
                    ILine blockLine = Line.Create(blockEdge.StartVertex.Position, new Direction(blockEdge.StartVertex.Position, blockEdge.EndVertex.Position));
                    if (blockLine != null)
                        return blockLine;
                }

                // Falls back to the generic axis lookup, which handles block edges, curves
                // reducible to lines and geometries that carry an axis.
                ILine axis = GetAxisFromObject(eval);
                if (axis != null)
                    return axis;
                if (eval != null)
                {
                    IMeshPoint meshPoint = eval as IMeshPoint;
                    // Only area mesh points are fitted; other mesh point codes fall through and
                    // yield null.
                    if (meshPoint != null && meshPoint.Code == MeshPointCode.Area)
                    {
                        // Get facets from this meshpoint's master.
                        // do not use the meshpoint's walkfacets because they contain the mesh point's position.
                        // we want to calculate the mesh point's position!
                        IEnumerable<Quadruple<Point3D, Point3D, Point3D, Direction>> facets = meshPoint.GetMaster<IMeshPoint>().WalkFacets(true);
                        double unusedRadius;
                        ILine meshAxis = GetAxisFromMeshPoints(null, facets, true, out unusedRadius);
                        // The fit is done in master space, so the resulting axis is moved into
                        // this occurrence's space; a failed fit stays null.
                        return meshAxis?.CreateTransformedCopy(TransformOcc.GetTransformFromMaster(meshPoint));
                    }
                    else
                    {
                        IDatumPoint datumPoint = eval as IDatumPoint;
                        // Implicit points owned by a parent with super-sketch axes are excluded
                        // from the face-pin normal construction.
                        bool IsSuperSketchPoint = datumPoint != null && datumPoint.Parent is IHasSuperSketchAxes && datumPoint.IsImplicit;
                        if ((datumPoint != null) && (!IsSuperSketchPoint))
                        {
                            if (datumPoint.PinReferenceInfo != null && datumPoint.PinReferenceInfo is FacePinReferenceInfo)
                            {
                                FacePinReferenceInfo facePinRef = datumPoint.PinReferenceInfo as FacePinReferenceInfo;
                                // For a point pinned to a face, the line runs through the datum
                                // point along the face normal at the pin.
                                Direction? faceNormal = facePinRef.CalculateNormal(datumPoint.PinReferences);
                                if (faceNormal.HasValue)
                                {
                                    Matrix m = TransformOcc.GetTransformFromMaster(datumPoint);
                                    // The normal is multiplied by the transform only when it is
                                    // not the identity.
                                    if (!m.IsIdentity)
                                        faceNormal = m * faceNormal.Value;
                                    axis = new Line(datumPoint.Point, faceNormal.Value);
                                    return axis;
                                }
                            }
                        }
                    }
                }
            }
            else if (selection.Count == 2)
            {
                // Both members must be retrieved; otherwise no line is built.
                if (!selection.TryGetMembers(out IEvaluation firstEval, out IEvaluation secondEval)) return null;

                // Two points
                ILine newAxis = GetLineFromTwoPoints(firstEval, secondEval);
                if (newAxis != null)
                    return newAxis;

                // Plane and plane intersection axis
                newAxis = GetLineFromTwoPlaneIntersection(firstEval, secondEval);
                if (newAxis != null)
                    return newAxis;

                // Planar cut face
                newAxis = GetLineFromPlaneAndFaceIntersection(selection);
                if (newAxis != null)
                    return newAxis;

                // Point and plane gives you line through that point with plane's normal
                newAxis = GetLineFromPointAndPlane(firstEval, secondEval);
                if (newAxis != null)
                    return newAxis;
            }
            else if (selection.Count == 3)
            {
                // Copied into a list so that the three items can be read by index.
                List<IEvaluation> evals = new List<IEvaluation>(selection);
                ILine ax1 = GetAxisFromObject(evals[0]);
                ILine ax2 = GetAxisFromObject(evals[1]);
                ILine ax3 = GetAxisFromObject(evals[2]);
                // All three objects must have axes, and all three axes must be parallel. Example:
                // three holes along Z at (1,0), (0,1) and (-1,0) give a circle centered at (0,0),
                // so the result is the Z line through the origin.
                if (ax1 != null && ax2 != null && ax3 != null)
                {
                    // Get axis from three circles
                    if (ax1.Direction.IsParallelTo(ax2.Direction) && ax1.Direction.IsParallelTo(ax3.Direction))
                    {
                        ICircle circle = CircleFactory.CreateCircle(ax1.Origin, ax2.Origin, ax3.Origin);
                        if (circle != null)
                            return new Line(circle.Origin, ax1.Direction);
                    }
                }
                else
                {
                    // Get best fit axis from three meshpoints.
                    IList<IMeshPoint> pts = new List<IMeshPoint>(3);
                    // Stops at the first item that is not a mesh point. The fit therefore runs
                    // only when all three items are mesh points.
                    foreach (IEvaluation eval in evals)
                    {
                        IMeshPoint meshPoint = eval as IMeshPoint;
                        if (meshPoint == null)
                            break;
                        pts.Add(meshPoint);
                    }
                    if (pts.Count == 3)
                    {
                        double unusedRadius;
                        return GetAxisFromMeshPoints(pts, null, true, out unusedRadius);
                    }
                }
            }
            else
            {
                // Get best fit axis from several meshpoints.
                IList<IMeshPoint> pts = new List<IMeshPoint>();
                // Four or more items. Collection stops at the first non-mesh item. With five items
                // whose fourth is not a mesh point, only the first three are fitted.
                foreach (IEvaluation eval in selection)
                {
                    IMeshPoint meshPoint = eval as IMeshPoint;
                    if (meshPoint == null)
                        break;
                    pts.Add(meshPoint);
                }
                if (pts.Count > 2)
                {
                    double unusedRadius;
                    return GetAxisFromMeshPoints(pts, null, true, out unusedRadius);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the axis of the cylinder best matching either the given mesh points (when
        /// meshPoints is non-null) or the facets. radius receives the mean distance of the
        /// projected points from the fitted center, and stays 0 when no axis is found.
        /// </summary>
        public static ILine GetAxisFromMeshPoints(IList<IMeshPoint> meshPoints,
            IEnumerable<Quadruple<Point3D, Point3D, Point3D, Direction>> facets,
            bool snap, out double radius)
        {
            // start is read from the clock but is not used again in the lines that follow.
            double start = SwissClock.SecondsTick;
            ILine axis = null;

            radius = 0;
            List<Direction> normals = new List<Direction>();

            // Each mesh point contributes the normal of its plane; each facet contributes the
            // direction stored as its fourth element.
            if (meshPoints != null)
            {
                for (int i = 0; i < meshPoints.Count; ++i)
                {
                    normals.Add(meshPoints[i].Plane.DirZ);
                }
            }
            else
            {
                int count = 0;
                foreach (Quadruple<Point3D, Point3D, Point3D, Direction> quad in facets)
                {
                    // Inputs of seven million facets or more abandon the fit and return null.
                    if (count >= 7e6)
                        return null;

                    normals.Add(quad.Fourth);
                    ++count;
                }
            }

            // At least two normals are required, and the divisions below use Count - 1 as the
            // divisor.
            if (normals.Count() <= 1) return null;

            // M is the symmetric second-moment matrix of the normals, divided by n - 1 and not
            // centered. On a cylinder every normal is perpendicular to the axis, so the axis is
            // the eigenvector with the smallest eigenvalue.
            double[,] M = new double[3, 3];

            double temp0 = 0;
            for (int i = 0; i < normals.Count; ++i)
            {
                double d = normals[i].X; temp0 += d * d;
            }

            M[0, 0] = temp0 / (normals.Count - 1);

            double temp1 = 0;
            for (int i = 0; i < normals.Count; ++i)
            {
                double d = normals[i].Y; temp1 += d * d;
            }

            M[1, 1] = temp1 / (normals.Count - 1);

            double temp2 = 0;
            for (int i = 0; i < normals.Count; ++i)
            {
                double d = normals[i].Z; temp2 += d * d;
            }

            M[2, 2] = temp2 / (normals.Count - 1);

            double temp3 = 0;
            for (int i = 0; i < normals.Count; ++i)
            {
                temp3 += normals[i].X * normals[i].Y;
            }

            M[1, 0] = M[0, 1] = temp3 / (normals.Count - 1);

            double temp4 = 0;
            for (int i = 0; i < normals.Count; ++i)
            {
                temp4 += normals[i].X * normals[i].Z;
            }

            M[0, 2] = M[2, 0] = temp4 / (normals.Count - 1);

            double temp5 = 0;
            for (int i = 0; i < normals.Count; ++i)
            {
                temp5 += normals[i].Y * normals[i].Z;
            }

            M[1, 2] = M[2, 1] = temp5 / (normals.Count - 1);

            // Each entry pairs an eigenvalue (First) with its eigenvector (Second); a null result
            // leaves axis null.
            var evecs = EigenvectorsJacobi.EigenDecomposition3D(new NMatrix(M));

            if (evecs != null)
            {

                int ind = 0;
                // Picks the index with the smallest eigenvalue. Example: normals (1,0,0), (0,1,0)
                // and (-1,0,0) give a diagonal of 1, 0.5 and 0, so the Z eigenvector is chosen.
                if (evecs[ind].First > evecs[1].First) ind = 1;
                if (evecs[ind].First > evecs[2].First) ind = 2;
                Direction dir = evecs[ind].Second;

                if (snap)
                {
                    // Make vectors within about 1 degree of
                    // x, y, or z axis be exactly parallel to these axes.
                    double eps = 0.99984;
                    // The first component test that passes wins. Example: dir (0.01, 0, 0.99995)
                    // fails the X and Y tests and snaps to (0,0,1).
                    if (dir.X > eps) dir = new Direction(1, 0, 0);
                    else if (dir.X < -eps) dir = new Direction(-1, 0, 0);
                    else if (dir.Y > eps) dir = new Direction(0, 1, 0);
                    else if (dir.Y < -eps) dir = new Direction(0, -1, 0);
                    else if (dir.Z > eps) dir = new Direction(0, 0, 1);
                    else if (dir.Z < -eps) dir = new Direction(0, 0, -1);
                }

                IList<ParamUV> pts = null;

                IPlane toPlane = null;
                if (meshPoints != null)
                {
                    // The projection plane passes through the first hit point and is normal to the
                    // axis direction. Fitting a circle to the points projected into its UV space
                    // gives the axis position.
                    toPlane = new Plane(meshPoints[0].HitPointCurve.StartPoint, dir);
                    pts = new List<ParamUV>(meshPoints.Count);
                    foreach (IMeshPoint pt in meshPoints)
                    {
                        ParamUV P_uv = toPlane.ProjectPointToSurface(pt.HitPointCurve.StartPoint).Param;
                        pts.Add(P_uv);
                    }
                }
                else
                {
                    // facets is enumerated again here and in the loop below, so it must yield the
                    // same sequence on each pass. Each facet adds three projected vertices.
                    toPlane = new Plane(facets.First().First, dir);
                    pts = new List<ParamUV>(normals.Count * 3);
                    foreach (Quadruple<Point3D, Point3D, Point3D, Direction> quad in facets)
                    {
                        ParamUV triVert = toPlane.ProjectPointToSurface(quad.First).Param;
                        pts.Add(triVert);

                        triVert = toPlane.ProjectPointToSurface(quad.Second).Param;
                        pts.Add(triVert);

                        triVert = toPlane.ProjectPointToSurface(quad.Third).Param;
                        pts.Add(triVert);
                    }
                }

                // Scale the UV space to a fixed extent
                ParamUV first = pts[0];
                double umax = first.U;
                double umin = first.U;
                double vmax = first.V;
                double vmin = first.V;

                foreach (ParamUV uv in pts)
                {
                    if (uv.U > umax) umax = uv.U;
                    if (uv.U < umin) umin = uv.U;
                    if (uv.V > vmax) vmax = uv.V;
                    if (uv.V < vmin) vmin = uv.V;
                }

                double w = umax - umin;
                double h = vmax - vmin;
                double scale = System.Math.Sqrt(w * w + h * h);
                // Scaling makes the bounding-box diagonal 10 units, which keeps the cubic sums
                // below in a similar range whatever the model size.
                double mult = 10 / scale;
                double sumU = 0;
                double sumV = 0;
                double sumU2 = 0;
                double sumV2 = 0;
                double sumUV = 0;
                double sumU3 = 0;
                double sumV3 = 0;
                double sumU2V = 0;
                double sumUV2 = 0;

                foreach (ParamUV uv in pts)
                {
                    double u = uv.U * mult; double v = uv.V * mult;
                    sumU += u; sumV += v;
                    sumU2 += u * u; sumV2 += v * v; sumUV += u * v; sumU3 += u * u * u;
                    sumV3 += v * v * v; sumU2V += u * u * v; sumUV2 += u * v * v;
                }

                double nPoints = pts.Count;

                // These are the normal equations of an algebraic least-squares circle fit: A, B
                // and C form the 2x2 system and D and E form its right side.
                double A = nPoints * sumU2 - sumU * sumU;
                double B = nPoints * sumUV - sumU * sumV;
                double C = nPoints * sumV2 - sumV * sumV;

                double D = 0.5 * (nPoints * sumUV2 - sumU * sumV2 + nPoints * sumU3 - sumU * sumU2);
                double E = 0.5 * (nPoints * sumU2V - sumU2 * sumV + nPoints * sumV3 - sumV * sumV2);

                // Example: points (1,0), (0,1), (-1,0) and (0,-1) give mult of about 3.54. The odd
                // sums and B, D and E are all 0, while A = C = 100. The center is therefore (0,0)
                // and the radius is 1.
                double det = A * C - B * B;

                // A determinant at or below the length tolerance, as with collinear points, leaves
                // axis null and radius 0.
                if (System.Math.Abs(det) > Accuracy.LengthAccuracy)
                {
                    double u = (D * C - B * E) / det;
                    double v = (A * E - B * D) / det;
                    // Dividing by mult undoes the scaling, so the center is in the plane's own UV
                    // units.
                    u = u / mult;
                    v = v / mult;

                    ParamUV param = new ParamUV(u, v);
                    axis = new Line(toPlane.Evaluate(param).Point, dir);

                    foreach (ParamUV uv in pts)
                    {
                        // Distances are measured in unscaled UV, so radius is in model length
                        // units.
                        radius = radius + System.Math.Sqrt((uv.U - u) * (uv.U - u) + (uv.V - v) * (uv.V - v));
                    }
                    radius = radius / nPoints;
                }
            }
            return axis;
        }

        /// <summary>
        /// Gets the common line from the specified objects.
        /// </summary>
        /// <param name="objects">The objects.</param>
        /// <param name="getAxis">Attempts to use the axes of circles instead of circle center points to derive the common line.</param>
        /// <returns></returns>
        public static ILine GetCommonLineOrAxisOrInterpolatedLineFromObjects(IEnumerable<IEvaluation> objects, bool getAxis = true)
        {
            // Same as the overload below, with the contributor list discarded.
            return GetCommonLineOrAxisOrInterpolatedLineFromObjects(objects, out _, getAxis);
        }

        /// <summary>
        /// Gets the common line from the specified objects.
        /// </summary>
        /// <param name="objects">The objects.</param>
        /// <param name="contributors">The objects that were actually used to determine the line.</param>
        /// <param name="getAxis">Attempts to use the axes of circles instead of circle center points to derive the common line.</param>
        public static ILine GetCommonLineOrAxisOrInterpolatedLineFromObjects(IEnumerable<IEvaluation> objects, out ICollection<IEvaluation> contributors, bool getAxis = true)
        {
            // The first object yielding a line sets axis. Later lines must coincide with it, and
            // objects without lines are tried as points. Any conflict clears contributors and
            // returns null.
            ILine axis = null;
            Point3D? secondPoint = null;
            contributors = new List<IEvaluation>();
            foreach (IEvaluation obj in objects)
            {
                // Deleted objects and objects yielding neither a line nor a point are skipped and
                // are not recorded as contributors.
                if (obj.IsDeleted) continue;
                // getAxis selects axis extraction, which covers circles and axis-bearing geometry,
                // instead of plain curve-to-line simplification.
                ILine line = getAxis ? GetAxisFromObject(obj) : GetLineFromObject(obj);
                if (axis == null && line != null)
                {
                    contributors.Add(obj);
                    axis = line;
                }
                else if (line == null)
                {
                    // Planes give us an out
                    Point3D? pt = PlaneFactory.GetPointFromObject(obj);
                    if (pt != null)
                    {
                        // A point off an already established line makes the set inconsistent.
                        if (axis != null && !axis.ContainsPoint((Point3D)pt))
                        {
                            contributors.Clear();
                            return null;
                        }

                        contributors.Add(obj);
                        // The first point is remembered. A later, different point replaces axis
                        // with the line through both points, anchored at their midpoint. Example:
                        // (0,0,0) then (2,0,0) gives origin (1,0,0) pointing +X.
                        if (secondPoint == null)
                        {
                            secondPoint = pt;
                        }
                        else if (pt != secondPoint)
                        {
                            axis = new Line(Point3D.GetMidPoint((Point3D)secondPoint, (Point3D)pt), (((Point3D)pt) - (Point3D)secondPoint).Direction);
                        }
                    }
                }
                else if (!Line.Coincident(axis, line))
                {
                    contributors.Clear();
                    return null;
                }
            }
            return axis;

        }

        /// <summary>
        /// Gets the line from specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public static ILine GetLineFromObject(IEvaluation obj)
        {
            // Simplifies the object's curve to a line; objects without curve geometry pass null to
            // the helper.
            return CurveSimplifyHelper.SimplifyCurveToLine(obj.GetHasGeometry<ICurve>() as IHasCurve);
        }

        /// <summary>
        /// Gets the line segment from the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public static LineSegment GetLineSegmentFromObject(IEvaluation obj)
        {
            // Same as GetLineFromObject, but keeps the trimmed extent as a segment.
            return CurveSimplifyHelper.SimplifyCurveToLineSegment(obj.GetHasGeometry<ICurve>() as ITrimmedCurve);
        }

        /// <summary>
        /// Gets the axis from the specified object.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public static ILine GetAxisFromObject(IHasGeometry obj)
        {
            // A curve that simplifies to a line is preferred. Otherwise any geometry exposing an
            // axis, such as a circle or cylinder, supplies it.
            if (obj == null) return null;
            ILine axis = CurveSimplifyHelper.SimplifyCurveToLine(obj as IHasCurve);
            if (axis != null)
                return axis;
            IHasAxisGeometry geom = obj.GetGeometry<IHasAxisGeometry>();
            if (geom != null)
                return geom.Axis;

            return null;
        }

        /// <summary>
        /// Gets the frame of the specified object's curve. When <paramref name="obj"/> is a line, <see cref="IFrame.DirZ"/>
        /// aligns with the line. If the method is passed null, or <paramref name="obj"/> is not based on a curve, null is
        /// returned.
        /// This method will try and see through most types of scraps -- such as offset curves or projected curves.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static IFrame GetFrameFromCurve(IHasGeometry obj)
        {
            // The loop runs at most twice: first on the curve as given, then once on its
            // simplified form. A simplification that returns null ends the search.
            IHasCurve hasCurve = obj as IHasCurve;
            if (hasCurve == null)
                return null;
            bool simplified = false;
            while (true)
            {
                // Circles are tested before ellipses; the first match supplies the frame.
                ICircle circle = hasCurve.GetGeometry<ICircle>();
                if (circle != null)
                    return circle.Frame;
                IEllipse ellipse =hasCurve.GetGeometry<IEllipse>();
                if (ellipse != null)
                    return ellipse.Frame;
                if (simplified)
                    break;
                simplified = true;
                ITrimmedCurve simpleCurve = CurveSimplifyHelper.SimplifyCurve(hasCurve);
                if (simpleCurve == null)
                    break;
                hasCurve = simpleCurve;
            }

            return null;
        }
        #endregion

        #region Private

        //Specific Interfaces are used from the Selection to contruct a line

        public static ILine GetAxisFromObject(IEvaluation obj)
        {
            // Block edges take the segment-point path; every other object is resolved through its
            // geometry holder.
            if (obj is IBlockEdge) return GetAxisFromBlockingObject(obj);
            else return GetAxisFromObject(obj.GetHasGeometry<IGeometry>());
        }

        /// <summary>
        /// Gets from two poitns(i.e datum etc.)
        /// </summary>
        /// <param name="objA">The obj A.</param>
        /// <param name="objB">The obj B.</param>
        /// <returns></returns>
        private static ILine GetLineFromTwoPoints(IEvaluation objA, IEvaluation objB)
        {
            // Both objects must resolve to points.
            Point3D? pointA = PlaneFactory.GetPointFromObject(objA);
            Point3D? pointB = PlaneFactory.GetPointFromObject(objB);
            if (!pointA.HasValue || !pointB.HasValue)
                return null;
            // Identical points give no direction, so no line is built.
            if (pointA.Value == pointB.Value)
                return null;
            // The line starts at A and points toward B.
            return new Line(pointA.Value, (pointB.Value - pointA.Value).Direction);
        }

        /// <summary>
        /// Gets the line from two planes' intersection
        /// </summary>
        /// <param name="objA">The obj A.</param>
        /// <param name="objB">The obj B.</param>
        /// <returns></returns>
        private static ILine GetLineFromTwoPlaneIntersection(IEvaluation objA, IEvaluation objB)
        {
            // Both objects must resolve to planes; the result is whatever the plane intersection
            // returns.
            IPlane planeA = PlaneFactory.GetPlaneFromObject(objA);
            IPlane planeB = PlaneFactory.GetPlaneFromObject(objB);
            if (planeA == null || planeB == null) return null;
            return planeA.Intersect(planeB);
        }

        /// <summary>
        /// The plane is taken from the first object if it has one, otherwise from the second, and
        /// the point is looked up the same way. The line passes through the point along the plane
        /// normal.
        /// </summary>
        private static ILine GetLineFromPointAndPlane(IEvaluation object1, IEvaluation object2)
        {
            IPlane plane = PlaneFactory.GetPlaneFromObject(object1);
            if (plane == null)
                plane = PlaneFactory.GetPlaneFromObject(object2);
            Point3D? pt = PlaneFactory.GetPointFromObject(object1);
            if (pt == null)
                pt = PlaneFactory.GetPointFromObject(object2);
            if (pt != null && plane != null)
                return new Line((Point3D)pt, plane.DirZ);
            return null;
        }

        /// <summary>
        /// Gets a line from the selection of a planar face, and a plane that is pinned to it. Projects the plane and then 
        /// and intersects to get the resulting line
        /// </summary>
        /// <param name="objs">The objs.</param>
        /// <returns></returns>
        private static ILine GetLineFromPlaneAndFaceIntersection(ICollection<IEvaluation> objs)
        {
            // The first object that is a usable design face becomes the face. Every other object
            // is tried as a plane, and a later plane overrides an earlier one.
            IPlane plane = null;
            IDesignFace designFace = null;
            foreach (IEvaluation eval in objs)
            {
                IDesignFace candidateDesignFace =  eval as IDesignFace;
                if (designFace == null && CanUseForPlanarIntersection(candidateDesignFace))
                    designFace = candidateDesignFace;
                else
                    plane = PlaneFactory.GetPlaneFromObject(eval);
            }
            if (plane == null || designFace == null)
                return null;

            // transform maps occurrence space to master space. The plane is moved into master
            // space and intersected with the master's modeler face, and the resulting line is
            // mapped back with the inverse.
            Matrix transform = TransformOcc.GetTransformFromMaster(designFace).Inverse;

            IDesignFace masterFace = designFace.GetMaster<IDesignFace>();
            IPlane transformedPlane = plane.CreateTransformedCopy(transform);
            ISurfaceSurfaceIntersection result = masterFace.ModelerFace.IntersectSurface(transformedPlane);
            if (result == null) return null;
            // Only a single intersection curve that is a line is accepted; zero curves, several
            // curves or a non-line curve give null.
            if (result.IntersectionCurves.TryGetSingleMember(out SurfaceIntersectionCurve intersectionCurve))
            {
                ILine newLine = intersectionCurve.Curve.GetCurve<ILine>();
                if (newLine != null)
                    return newLine.CreateTransformedCopy(transform.Inverse);
            }
            return null;
        }

        /// <summary>
        /// Returns true if <paramref name="nomFace"/> is a good candidate to use when trying to get an intersection with
        /// a plane. Candidates are NominalPlane, NominalCone, NominalCylinder, etc. B-Splines are excluded as performance
        /// can be a concern.
        /// </summary>
        /// <param name="nomFace"></param>
        /// <returns></returns>
        private static bool CanUseForPlanarIntersection(IDesignFace nomFace)
        {
            // Only cone, cylinder and plane surfaces qualify; a null face and every other surface
            // type return false.
            if (nomFace == null) return false;
            SurfaceType surfaceType = nomFace.ModelerFace.SurfaceType;
            switch (surfaceType)
            {
                case SurfaceType.BSpline:
                case SurfaceType.SurfaceOfExtrusion:
                case SurfaceType.SurfaceOfRevolution:
                    return false;
                case SurfaceType.Cone:
                case SurfaceType.Cylinder:
                case SurfaceType.Plane:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// A block edge gives a line only when it has exactly two segment points. The line runs
        /// from its start vertex toward its end vertex.
        /// </summary>
        private static ILine GetAxisFromBlockingObject(IEvaluation eval)
        {
            IBlockEdge be = eval as IBlockEdge;
            if (be == null) return null;
            if (be.SegmentPoints.Count() == 2)
            {
                return Line.Create(be.StartVertex.Position, new Direction(be.StartVertex.Position, be.EndVertex.Position));
            }
            return null;
        }
        #endregion
    }
}
