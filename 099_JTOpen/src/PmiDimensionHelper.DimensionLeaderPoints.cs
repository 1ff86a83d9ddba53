/*
 * Rewrites the extension-line and dimension-line points of a PMI dimension so they agree with the
 * model geometry it is linked to. AdjustLeaderPointForLengthDimension sorts the linked topology
 * into edges and faces. It then tries three cases in turn: one planar loop of coincident circular
 * edges, a cylinder built from the faces, and finally two parallel planar faces. The cylinder case
 * can retype the dimension as Diameter and pass it on to AdjustLeaderPointForDiameterDimension.
 * Stored points live in the annotation plane's local frame, so they go through the frame transform
 * into model space and back through its inverse before being written. GetSameCircleFromEdges and
 * GetSameCylinderFromFaces return shared geometry only when every member agrees, and null
 * otherwise.
 */
#region Using directives

using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Pmi;
using DimensionType = OblaLio.Pmi.DimensionType;
using OblaLio.Collections;

#endregion

internal partial class PmiDimensionHelper
{
    /// <summary>
    /// Rewrites the extension points of a length dimension from its linked edges or faces, and may
    /// convert it to a diameter dimension. Nothing is written unless one of the geometric cases
    /// matches; otherwise the dimension is left as it was.
    /// </summary>
    private static void AdjustLeaderPointForLengthDimension(PmiAnnotationDimension dimension, ICollection<ITopology> annLinkedTopos)
    {
        ICylinder cylinder = null;
        IPlane lastPlane = null;
        Matrix annotationPlaneTransform = null;
        IPlane firstPlane = null;
        ICircle circle = null;
        IList<IEdge> edgeLinkedList = null;
        IList<IFace> faceLinkedList = null;

        // Without an annotation plane there is no frame to convert through, and with no linked
        // topology there is nothing to measure, so both cases leave the dimension untouched.
        if (dimension.AnnotationPlane == null || annLinkedTopos.Count == 0)
        {
            return;
        }
        IPlane annotationPlane = PmiDimensionHelper.GetAnnotationPlane(dimension);

        // Multiplying by this matrix maps a point from annotation-plane coordinates to model
        // space; its Inverse maps model space back to plane coordinates, which is the form the
        // dimension stores.
        annotationPlaneTransform = Matrix.CreateTransformToFrame(annotationPlane.Frame);   
        edgeLinkedList = new List<IEdge>();
        faceLinkedList = new List<IFace>();

        // Topology that is neither an edge nor a face is dropped here and plays no part in the
        // cases below.
        foreach (ITopology topology in annLinkedTopos)
        {
            IEdge edge = topology as IEdge;
            if (edge != null)
            {
                edgeLinkedList.Add(edge);
            }

            IFace face1 = topology as IFace;
            if (face1 != null)
            {
                faceLinkedList.Add(face1);
            }
        }

        // Non-null only when the edges form one closed, planar loop of circles that coincide, such
        // as a hole edge split into two arcs.
        circle = PmiDimensionHelper.GetSameCircleFromEdges(edgeLinkedList);

        if (circle != null)
        {
            // Projecting the circle onto the annotation plane gives the curve whose start and end
            // points become the two extension points; if the projection fails, the dimension is
            // not changed.
            ITrimmedCurve trimmedCircle = DefaultModeler.Modeler.ProjectTrimmedCurve(TrimmedCurve.Create(circle), annotationPlane);

            if (trimmedCircle == null)
            {
                return;
            }

            {
                Point3D firstExtensionLinePoint = trimmedCircle.StartPoint;
                Point3D secondExtensionLinePoint = trimmedCircle.EndPoint;

                // The projected points are in model space and must be brought back to plane-local
                // coordinates before being stored.
                firstExtensionLinePoint = annotationPlaneTransform.Inverse * firstExtensionLinePoint;
                secondExtensionLinePoint = annotationPlaneTransform.Inverse * secondExtensionLinePoint;
                dimension.FirstExtensionLinePoint = new double[3] { firstExtensionLinePoint[0], firstExtensionLinePoint[1], firstExtensionLinePoint[2] };
                dimension.SecondExtensionLinePoint = new double[3] { secondExtensionLinePoint[0], secondExtensionLinePoint[1], secondExtensionLinePoint[2] };
            }


        }
        else
        {
            // A marker string; its presence at the start of the dimension text decides whether the
            // cylinder interpretation below is tried.
            string phi = "\uF077";
            // When the start text carries the marker, the cylinder test is skipped and only the
            // two-plane case further down can apply.
            if (string.IsNullOrEmpty(dimension.TextToInsertAtStart) || !dimension.TextToInsertAtStart.Contains(phi))//no phi
            {
                cylinder = PmiDimensionHelper.GetSameCylinderFromFaces(faceLinkedList);
                // If the faces do not close into one cylinder, the first face's own cylinder is
                // used, so a single cylindrical face that is not closed still counts.
                if (cylinder == null && faceLinkedList.Count > 0)//for some surface models, e.g. STEP
                {
                    IFace aFace = CollectionHelper.GetFirstMember(faceLinkedList);
                    cylinder = aFace.GetGeometry<ICylinder>();
                }

                if (cylinder != null)
                {
                    Direction annPlaneDirection = annotationPlane.Direction;
                    Direction cylinderAxisDirection = cylinder.Axis.Direction;

                    // An axis parallel to the plane normal means the circular section lies in the
                    // annotation plane, so the dimension is a diameter without further checks.
                    if (cylinderAxisDirection.IsParallelTo(annPlaneDirection))
                    {
                        dimension.DimensionType = DimensionType.Diameter;
                        PmiDimensionHelper.AdjustLeaderPointForDiameterDimension(dimension, annLinkedTopos);
                    }
                    else if (cylinderAxisDirection.IsPerpendicularTo(annPlaneDirection))
                    {
                        // With the axis lying in the plane, the dimension is a diameter only if
                        // its extension points lie across the cylinder at right angles to the axis
                        // and about 2 × radius apart. For example, radius 5 with points 10.004
                        // apart passes the 0.01 tolerance.
                        Point3D firstExtentionPoint = new Point3D(dimension.FirstExtensionLinePoint[0], dimension.FirstExtensionLinePoint[1], dimension.FirstExtensionLinePoint[2]);
                        Point3D firstExtentionPointTransformed = annotationPlaneTransform * firstExtentionPoint;

                        Point3D secondExtentionPoint = new Point3D(dimension.SecondExtensionLinePoint[0], dimension.SecondExtensionLinePoint[1], dimension.SecondExtensionLinePoint[2]);
                        Point3D secondExtentionPointTransformed = annotationPlaneTransform * secondExtentionPoint;

                        Vector diameterDirection = firstExtentionPointTransformed - secondExtentionPointTransformed;
                        Direction diameterDirectionInAnnPlane = new Direction(diameterDirection);
                        if (cylinder.Axis.Direction.IsPerpendicularTo(diameterDirectionInAnnPlane)
                            && Accuracy.WithinTolerance(2 * cylinder.Radius, Point3D.GetDistanceOfTwoPoints(firstExtentionPointTransformed, secondExtentionPointTransformed), 0.01))
                        {
                            dimension.DimensionType = DimensionType.Diameter;
                            PmiDimensionHelper.AdjustLeaderPointForDiameterDimension(dimension, annLinkedTopos);
                        }
                    }
                    else if (cylinder.Axis.Direction.IsPerpendicularTo(annPlaneDirection, 10.0 * Accuracy.AngleAccuracy))
                    {
                        AdjustAnnotationPlaneForCylinderDimension(dimension, cylinder, annotationPlane);
                        IPlane newAnnotationPlane = GetAnnotationPlane(dimension);
                        Matrix annotaionPlaneNewMatrix = Matrix.CreateTransformToFrame(newAnnotationPlane.Frame);
                        Point3D firstExtentionPoint = new Point3D(dimension.FirstExtensionLinePoint[0], dimension.FirstExtensionLinePoint[1], dimension.FirstExtensionLinePoint[2]);
                        Point3D firstExtentionPointTransformed = annotaionPlaneNewMatrix * firstExtentionPoint;

                        Point3D secondExtentionPoint = new Point3D(dimension.SecondExtensionLinePoint[0], dimension.SecondExtensionLinePoint[1], dimension.SecondExtensionLinePoint[2]);
                        Point3D secondExtentionPointTransformed = annotaionPlaneNewMatrix * secondExtentionPoint;

                        Vector diameterDirection = firstExtentionPointTransformed - secondExtentionPointTransformed;
                        Direction diameterDirectionInAnnPlane = new Direction(diameterDirection);
                        if (cylinder.Axis.Direction.IsPerpendicularTo(diameterDirectionInAnnPlane)
                            && Accuracy.WithinTolerance(2 * cylinder.Radius, Point3D.GetDistanceOfTwoPoints(firstExtentionPointTransformed, secondExtentionPointTransformed), 0.01))
                        {
                            dimension.DimensionType = DimensionType.Diameter;
                            PmiDimensionHelper.AdjustLeaderPointForDiameterDimension(dimension, annLinkedTopos);
                        }

                    }
                    // Once a cylinder is found, the method ends whether or not it was converted,
                    // so the two-plane case is never reached.
                    return;
                }
            }

            // The two-plane case needs exactly two faces. They are taken as the first and last
            // members of the face list.
            if (faceLinkedList.Count == 2)
            {
                IFace firstFace = CollectionHelper.GetFirstMember(faceLinkedList);
                IFace lastFace = CollectionHelper.GetLastMember(faceLinkedList);

                firstPlane = firstFace.GetGeometry<IPlane>();
                lastPlane = lastFace.GetGeometry<IPlane>();

                // A face stored as a NURBS surface is simplified with a tolerance of 100 × length
                // accuracy, so a NURBS face that is effectively flat can still supply a plane.
                if (firstPlane == null)
                {
                    INurbsSurface nurbsSurface = firstFace.GetGeometry<INurbsSurface>();
                    if (nurbsSurface != null)
                    {
                        ISurface aSurface = null;
                        bool simplifyResult = PmiDimensionHelper.SimPlifyFaceGeometry(firstFace, 100.0 * Accuracy.LengthAccuracy, ref aSurface);
                        if (simplifyResult)
                        {
                            firstPlane = aSurface as IPlane;
                        }
                    }
                }
                if (lastPlane == null)
                {
                    INurbsSurface nurbsSurface = lastFace.GetGeometry<INurbsSurface>();
                    if (nurbsSurface != null)
                    {
                        ISurface aSurface = null;
                        bool simplifyResult = PmiDimensionHelper.SimPlifyFaceGeometry(lastFace, 100.0 * Accuracy.LengthAccuracy, ref aSurface);
                        if (simplifyResult)
                        {
                            lastPlane = aSurface as IPlane;
                        }
                    }
                }
                if (firstPlane != null && lastPlane != null)
                {
                    Direction lastDirectionZ = lastPlane.DirZ;
                    Direction firstDirectionZ = firstPlane.DirZ;
                    // Only parallel faces give a single gap distance to measure between them.
                    if (firstDirectionZ.IsParallelTo(lastDirectionZ))
                    {
                        Direction lastDirection = lastPlane.DirZ;
                        Direction lengthDimensionDirection = annotationPlane.DirZ;

                        // The gap is only visible in the annotation plane when the plane's normal
                        // is perpendicular to the face normals.
                        if (lengthDimensionDirection.IsPerpendicularTo(lastDirection))
                        {
                            Point3D firstExtentionPoint = new Point3D(dimension.FirstExtensionLinePoint[0], dimension.FirstExtensionLinePoint[1], dimension.FirstExtensionLinePoint[2]);
                            Point3D firstExtentionPointTransformed = annotationPlaneTransform * firstExtentionPoint;

                            Point3D secondExtentionPoint = new Point3D(dimension.SecondExtensionLinePoint[0], dimension.SecondExtensionLinePoint[1], dimension.SecondExtensionLinePoint[2]);
                            Point3D secondExtentionPointTransformed = annotationPlaneTransform * secondExtentionPoint;
                            Point3D originLastPlane = firstPlane.Origin;
                            // The stored points are moved only when their distance differs from
                            // the plane gap by more than 0.01. For example, with faces 20 apart
                            // and points 18 apart, the points are replaced by projections onto
                            // each face, which are 20 apart along the face normal.
                            if (!Accuracy.WithinTolerance(Point3D.GetDistanceOfTwoPoints(firstExtentionPointTransformed, secondExtentionPointTransformed), originLastPlane.GetDistanceToPlane(lastPlane), 0.01))
                            {
                                // The dimension origin is stored as 2D plane coordinates, so z is
                                // set to 0 before moving it to model space.
                                Point3D yCenterPoint = new Point3D(dimension.Origin[0], dimension.Origin[1], 0);

                                Point3D yCenterPointTransformed = annotationPlaneTransform * yCenterPoint;

                                Point3D yCenter = firstPlane.ProjectPoint(yCenterPointTransformed).Point;
                                Point3D firstExtentionPoint1 = annotationPlaneTransform.Inverse * yCenter;

                                Point3D yFirstCenter = lastPlane.ProjectPoint(yCenterPointTransformed).Point;
                                Point3D yLastCenter = annotationPlaneTransform.Inverse * yFirstCenter;

                                dimension.FirstExtensionLinePoint = new double[3] { firstExtentionPoint1[0], firstExtentionPoint1[1], firstExtentionPoint1[2] };
                                dimension.SecondExtensionLinePoint = new double[3] { yLastCenter[0], yLastCenter[1], yLastCenter[2] };

                            }
                        }
                    }
                }

            }

        }
    }
    /// <summary>
    /// Rewrites the dimension-line ends of a diameter dimension so they span the linked circle,
    /// cylinder or torus tube across its full diameter. It first handles the RemoveText special
    /// cases, which may mark the dimension invalid or turn it angular.
    /// </summary>
    private static void AdjustLeaderPointForDiameterDimension(PmiAnnotationDimension dimension, ICollection<ITopology> annLinkedTopos)
    {

        Matrix annotationPlaneTransform = null;
        ICircle tempCircle;
        IEdge edge;
        IFace face;
        ILine tempAxis;
        ITopology topology;

        if (dimension.AnnotationPlane == null || annLinkedTopos.Count == 0)
        {
            return;
        }

        IPlane annotationPlane = PmiDimensionHelper.GetAnnotationPlane(dimension);

        annotationPlaneTransform = Matrix.CreateTransformToFrame(annotationPlane.Frame);
        Direction annotationPlaneAxis = annotationPlane.DirZ;
        // With RemoveText set, a single cone face marks the dimension invalid. Two non-parallel planar
        // faces turn it into an angular dimension and end the method, so no diameter adjustment
        // follows.
        if (dimension.RemoveText)
        {
            if (annLinkedTopos.Count == 1)
            {
                IFace tempFace = CollectionHelper.GetFirstMember(annLinkedTopos) as IFace;
                if (tempFace != null)
                {
                    ICone tempCone = tempFace.GetGeometry<ICone>();
                    if (tempCone != null)
                    {
                        dimension.IsValid = false;
                    }
                }

            }
            else if (annLinkedTopos.Count == 2)
            {
                IFace firstFace = CollectionHelper.GetFirstMember(annLinkedTopos) as IFace;
                IFace secondFace = CollectionHelper.GetLastMember(annLinkedTopos) as IFace;

                if (firstFace != null && secondFace != null)
                {
                    IPlane firstPlane = firstFace.GetGeometry<IPlane>();
                    IPlane secondPlane = secondFace.GetGeometry<IPlane>();

                    if (firstPlane != null && secondPlane != null)
                    {
                        Direction secondPlaneZ = secondPlane.DirZ;
                        Direction firstPlaneZ = firstPlane.DirZ;
                        if (!firstPlaneZ.IsParallelTo(secondPlaneZ))
                        {
                            dimension.DimensionType = DimensionType.AngularMinor;
                            return;
                        }
                    }
                }
            }
        }

        // Only the first linked topology is examined for the diameter geometry; any further
        // members are ignored from here on.
        topology = CollectionHelper.GetFirstMember(annLinkedTopos);

        face = topology as IFace;
        edge = topology as IEdge;

        if (face != null)
        {

            ICylinder cylinder = face.GetGeometry<ICylinder>();
            if (cylinder != null)
            {
                // The existing dimension line is kept when its length already equals the diameter
                // within length accuracy; otherwise it is rebuilt.
                double expectedDistance = 2 * cylinder.Radius;
                Point3D pointA = new Point3D(dimension.DimensionLineStart[0], dimension.DimensionLineStart[1], dimension.DimensionLineStart[2]);
                Point3D pointB = new Point3D(dimension.DimensionLineEnd[0], dimension.DimensionLineEnd[1], dimension.DimensionLineEnd[2]);

                double actualDistance = Point3D.GetDistanceOfTwoPoints(pointA, pointB);
                if (!Accuracy.EqualLengths(actualDistance, expectedDistance))
                {
                    tempAxis = cylinder.Axis;

                    // The origin is projected onto the axis, and the unit direction from the
                    // origin to that foot point is scaled by the radius both ways. For example,
                    // with radius 5 the two ends are the foot point ±5 along that direction, so
                    // they are 10 apart and centred on the axis.
                    Point3D orignPointOnAnnPlane = new Point3D(dimension.Origin[0], dimension.Origin[1], 0);
                    Point3D tempPoint = annotationPlaneTransform * orignPointOnAnnPlane;

                    Point3D projectionPointOnLine = tempAxis.ProjectPoint(tempPoint).Point;
                    Direction xDirection = new Direction(tempPoint, projectionPointOnLine);

                    Vector xVector = cylinder.Radius * xDirection;
                    Vector yVector = cylinder.Radius * xDirection;

                    Point3D yPoint = projectionPointOnLine + xVector;
                    Point3D xPoint = projectionPointOnLine - yVector;

                    pointA = annotationPlaneTransform.Inverse * yPoint;
                    pointB = annotationPlaneTransform.Inverse * xPoint;
                    dimension.DimensionLineStart = new double[3] { pointA[0], pointA[1], pointA[2] };
                    dimension.DimensionLineEnd = new double[3] { pointB[0], pointB[1], pointB[2] };

                }

            }

            // The torus test runs separately from the cylinder test, so it applies whenever the
            // face geometry resolves to a torus.
            ITorus torus = face.GetGeometry<ITorus>();
            if (torus != null)
            {
                tempCircle = torus.Circle;

                // The tube cross-section is only seen in the annotation plane when the torus
                // circle's normal is perpendicular to the plane normal.
                if (tempCircle.Direction.IsPerpendicularTo(annotationPlaneAxis))
                {
                    Point3D orignPointOnAnnPlane = new Point3D(dimension.Origin[0], dimension.Origin[1], 0);
                    Point3D tempPoint = annotationPlaneTransform * orignPointOnAnnPlane;

                    Point3D pointA = new Point3D(dimension.DimensionLineStart[0], dimension.DimensionLineStart[1], dimension.DimensionLineStart[2]);
                    Point3D pointB = new Point3D(dimension.DimensionLineEnd[0], dimension.DimensionLineEnd[1], dimension.DimensionLineEnd[2]);

                    double actualDistance = Point3D.GetDistanceOfTwoPoints(pointA, pointB);
                    // For a torus the measured diameter is that of the tube, so the target line
                    // length is 2 × minor radius. For example, a minor radius of 2 gives a length
                    // of 4.
                    double minorRadius = torus.MinorRadius;
                    if (!Accuracy.EqualLengths(actualDistance, minorRadius * 2))
                    {
                        // The origin is projected onto the torus's circle, and the tube diameter
                        // is laid out along the line from the origin to that point, centred on it.
                        Point3D projectionCenterPoint = torus.Circle.ProjectPoint(tempPoint).Point;
                        Direction xDirection = new Direction(tempPoint, projectionCenterPoint);

                        Vector xVector = minorRadius * xDirection;
                        Point3D xPoint = projectionCenterPoint + xVector;

                        Vector yVector = minorRadius * xDirection;
                        Point3D yPoint = projectionCenterPoint - yVector;

                        pointA = annotationPlaneTransform.Inverse * xPoint;
                        pointB = annotationPlaneTransform.Inverse * yPoint;

                        Point3D center = annotationPlaneTransform.Inverse * projectionCenterPoint;
                        dimension.DimensionLineStart = new double[3] { pointA[0], pointA[1], pointA[2] };
                        dimension.DimensionLineEnd = new double[3] { pointB[0], pointB[1], pointB[2] };

                        // Unlike the cylinder and edge cases, the torus case also stores the tube
                        // centre as the centre point of the extension lines.
                        dimension.CenterPointOfExtensionLines = new double[3] { center[0], center[1], center[2] };

                    }

                }
            }
        }
        else if (edge != null)
        {
            // An edge that is not stored as a circle is simplified first, so a curve that closely
            // approximates a circle can still be dimensioned.
            tempCircle = edge.GetGeometry<ICircle>();
            if (tempCircle == null)
            {
                ITrimmedCurve tTrimmedCurve = CurveSimplifyHelper.SimplifyCurve(edge);

                if (tTrimmedCurve != null)
                {
                    tempCircle = tTrimmedCurve.GetGeometry<ICircle>();
                }
            }
            if (tempCircle != null)
            {
                {
                    double expectedDistance = 2 * tempCircle.Radius;

                    Point3D pointA = new Point3D(dimension.DimensionLineStart[0], dimension.DimensionLineStart[1], dimension.DimensionLineStart[2]);
                    Point3D pointB = new Point3D(dimension.DimensionLineEnd[0], dimension.DimensionLineEnd[1], dimension.DimensionLineEnd[2]);

                    double actualDistance = Point3D.GetDistanceOfTwoPoints(pointA, pointB);
                    if (!Accuracy.EqualLengths(actualDistance, expectedDistance))
                    {
                        Direction tAxisDirection = tempCircle.Direction;
                        // An axis line through the circle centre along its normal plays the same
                        // role as the cylinder axis above, and the ends are rebuilt the same way
                        // using the circle radius.
                        tempAxis = Line.Create(tempCircle.Origin, tAxisDirection);

                        Point3D orignPointOnAnnPlane = new Point3D(dimension.Origin[0], dimension.Origin[1], 0);
                        Point3D tempPoint = annotationPlaneTransform * orignPointOnAnnPlane;

                        Point3D projectionPointOnLine = tempAxis.ProjectPoint(tempPoint).Point;
                        Direction xDirection = new Direction(tempPoint, projectionPointOnLine);

                        Vector xVector = tempCircle.Radius * xDirection;
                        Vector yVector = tempCircle.Radius * xDirection;

                        Point3D yPoint = projectionPointOnLine + xVector;
                        Point3D xPoint = projectionPointOnLine - yVector;

                        pointA = annotationPlaneTransform.Inverse * yPoint;
                        pointB = annotationPlaneTransform.Inverse * xPoint;
                        dimension.DimensionLineStart = new double[3] { pointA[0], pointA[1], pointA[2] };
                        dimension.DimensionLineEnd = new double[3] { pointB[0], pointB[1], pointB[2] };

                    }
                }
            }
        }

    }

