/*
 * Defines the segments of a composite section path and how TryCalculateData turns each one into a
 * line in the profile plane. The abstract base carries the step type, break location and optional
 * arc radius. StaticSegment fixes its line by a parameter and an angle on a parameter line.
 * HorizontalSegment places a line parallel to the parameter line through one located point.
 * AlignedSegment runs a line through two located points. The two point-based kinds depend on other
 * evaluations, report them through Determinants and IsDependentOn, are remapped for publishing,
 * and fall back on the previous evaluation's points when a location cannot be resolved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using System.Xml.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Segments act as values. Every copy method in the subclasses returns a new instance and no
    /// field has a setter, so a change means building a replacement.
    /// </summary>
    [Serializable]
    public abstract class SectionSegmentBase : ExtensibleBase, ISectionSegment
    {
        #region Static methods
        public static readonly double Extension = 0.001;
        #endregion

        #region Abstract methods
        public abstract ISectionSegment GetPublishedCopy(IEvalContext targetSectionContext, IEvalContext rootPartMasterContext);
        /// <summary>
        /// Computes the segment's line from the given planes and parameter line, returning false
        /// when it cannot. The point-based subclasses fall back on lastPoints, the previous
        /// evaluation's point pair, when a referenced location does not resolve.
        /// </summary>
        public abstract bool TryCalculateData(
            Pair<Point3D, Point3D>? lastPoints,
            IEvalContext context, IPlane principalPlane, IPlane profilePlane, ILine paramLine,
            out ILine line, out Pair<Point3D, Point3D>? segmentPoints);
        public abstract ICollection<IEvaluation> Determinants(IEvalContext context);
        public abstract bool IsValid(IDocument doc);
        public abstract bool IsDependentOn(IEvaluation eval);
        /// <summary>
        /// Returns a copy moved by offset. StaticSegment shifts its parameter, while the
        /// point-based kinds shift BreakLocation.
        /// </summary>
        public abstract ISectionSegment GetOffsetCopy(ILine paramLine, double offset);
        public abstract ISectionSegment GetCopy(double breakLocation, SectionStepType stepType, double? arcRadius);
        public abstract bool IsAssociative { get; }
        public abstract ISectionSegment GetReversedCopy();
        #endregion

        #region Ctors
        /// <summary>
        /// The assignment from SectionStepType to the ExtensibleEnum field, and the reverse one in
        /// StepType, go through that wrapper's conversions.
        /// </summary>
        public SectionSegmentBase(SectionStepType stepType, double breakLocation)
        {
            this.breakLocation = breakLocation;
            this.stepType = stepType;
            this.arcRadius = null;
        }
        public SectionSegmentBase(SectionStepType stepType, double breakLocation, double? arcRadius) : this(stepType, breakLocation)
        {
            this.arcRadius = arcRadius;
        }

        /// <summary>
        /// Leaves the break location at 0 and the arc radius null. The subclasses' protected
        /// parameterless constructors reach it.
        /// </summary>
        protected SectionSegmentBase()
        {
        }
        #endregion

        #region Properties
        public double? ArcRadius
        {
            get
            {
                return arcRadius;
            }
        }

        public double BreakLocation
        {
            get { return breakLocation; }
        }

        public SectionStepType StepType
        {
            get { return stepType; }
        }
        #endregion

        /// <summary>
        /// StepType is intended to be an enum. However, I must reserve the right to modify it after the
        /// fact since it was not designed as an enum from the beginning. Thus I have to bit pack the specifics
        /// </summary>
        ExtensibleEnum<SectionStepType> stepType;

        /// <summary>
        /// Parameter of the break location is the place in the 'line' where from the line segment would start.
        /// </summary>
        double breakLocation;

        double? arcRadius;
    }


    /// <summary>
    /// A segment fixed by numbers alone. param is where its line crosses the parameter line,
    /// measured along that line, and angle is the turn from its line to the parameter line. It
    /// references no other evaluation.
    /// </summary>
    [Serializable]
    public class StaticSegment : SectionSegmentBase, ISectionSegment
    {
        protected StaticSegment()
        {
        }
        private StaticSegment(SectionStepType stepType, double breakLocation, double param, double angle)
            : base(stepType, breakLocation)
        {
            this.param = param;
            this.angle = angle;
        }

        public static StaticSegment Create(ILine line, ILine paramLine, IPlane profilePlane, double breakLocation)
        {
            return Create(line, paramLine, profilePlane, breakLocation, SectionStepType.None);
        }
        /// <summary>
        /// Returns null when TryIntersectLines does not report OK or when the angle cannot be
        /// measured. Example: a line crossing the parameter line at the point whose parameter is 4
        /// stores param 4. The angle is taken clockwise, viewed along the negated profile normal.
        /// </summary>
        public static StaticSegment Create(ILine line, ILine paramLine, IPlane profilePlane, double breakLocation, SectionStepType stepType)
        {
            Point3D pt;
            if (CurvesHelper.TryIntersectLines(line, paramLine, out pt) != LineIntersection.OK)
            {
                return null;
            }
            double param = paramLine.ProjectPoint(pt).Param;
            double angle;
            if (!Vector.TryGetAngleClockwiseViewedInDir(line.Direction, paramLine.Direction, -profilePlane.DirZ, out angle))
            {
                return null;
            }
            return new StaticSegment(stepType, breakLocation, param, angle);
        }
        /// <summary>
        /// The copy takes the new step type and break location with this segment's param and angle;
        /// a static segment holds no arc radius.
        /// </summary>
        public override ISectionSegment GetCopy(double breakLocation, SectionStepType stepType, double? arcRadius)
        {
            return new StaticSegment(stepType, breakLocation, this.param, this.angle);
        }
        /// <summary>
        /// The offset is added to the stored parameter, so param 2.5 with offset 1 gives 3.5.
        /// </summary>
        public override ISectionSegment GetOffsetCopy(ILine paramLine, double offset)
        {
            return new StaticSegment(this.StepType, this.BreakLocation, param + offset, angle);
        }
        /// <summary>
        /// Negating the angle mirrors the rebuilt line about the parameter line; an angle of 30
        /// becomes -30.
        /// </summary>
        public override ISectionSegment GetReversedCopy()
        {
            return new StaticSegment(this.StepType, this.BreakLocation, this.param, -this.angle);
        }
        /// <summary>
        /// Rebuilds the line at the stored parameter on paramLine by rotating paramLine's direction
        /// through the stored angle about the profile normal. When that direction is parallel to
        /// the profile normal it returns false with line still set. segmentPoints stays null in
        /// every case.
        /// </summary>
        public override bool TryCalculateData(Pair<Point3D, Point3D>? lastPoints,
            IEvalContext context, IPlane principalPlane, IPlane profilePlane, ILine paramLine,
            out ILine line, out Pair<Point3D, Point3D>? segmentPoints)
        {
            line = null;
            segmentPoints = null;
            Point3D origin = paramLine.Evaluate(this.param).Point;
            Direction staticZDir = profilePlane.DirZ;
            Direction dir = staticZDir.RotateVector(paramLine.Direction.UnitVector, this.angle).Direction;
            line = new Line(origin, dir);
            Direction cross = Direction.Cross(line.Direction, profilePlane.DirZ);
            if (cross.IsZero)
            {
                return false;
            }
            return true;
        }
        public override ISectionSegment GetPublishedCopy(IEvalContext targetSectionContext, IEvalContext rootPartMasterContext)
        {
            // Static cross section does not put any map references
            return new StaticSegment(this.StepType, this.BreakLocation, this.Param, this.Angle);
        }
        /// <summary>
        /// Depends on nothing, which fits it being valid in any document and not associative.
        /// </summary>
        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return EmptyCollection<IEvaluation>.Default;
        }
        public override bool IsValid(IDocument doc)
        {
            return true;
        }
        public override bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }
        public override bool IsAssociative
        {
            get
            {
                return false;
            }
        }
        public double Param
        {
            get { return param; }
        }
        public double Angle
        {
            get { return angle; }
        }

        double param;
        double angle;
    }

    /// <summary>
    /// A segment whose line runs parallel to the parameter line through one located point. That
    /// point is an IDerivedGeometry resolved at evaluation time.
    /// </summary>
    [Serializable]
    public class HorizontalSegment : SectionSegmentBase, ISectionSegment
    {
        protected HorizontalSegment()
        {
        }

        public HorizontalSegment(SectionStepType stepType, double breakLocation, IDerivedGeometry inputLocation, double? arcRadius)
            : base(stepType, breakLocation, arcRadius)
        {
            this.location = inputLocation;
        }
        #region ISectionSegment Members

        public override ISectionSegment GetCopy(double breakLocation, SectionStepType stepType, double? arcRadius)
        {
            return new HorizontalSegment(stepType, breakLocation, location, arcRadius);
        }

        /// <summary>
        /// The offset moves BreakLocation; the location stays the same.
        /// </summary>
        public override ISectionSegment GetOffsetCopy(ILine paramLine, double offset)
        {
            return new HorizontalSegment(this.StepType, this.BreakLocation + offset, this.location, this.ArcRadius);
        }

        /// <summary>
        /// Reversal leaves every field as it is, because TryCalculateData always takes the line's
        /// direction from the parameter line.
        /// </summary>
        public override ISectionSegment GetReversedCopy()
        {
            return new HorizontalSegment(StepType, BreakLocation, location, ArcRadius);
        }

        /// <summary>
        /// Used by both HorizontalSegment and AlignedSegment to remap one geometry for publishing.
        /// Each evaluation it references is replaced by its counterpart in root part master space,
        /// and the callback returns null when Part finds none. Returns null when any argument is
        /// null or when TryCreateRemappedCopy fails.
        /// </summary>
        public static IDerivedGeometry GetPublishedCopy(IDerivedGeometry geometry, IEvalContext targetSectionContext, IEvalContext rootPartMasterContext)
        {
            if (geometry == null || targetSectionContext == null || rootPartMasterContext == null)
            {
                return null;
            }
            IDerivedGeometry pivotPtCopy = null;
            if (!geometry.TryCreateRemappedCopy(
                targetSectionContext, rootPartMasterContext,
                delegate(IEvaluation eval)
                {
                    IEvaluation rootEval;
                    if (Part.TryGetObjectInRootPartMasterSpace(eval, out rootEval))
                    {
                        return rootEval;
                    }
                    return null;
                },
            out pivotPtCopy))
            {
                return null;
            }
            return pivotPtCopy;
        }
        /// <summary>
        /// A segment whose location cannot be remapped is not published; null is returned instead
        /// of a partial copy.
        /// </summary>
        public override ISectionSegment GetPublishedCopy(IEvalContext targetSectionContext, IEvalContext rootPartMasterContext)
        {

            IDerivedGeometry pivotPtCopy = GetPublishedCopy(location, targetSectionContext, rootPartMasterContext);
            if (pivotPtCopy == null)
            {
                return null;
            }
            return new HorizontalSegment(this.StepType, this.BreakLocation, pivotPtCopy, this.ArcRadius);
        }


        /// <summary>
        /// Resolves the location on the principal plane, falling back to the first point of
        /// lastPoints, and projects it onto the profile plane. Both halves of segmentPoints are
        /// that one point. The line is then re-anchored at the foot of paramLine's origin: with
        /// paramLine at (0,0,0) along X and a projected point of (5,3,0), the line starts at
        /// (0,3,0).
        /// </summary>
        public override bool TryCalculateData(Pair<Point3D, Point3D>? lastPoints,
            IEvalContext context, IPlane principalPlane, IPlane profilePlane, ILine paramLine,
            out ILine line, out Pair<Point3D, Point3D>? segmentPoints)
        {
            line = null;
            segmentPoints = null;
            Point3D origin;
            if (!CompositeSectionHelper.TryGetSectionLocationAt(location, principalPlane, context, out origin))
            {
                if (lastPoints != null)
                {
                    origin = lastPoints.Value.First;
                }
                else
                {
                    return false;
                }
            }
            // The chained assignment also replaces origin with its projection, so the line is
            // built in the profile plane.
            Point3D projectedPt = origin = profilePlane.ProjectPoint(origin).Point;
            segmentPoints = new Pair<Point3D, Point3D>(projectedPt, projectedPt);
            line = new Line(origin, paramLine.Direction);
            Point3D projectedOrigin = line.ProjectPoint(paramLine.Origin).Point;
            line = new Line(projectedOrigin, paramLine.Direction);
            return true;
        }

        /// <summary>
        /// A missing location gives no determinants; the same case is also invalid and depends on
        /// nothing.
        /// </summary>
        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            if (location == null)
            {
                return EmptyCollection<IEvaluation>.Default;
            }
            return location.Determinants(context);
        }

        public override bool IsValid(IDocument doc)
        {
            if (location == null)
            {
                return false;
            }
            return location.IsValid(doc);
        }

        public override bool IsDependentOn(IEvaluation eval)
        {
            if (location == null)
            {
                return false;
            }
            return location.IsDependentOn(eval);
        }
        public override bool IsAssociative
        {
            get
            {
                return true;
            }
        }
        #endregion

        IDerivedGeometry location;
    }

    /// <summary>
    /// A segment whose line runs through two located points, pivotPt and then anglePt. Both are
    /// resolved and projected onto the profile plane at evaluation time.
    /// </summary>
    [Serializable]
    public class AlignedSegment : SectionSegmentBase, ISectionSegment
    {
        public IDerivedGeometry PivotPt
        {
            get
            {
                return pivotPt;
            }
        }

        public IDerivedGeometry AnglePt
        {
            get
            {
                return anglePt;
            }
        }

        protected AlignedSegment()
        {
        }

        /// <summary>
        /// Reads nothing from this instance, only from other. A null pivotPt or anglePt keeps
        /// other's point, so passing only a new pivot keeps other's angle point. Returns null if
        /// other is null or if either point is still null after that.
        /// </summary>
        public AlignedSegment GetCopyFrom(AlignedSegment other, IDerivedGeometry pivotPt, IDerivedGeometry anglePt)
        {
            if (other == null)
            {
                return null;
            }
            IDerivedGeometry mxPivot = pivotPt ?? other.pivotPt;
            IDerivedGeometry mxAngle = anglePt ?? other.anglePt;
            if (mxPivot == null || mxAngle == null)
            {
                return null;
            }
            return new AlignedSegment(other.StepType, other.BreakLocation, mxPivot, mxAngle, other.ArcRadius);
        }

        public AlignedSegment(
            SectionStepType stepType, double breakLocation,
            IDerivedGeometry inputPivotPt, IDerivedGeometry inputAnglePt,
            double? arcRadius)
            : base(stepType, breakLocation, arcRadius)
        {
            this.pivotPt = inputPivotPt;
            this.anglePt = inputAnglePt;
        }
        #region ISectionSegment Members

        public override ISectionSegment GetCopy(double breakLocation, SectionStepType stepType, double? arcRadius)
        {
            return new AlignedSegment(stepType, breakLocation, pivotPt, anglePt, arcRadius);
        }

        /// <summary>
        /// The offset moves BreakLocation; both points stay.
        /// </summary>
        public override ISectionSegment GetOffsetCopy(ILine paramLine, double offset)
        {
            return new AlignedSegment(this.StepType, this.BreakLocation + offset, this.pivotPt, this.anglePt, this.ArcRadius);
        }

        public override ISectionSegment GetReversedCopy()
        {
            // Returns the two points swapped. Direction is decided at evaluation time
            // from point order, so this reverses the line.
            return new AlignedSegment(this.StepType, this.BreakLocation, this.anglePt, this.pivotPt, this.ArcRadius);
        }

        /// <summary>
        /// Both points must remap; if either one fails, the whole copy is null.
        /// </summary>
        public override ISectionSegment GetPublishedCopy(IEvalContext targetSectionContext, IEvalContext rootPartMasterContext)
        {
            IDerivedGeometry pivotPtCopy = HorizontalSegment.GetPublishedCopy(this.PivotPt, targetSectionContext, rootPartMasterContext);
            if (pivotPtCopy == null)
            {
                return null;
            }
            IDerivedGeometry anglePtCopy = HorizontalSegment.GetPublishedCopy(this.AnglePt, targetSectionContext, rootPartMasterContext);
            if (anglePtCopy == null)
            {
                return null;
            }
            return new AlignedSegment(this.StepType, this.BreakLocation, pivotPtCopy, anglePtCopy, this.ArcRadius);
        }

        /// <summary>
        /// Returns false when the directions are parallel, since the cross product is then zero.
        /// Otherwise it returns true exactly when dir × paramDirection points against profileDirZ,
        /// which shows the side of the parameter direction toward which dir turns.
        /// </summary>
        public static bool GetCurrentFlip(Direction paramDirection, Direction dir, Direction profileDirZ)
        {
            Direction cross = Direction.Cross(dir, paramDirection);
            if (cross.IsZero)
            {
                return false;
            }
            return cross.IsOppositeTo(profileDirZ);
        }
        /// <summary>
        /// Each point falls back separately to its own half of lastPoints, so a freshly resolved
        /// point can pair with one from the previous evaluation. After projection onto the profile
        /// plane, the pair must pass LineSegment.IsValidLine. The line is the axis of the segment
        /// from the pivot to the angle point.
        /// </summary>
        public override bool TryCalculateData(Pair<Point3D, Point3D>? lastPoints,
            IEvalContext context, IPlane principalPlane, IPlane profilePlane, ILine paramLine,
            out ILine line, out Pair<Point3D, Point3D>? segmentPoints)
        {
            line = null;
            segmentPoints = null;

            Point3D pivotPt;
            if (!CompositeSectionHelper.TryGetSectionLocationAt(this.pivotPt, principalPlane, context, out pivotPt))
            {
                if (lastPoints != null)
                {
                    pivotPt = lastPoints.Value.First;
                }
                else
                {
                    return false;
                }
            }
            Point3D anglePt;
            if (!CompositeSectionHelper.TryGetSectionLocationAt(this.anglePt, principalPlane, context, out anglePt))
            {
                if (lastPoints != null)
                {
                    anglePt = lastPoints.Value.Second;
                }
                else
                {
                    return false;
                }
            }
            pivotPt = profilePlane.ProjectPoint(pivotPt).Point;
            anglePt = profilePlane.ProjectPoint(anglePt).Point;
            if (!LineSegment.IsValidLine(anglePt, pivotPt))
            {
                return false;
            }
            segmentPoints = new Pair<Point3D, Point3D>(pivotPt, anglePt);
            LineSegment lineSegment = new LineSegment(pivotPt, anglePt);

            segmentPoints = new Pair<Point3D, Point3D>(pivotPt, anglePt);
            line = lineSegment.Axis;
            return true;
        }

        /// <summary>
        /// Returns the union of both points' determinants, and the Set keeps a single entry for an
        /// evaluation both points depend on. If either point is missing, the result is empty.
        /// </summary>
        public override ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            if (pivotPt == null || anglePt == null)
            {
                return EmptyCollection<IEvaluation>.Default;
            }
            Set<IEvaluation> set = new Set<IEvaluation>();
            if (pivotPt != null)
            {
                set.AddRange(pivotPt.Determinants(context));
            }
            if (anglePt != null)
            {
                set.AddRange(anglePt.Determinants(context));
            }
            return set;
        }

        public override bool IsValid(IDocument doc)
        {
            if (pivotPt == null || anglePt == null)
            {
                return false;
            }
            return pivotPt.IsValid(doc) && anglePt.IsValid(doc);
        }

        /// <summary>
        /// A change to either point's inputs moves the line, so a dependence through either point
        /// counts.
        /// </summary>
        public override bool IsDependentOn(IEvaluation eval)
        {
            if (pivotPt == null || anglePt == null)
            {
                return false;
            }
            return pivotPt.IsDependentOn(eval) || anglePt.IsDependentOn(eval);
        }

        #endregion
        public override bool IsAssociative
        {
            get
            {
                return true;
            }
        }
        IDerivedGeometry pivotPt;
        IDerivedGeometry anglePt;
    }
}
