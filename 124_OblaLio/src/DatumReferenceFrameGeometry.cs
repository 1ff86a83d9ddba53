/*
 * Derives a straight line along one axis, X, Y or Z, of a datum reference frame that it holds by
 * moniker, and offers a projected form for a plane. GetDerivedGeometry resolves the frame, picks
 * the direction named by the axis field and returns a line through the frame origin.
 * GetProjectedGeometry repeats that lookup and produces a zero-length trimmed curve on the plane,
 * and distanceToAxis decides the case where the axis lies along the plane normal. Equality and
 * remapping key on the frame moniker together with the axis and the flag.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio {

[Serializable]
public class DatumReferenceFrameGeometry : DerivedGeometryBase, IDerivedProjectedTrimmedCurve, IDerivedBoundedGeometry
                                         , IStaticDerivedGeometry, ICopyReorientable<IDerivedGeometry>, IHasProjectedExtremes {

    /// <summary>
    /// Builds a new instance through the protected constructor, with the same frame, axis and flag,
    /// and keeps the base data.
    /// </summary>
    public IDerivedGeometry GetOppositeCopy() {	
	    return new DatumReferenceFrameGeometry(this, this.axis, this.distanceToAxis);	
    }

    public IDerivedGeometry GetReversedCopy() {	
	    // Reversal is a shallow clone.
	    return (IDerivedGeometry)MemberwiseClone();	
    }

	IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy() {	
	    return GetReversedCopy();	
    }

	public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate) {	
	    // Freezing is also a shallow clone; the context and predicate are not read.
	    return (IDerivedGeometry)MemberwiseClone();	
    }

	IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate) {	
	    return GetFrozenCopy(context, freezePredicate);	
    }

    /// <summary>
    /// Moniker of the frame whose axis is derived.
    /// </summary>
    private readonly IMoniker<IDatumReferenceFrameEval> pointA;
    /// <summary>
    /// Selects the frame direction. Any value other than X, Y or Z leaves the direction zero, so
    /// both geometry methods return null.
    /// </summary>
    private readonly AxisId axis;
    /// <summary>
    /// Read only in projection. When the axis lies along the plane normal, true yields a projected
    /// point and false yields no curve.
    /// </summary>
    private readonly bool distanceToAxis;

    public DatumReferenceFrameGeometry(IMoniker<IDatumReferenceFrameEval> pointA, AxisId axis, bool distanceToAxis) {
        this.pointA = pointA;
        this.axis = axis;
        this.distanceToAxis = distanceToAxis;
    }
    /// <summary>
    /// Stores only the frame's moniker.
    /// </summary>
    public DatumReferenceFrameGeometry(IDatumReferenceFrameEval pointA, AxisId axis, bool distanceToAxis) {
        this.pointA = pointA.Moniker;
        this.axis = axis;
        this.distanceToAxis = distanceToAxis;
    }
	
    protected DatumReferenceFrameGeometry( DatumReferenceFrameGeometry other, AxisId axis, bool distanceToAxis )
        : base( other )
    {
        this.pointA = other.pointA;
        this.axis = axis;
        this.distanceToAxis = distanceToAxis;
    }
	
    protected DatumReferenceFrameGeometry() { }

    object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace) {
        return GetDerivedGeometry(context, forcePaperSpace);
    }

    public ICollection<IEvaluation> Determinants(IEvalContext context) {
        IDatumReferenceFrameEval point = pointA.Resolve(context);
        // The frame is a determinant only while NominalHelper.IsAlive accepts it; otherwise the
        // collection is empty.
        if(NominalHelper.IsAlive(point))
            return new[] { point };
        return EmptyCollection<IEvaluation>.Default;
    }

    public bool IsValid(IDocument doc) {
        return pointA.IsResolvable(doc, (IDefinition)null);
    }

    public bool IsDependentOn(IEvaluation eval) {
        // Resolves in the evaluation's own context and compares the result by reference with that
        // evaluation.
        if(eval == null) return false;
        else return pointA.Resolve(eval.Context) == eval;
    }

    protected override bool EqualData( IDerivedGeometry other ) {
        DatumReferenceFrameGeometry o = other as DatumReferenceFrameGeometry;
        if( o == null )
            return false;
        else
            return this.pointA.Equals( o.pointA ) && this.axis == o.axis && this.distanceToAxis == o.distanceToAxis;
    }

    public IGeometry GetDerivedGeometry(IEvalContext context, bool forcePaperSpace) {
        // A null context or an unresolved frame gives null.
        if(context == null) return null;
        IDatumReferenceFrameEval frame = pointA.Resolve(context);
        if(frame == null) return null;
        Point3D origin = frame.Origin;
        Direction axis = Direction.Zero;
        if(this.axis == AxisId.X) axis = frame.DirX;
        else if(this.axis == AxisId.Y) axis = frame.DirY;
        else if(this.axis == AxisId.Z) axis = frame.DirZ;
        if(axis.IsZero) return null;
        return new Line(origin, axis);
    }

    public IBoundedSpatial GetBoundedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace) {
        return GetProjectedGeometry(context, plane, implicitSplineProjections, forcePaperSpace);
    }

    public ITrimmedCurve GetProjectedGeometry(IEvalContext context, IPlane plane, bool implicitSplineProjections, bool forcePaperSpace) {
        return GetProjectedGeometry(context, plane, forcePaperSpace, () => {
            if(plane == null || context == null) return null;
            IDatumReferenceFrameEval frame = pointA.Resolve(context);
            if(frame == null) return null;
            Point3D point = frame.Origin;
            Direction axis = Direction.Zero;
            if(this.axis == AxisId.X) axis = frame.DirX;
            else if(this.axis == AxisId.Y) axis = frame.DirY;
            else if(this.axis == AxisId.Z) axis = frame.DirZ;
            if(axis.IsZero) return null;
            // Removing the plane-normal component leaves the axis's in-plane direction. A zero
            // result means the axis is parallel to the plane normal.
            Direction lineDir = axis.RemoveComponent(plane.DirZ);
            if(lineDir.IsZero) {
                // The axis then appears as a point. With distanceToAxis set, a zero-length piece
                // of the 3D line is projected onto the plane.
                if(!distanceToAxis) return null;
                return DerivedGeometryHelper.ProjectTrimmedCurve(
                    new TrimmedCurve(new Line(point, axis), new Interval(0, 0)),
                    plane,
                    implicitSplineProjections);
            }
            // Otherwise the curve runs perpendicular to the in-plane axis direction. For example,
            // with plane normal Z and axis X, lineDir is X and sideDir is X × Z = −Y.
            Direction sideDir = Direction.Cross(lineDir, plane.DirZ);
            if(sideDir.IsZero) return null;
            // The line passes through the frame origin projected onto the plane.
            point = plane.ProjectPoint(point).Point;
            // Interval(0, 0) gives a curve with zero length that still carries a location and a
            // direction.
            return new TrimmedCurve(new Line(point, sideDir), new Interval(0, 0));
        });
    }

    public bool TryGetProjectionReferenceHeight(IEvalContext context, IPlane plane, bool forcePaperSpace, out Interval heightRange, out double defaultHeight) {
        // No reference height is offered: the method always returns false, with an empty range and
        // a zero default.
        heightRange = Interval.Empty;
        defaultHeight = 0;
        return false;
    }
    
    public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy) {
        IDerivedGeometry typedCopy;
        var result = TryCreateRemappedCopy (myOldContext, myNewContext, remapDelegate, out typedCopy);
        copy = typedCopy;
        return result;
    }
    
    public bool TryCreateRemappedCopy( IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy ) {
        copy = null;
        if(pointA == null)
            return false;
        // Resolves the frame in the old context and maps it with the delegate. A new instance is
        // then built through the public constructor from the mapped frame, with the same axis and
        // flag.
        IDatumReferenceFrameEval oldPointA = pointA.Resolve( myOldContext );
        if(oldPointA == null)
            return false;
        IDatumReferenceFrameEval newPointA = remapDelegate(oldPointA) as IDatumReferenceFrameEval;
        if(newPointA == null)
            return false;
        copy = new DatumReferenceFrameGeometry( newPointA, this.axis, this.distanceToAxis );
        return true;
    }

    public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy) {
        IDerivedGeometry typedCopy;
        var result = TryCreateRemappedCopy (remapDelegate, out typedCopy);
        copy = typedCopy;
        return result;
    }

    public bool TryCreateRemappedCopy (RemapMoniker remapDelegate, out IDerivedGeometry copy)
    {
        copy = null;
        // Remaps the moniker itself, with no context needed. A null or wrongly typed result fails
        // with copy null.
        var newPoint = remapDelegate(this.pointA) as IMoniker<IDatumReferenceFrameEval>;
        if(newPoint == null)
            return false;
        copy = new DatumReferenceFrameGeometry( newPoint, this.axis, this.distanceToAxis );
        return true;
    }
}

}
