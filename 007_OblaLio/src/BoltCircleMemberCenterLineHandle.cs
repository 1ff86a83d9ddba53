/*
 * Builds the center-line marks for one member of a bolt circle, plus a circle around that member
 * for selection. The marks are a line along the direction to the base circle's center and arcs
 * along the base circle. All geometry is built lazily by one builder on first access to Polylines,
 * SelectionPolyline or TrimmedCurves. The builder returns the polylines and fills trimmedCurves
 * and selectionPolyline as side effects. Nothing in this class clears those caches afterwards. A
 * handle's identity is its parent plus memberIndex, which Equals, GetHashCode, the moniker,
 * ImplicitEvalIndex and IsDeleted all rely on.
 */
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;


namespace OblaLio
{
    public class BoltCircleMemberCenterLineHandle : ImplicitEvaluation<IBoltCircleMemberCenterLineHandle>, IBoltCircleMemberCenterLineHandle
    {
        /// <summary>
        /// Position in the parent's MembersOrigins list; also part of equality and the evaluation
        /// sort key.
        /// </summary>
        private int memberIndex;
        private List<List<Point3D[]>> polylines;
        /// <summary>
        /// Set by the builder only when it gets past both early returns; otherwise stays null until
        /// SelectionPolyline substitutes an empty list.
        /// </summary>
        private List<Point3D[]> selectionPolyline;
        /// <summary>
        /// Filled by the builder in the same order as the segments added to the polyline list.
        /// </summary>
        private List<ITrimmedCurve> trimmedCurves;

        public BoltCircleMemberCenterLineHandle(IBoltCircle parent, int memberIndex) : base(parent)
        {
            this.memberIndex = memberIndex;
        }

        public IBoltCircle Parent
        {
            get { return (IBoltCircle)base.Parent; }
            // The parent is fixed by the constructor and cannot be reassigned.
            set { throw ErrorNotSupported; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is BoltCircleMemberCenterLineHandle))
                return false;
            BoltCircleMemberCenterLineHandle other = (BoltCircleMemberCenterLineHandle)obj;
            // Parents are compared with ==, so two separately created handles for the same member
            // of the same parent are equal; IsDeleted depends on this when it searches the
            // parent's children.
            return other.Parent == Parent && memberIndex == other.memberIndex;
        }