    /// <summary>
    /// Returns the circle shared by a set of edges, or null. The edges must form exactly one closed
    /// loop with no leftover edges, lie in one plane, and each simplify to a circle that coincides
    /// with the first one.
    /// </summary>
    private static ICircle GetSameCircleFromEdges(ICollection<IEdge> edges)
    {
        ICircle firstCircle;
        Set<IList<IEdge>> loops = new Set<IList<IEdge>>();
        Set<IEdge> badEdges = new Set<IEdge>();
        IList<IEdge> theLoop = null;

        // More than one loop, or any edge that cannot join a loop, rejects the whole set rather
        // than picking one loop.
        if (EdgeHelper.TryGetClosedLoops(edges, out loops, out badEdges) && loops.Count == 1 && badEdges.Count == 0)
        {
            theLoop = CollectionHelper.GetFirstMember(loops);
            if (!TrimmedCurve.IsPlanarSet(CollectionHelper.ConvertAll<IEdge, ITrimmedCurve>(theLoop)))
            {
                return null;
            }

            firstCircle = null;

            foreach (IEdge edge in theLoop)
            {
                ITrimmedCurve simplifyTrimmedCurveForEdge = CurveSimplifyHelper.SimplifyCurve(edge);

                // One edge that does not simplify to a circle is enough to reject the loop.
                if (simplifyTrimmedCurveForEdge == null || simplifyTrimmedCurveForEdge.GetGeometry<ICircle>() == null)
                {
                    return null;
                }

                if (firstCircle == null)
                {
                    firstCircle = simplifyTrimmedCurveForEdge.GetGeometry<ICircle>();
                }
                else
                {
                    // Every later arc is compared with the first circle found, so two arcs of the
                    // same hole return a single circle, while arcs of different radii or centres
                    // return null.
                    GeometryComparison comparisonResult = Circle.CompareCircles(firstCircle, simplifyTrimmedCurveForEdge.GetGeometry<ICircle>());
                    if (!comparisonResult.CoincidentForms())
                    {
                        return null;
                    }
                }
            }

            return firstCircle;
        }

        return null;
    }

    /// <summary>
    /// Returns the cylinder shared by a closed set of connected faces, or null when the set is not
    /// closed, any face is not a cylinder, or any cylinder does not coincide with the first. An
    /// empty set that passes the closure test also yields null.
    /// </summary>
    private static ICylinder GetSameCylinderFromFaces(ICollection<IFace> faces)
    {
        if (!FaceHelper.IsConnectedFacesClosed(faces))
        {
            return null;
        }

        ICylinder firstCylinder = null;
        foreach (IFace face in faces)
        {
            ICylinder tempCylinder = face.GetGeometry<ICylinder>();
            if (tempCylinder == null)
            {
                return null;
            }
            else if (firstCylinder == null)
            {
                firstCylinder = tempCylinder;
            }
            else if (!firstCylinder.CompareGeometry(tempCylinder).CoincidentForms())
            {
                return null;
            }
        }
        return firstCylinder;

    }
}
