/*
 * Models a pattern of copies laid out as rings of rotations about an axis, optionally repeated in
 * rows shifted by a fixed vector, and yields one transform per kept member. Members are numbered
 * row by row (index = linearIndex * circularCount + circularIndex), and GetIndex and GetIndices
 * convert both ways. Removed members live in the inherited map and are skipped by Transforms.
 * GetGenerator infers the parameters from an existing list of transforms, while the anchored
 * Transform overload solves for a new step angle or row step after one member is moved.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;


namespace OblaLio
{
    public class CircularPatternGenerator : PatternGenerator2D
    {
        /// <summary>
        /// Line the rings rotate about; rotations are built from both its origin and its direction.
        /// </summary>
        private ILine axis;
        /// <summary>
        /// Angle between neighbouring ring members, in radians; IsPeriodic compares StepAngle *
        /// CircularCount with 2π.
        /// </summary>
        private double stepAngle;
        /// <summary>
        /// Shift between consecutive rows; Vector.Zero when there is a single row.
        /// </summary>
        private Vector stepLinear;
        /// <summary>
        /// Members per ring, which is also the index stride, so GetIndices divides by it.
        /// </summary>
        private int circularCount;
        private int linearCount;

        /// <summary>
        /// Single ring with an explicit step angle that need not close the full circle.
        /// </summary>
        public CircularPatternGenerator(ILine axis, double stepAngle, int circularCount)
            : this(axis, stepAngle, circularCount, Vector.Zero, 1)
        { }

        /// <summary>
        /// Closes the full circle: 8 members give a step of π/4, so the pattern is periodic.
        /// </summary>
        public CircularPatternGenerator(ILine axis, int circularCount)
            : this(axis, 2 * Math.PI / circularCount, circularCount, Vector.Zero, 1)
        { }

        /// <summary>
        /// Closed rings repeated along the axis itself: spacing 5 with 3 rows puts the rows at 0, 5
        /// and 10 along the axis direction.
        /// </summary>
        public CircularPatternGenerator(ILine axis, int circularCount, double linearSpacing, int linearCount)
            : this(axis, 2 * Math.PI / circularCount, circularCount, linearSpacing * axis.Direction, linearCount)
        {
        }

        /// <summary>
        /// Entries of the optional removed-member map are copied one by one into the inherited map;
        /// null adds none.
        /// </summary>
        public CircularPatternGenerator(ILine axis, double stepAngle, int circularCount, Vector stepLinear, int linearCount, IDictionary<int, IPatternMember> indexInGenerator2RemovedPatternMember = null)
        {
            this.axis = axis;
            this.stepAngle = stepAngle;
            this.circularCount = circularCount;
            this.stepLinear = stepLinear;
            this.linearCount = linearCount;
            this.stepAngle = stepAngle;
            if (indexInGenerator2RemovedPatternMember != null)
                foreach (var keyvalue in indexInGenerator2RemovedPatternMember)
                    this.indexInGenerator2RemovedPatternMember.Add(keyvalue.Key, keyvalue.Value);
        }

        public ILine Axis
        {
            get { return axis; }
        }

        public int CircularCount
        {
            get { return circularCount; }
        }

        /// <summary>
        /// The ring size is the Y count and the row count is the X count, the pairing
        /// GetNewSeedIndex relies on.
        /// </summary>
        public override int CountY
        {
            get { return CircularCount; }
        }

        public int LinearCount
        {
            get { return linearCount; }
        }

        public override int CountX
        {
            get { return LinearCount; }
        }

        public Vector StepLinear
        {
            get { return stepLinear; }
        }

        public double StepAngle
        {
            get { return stepAngle; }
        }

        public override bool Equals(object obj)
        {
            CircularPatternGenerator generator = obj as CircularPatternGenerator;
            if (generator == null) return false;
            return CircularCount == generator.CircularCount && LinearCount == generator.LinearCount && StepLinear == generator.StepLinear;
        }

        /// <summary>
        /// Only the counts are hashed, so generators equal under Equals always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return CircularCount.GetHashCode() ^ LinearCount.GetHashCode();
        }

        #region PatternGenerator2D Members

        /// <summary>
        /// Lazy read-only view of the kept members' transforms that reads the generator's fields on
        /// each access, so it reflects later changes made by
        /// TryModifyGeneratorAccordingToNewGenerator.
        /// </summary>
        private class MemberList : ReadOnlyList<Matrix>
        {
            CircularPatternGenerator generator;

            public MemberList(CircularPatternGenerator generator)
            {
                this.generator = generator;
            }

            public override int Count
            {
                // Full grid size minus removed members: 6 per ring, 2 rows and one removed give
                // 11.
                get { return generator.linearCount * generator.circularCount - generator.IndexInGeneratorToRemovedPatternMember.Count; }
            }

            public override Matrix this[int memberIndexInPattern]
            {
                get
                {
                    int index;
                    // Pattern indices skip removed members, so the inherited lookup maps them back
                    // to grid positions; an index with no mapping throws.
                    if (!generator.TryGetIndexFromMemberIndexInPattern(memberIndexInPattern, out index))
                        throw new ArgumentOutOfRangeException();

                    int circularIndex;
                    int linearIndex;
                    generator.GetIndices(
                        index,
                        out circularIndex,
                        out linearIndex);
                    // For circularCount 6 and grid index 15 this gives 3 angle steps and 2 row
                    // steps, combined as the rotation matrix times the translation matrix.
                    var angle = generator.stepAngle * circularIndex;
                    var translation = linearIndex * generator.StepLinear;
                    return Matrix.CreateRotationAboutAxis(generator.axis, angle) * Matrix.CreateTranslation(translation);
                }
                set { throw Error.ReadOnly; }
            }

            public override IEnumerator<Matrix> GetEnumerator()
            {
                // Count is re-read on each pass and every matrix is built on demand.
                for (int i = 0; i < Count; ++i)
                    yield return this[i];
            }
        }

        public override IList<Matrix> Transforms
        {
            get { return new MemberList(this); }
        }

        /// <summary>
        /// Picks the member that stays fixed when one is moved without explicit anchors. A member
        /// at either end of the rows mirrors to the opposite row: with 4 rows, row 3 anchors on row
        /// 0 at the same ring position. Otherwise, in an open ring, the first or last ring position
        /// mirrors to the other end. Interior members, and members whose only end lies in a closed
        /// ring, get -1.
        /// </summary>
        int GetDefaultAnchor(int moving)
        {
            int linearIndex, circularIndex;
            GetIndices(moving, out circularIndex, out linearIndex);
            if (linearIndex == 0 || linearIndex == linearCount - 1)
                if (linearCount != 1)
                    return GetIndex(circularIndex, linearCount - linearIndex - 1);
            if (circularIndex == 0 || circularIndex == circularCount - 1)
                if (!IsPeriodic)
                    return GetIndex(circularCount - circularIndex - 1, linearIndex);

            return -1;
        }

        /// <summary>
        /// Row-major numbering: with circularCount 6, ring position 3 in row 2 is 2 * 6 + 3 = 15.
        /// </summary>
        public int GetIndex(int circularIndex, int linearIndex)
        {
            return linearIndex * circularCount + circularIndex;
        }

        public void GetIndices(int index, out int circularIndex, out int linearIndex)
        {
            // DivRem(15, 6) gives row 2 with remainder 3 as the ring position.
            linearIndex = Math.DivRem(index, circularCount, out circularIndex);
        }

        /// <summary>
        /// Returns a generator whose steps make the moved member land where transform puts it while
        /// the anchor stays fixed. The axis and counts are kept, and null means the move can't be
        /// expressed this way.
        /// </summary>
        public override PatternGenerator2D Transform(Matrix transform, int movingIndexInPattern, ICollection<int> anchorsIn)
        {
            int index;
            if (!TryGetIndexFromMemberIndexInPattern(movingIndexInPattern, out index)) return null;
            var newAxis = axis;
            var newCircularCount = circularCount;
            var newLinearCount = linearCount;
            var newStepAngle = stepAngle;
            var newStepLinear = stepLinear;
            var count = linearCount * circularCount;

            int movingLinear, movingCircular;
            GetIndices(index, out movingCircular, out movingLinear);

            var anchors = new List<int>(anchorsIn);
            // With no anchors supplied, the default anchor is used and flagged, which lifts the
            // translation-only rule for closed rings.
            var movingAnchor = GetDefaultAnchor(index);
            var defaultAnchor = false;
            if (anchors.Count == 0 && movingAnchor != -1)
            {
                anchors.Add(movingAnchor);
                defaultAnchor = true;
            }

            if (index < 0 || index >= count) return null;
            if (anchors.Count != 0)
            {
                int anchorLinear, anchorCircular;
                // Only the first anchor is read; more than one anchor yields null below.
                int anchorIndex = anchors.GetFirstMember();
                if (anchorIndex < 0 || anchorIndex >= count) return null;
                GetIndices(anchorIndex, out anchorCircular, out anchorLinear);
                if (anchors.Count == 1)
                {
                    var linearId = movingLinear - anchorLinear;
                    var circularId = movingCircular - anchorCircular;
                    // In a closed ring the step angle is fixed, so only the row step can change.
                    if (IsPeriodic)
                    {
                        // Explicit anchors accept only a pure translation here, and a member in
                        // the anchor's own row gives null because no row step can be solved.
                        if (!defaultAnchor && !transform.IsTranslation(true)) return null;
                        if (linearId == 0) return null;
                        var transApply = Matrix.CreateRotationAboutAxis(axis, movingCircular * stepAngle);
                        // The move is taken into the moving member's rotated frame, added to its
                        // old offset of linearId row steps, and the translation is split over
                        // linearId rows: ending 10 units out, 2 rows from the anchor, gives a step
                        // of 5.
                        newStepLinear = (transApply.Inverse * transform * transApply * Matrix.CreateTranslation(linearId * StepLinear)).Translation / linearId;
                    }
                    else
                    {
                        var transMovingNew = Matrix.CreateRotationAboutAxis(axis, movingCircular * stepAngle);
                        var transAnchorRun = Matrix.CreateRotationAboutAxis(axis, anchorCircular * stepAngle);
                        var transLinearIdNew = Matrix.CreateTranslation(linearId * StepLinear);

                        // Total motion from the anchor's ring position to the moved member,
                        // spanning circularId ring steps and linearId row steps.
                        var transNew = transform * transMovingNew * transLinearIdNew * transAnchorRun.Inverse;

                        Direction rotationAxis;
                        double angle;

                        // A rotation must turn about a line parallel to the pattern axis and needs
                        // the anchor at another ring position; for an opposite-facing axis the
                        // sign is flipped so the angle is measured like stepAngle.
                        if (transNew.TryGetRotation(out rotationAxis, out angle))
                        {
                            if (circularId == 0) return null;
                            if (!rotationAxis.IsParallelTo(this.axis.Direction)) return null;
                            if (rotationAxis.IsOppositeTo(this.axis.Direction)) angle = -angle;

                            // The angle is ambiguous by a full turn, so the candidate nearer the
                            // current step wins, with ties within tolerance going to the unwrapped
                            // one. Angle 3π/2, circularId 3 and stepAngle -π/6 give π/2 and -π/6,
                            // so -π/6 is kept.
                            var tempVal = angle / circularId;
                            var tempVal2 = (angle - Math.Sign(angle) * 2 * Math.PI) / circularId;

                            if (Math.Abs(tempVal - stepAngle) < Math.Abs(tempVal2 - stepAngle) + Accuracy.DoubleAccuracy)
                                newStepAngle = tempVal;
                            else
                                newStepAngle = tempVal2;

                            // The row step is solved with rotations built from the new angle; with
                            // linearId 0 the old row step stays.
                            var oldTransMovingAnchor = Matrix.CreateRotationAboutAxis(axis, newStepAngle * movingCircular);
                            var oldTransAnchorRun = Matrix.CreateRotationAboutAxis(axis, newStepAngle * anchorCircular);

                            if (linearId != 0)
                                newStepLinear = (oldTransMovingAnchor.Inverse * transNew * oldTransAnchorRun).Translation / linearId;
                        }
                        else
                        {
                            // Not a rotation: the motion is a pure row shift, so the anchor must
                            // be in another row, and the translation left after removing both ring
                            // rotations is divided by linearId.
                            if (linearId == 0) return null;
                            var transLinear = (transMovingNew.Inverse * transNew * transAnchorRun).Translation;
                            newStepLinear = transLinear / linearId;
                        }
                    }
                }
                else
                {
                    return null;
                }
            }

            return new CircularPatternGenerator(newAxis, newStepAngle, newCircularCount, newStepLinear, newLinearCount, IndexInGeneratorToRemovedPatternMember);
        }

        public override PatternGenerator2D Transform(Matrix transform)
        {
            // Only the axis is transformed; step angle, row step and counts pass through as they
            // are.
            var newAxis = axis.CreateTransformedCopy(transform);
            return new CircularPatternGenerator(newAxis, stepAngle, circularCount, stepLinear, linearCount, IndexInGeneratorToRemovedPatternMember);
        }

        public bool IsPeriodic
        {
            // Closed when the steps add up to a full turn within angle tolerance, e.g. 6 steps of
            // π/3.
            get { return Accuracy.EqualAngles(StepAngle * CircularCount, 2 * Math.PI); }
        }

        /// <summary>
        /// Expects transforms ordered ring by ring and returns null for fewer than two, or when
        /// they don't fit one axis, one step angle and one row shift.
        /// </summary>
        public static CircularPatternGenerator GetGenerator(IList<Matrix> transforms)
        {
            Argument.IsNotNull("transforms", transforms);
            if (transforms.Count < 2) return null;
            ILine axis = null;
            double angle = 0;
            int numCirc = 0;
            int numLin = 1;
            Vector? linear = null;
            for (int i = 1; i < transforms.Count; i++)
            {
                // Relative motion from member i-1 to member i; a negative or near-zero determinant
                // rejects the list.
                Matrix tTransform = transforms[i] * transforms[i - 1].Inverse;
                if (tTransform.Determinant < Accuracy.DoubleAccuracy) return null;
                ILine tAxis;
                double tAngle;
                if (!tTransform.TryGetRotation(out tAxis, out tAngle)) return null;
                if (axis == null)
                {
                    axis = tAxis;
                    angle = tAngle;
                }
                else if ((Matrix.CreateTranslation(Point3D.Origin - axis.Origin)
                    * tTransform * Matrix.CreateTranslation(axis.Origin - Point3D.Origin)).Translation == Vector.Zero)
                {
                    // A relative motion that keeps the axis origin in place is a ring step and
                    // must match the first axis and angle.
                    if (!GeometryComparisonHelper.EquivalentForms(tAxis, axis)) return null;
                    if (!Accuracy.EqualAngles(tAngle, angle)) return null;
                }
                else
                {
                    // Otherwise it is a jump to the next row. The first jump fixes the ring size,
                    // which must divide the total count, and later jumps must land on multiples of
                    // it: 6 transforms with the first jump at i = 3 give 3 per ring and 2 rows.
                    if (numCirc == 0)
                    {
                        numCirc = i;
                        if (transforms.Count % numCirc != 0) return null;
                    }
                    else
                    {
                        if (i % numCirc != 0) return null;
                    }

                    // A member is compared with the one a full ring earlier; the shift must be a
                    // pure translation equal to every other row shift.
                    Matrix tLinear = transforms[i] * transforms[i - numCirc].Inverse;
                    if (!tLinear.IsTranslation(false)) return null;
                    Vector v = tLinear.Translation;
                    if (!linear.HasValue) linear = v;
                    else if (v != linear.Value) return null;
                    numLin++;
                }
            }
            // With no jump, all transforms form a single ring.
            if (numCirc == 0) numCirc = transforms.Count;
            return linear.HasValue
                ? new CircularPatternGenerator(axis, angle, numCirc, linear.Value, numLin)
                : new CircularPatternGenerator(axis, angle, numCirc);
        }

        /// <summary>
        /// Maps the old seed's row and ring position separately against the old and new counts,
        /// then recombines them; a non-circular old generator gives 0.
        /// </summary>
        public override int GetNewSeedIndex(PatternGenerator2D oldGenerator2D, int oldSeedIndex)
        {
            CircularPatternGenerator oldCircularGenerator2D = oldGenerator2D as CircularPatternGenerator;
            if (oldCircularGenerator2D == null) return 0;
            int oldSeedIndexX, oldSeedIndexY;
            oldCircularGenerator2D.GetIndices(oldSeedIndex, out oldSeedIndexY, out oldSeedIndexX);
            int newSeedIndexX = DefaultNewIndex(oldSeedIndexX, oldCircularGenerator2D.CountX, this.CountX);
            int newSeedIndexY = DefaultNewIndex(oldSeedIndexY, oldCircularGenerator2D.CountY, this.CountY);
            return GetIndex(newSeedIndexY, newSeedIndexX);
        }

        /// <summary>
        /// Copies steps, counts and removed members from another circular generator while keeping
        /// this axis; other types return false and change nothing.
        /// </summary>
        public override bool TryModifyGeneratorAccordingToNewGenerator(PatternGenerator2D newGenerator)
        {
            CircularPatternGenerator newCircularGenerator = newGenerator as CircularPatternGenerator;
            if (newCircularGenerator == null) return false;
            this.stepAngle = newCircularGenerator.StepAngle;
            this.stepLinear = newCircularGenerator.StepLinear;
            this.circularCount = newCircularGenerator.CircularCount;
            this.linearCount = newCircularGenerator.LinearCount;
            // A fresh map is filled instead of sharing the other generator's dictionary.
            this.indexInGenerator2RemovedPatternMember = new Dictionary<int, IPatternMember>();
            foreach (var keyvalue in newCircularGenerator.IndexInGeneratorToRemovedPatternMember)
                this.indexInGenerator2RemovedPatternMember.Add(keyvalue.Key, keyvalue.Value);
            return true;
        }

        public override IDerivedPatternGenerator GetDerivedPatternGenerator()
        {
            // The record receives the current axis, steps, counts and removed-member map, from
            // which GetGenerator rebuilds an equivalent generator.
            return new DerivedCircularPatternGenerator(axis, stepAngle, stepLinear, circularCount, linearCount, IndexInGeneratorToRemovedPatternMember);
        }
        #endregion
    }
}
