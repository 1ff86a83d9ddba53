/*
 * Places and corrects leader points of PMI annotations so that the leader tip lands on the face,
 * edge or linked dimension the annotation refers to. Each routine builds a transform from the
 * annotation plane's frame and uses it to carry stored plane coordinates into the space of the
 * linked topology. It then projects onto the first linked topology and maps the result back with
 * the inverse before storing it. When no leader exists, a default two-point leader is built from
 * the annotation origin to the projected point; when one exists, the tip of the last leader is
 * checked and then left alone, moved or replaced. Radius dimensions on cylinders and tori get
 * their dimension line rebuilt from the surface geometry, and a dimension linked to a datum
 * feature or GD&T annotation is adjusted before that annotation's leader is derived from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Pmi;
using DimensionType = OblaLio.Pmi.DimensionType;
using OblaLio.Collections;

internal partial class PmiDimensionHelper
{
    /// <summary>
    /// Returns whichever end of the linked dimension's line, mapped through that dimension's own
    /// plane frame, lies nearer to point3D; the line ends are read as plane x,y with z forced to 0.
    /// Because the comparison is strict, an exact tie returns the end. Example: start at distance 3
    /// and end at distance 4 gives start.
    /// </summary>
    private static Point3D GetLeaderPointFromLinkedDimension(PmiAnnotationDimension linkedDimension, Point3D point3D)
    {
        IPlane dimensionPlane = null;
        Matrix transform = null;
        dimensionPlane = PmiDimensionHelper.GetAnnotationPlane(linkedDimension);
        transform = Matrix.CreateTransformToFrame(dimensionPlane.Frame);

        Point3D end = new Point3D(linkedDimension.DimensionLineEnd[0], linkedDimension.DimensionLineEnd[1], 0.0);
        Point3D currentEnd = transform * end;

        Point3D start = new Point3D(linkedDimension.DimensionLineStart[0], linkedDimension.DimensionLineStart[1], 0.0);
        Point3D currentStart = transform * start;
        Point3D rst;
        if (Point3D.GetDistanceOfTwoPoints(currentStart, point3D)
            < Point3D.GetDistanceOfTwoPoints(currentEnd, point3D))
        {
            rst = currentStart;
        }
        else
        {
            rst = currentEnd;
        }
        return rst;
    }

    /// <summary>
    /// Without associative links, aims the leader at the first linked face or edge; with links,
    /// aims it at the nearer end of the first matching dimension's line and then copies the
    /// annotation origin into that dimension.
    /// </summary>
    private static void CreateLeaderPointForDatumFeatureAndGDT(PmiAnnotation annotation, ICollection<ITopology> annLinkedTopos, ICollection<PmiAnnotation> annotationsInPart)
    {           
        IPlane annPlane = null;
        Matrix transForm = null;
        ITopology linkedTopo = null;
        IFace linkedFace = null;
        IEdge linkedEdge = null;
        
        PmiLeader tempLeader = null;
        double[] temp = null;
        PmiLeader lastLeader = null;
        double[] lastLoc = null;
        double[] leaderLoc = null;
        ICollection<PmiAnnotationDimension> linkedDims = null;
        IEnumerator<PmiAnnotation> enumerator = null;
        PmiAnnotation item = null;
        PmiAnnotationDimension dim = null;

        PmiAnnotationDimension linkedDimension = null;
        PmiLeader newLeader = null;
        double[] start = null;
        double[] end = null;
        // With no annotation plane there is no frame to transform through, so nothing is done.
        if (annotation.AnnotationPlane == null)
        {
            return;
        }

        annPlane = PmiDimensionHelper.GetAnnotationPlane(annotation);
        transForm = Matrix.CreateTransformToFrame(annPlane.Frame);

        //no dimension linked
        if (annotation.AssociativeLinks.Count == 0)
        {
            // Without a linked topology there is nothing to project onto; when there are several,
            // only the first member of the collection is used.
            if (annLinkedTopos.Count == 0)
            {
                return;
            }
            linkedTopo = annLinkedTopos.GetFirstMember();
            linkedFace = linkedTopo as IFace;
            linkedEdge = linkedTopo as IEdge;

            Point3D projLeaderPoint;
            // Only the last point of the last leader is tested. A tip already within
            // LengthAccuracy of its projection keeps every leader as is; otherwise execution falls
            // through and all leaders are replaced by one default leader.
            if (annotation.Leaders.Count > 0)
            {
                lastLeader = annotation.Leaders.GetLastMember();
                lastLoc = lastLeader.GetLastMember();
                Point3D lastPoint = new Point3D((double)lastLoc[0], (double)lastLoc[1], (double)lastLoc[2]);
                Point3D currentPoint = transForm * lastPoint;

                projLeaderPoint = new Point3D(0, 0, 0);

                if (linkedFace != null)
                {
                    projLeaderPoint = linkedFace.ProjectPoint(currentPoint).Point;
                }
                else if (linkedEdge != null)
                {
                    projLeaderPoint = linkedEdge.ProjectPoint(currentPoint).Point;
                }
                else
                {
                    // A topology that is neither a face nor an edge cannot be projected onto, so
                    // the annotation is left unchanged.
                    return;
                }

                //Modify the exsited leader's point if it doesn't lie on the face or edge
                if (currentPoint.IsInVicinity(projLeaderPoint, Accuracy.LengthAccuracy))
                {
                    return;                        
                }
            }

            // The origin is taken as a plane point with z = 0, so only its in-plane position
            // counts.
            Point3D origin = new Point3D(annotation.Origin[0], annotation.Origin[1], 0.0);               
            Point3D currentOrigin = transForm * origin;
            Point3D projOrigin = new Point3D(0, 0, 0);
            if (linkedFace != null)
            {
                projOrigin = linkedFace.ProjectPoint(currentOrigin).Point;
                
            }
            else if (linkedEdge != null)
            {
                projOrigin = linkedEdge.ProjectPoint(currentOrigin).Point;                   
            }
            else
            {
                return;
            }

            // The projected point is mapped back into plane coordinates so it is stored in the
            // same system as the origin.
            projLeaderPoint = transForm.Inverse * projOrigin;

            //create default leader
            tempLeader = new PmiLeader();
            temp = new double[3];
            temp[0] = origin.X;
            temp[1] = origin.Y;
            temp[2] = origin.Z;
            tempLeader.Add(temp);
            temp = new double[3];
            temp[0] = projLeaderPoint.X;
            temp[1] = projLeaderPoint.Y;
            temp[2] = projLeaderPoint.Z;
            tempLeader.Add(temp);
            // Clearing first means the result is exactly one two-point leader from origin to the
            // projected point, even when several leaders existed before.
            annotation.Leaders.Clear();
            annotation.AddLeader(tempLeader);
        }

        //linked with dimension
        else if (annotation.AssociativeLinks.Count > 0)
        {
            linkedDims = new List<PmiAnnotationDimension>();
            // Collects every dimension in the part whose Id equals any link's Id; a dimension
            // matched by two links is added twice. The enumerator is disposed in finally even if
            // the scan throws.
            enumerator = annotationsInPart.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    item = enumerator.Current;
                    if (item.Type != AnnotationType.Dimension)
                    {
                        continue;
                    }
                    dim = (PmiAnnotationDimension)item;
                    foreach (var associLink in annotation.AssociativeLinks)
                    {
                        if (associLink.Id == dim.Id)
                        {
                            linkedDims.Add(dim);
                        }
                    }
                }
            }
            finally
            {
                if (enumerator!=null)
                { enumerator.Dispose(); }
            }
           
            //no linked dimensions found
            if (linkedDims.Count == 0)
            {
                return;
            }

            //only deal with one linked dimension
            linkedDimension = linkedDims.GetFirstMember();
            // Diameter and radius dimensions are corrected against the linked topology before
            // their line ends are used below. The radius routine reads the dimension's own Origin,
            // so this call must come before that origin is overwritten at the end of this branch;
            // it may also turn the dimension into a diameter dimension.
            if (linkedDimension.DimensionType == DimensionType.Diameter)
            {
                AdjustLeaderPointForDiameterDimension(linkedDimension,annLinkedTopos);                                                      
            }
            else if (linkedDimension.DimensionType == DimensionType.Radius)
            {
                AdjustLeaderPointForRadiusDimension(linkedDimension, annLinkedTopos);                                        
            }

            // An existing leader is kept untouched; only an annotation without leaders gets one,
            // so no Clear is needed.
            if (annotation.Leaders.Count == 0)
            {
                // Unlike the face and edge path, the origin keeps its stored z here.
                Point3D origin = new Point3D(annotation.Origin[0], annotation.Origin[1], annotation.Origin[2]);                    
                Point3D currentOriginPoint = transForm * origin;
                // The nearest line end comes back through the dimension's frame and is then mapped
                // into this annotation's plane with the annotation's inverse transform.
                Point3D leaderPoint = GetLeaderPointFromLinkedDimension(linkedDimension, currentOriginPoint);
                Point3D projLeaderPoint = transForm.Inverse * leaderPoint;

                //create default leader
                newLeader = new PmiLeader();
                start = new double[3];
                start[0] = origin.X;
                start[1] = origin.Y;
                start[2] = origin.Z;
                newLeader.Add(start);

                end = new double[3];
                end[0] = projLeaderPoint[0];
                end[1] = projLeaderPoint[1];
                end[2] = projLeaderPoint[2];
                newLeader.Add(end);
                annotation.AddLeader(newLeader);
            }

            //Modify the origin point of the dimension line to match the annotation
            linkedDimension.Origin[0] = annotation.Origin[0];
            linkedDimension.Origin[1] = annotation.Origin[1];
            linkedDimension.Origin[2] = annotation.Origin[2];
        }
    }

    /// <summary>
    /// Works like the no-link path of the datum feature routine, with one addition: a leader tip
    /// lying off a cylindrical face is moved onto the circle where the cylinder meets the
    /// annotation plane instead of being replaced.
    /// </summary>
    private static void CreateLeaderPointForRough(PmiAnnotation annotation, ICollection<ITopology> annLinkedTopos)
    {            
        IPlane annPlane = null;
        Matrix transForm = null;
        ITopology linkedTopo = null;
        IFace linkedFace = null;
        IEdge linkedEdge = null;

        PmiLeader lastLeader = null;            
        double[] lastLoc = null;

        ILine axis = null;
        ILine line = null;
        ICylinder cylinder = null;
        IPlane plane = null;
        Point3D projLeaderPoint = new Point3D(0, 0, 0);

        PmiLeader newLeader = null;
        double[] start = null;
        double[] end = null;

        if (annotation.AnnotationPlane == null)
        {
            return;
        }

        annPlane = PmiDimensionHelper.GetAnnotationPlane(annotation);
        transForm = Matrix.CreateTransformToFrame(annPlane.Frame);


        if (annLinkedTopos.Count == 0)
        {
            return;
        }
        linkedTopo = annLinkedTopos.GetFirstMember();
        linkedFace = linkedTopo as IFace;
        linkedEdge = linkedTopo as IEdge;

        // Returning early here means the later face and edge fallbacks in this method are never
        // the reason for leaving.
        if ((linkedFace == null) && (linkedEdge == null))
        {
            return;
        }

        if (annotation.Leaders.Count > 0)
        {
            lastLeader = annotation.Leaders.GetLastMember();
            lastLoc = lastLeader.GetLastMember();
            Point3D lastPoint = new Point3D((double)lastLoc[0], (double)lastLoc[1], (double)lastLoc[2]);
            Point3D currentPoint = transForm * lastPoint;

            projLeaderPoint = new Point3D(0, 0, 0);

            if (linkedFace != null)
            {
                projLeaderPoint = linkedFace.ProjectPoint(currentPoint).Point;
            }
            else if (linkedEdge != null)
            {
                projLeaderPoint = linkedEdge.ProjectPoint(currentPoint).Point;
            }
            else
            {
                return;
            }

            //Modify the exsited leader's point if it doesn't lie on the face or edge
            if (currentPoint.IsInVicinity(projLeaderPoint, Accuracy.LengthAccuracy))
            {
                return;
            }

            //for the point on cylindrical face, try to project the point to the plane 
            if ((linkedFace != null) 
                && (linkedFace.GetGeometry<ICylinder>()!=null) 
                && (!annPlane.ContainsPoint(projLeaderPoint)))
            {
                // Applies when the face carries a cylinder and the projected tip is not on the
                // annotation plane. A plane through the unprojected tip, normal to the cylinder
                // axis, is cut with the annotation plane; if they give no line, the leader stays
                // as it is.
                cylinder = linkedFace.GetGeometry<ICylinder>();
                axis = cylinder.Axis;
                Direction planeDirection= axis.Direction;
                plane = new Plane(currentPoint, planeDirection);
                line = plane.Intersect(annPlane) as ILine;
                if (line == null)
                {
                    return;
                }
                // The foot of the tip on the axis lies in that cutting plane, and so does the
                // intersection line, so both projections stay within one plane.
                var projOntoAxis = axis.ProjectPoint(currentPoint).Point;
                var projOntoLine = line.ProjectPoint(projOntoAxis).Point;
                var difference = projOntoAxis - projOntoLine;
                // The new tip lies on the line at distance dis from the foot on the line, which
                // puts it exactly Radius away from the axis point. Example: Radius 5 and a
                // foot-to-line distance of 3 give dis = 4, and 3² + 4² = 5².
                double dis = Math.Sqrt(cylinder.Radius * cylinder.Radius - difference.MagnitudeSquared);
                Direction lineDirection = line.Direction;
                // The offset follows the line's own direction, so of the two points at that
                // distance, the one on the positive side of the line is chosen.
                var offset = dis * lineDirection;
                var currentPoint2 = projOntoLine + offset;
                var tempPoint = transForm.Inverse * currentPoint2;//convert to original position
                // The result is written into lastLoc, the array taken from the last leader, and
                // the method returns without rebuilding any leader.
                lastLoc[0] = tempPoint[0];
                lastLoc[1] = tempPoint[1];
                lastLoc[2] = tempPoint[2];
                return;
            }
        }
        
        // Reached with no leaders, or with an off-surface tip that the cylinder case did not
        // handle; the origin is read with z = 0.
        Point3D origin = new Point3D(annotation.Origin[0], annotation.Origin[1], 0.0);
        Point3D currentOrigin = transForm * origin;
        Point3D projOrigin = new Point3D(0, 0, 0);
        if (linkedFace != null)
        {
            projOrigin = linkedFace.ProjectPoint(currentOrigin).Point;
            projLeaderPoint = transForm.Inverse * projOrigin;
        }
        else if (linkedEdge != null)
        {
            projOrigin = linkedEdge.ProjectPoint(currentOrigin).Point;
            projLeaderPoint = transForm.Inverse * projOrigin;
        }
        else
        {
            return;
        }
        

        //create default leader
        newLeader = new PmiLeader();
        start = new double[3];
        start[0] = origin.X;
        start[1] = origin.Y;
        start[2] = origin.Z;
        newLeader.Add(start);
        end = new double[3];
        end[0] = projLeaderPoint.X;
        end[1] = projLeaderPoint.Y;
        end[2] = projLeaderPoint.Z;
        newLeader.Add(end);
        // As in the datum feature path, every earlier leader is dropped in favour of this single
        // one.
        annotation.Leaders.Clear();
        annotation.AddLeader(newLeader);           
    }

    /// <summary>
    /// Moves an existing leader tip onto the first linked topology only when that is a face. Edges
    /// and annotations without leaders are left as they are, and no leader is ever created.
    /// </summary>
    private static void AdjustLeaderPointForText(PmiAnnotation annotation, ICollection<ITopology> annLinkedTopos)
    {           
        IPlane annPlane = null;
        Matrix transForm = null;
        ITopology linkedTopo = null;
        IFace linkedFace = null;
        IEdge linkedEdge = null;
        
        double[] lastLoc = null;
        if (annotation.AnnotationPlane == null || annLinkedTopos.Count == 0)
        {
            return;
        }
        annPlane = PmiDimensionHelper.GetAnnotationPlane(annotation);
        transForm = Matrix.CreateTransformToFrame(annPlane.Frame);

        linkedTopo = annLinkedTopos.GetFirstMember();
        linkedFace = linkedTopo as IFace;
        linkedEdge = linkedTopo as IEdge;

        //linked with a face only
        if (linkedFace != null && annotation.Leaders != null && annotation.Leaders.Count > 0)
        {              
            PmiLeader lastLeader = annotation.Leaders.GetLastMember();
            lastLoc = lastLeader.GetLastMember();
            Point3D lastPoint = new Point3D((double)lastLoc[0], (double)lastLoc[1], (double)lastLoc[2]);
            Point3D currentPoint = transForm * lastPoint;               
            Point3D projLeaderPoint = linkedFace.ProjectPoint(currentPoint).Point;

            //update the exsited leader's point
            if (!currentPoint.IsInVicinity(projLeaderPoint, 10 * Accuracy.LengthAccuracy))
            {
                // The tolerance is ten times LengthAccuracy, looser than the one used for datum
                // features, so small deviations are kept. Otherwise the projected point goes back
                // into plane coordinates and overwrites the tip in lastLoc.
                Point3D tempPoint = transForm.Inverse * projLeaderPoint;
                lastLoc[0] = tempPoint[0];
                lastLoc[1] = tempPoint[1];
                lastLoc[2] = tempPoint[2];
            }
        }
    }

    /// <summary>
    /// For an annotation linked to a face, creates a default leader when there is none and
    /// otherwise moves the last leader's tip onto the face; any other topology is ignored.
    /// </summary>
    private static void CreateOrAdjustLeaderPointForDatumTarget(PmiAnnotation annotation, ICollection<ITopology> annLinkedTopos)
    {
        IPlane annPlane = null;
        Matrix transForm = null;
        ITopology linkedTopo = null;
        IFace linkedFace = null;
        

        PmiLeader newLeader = null;
        double[] loc = null;

        PmiLeader lastLeader = null;
        double[] lastLoc = null;
        if (annotation.AnnotationPlane == null || annLinkedTopos.Count == 0)
        {
            return;
        }

        annPlane = PmiDimensionHelper.GetAnnotationPlane(annotation);
        transForm = Matrix.CreateTransformToFrame(annPlane.Frame);

        linkedTopo = annLinkedTopos.GetFirstMember();
        linkedFace = linkedTopo as IFace;
       

        if (linkedFace == null)
        {
            return;
        }
        if (annotation.Leaders.Count == 0)
        {
            // The origin is read with z = 0, and since there are no leaders, the new leader is
            // simply added.
            Point3D currentPoint = new Point3D(annotation.Origin[0], annotation.Origin[1], 0.0);
            Point3D transPoint = transForm * currentPoint;
            Point3D projPoint = linkedFace.ProjectPoint(transPoint).Point;
            Point3D projLeaderPoint = transForm.Inverse * projPoint;

            //create default leader
            newLeader = new PmiLeader();
            loc = new double[3];
            loc[0] = currentPoint.X;
            loc[1] = currentPoint.Y;
            loc[2] = currentPoint.Z;
            newLeader.Add(loc);
            loc = new double[3];
            loc[0] = projLeaderPoint.X;
            loc[1] = projLeaderPoint.Y;
            loc[2] = projLeaderPoint.Z;
            newLeader.Add(loc);
            annotation.AddLeader(newLeader);
        }
        else
        {
            //update the exsited leader's point               
            lastLeader = annotation.Leaders.GetLastMember();
            lastLoc = lastLeader.GetLastMember();
            Point3D lastPoint = new Point3D((double)lastLoc[0], (double)lastLoc[1], (double)lastLoc[2]);
            Point3D transLastPoint = transForm * lastPoint;
            Point3D projPoint = linkedFace.ProjectPoint(transLastPoint).Point;
            // As for text, a tip within ten times LengthAccuracy of the face stays put; otherwise
            // its projection, back in plane coordinates, is written into lastLoc.
            if (!transLastPoint.IsInVicinity(projPoint, 10 * Accuracy.LengthAccuracy))
            {
                Point3D projLastPoint = transForm.Inverse * projPoint;
                lastLoc[0] = projLastPoint[0];
                lastLoc[1] = projLastPoint[1];
                lastLoc[2] = projLastPoint[2];
            }
        }
    }



    /// <summary>
    /// Rebuilds the dimension line of a radius dimension linked to a cylindrical or toroidal face
    /// so its length matches the surface's radius. When the value equals the cylinder's diameter,
    /// it converts the dimension to a diameter dimension instead.
    /// </summary>
    private static void AdjustLeaderPointForRadiusDimension(PmiAnnotationDimension dimension, ICollection<ITopology> annLinkedTopos)
    {
        IPlane annPlane = null;
        Matrix transform = null;
        Direction annPlaneNorm = default(Direction);
        ITopology linkedTopo = null;
        IFace linkedFace = null;
        IEdge linkedEdge = null;
        ISurface nurbsSurface = null;
        ISurface untrimSurface = null;
        INurbsSurface geoNurbsSurface = null;

        ICylinder cylinder = null;
        ITorus torus = null;
        bool isSuccess = false;      

        double dimValue = 0.0;

        double radius = 0.0;
        double distOfLeaderLine = 0.0;
        

        if (dimension.AnnotationPlane == null || annLinkedTopos.Count == 0)
        {
            return;
        }
        annPlane = PmiDimensionHelper.GetAnnotationPlane(dimension);
        transform = Matrix.CreateTransformToFrame(annPlane.Frame);
        // The plane normal decides below which torus radius is dimensioned.
        annPlaneNorm = annPlane.DirZ;

        linkedTopo = annLinkedTopos.GetFirstMember();
        linkedFace = linkedTopo as IFace;
        linkedEdge = linkedTopo as IEdge;

        // Edges are read, but only a face leads to any change.
        if (linkedFace!=null)
        {
            nurbsSurface = linkedFace.Surface;
            geoNurbsSurface = linkedFace.GetGeometry<INurbsSurface>();
            // For a NURBS face, SimPlifyFaceGeometry is tried with a tolerance of 100 times
            // LengthAccuracy. On success the simplified surface replaces the face's Surface for
            // the cylinder and torus checks.
            if (geoNurbsSurface!=null)
            {
                untrimSurface = null;
                isSuccess = PmiDimensionHelper.SimPlifyFaceGeometry(linkedFace, 100*Accuracy.LengthAccuracy, ref untrimSurface);
                if (isSuccess)
                {
                    nurbsSurface = untrimSurface;
                }
            }
            // The face's own cylinder geometry is preferred; the surface is consulted only when
            // the face has none.
            cylinder = linkedFace.GetGeometry<ICylinder>();
            if (cylinder==null && nurbsSurface.IsGeometry<ICylinder>())
            {
                cylinder = nurbsSurface as ICylinder;
            }
            if (cylinder!=null)
            {
                radius = cylinder.Radius;
                // Example: radius 5 with a dimension value of 10 matches 2·radius, so the type is
                // switched to Diameter and the diameter routine takes over; the return also skips
                // the torus check.
                if (Accuracy.EqualLengths(dimension.Value,2.0*radius))
                {
                    //flip to diameter dimension
                    dimension.DimensionType = DimensionType.Diameter;
                    AdjustLeaderPointForDiameterDimension(dimension, annLinkedTopos);                        
                    return;
                }

                //try to move the leader points to the cylinder's surface                    
                Point3D start = new Point3D(dimension.DimensionLineStart[0], dimension.DimensionLineStart[1], dimension.DimensionLineStart[2]);
                Point3D end = new Point3D(dimension.DimensionLineEnd[0], dimension.DimensionLineEnd[1], dimension.DimensionLineEnd[2]);
                // The current line length is compared with the radius; a line already as long as
                // the radius is kept.
                double radius1 = Point3D.GetDistanceOfTwoPoints(start, end);
                if (!Accuracy.EqualLengths(radius1,radius))
                {
                    // The dimension origin, read with z = 0, gives the side of the axis on which
                    // the line is drawn.
                    Point3D originPoint = new Point3D(dimension.Origin[0], dimension.Origin[1], 0.0);
                    Point3D currentPoint = transform * originPoint;
                    ILine axis = cylinder.Axis;
                    Point3D projPoint = axis.ProjectPoint(currentPoint).Point;
                    // The direction runs from the origin toward the axis. Start is the foot on
                    // the axis. End is foot − r·dir, on the side facing the
                    // origin. For r = 5 the two points are 5 apart.
                    Direction dir = new Direction(currentPoint, projPoint);
                    Direction radiusDir = dir;
                    Vector vector = cylinder.Radius * radiusDir;
                    Point3D leaderPoint = projPoint;
                    Vector vector2 = cylinder.Radius * radiusDir;
                    Point3D leadePoint = projPoint - vector2;
                    // Both points are mapped back into plane coordinates and stored as fresh
                    // arrays for the line start and end.
                    Point3D changedPoint = transform.Inverse * leaderPoint;
                    Point3D changedPoint2 = transform.Inverse * leadePoint;
                    double[] newStart = new double[3];
                    newStart[0] = changedPoint[0];
                    newStart[1] = changedPoint[1];
                    newStart[2] = changedPoint[2];
                    dimension.DimensionLineStart = newStart;
                    double[] newEnd = new double[3];
                    newEnd[0] = changedPoint2[0];
                    newEnd[1] = changedPoint2[1];
                    newEnd[2] = changedPoint2[2];
                    dimension.DimensionLineEnd = newEnd;
                }
            }
            // Also reached after a cylinder was handled without a return, so the face is checked
            // for a torus as well.
            torus = linkedFace.GetGeometry<ITorus>();
            if (torus == null && nurbsSurface.IsGeometry<ITorus>())
            {
                torus = nurbsSurface as ITorus;
            }
            if (torus!=null)
            {                    
                Point3D originPoint = new Point3D(dimension.Origin[0], dimension.Origin[1], 0.0);
                Point3D currentOriginPoint = transform * originPoint;
                Point3D start = new Point3D(dimension.DimensionLineStart[0], dimension.DimensionLineStart[1], dimension.DimensionLineStart[2]);
                Point3D end = new Point3D(dimension.DimensionLineEnd[0], dimension.DimensionLineEnd[1], dimension.DimensionLineEnd[2]);
                // The old line length is compared below with whichever torus radius matches the
                // torus orientation.
                distOfLeaderLine = Point3D.GetDistanceOfTwoPoints(start, end);

                //horizontal torus and dimension leader need to be moved to torus surface
                var torusDirection = torus.Circle.Direction;                    
                // When the torus axis lies in the annotation plane, the minor radius is
                // dimensioned. The line runs from the origin's projection on the centre circle to
                // that point's projection on the face.
                if (torusDirection.IsPerpendicularTo(annPlaneNorm))
                {
                    dimValue = torus.MinorRadius;
                    if (!Accuracy.EqualLengths(distOfLeaderLine,dimValue))
                    {
                        Point3D segPoint = torus.Circle.ProjectPoint(currentOriginPoint).Point;
                        Direction dir2 = new Direction(currentOriginPoint, segPoint);
                        Direction leaderDir = dir2;
                        Point3D projPoint = linkedFace.ProjectPoint(segPoint).Point;

                        // Both ends go back into plane coordinates, and
                        // CenterPointOfExtensionLines is set to the new start.
                        var tempStart = transform.Inverse * segPoint;
                        var tempEnd = transform.Inverse * projPoint;
                        double[] newStart = new double[3];
                        newStart[0] = tempStart[0];
                        newStart[1] = tempStart[1];
                        newStart[2] = tempStart[2];
                        dimension.DimensionLineStart = newStart;
                        double[] newEnd = new double[3];
                        newEnd[0] = tempEnd[0];
                        newEnd[1] = tempEnd[1];
                        newEnd[2] = tempEnd[2];
                        dimension.DimensionLineEnd = newEnd;
                        dimension.CenterPointOfExtensionLines = dimension.DimensionLineStart;
                    }
                }

                //verticle torus and dimension leader need to be moved to torus surface
                else if (torusDirection.IsParallelTo(annPlaneNorm))
                {
                    // When the torus axis is along the plane normal, the major radius is
                    // dimensioned: the line starts at the circle centre and ends MajorRadius from
                    // it toward the origin. Example: MajorRadius 20 with the origin 50 from the
                    // centre puts the end 20 along that segment. A torus at any other angle is
                    // left unchanged.
                    dimValue = torus.MajorRadius;
                    if (!Accuracy.EqualLengths(distOfLeaderLine, dimValue))
                    {
                        Point3D centerPoint = torus.Circle.Origin;
                        Direction dir2 = new Direction(currentOriginPoint, centerPoint);
                        Direction leaderDir = dir2;
                        Vector vector = dimValue * leaderDir;
                        Point3D projPoint = centerPoint - vector;
                        var tempStart = transform.Inverse * centerPoint;
                        var tempEnd = transform.Inverse * projPoint;
                        double[] newStart = new double[3];
                        newStart[0] = tempStart[0];
                        newStart[1] = tempStart[1];
                        newStart[2] = tempStart[2];
                        dimension.DimensionLineStart = newStart;
                        double[] newEnd = new double[3];
                        newEnd[0] = tempEnd[0];
                        newEnd[1] = tempEnd[1];
                        newEnd[2] = tempEnd[2];
                        dimension.DimensionLineEnd = newEnd;
                        dimension.CenterPointOfExtensionLines = dimension.DimensionLineStart;
                    }
                }
            }
        }                        
    }
}