        public override int GetHashCode()
        {
            // Uses the same two fields as Equals, so equal handles hash alike.
            return Parent.GetHashCode() ^ memberIndex.GetHashCode();
        }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker pairs the parent's moniker in the target context with memberIndex.
            return new BoltCircleMemberCenterLineHandleMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), memberIndex);
        }

        public int MemberIndex
        {
            get { return memberIndex; }
        }

        public List<List<Point3D[]>> Polylines
        {
            get
            {
                if (this.polylines == null)
                {
                    this.polylines = this.MakeBoltCircleMemberPolylines();
                }
                return polylines;
            }
        }

        public List<Point3D[]> SelectionPolyline
        {
            get
            {
                // The selection circle is made only as a side effect of building the polylines, so
                // those are built first.
                if (this.polylines == null)
                {
                    this.polylines = this.MakeBoltCircleMemberPolylines();
                }
                // Reached with a null field when the builder returned early (no base circle, or
                // index past the member count).
                if (this.selectionPolyline == null)
                {
                    this.selectionPolyline = new List<Point3D[]>();
                }
                return selectionPolyline;
            }
        }

        public ICollection<ITrimmedCurve> TrimmedCurves
        {
            get
            {
                // The builder assigns trimmedCurves before its early returns, so after this call
                // the field is at least an empty list.
                if (this.trimmedCurves == null)
                {
                    this.polylines = this.MakeBoltCircleMemberPolylines();
                }
                return trimmedCurves;
            }
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // Parent state is recorded only while the parent exists and is not deleted.
            if (Parent != null && !Parent.IsDeleted)
            {
                state.AddState(Parent.UpdateState);
            }
        }

        public bool IsDeleted
        {
            // A handle also counts as deleted when the parent no longer lists an equal child, e.g.
            // after its member count shrinks below memberIndex + 1.
            get { return Parent.IsDeleted || !Parent.GetChildren<IBoltCircleMemberCenterLineHandle>().Contains(this); }
        }

        public bool IsValid
        {
            get
            {
                if(this.Parent.Pattern == null)
                {
                    return false;
                }

                // Valid only when the parent has a pattern driven by a circular pattern generator.
                var pattern = PatternBaseHelper.GetGenerator<CircularPatternGenerator>(this.Parent.Pattern);
                if (pattern == null)
                {
                    return false;
                }

                return true;
            }
        }

        public System.IComparable ImplicitEvalIndex
        {
            get { return memberIndex; }
        }

        List<List<Point3D[]>> MakeBoltCircleMemberPolylines()
        {
            // Reset first so every exit, including the early returns, leaves a fresh curve list.
            this.trimmedCurves = new List<ITrimmedCurve>();
            List<List<Point3D[]>> returnedPolylines = new List<List<Point3D[]>>();
            IBoltCircle boltCircle = this.Parent;
            IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(boltCircle);
            // The extension setting is scaled into model units; with scale 2 and a setting of 1.5
            // the lines overrun the member circle by 3.
            double extendsDistance = boltCircle.TransformToModel.Scale * detailSettings.CenterLinesExtend;

            ICircle baseCircle = boltCircle.Circle;
            if (baseCircle == null)
            {
                return returnedPolylines;
            }

            List<Point3D> members = new List<Point3D>(boltCircle.MembersOrigins);
            if (this.MemberIndex >= members.Count)
            {
                return returnedPolylines;
            }

            double lineWeight;
            double? pixelMask;
            double dashLength;
            LineStyleHelper.GetEffectiveLineWeightByObjectType(boltCircle, UserDetailSettings.CenterLinesType, LineWeight.Thin, null, out lineWeight, out pixelMask, out dashLength);

            Point3D memberOrigin = members[this.MemberIndex];
            double outsideLineOffset = lineWeight * 3;
            double insideLineOffset = lineWeight * 6;
            // Keeps the central dash plus two gaps inside the member radius. With weight 0.5 and
            // radius 4, the outside gap is 1.5 and the inside offset is 3, clamped to 4 − 3 = 1.
            // Because 1 is less than 1.5, the simple branch below is taken.
            if (insideLineOffset > boltCircle.MemberRadius - 2 * outsideLineOffset)
            {
                insideLineOffset = boltCircle.MemberRadius - 2 * outsideLineOffset;
            }
            // Unit vector from the member toward the base circle's center; the next line gives the
            // perpendicular in the circle's plane, tangent to the base circle.
            var memberOutwardDir = (baseCircle.Origin - memberOrigin).Direction;
            var memberAlongDir = Vector.Cross(memberOutwardDir, baseCircle.DirZ).Direction;

            // Angle whose chord on the base circle equals MemberRadius, so the arc ends lie
            // MemberRadius from the member. With radius 5 and base radius 50 it is 2·asin(0.05) ≈
            // 0.1 rad.
            double rotateAngle = 2 * System.Math.Asin(boltCircle.MemberRadius / 2 / baseCircle.Radius);

            IPlane frame = AnnotationOnPlaneFrame.GetPlanarParent(boltCircle.Parent).Plane;
            Line axis = new Line(baseCircle.Origin, frame.DirZ);

            Matrix matrixLeftRotate = Matrix.CreateRotationAboutAxis(axis, rotateAngle);
            // Rotating by 2π − angle is the same as rotating by −angle, giving the member's other
            // side.
            Matrix matrixRightRotate = Matrix.CreateRotationAboutAxis(axis, 2 * System.Math.PI - rotateAngle);
            var segmentCollection = new List<Point3D[]>();

            // With no room for a dash, one unbroken line spans radius plus extension on each side
            // of the member, and one arc runs from −angle to +angle.
            if (Accuracy.LengthIsZero(insideLineOffset) || insideLineOffset < outsideLineOffset)
            {
                Point3D[] line = new Point3D[2] { memberOrigin - (boltCircle.MemberRadius + extendsDistance) * memberOutwardDir,
                    memberOrigin + (boltCircle.MemberRadius + extendsDistance) * memberOutwardDir};
                segmentCollection.Add(line);
                var lineSegment = new LineSegment(line[0], line[1]);
                this.trimmedCurves.Add(lineSegment);

                Arc arc = new Arc(baseCircle.Origin, matrixRightRotate * memberOrigin, matrixLeftRotate * memberOrigin, frame.DirZ);
                this.trimmedCurves.Add(arc);
                Point3D[] arcPolyline = arc.GetPolyline(PolylineAccuracy.Default);
                segmentCollection.Add(arcPolyline);
                returnedPolylines.Add(segmentCollection);
            }
            else
            {
                // Otherwise a dashed cross is drawn: a short dash of ±insideLineOffset through the
                // member, then a gap of outsideLineOffset, then line out to radius plus extension
                // on both sides.
                Point3D[] line = new Point3D[2] { memberOrigin - insideLineOffset * memberOutwardDir,
                    memberOrigin + insideLineOffset * memberOutwardDir};
                segmentCollection.Add(line);
                var lineSegment = new LineSegment(line[0], line[1]);
                this.trimmedCurves.Add(lineSegment);


                line = new Point3D[2] {memberOrigin + (insideLineOffset + outsideLineOffset) * memberOutwardDir,
                    memberOrigin + (boltCircle.MemberRadius + extendsDistance) * memberOutwardDir };
                segmentCollection.Add(line);
                lineSegment = new LineSegment(line[0], line[1]);
                this.trimmedCurves.Add(lineSegment);

                line = new Point3D[2] {memberOrigin - (insideLineOffset + outsideLineOffset) * memberOutwardDir,
                    memberOrigin - (boltCircle.MemberRadius + extendsDistance) * memberOutwardDir };
                segmentCollection.Add(line);
                lineSegment = new LineSegment(line[0], line[1]);
                this.trimmedCurves.Add(lineSegment);

                // Short cross dash along the tangent direction, matching the central radial dash.
                line = new Point3D[2] {memberOrigin - insideLineOffset * memberAlongDir,
                    memberOrigin + insideLineOffset * memberAlongDir };
                segmentCollection.Add(line);
                lineSegment = new LineSegment(line[0], line[1]);
                this.trimmedCurves.Add(lineSegment);

                // Angle where the arcs resume after the gap around the cross dash. With inside 3,
                // outside 1.5 and base radius 50 it is atan(0.09) ≈ 0.09 rad.
                rotateAngle = System.Math.Atan((insideLineOffset + outsideLineOffset) / baseCircle.Radius);
                Matrix matrixLeftWideRotate = Matrix.CreateRotationAboutAxis(axis, rotateAngle);
                Matrix matrixRightWideRotate = Matrix.CreateRotationAboutAxis(axis, 2 * System.Math.PI - rotateAngle);
                // The right arc runs from −angle to −wide angle; arc2 runs from +wide angle to
                // +angle.
                Arc arc = new Arc(baseCircle.Origin, matrixRightRotate * memberOrigin, matrixRightWideRotate * memberOrigin, frame.DirZ);
                this.trimmedCurves.Add(arc);
                Point3D[] arcPolyline = arc.GetPolyline(PolylineAccuracy.Default);
                segmentCollection.Add(arcPolyline);

                Arc arc2 = new Arc(baseCircle.Origin, matrixLeftWideRotate * memberOrigin, matrixLeftRotate * memberOrigin, frame.DirZ);
                this.trimmedCurves.Add(arc2);
                arcPolyline = arc2.GetPolyline(PolylineAccuracy.Default);
                segmentCollection.Add(arcPolyline);
                returnedPolylines.Add(segmentCollection);
                
            }

            this.selectionPolyline = new List<Point3D[]>();
            // A full circle of MemberRadius around the member in the frame plane, used as the
            // selection outline.
            Circle circle = new Circle(memberOrigin, frame.DirZ, boltCircle.MemberRadius);
            this.selectionPolyline.Add(circle.GetPolyline(new Interval(0, 2 * System.Math.PI), PolylineAccuracy.Default));

            // Holds a single segment list when a base circle and member exist, otherwise it is
            // empty.
            return returnedPolylines;
        }
    }
}
