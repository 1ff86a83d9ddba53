/*
 * Models a slot as a composite face relationship made of two end faces that carry axis geometry,
 * plus side faces and optional sweep data. Create stores the chosen faces as monikers in a
 * definition on the master part, together with end1's axis and the sweep data, then evaluates that
 * definition in the part's context. GetEndFaces and GetSlotFaces sort the live faces into ends and
 * sides. GetPath builds an arc or a line between the two end-face axis origins, and Origin, Axis
 * and the static finders that report which end an axis sits on all build on that path.
 * CopyForCopiedBody and CreateClone rebuild the relationship on mapped faces, falling back to a
 * plain composite relationship or dropping the sweep data.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using System.Collections.Generic;

namespace OblaLio;

//--------------------------------------------------------------------
public class SlotRelationship : CompositeFaceRelationship, ISlotRelationship
{
    //--------------------------------------------------------------------
    public static ISlotRelationship Create(IPart parent, INominalFace end1, INominalFace end2,  ICollection<INominalFace> nomFaces, CompositeCurve sweepTrajectory, double sweepDistance)
    {
        Argument.IsNotNull("parent", parent);
        // The definition is attached to the master part, so calls made through an occurrence still
        // record the relationship on the master.
        parent = Occurrence.GetMaster<IPart>(parent);
        
        // Faces are kept as monikers rather than live objects, and null entries in nomFaces are
        // skipped.
        IList<IMoniker<INominalFace>> monikers = new List<IMoniker<INominalFace>>();
        foreach (INominalFace nomFace in nomFaces)
        {
            if (nomFace is null)
                continue;
            Occurrence.GetMaster<INominalBody>(nomFace.Parent);
            monikers.Add(nomFace.Moniker);
        }
        // The stored axis comes from end1 only. If end1's face has no axis geometry, these casts
        // or the Axis access fail.
        ILine axis = ((IHasAxis)((IHasGeometry)((IDesignFace)end1).ModelerFace).GetGeometry<IHasAxisGeometry>()).Axis;

        // The definition is evaluated in the parent part's own context, and that evaluation is
        // what the caller receives.
        var evaluation = ((ISlotRelationshipDef)(new SlotRelationshipDef(parent.Definition, monikers, 
            end1.Moniker, end2.Moniker, axis.Origin, axis.Direction, sweepTrajectory, sweepDistance))).GetEvaluation(((IEvaluation)parent).Context);
        
        return ((ISlotRelationship)evaluation);
    }

    //--------------------------------------------------------------------
    protected internal SlotRelationship(IEvalContext context, ISlotRelationshipDef def) : base(context, def) { }

    //---------------------------------------------------------------------
    public IMoniker<ISlotRelationship> GetTargetMoniker(IEvalContext sourceContext)
    {
        // The moniker is resolved relative to sourceContext, while the Moniker property below
        // always uses this evaluation's own context.
        return (base.GetMoniker<ISlotRelationship>(sourceContext));
    }

    //---------------------------------------------------------------------
    public IMoniker<ISlotRelationship> Moniker => base.GetMoniker<ISlotRelationship>(base.Context);

    //---------------------------------------------------------------------
    public new ISlotRelationshipDef Definition => ((ISlotRelationshipDef)base.Definition);

    //---------------------------------------------------------------------
    public new INominalBody Parent 
    { 
        // The setter casts the body back to IEvaluation for storage, so callers of either accessor
        // work with the same base value.
        get => (INominalBody)base.Parent;
        set => base.Parent = (IEvaluation)value;
    }

    //--------------------------------------------------------------------
    public void RecordUpdateState(IUpdateState state)
    {
        base.RecordUpdateState(state);
    }

    //--------------------------------------------------------------------
    public override IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
    {
        // This step maps every face of the relationship onto the copied body, and the whole copy
        // depends on that mapping succeeding.
        if (NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, Faces, out ICollection<INominalFace> newFaces))
        {
            // When both end faces map onto the copied body, the copy is a slot relationship that
            // keeps the sweep data. Otherwise it takes this relationship's current Origin and
            // Direction. Null is returned when the faces cannot be mapped onto the copied body.
            if (GetEndFaces(out INominalFace end1, out INominalFace end2) &&
                NominalBody.TryGetNewFaces(originalBody, copyBody, copyTracker, new INominalFace[] { end1, end2 }, out ICollection<INominalFace> newEnds) &&
                newEnds.Count == 2)
            {
                // The first and last members of newEnds become end1 and end2, so their order
                // follows the order of that collection.
                return SlotRelationship.Create(toPart, OblaLio.Collections.CollectionHelper.GetFirstMember<INominalFace>(newEnds),
                    OblaLio.Collections.CollectionHelper.GetLastMember<INominalFace>(newEnds), newFaces, SweepTrajectory, SweepDistance);
            }
            // Origin and Direction here are the overridden values derived from GetPath, not values
            // stored in the definition.
            return CompositeFaceRelationship.Create(copyBody.Parent, newFaces, Origin, Direction);
        }
        return null;
    }

    /// <summary>
    /// FindSlotRelationship
    /// Will look for a Slot Relationship associated to the the axis passed in.
    /// It will return a trimmed curve that represents the relationshio
    /// and the end position on the line/axis provided.
    /// </summary>
    //====================================================================
    public static ISlotRelationship FindSlotRelationship(IDatumAxis axis, out ITrimmedCurve path, out int axisEnd)
    {
        // Both outputs get defaults before any early return. If the projection matches neither
        // end, path stays set even though null is returned.
        axisEnd = -1;
        path = null;
        ISlotRelationship slotRelationship = FindSlotRelationship(axis);
        if (slotRelationship is null)
            return null;
        path = slotRelationship.GetPath();
        if (path is null)
            return null;
        // The axis line origin is projected onto the path. Because the path starts at end1's axis
        // origin, an axis at end1's centre projects to the start point (axisEnd 0), and one at
        // end2's centre projects to the end point (axisEnd 1).
        Point3D projPt = ((IHasCurve)path).ProjectPoint(((IDatumLine)axis).Line.Origin).Point;
        if (projPt == path.StartPoint)
            axisEnd = 0;
        else if (projPt == path.EndPoint)
            axisEnd = 1;
        else
            return null;
        return slotRelationship;
    }

    /// <summary>
    /// FindSlotRelationship
    /// Will look for a Slot Relationship associated to the the axis passed in.
    /// </summary>
    //====================================================================
    public static ISlotRelationship FindSlotRelationship(IDatumAxis axis)
    {
        // Only an axis whose evaluation is a live nominal face can lead to a slot relationship.
        if (axis.Evaluation is null || axis.Evaluation.IsDeleted)
            return null;
        if (!(axis.Evaluation is INominalFace))
            return null;
        return FindSlotRelationship(axis.Evaluation as INominalFace);
    }

    //---------------------------------------------------------------------
    /// <summary>
    /// Will look for a Slot Relationship associated to the the unfolded sheet metal axis passed in.
    /// </summary>
    //---------------------------------------------------------------------
    public static ISlotRelationship FindFoldedSheetMetalSlotRelationship(IDatumAxis axis, out ITrimmedCurve path, out int axisEnd)
    {
        axisEnd = -1;
        path = null;
        ISlotRelationship slotRelationship = FindFoldedSheetMetalSlotRelationship(axis);
        if (slotRelationship is null)
            return null;
        path = slotRelationship.GetPath();
        if (path is null)
            return null;
        // The end test is the same as in FindSlotRelationship: 0 for the path start, 1 for the
        // path end, and null when the point matches neither.
        Point3D projPt = ((IHasCurve)path).ProjectPoint(((IDatumLine)axis).Line.Origin).Point;
        if (projPt == path.StartPoint)
            axisEnd = 0;
        else if (projPt == path.EndPoint)
            axisEnd = 1;
        else
            return null;
        return slotRelationship;
    }

    /// <summary>
    /// Will look for a Slot Relationship associated to the the unfolded sheet metal axis passed in.
    /// </summary>
    //---------------------------------------------------------------------
    public static ISlotRelationship FindFoldedSheetMetalSlotRelationship(IDatumAxis axis)
    {
        if (axis.Evaluation is null || axis.Evaluation.IsDeleted)
            return null;
        if (!(axis.Evaluation is INominalFace))
            return null;
        INominalFace unfoldedFace = (INominalFace)(axis.Evaluation as INominalFace);
        // Unfold info is looked up on the part that owns the face. When there is none, the method
        // returns null.
        ISheetMetalUnfoldInfo unfoldInfo = OblaLio.SheetMetal.SheetMetalUnfoldInfo.GetUnfoldInfo(unfoldedFace.GetParent<IPart>());
        if (unfoldInfo is not null)
        {
            // The search returns on the first folded face that yields an axis, even when the
            // lookup for that face finds no relationship. Later folded faces are not tried.
            foreach (INominalFace folded in unfoldInfo.GetFoldedNominalFaces(unfoldedFace))
            {
                IDatumAxis foldedAxis = DatumAxisHelper.CreateAxis(folded);
                if (foldedAxis is not null)
                {
                    return FindSlotRelationship(foldedAxis.Evaluation as INominalFace);
                }
            }
        }
        
        return null;
    }

    /// <summary>
    /// FindSlotRelationship
    /// Will look for a Slot Relationship associated to the the provided nominal face.
    /// </summary>
    //====================================================================
    public static ISlotRelationship FindSlotRelationship(INominalFace nomFace)
    {
        // The search for a relationship of type ISlotRelationship that contains the face is left
        // to CompositeRelationshipHelper.
        return CompositeRelationshipHelper.FindFaceRelationship<ISlotRelationship>(nomFace);
    }

    //--------------------------------------------------------------------
    public ICollection<INominalFace> EndFaces => base.Context.GetEvaluations<INominalFace>(this.Definition.EndFaces);

    //--------------------------------------------------------------------
    public CompositeCurve SweepTrajectory => Definition.SweepTrajectory;

    //--------------------------------------------------------------------
    public double SweepDistance => Definition.SweepDistance;

    //====================================================================
    public ICollection<INominalFace> GetAllFaces()
    {
        // When the slot is incomplete (any side or end face missing), the result is an empty
        // collection rather than a partial one.
        if (!GetSlotFaces(out INominalFace side1, out INominalFace side2, out INominalFace end1, out INominalFace end2))
            return EmptyCollection<INominalFace>.Default;

        // Seeding the set with the four slot faces keeps them from being tested again as
        // neighbours and stops a neighbour from being added twice.
        Set<INominalFace> slotFaces = new Set<INominalFace>(new INominalFace[] { side1, side2, end1, end2 });
        foreach (INominalFace cylindricalFace in new INominalFace[] { end1, end2 })
        {
            foreach (INominalEdge nomEdge in cylindricalFace.Edges)
            {
                if (nomEdge.IsDeleted)
                    continue;

                foreach (INominalFace nomFace in nomEdge.Faces)
                {
                    if (nomFace.IsDeleted || slotFaces.Contains(nomFace))
                        continue;

                    // Each shared edge is sampled at its midpoint (proportion 0.5), and the same
                    // parameter is used for the neighbour's outward normal.
                    double edgeParam = 0.5;
                    Point3D edgePoint = nomEdge.TrimmedCurve.EvalProportion(edgeParam).Point;
                    Direction edgePointNormal = cylindricalFace.ModelerFace.ProjectPointToSurface(edgePoint).Normal;

                    // A neighbour is added only when its outward normal at the edge leans toward
                    // the end surface's normal by more than Accuracy.AngleAccuracy. A neighbour
                    // whose normal points opposite (dot of -1) is not added.
                    if (Vector.Dot(OblaLio.Modeler.EdgeHelper.OutwardNormal(nomFace.ModelerFace, nomEdge.ModelerEdge, edgeParam), edgePointNormal) > Accuracy.AngleAccuracy)
                        slotFaces.Add(nomFace);
                }
            }
        }

        return slotFaces;
    }

    //======================================================================
    public bool GetEndFaces(out INominalFace end1, out INominalFace end2)
    {
        end1 = end2 = null;
        // Two ends are reported only when the definition holds exactly two end faces. A null or
        // deleted end becomes null and makes the result false.
        if (EndFaces.Count == 2)
        {
            end1 = OblaLio.Collections.CollectionHelper.GetFirstMember<INominalFace>(EndFaces);
            end2 = OblaLio.Collections.CollectionHelper.GetLastMember<INominalFace>(EndFaces);
            if (end1 is null || end1.IsDeleted)
                end1 = null;
            if (end2 is null || end2.IsDeleted)
                end2 = null;
        }
        return end1 is not null && end2 is not null;
    }

    //======================================================================
    public bool GetSlotFaces(out INominalFace side1, out INominalFace side2, out INominalFace end1, out INominalFace end2)
    {
        side1 = side2 = null;
        // Any end face is excluded from the side candidates, including one that GetEndFaces turned
        // to null.
        GetEndFaces(out end1, out end2);
        foreach (INominalFace nf in Faces)
        {
            // Faces are taken in order. The first live non-end face becomes side1.
            if (nf is null || nf.IsDeleted || nf == end1 || nf == end2)
                continue;
            if (side1 is null)
            {
                side1 = nf;
                continue;
            }
            // Faces lying on the same surface as side1, such as split pieces of it, are skipped.
            // The first face on a different surface becomes side2, and any faces after it are
            // ignored.
            if (GeometryComparisonHelper.CoincidentForms(((IDesignFace)side1).ModelerFace, ((IDesignFace)nf).ModelerFace))
                continue;
            side2 = nf;
            break;
        }
        return side1 is not null && side2 is not null && end1 is not null && end2 is not null;
    }

    /// <summary>
    /// GetPath
    /// Will get a curve to use for axis based feature interaction.
    /// </summary>
    //====================================================================
    public ITrimmedCurve GetPath()
    {
        if (!GetSlotFaces(out INominalFace side1, out INominalFace side2, out INominalFace end1, out INominalFace end2))
            return null;

        var axis1 = ((IHasGeometry)((IDesignFace)end1).ModelerFace).GetGeometry<IHasAxisGeometry>();
        var axis2 = ((IHasGeometry)((IDesignFace)end2).ModelerFace).GetGeometry<IHasAxisGeometry>();
        if (axis1 is null || axis2 is null)
            return null;

        // The path runs between the axis origins of the two end faces.
        Point3D point1 = axis1.Axis.Origin;
        Point3D point2 = axis2.Axis.Origin;

        if (((IDesignFace)side1).ModelerFace.GetSurface<ICylinder>() is ICylinder cylinder1 &&
            ((IDesignFace)side2).ModelerFace.GetSurface<ICylinder>() is ICylinder cylinder2)
        {
            // For two cylindrical sides, the arc radius is their mean. For example, radii 10 and
            // 14 give an arc of radius 12 between them.
            double r = (cylinder1.Radius + cylinder2.Radius) / 2.0;
            // Here v runs from point1 to the cylinder axis origin. After the second cross product,
            // xDir points from that axis toward point1, perpendicular to the cylinder direction.
            // If point1 lies on the cylinder axis line, the cross product is zero and null is
            // returned.
            Direction edgeDir = -Vector.Cross(new Vector(point1, cylinder1.Axis.Origin), cylinder1.Direction).Direction;
            Direction xDir = -Vector.Cross(edgeDir, cylinder1.Direction).Direction;
            if (edgeDir.IsZero || xDir.IsZero)
                return null;

            Circle circle = new Circle(cylinder1.Axis.Origin, xDir, edgeDir, r);
            // The arc is trimmed between the parameters of the two end-face centres projected onto
            // the circle, from end1 to end2.
            double startParam = circle.ProjectPoint(point1).Param;
            double endParam = circle.ProjectPoint(point2).Param;

            return new TrimmedCurve(circle, new Interval(startParam, endParam));
        }

        if (((IDesignFace)side1).ModelerFace.GetSurface<IPlane>() is IPlane plane1 &&
            ((IDesignFace)side2).ModelerFace.GetSurface<IPlane>() is IPlane plane2)
        {
            // Two planar sides give a straight segment from end1's centre to end2's centre. A mix
            // of surface types, or any other surface, gives null.
            return new LineSegment(point1, point2);
        }

        return null;
    }

    //---------------------------------------------------------------------
    public override ILine Axis
    {
        get
        {
            // The axis direction comes from end1's cylinder and passes through the path-derived
            // Origin. With no live end1 or a non-cylindrical end1, the base axis is used.
            GetEndFaces(out INominalFace end1, out _);
            if (end1 is null)
                return base.Axis;
            ICylinder cylinder = ((IDesignFace)end1).ModelerFace.GetSurface<ICylinder>();
            if (cylinder is null)
                return base.Axis;
            return new Line(Origin, (Direction)cylinder.Axis.Direction);
        }
    }

    //---------------------------------------------------------------------
    public override Point3D Origin
    {
        get
        {
            // GetPath is recomputed on every access. An arc path gives the arc's circle centre, a
            // line path gives its midpoint, and no path falls back to the base origin.
            ITrimmedCurve path = GetPath();
            if (path is null)
                return base.Origin;
            ICircle circle = ((IHasCurve)path).GetCurve<ICircle>();
            if (circle is not null)
                return circle.Origin;
            return path.EvalProportion(0.5).Point;
        }
    }

    //---------------------------------------------------------------------
    public ICompositeFaceRelationship CreateClone(IPart parent, ICollection<INominalFace> nomFaces, ICollection<INominalFace> originalFaces, Point3D origin, Direction direction)
    {
        // Original and new faces are paired by position, so both collections must be the same size
        // and in matching order.
        if (nomFaces.Count != originalFaces.Count)
            return null;
        INominalFace end1 = null, end2 = null;
        GetEndFaces(out INominalFace oldEnd1, out INominalFace oldEnd2);
        // The new end faces are the partners of the current end faces. If either has no partner,
        // no clone is made.
        foreach (Pair<INominalFace, INominalFace> pair in Walk.InParallel(originalFaces, nomFaces))
        {
            if (pair.First == oldEnd1)
                end1 = pair.Second;
            if (pair.First == oldEnd2)
                end2 = pair.Second;
        }
        if (end1 is null || end2 is null)
            return null;
        // The clone is created without sweep data (null trajectory and distance 0), so its
        // GetSweepInformaiton returns false.
        return SlotRelationship.Create(parent, end1, end2, nomFaces, null, 0);
    }

    //====================================================================
    public bool GetSweepInformaiton(out CompositeCurve sweepTrajectory, out double sweepDistance)
    {
        sweepTrajectory = SweepTrajectory;
        sweepDistance = SweepDistance;
        // The result is true only when a trajectory exists. sweepDistance is returned either way.
        return (sweepTrajectory is not null);
    }
}
