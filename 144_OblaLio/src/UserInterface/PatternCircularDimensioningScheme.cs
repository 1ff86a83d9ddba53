/*
 * Shows and edits the on-screen dimensions of a pattern whose members are rotated about an axis,
 * with optional extra rows along a linear step. CreateDimensions reads the
 * CircularPatternGenerator from the master pattern and places its points in pattern space. It then
 * moves them into world space and builds count, spacing-angle, overall-angle, radius and linear
 * dimensions. The circular count, spacing and overall dimensions form one lockable set with a lock
 * order. When the user edits a dimension, SetValue picks a setter by sender, and the setter builds
 * a new generator from the stored one and runs it as a command. Reset must clear the stored
 * generator and dimensions before a rebuild.
 */
using System;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    using System.Collections.Generic;

    /// <summary>
    /// Definition of properties for a pattern whose instances lie on a circle
    /// </summary>
    internal class PatternCircularDimensioningScheme : PatternDimensioningScheme
    {
        /// <summary>
        /// Set in CreateDimensions and read by every setter for the current axis, step angle,
        /// counts and linear step; it is null after Reset.
        /// </summary>
        private CircularPatternGenerator generator;
        private UIDimension circularSpacingDimension;
        private UIDimension circularCountDimension;
        private UIDimension circularRadiusDimension;

        /// <summary>
        /// The two linear dimensions are created only when the pattern has more than one row. When
        /// they are null, TryGetSelectionToolProxyAction maps the circular dimensions to the
        /// generic pattern actions.
        /// </summary>
        private UIDimension linearSpacingDimension;
        private UIDimension linearCountDimension;
        private UIDimension circularOverallDimension;


        public PatternCircularDimensioningScheme(RootUIObject rootObject)
            : base(rootObject)
        {
        }

        /// <summary>
        /// The try block is empty, so the finally only makes sure base disposal runs; this class
        /// has nothing of its own to release.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        protected override void Reset()
        {
            base.Reset();
            // Clearing every reference stops SetValue from matching a sender against a dimension
            // from an earlier build.
            this.circularSpacingDimension = this.circularCountDimension = this.circularRadiusDimension = null;
            this.circularOverallDimension = null;
            this.linearSpacingDimension = null;
            this.linearCountDimension = null;


            this.generator = null;
        }

        /// <summary>
        /// Returns false and creates nothing when the pattern has no circular generator, when index
        /// is -1 or out of step with the member count, or when the origin lies on the axis.
        /// </summary>
        protected override bool CreateDimensions(IPatternBase masterPattern, Matrix transform, Point3D origin, ISelectionToolProxy curToolProxy, int? index)
        {
            this.generator = PatternBaseHelper.GetGenerator<CircularPatternGenerator>(masterPattern);
            if (this.generator == null)
            {
                return false;
            }

            if (index != null)
            {
                if (index == -1)
                {
                    return false;
                }
                // The index must equal the number of members beyond the generator's transforms.
                // For example, 10 members and 8 transforms accept only index 2.
                if (masterPattern.Members.Count - index !=
                    this.generator.Transforms.Count)
                {
                    return false;
                }
            }
            
            // The plane passes through the pattern origin with the axis as its normal, so every
            // point below starts in that plane in pattern space.
            var patternPlane = GetPatternPlane(generator, origin);
            Point3D secondMemberPoint = GetSecondMemberPoint(origin);
            Point3D lastMemberPoint = GetLastMemberPoint(origin);
            Point3D endOfSpacingDimensionPoint = origin + generator.StepLinear;
            // Projecting the axis origin onto the plane gives the circle's centre at the height of
            // the origin; all angle dimensions are measured about this point.
            var axisPoint = patternPlane.ProjectPoint(generator.Axis.Origin).Point;
            // Gives the first member of the last row, e.g. 3 rows with a step of 10 along X gives
            // a point 20 from the origin.
            Point3D endOfLinearCountDimensionPoint = origin + (generator.LinearCount - 1) * generator.StepLinear;

            // The plane is rebuilt from transformed parts so its DirZ, which orients every angle
            // dimension, is in world space.
            patternPlane = new Plane(transform * patternPlane.Origin, transform * patternPlane.DirX, transform * patternPlane.DirY);

            //transform points into world space
            secondMemberPoint = transform * secondMemberPoint;
            lastMemberPoint = transform * lastMemberPoint;
            endOfLinearCountDimensionPoint = transform * endOfLinearCountDimensionPoint;
            endOfSpacingDimensionPoint = transform * endOfSpacingDimensionPoint;
            axisPoint = transform * axisPoint;
            origin = transform * origin;

            // An overall angle is offered only for a non-periodic pattern with at least 3 members.
            var createOverall = !generator.IsPeriodic && generator.CircularCount > 2;
            // With the origin on the axis there is no radius and no start direction for an angle,
            // so no dimensions are made.
            if (axisPoint == origin) return false;

            //create circular count dimension
            circularCountDimension = CreateCircularCountDimension(axisPoint, origin, lastMemberPoint, generator.CircularCount, 2, patternPlane.DirZ);

            //create circular spacing dimension
            if (!createInformational && ShouldCreatePatternAngleDimension(masterPattern))
            {
                // The spacing angle runs from the origin to the second member. It is skipped for
                // informational dimensions and for ISSEvaluationPattern masters.
                circularSpacingDimension = CreateCircularAngleDimension(axisPoint, origin, secondMemberPoint, true, patternPlane.DirZ);
            }
            
            if (ShouldCreatePatternAngleDimension(masterPattern))
            {
                // The radius is measured from the circle's centre to the origin.
                circularRadiusDimension = CreateCircularRadiusDimension(axisPoint, origin);
            }

            if (createOverall && ShouldCreatePatternAngleDimension(masterPattern))
            {
                // The overall angle sweeps from the origin to the last member.
                circularOverallDimension = CreateCircularAngleDimension(axisPoint, origin, lastMemberPoint, false, patternPlane.DirZ);
            }



            // The set holds the same three types in either order. The spacing and overall entries
            // may hold null dimensions when those were not created.
            var lockableDimensions = new List<LockableDimension>();
            if (LegacyBehavior.IsCurrent(1.122))
            {
                lockableDimensions.Add(new LockableDimension(circularCountDimension, LockableDimensionType.Count));
                lockableDimensions.Add(new LockableDimension(circularSpacingDimension, LockableDimensionType.Spacing));
                lockableDimensions.Add(new LockableDimension(circularOverallDimension, LockableDimensionType.Overall));
            }
            else
            {
                lockableDimensions.Add(new LockableDimension(circularSpacingDimension, LockableDimensionType.Spacing));
                lockableDimensions.Add(new LockableDimension(circularCountDimension, LockableDimensionType.Count));
                lockableDimensions.Add(new LockableDimension(circularOverallDimension, LockableDimensionType.Overall));
            }
            // A lock order kept by the tool proxy wins. Its first three entries give each
            // dimension type and its second value.
            if (curToolProxy != null && curToolProxy.LockOrder.Count > 0)
            {
                lockOrder = new LockOrder(
                    (LockableDimensionType) curToolProxy.LockOrder[0].First,
                    (LockableDimensionType) curToolProxy.LockOrder[1].First,
                    (LockableDimensionType) curToolProxy.LockOrder[2].First,
                    curToolProxy.LockOrder[0].Second,
                    curToolProxy.LockOrder[1].Second,
                    curToolProxy.LockOrder[2].Second);
            }
            // The default is used only when neither the proxy nor an earlier value has set
            // lockOrder.
            if (lockOrder == null)
            {
                //circular pattern default lock order is count first, then overall, then spacing
                lockOrder = new LockOrder(
                     LockableDimensionType.Count,
                     LockableDimensionType.Overall,
                     LockableDimensionType.Spacing);
            }
            AddLockableDimensionSet(lockableDimensions);

            // The radius is added outside the lockable set, so it never takes part in locking.
            AddDimension(circularRadiusDimension);

            if (generator.LinearCount > 1)
            {
                // create linear spacing dimension
                linearSpacingDimension = CreateLinearDistanceDimension(
                    null,
                    origin,
                    endOfSpacingDimensionPoint,
                    true); //disallow negative as in a circular pattern it makes no sense

                //create linear count dimension
                linearCountDimension = CreateLinearCountDimension((IPlane) null, origin, endOfLinearCountDimensionPoint, generator.LinearCount, 2);
                // Both branches add the same two dimensions; only their order follows
                // LegacyBehavior.
                if (LegacyBehavior.IsCurrent(1.122))
                {
                    this.AddDimension(linearCountDimension);
                    this.AddDimension(linearSpacingDimension);
                }
                else
                {
                    this.AddDimension(linearSpacingDimension);
                    this.AddDimension(linearCountDimension);
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the angle geometry at the axis point, starting along the direction from the axis
        /// to startPoint; the target point fixes how far the angle sweeps.
        /// </summary>
        private UIDimension CreateCircularAngleDimension(Point3D axisPoint, Point3D startPoint, Point3D endPoint, bool noOffset, Direction dirZ)
        {
            return new UIDimension(this.rootObject, noOffset, new AngleUIDimensionGeometry(axisPoint, (startPoint - axisPoint).Direction, true, false, true, dirZ), true)
            {
                TargetPoint = endPoint,
                IsInformational = this.createInformational
            };
        }

        private UIDimension CreateCircularCountDimension(Point3D axisPoint, Point3D startPoint, Point3D endPoint, int count,
                                                         int offset, Direction dirZ)
        {
            return new CountUIDimension(this.rootObject, count, offset, new AngleUIDimensionGeometry(axisPoint, (startPoint - axisPoint).Direction, true, false, true, dirZ))
            {
                TargetPoint = endPoint,
                IsInformational = this.createInformational
            };
        }

        /// <summary>
        /// Measures the shortest distance from the axis point to the target point.
        /// </summary>
        private UIDimension CreateCircularRadiusDimension(Point3D startPoint, Point3D endPoint)
        {
            return new UIDimension(this.rootObject, true, new ShortestDistanceUIDimensionGeometry(startPoint), true)
            {
                TargetPoint = endPoint,
                IsInformational = this.createInformational
            };
        }

        /// <summary>
        /// Rotating the origin one step about the axis gives the second member's position.
        /// </summary>
        private  Point3D GetSecondMemberPoint(Point3D patternOrigin)
        {
            double stepAngle = this.generator.StepAngle;

            return Matrix.CreateRotationAboutAxis(generator.Axis, stepAngle) * patternOrigin;
        }

        /// <summary>
        /// For example, 6 members with a 30° step put the last member at 150° from the origin.
        /// </summary>
        private Point3D GetLastMemberPoint(Point3D patternOrigin)
        {
            double stepAngle = this.generator.StepAngle * (this.generator.CircularCount - 1);

            return Matrix.CreateRotationAboutAxis(generator.Axis, stepAngle) * patternOrigin;
        }

        private static IPlane GetPatternPlane(CircularPatternGenerator generator, Point3D patternOrigin)
        {
            
            return new Plane(
                patternOrigin,
                generator.Axis.Direction);
        }

        /// <summary>
        /// Uses the first lockable set, the circular one added in CreateDimensions, to tell which
        /// type stays free when the focused type changes.
        /// </summary>
        private LockableDimensionType GetUnlocked(LockableDimensionType focused, ISelectionToolProxy toolProxy)
        {
            return this.lockableDimensionSets[0].Unlocked(focused, toolProxy);
        }

        /// <summary>
        /// Spacing keeps the count fixed unless Count is the free dimension. Count keeps the
        /// spacing fixed unless Spacing is the free dimension.
        /// </summary>
        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            if (sender as UIDimension == this.circularSpacingDimension)
            {
                this.SetCircularSpacing(e.NewValue, this.GetUnlocked(LockableDimensionType.Spacing, null) != LockableDimensionType.Count);
            }
            else if (sender as UIDimension == this.circularCountDimension)
            {
                this.SetCircularCount((int) e.NewValue, this.GetUnlocked(LockableDimensionType.Count, null) != LockableDimensionType.Spacing);
            }
            else if (sender as UIDimension == this.circularRadiusDimension)
            {
                // Old and new values are passed so the radius command works from their difference.
                this.SetCircularRadius(e.OldValue, e.NewValue);
            }
            else if (sender as UIDimension == this.linearSpacingDimension)
            {
                this.SetLinearSpacing(e.NewValue);
            }
            else if (sender as UIDimension == this.linearCountDimension)
            {
                this.SetLinearCount((int) e.NewValue);
            }
            else if (sender as UIDimension == this.circularOverallDimension)
            {
                this.SetCircularOverall(e.NewValue, null);
            }
        }

        /// <inheritdoc/>
        public override void SetCount(int newCount, ISelectionToolProxy toolProxy)
        {
            // Spacing is always free here, so a non-periodic pattern keeps its overall angle. For
            // example, 5 members at 30° (120°) set to 7 give a 20° step.
            this.SetCircularCount(newCount, false);
        }

        private bool IsPeriodic
        {
            get
            {
                return generator.IsPeriodic;
            }
        }

        /// <summary>
        /// When Count is not the free dimension, the spacing is derived: a full turn is shared by
        /// all members, otherwise by count - 1 gaps (120° over 5 members gives 30°). Otherwise the
        /// count is derived from the current step: 100° at a 30° step gives round(3.33) + 1 = 4.
        /// </summary>
        private void SetCircularOverall(double newValue, ISelectionToolProxy toolProxy)
        {
            if (GetUnlocked(LockableDimensionType.Overall, toolProxy) != LockableDimensionType.Count)
            {
                bool newValueIsFull = Accuracy.EqualAngles((Math.PI * 2), newValue);
                if (newValueIsFull)
                {
                    this.SetCircularSpacing(newValue / generator.CircularCount, true);
                }
                else
                {
                    this.SetCircularSpacing(newValue / (generator.CircularCount - 1), true);
                }
            }
            else
            {
                this.SetCircularCount((int)Math.Round((newValue / generator.StepAngle) + 1), true);
            }
        }

        /// <summary>
        /// Zero or negative angles are ignored, and no command runs.
        /// </summary>
        private void SetCircularSpacing(double newValue, bool fixCount)
        {
            if (Accuracy.AngleIsZero(newValue) || Accuracy.AngleIsNegative(newValue))
            {
                return;
            }

            int newCount = generator.CircularCount;
            double newStep = generator.StepAngle;
            // Periodic: the count is rounded to fill the circle and the step is made exact. For
            // example, 50° gives round(7.2) = 7 members at about 51.43°.
            if (this.IsPeriodic)
            {
                newCount = (int)Math.Round((Math.PI * 2) / newValue);
                newStep = (Math.PI * 2) / newCount;
            }
            else if (fixCount == false)
            {
                // With the count free, the overall angle is kept. For example, 5 members at 30°
                // span 120°; a new 35° gives round(3.43) + 1 = 4 members at 40°.
                double patternAngle = (generator.CircularCount - 1) * generator.StepAngle;
                newCount = (int) Math.Round(patternAngle / newValue) + 1;
                newStep = patternAngle / (newCount - 1);
            }
            else
            {
                newStep = newValue;
            }

            // Stops a zero count, which the periodic branch yields for any angle above 4π.
            if (newCount < 1) return;
            var newPattern = new CircularPatternGenerator(generator.Axis, newStep, newCount, generator.StepLinear, generator.LinearCount);
            // Replaces the current generator with the new one, passing the selected member along.
            this.ExecuteCommand(generator, newPattern, this.SelectedMember);
        }

        /// <summary>
        /// Counts below 1 are ignored. Periodic patterns split the full turn, a fixed spacing keeps
        /// the step, and otherwise the overall angle is kept (5 members at 30° set to 3 give 60°).
        /// A count of 1 keeps the old step.
        /// </summary>
        private void SetCircularCount(int newCount, bool fixSpacing)
        {
            if (newCount < 1) return;

            double newStep;
            if (this.IsPeriodic)
            {
                newStep = (Math.PI * 2) / newCount;
            }
            else if (fixSpacing)
            {
                newStep = generator.StepAngle;
            }
            else
            {
                newStep = newCount == 1 ? generator.StepAngle : (generator.StepAngle * (generator.CircularCount - 1)/(newCount - 1));
            }

            // When there is one row, or the linear step runs along the axis, the generator is
            // replaced directly.
            if (this.generator.LinearCount == 1 || (generator.Axis.Direction.IsParallelTo(generator.StepLinear.Direction)))
            {
                var newPattern = new CircularPatternGenerator(generator.Axis, newStep, newCount, generator.StepLinear, generator.LinearCount);
                this.ExecuteCommand(this.generator, newPattern, this.SelectedMember);
            }
            else
            {
                // Otherwise the linear step is rotated by StepAngle times the selected member's
                // row index. The member is remapped to GetIndex(0, columnIndex), and both indices
                // are passed to the command.
                int rowIndex;
                int columnIndex;
                int index = this.SelectedMember.Pattern.Members.IndexOf(this.SelectedMember);
                this.generator.GetIndices(index, out rowIndex, out columnIndex);
                Vector linear = Matrix.CreateRotationAboutAxis(generator.Axis, generator.StepAngle * rowIndex) * generator.StepLinear;
                var newPattern = new CircularPatternGenerator(generator.Axis, newStep, newCount, linear, generator.LinearCount);
                int newIndex = newPattern.GetIndex(0, columnIndex);
                this.ExecuteCommand(this.generator, newPattern, index, newIndex);
            }
        }

        /// <summary>
        /// Only the change is sent to the command, e.g. a radius edited from 20 to 25 gives a delta
        /// of 5. The command runs through Session rather than ExecuteCommand.
        /// </summary>
        public void SetCircularRadius(double oldValue, double newValue)
        {
            var delta = newValue - oldValue;

            var command = new ModifyCircularPatternRadiusCommand(InteractionWindow.ActiveWindow, SelectedPattern, generator, delta);

            Session.Current.ExecuteCommand(command);
        }

        public void SetLinearSpacing(double newValue)
        {
            //the linear spacing dimension only makes sense with respect to the next row, not the whole pattern.
            //So we only modify the linear spacing, using the same number of rows.
            var newStep = generator.StepLinear.Direction * newValue;

            // Only the linear step changes; the axis, step angle, circular count and row count are
            // copied unchanged.
            var newPattern =
                new CircularPatternGenerator(
                    generator.Axis,
                    generator.StepAngle,
                    generator.CircularCount,
                    newStep,
                    generator.LinearCount);

            this.ExecuteCommand(this.generator, newPattern, this.SelectedMember);
        }

        /// <summary>
        /// Counts below 1 are ignored. The span from first to last row is kept: 3 rows with a step
        /// of 10 span 20, so 5 rows get a step of 5.
        /// </summary>
        public void SetLinearCount(int newCount)
        {
            if (newCount < 1) return;

            //the linear spacing dimension indicates total span dimension between first and last row.
            //So we need to multiply the step by the distance between rows - equal to row count - 1
            var rowTotal = generator.StepLinear.Magnitude * (generator.LinearCount - 1);

            //the linear spacing dimension should ideally remain the same DISTANCE, not STEP size
            //but if there is only one row, we want to be able to increase it - which means we want to lower the step size.
            var newStepMagnitude = newCount == 1 ? generator.StepLinear.Magnitude : rowTotal/((double) (newCount - 1));
            // The step vector runs from the origin to the new magnitude along the old direction.
            var newStep = new Vector(Point3D.Origin, Point3D.Origin + (newStepMagnitude*generator.StepLinear.Direction));

            var newPattern =
                new CircularPatternGenerator(
                    generator.Axis,
                    generator.StepAngle,
                    generator.CircularCount,
                    newStep,
                    newCount);

            this.ExecuteCommand(this.generator, newPattern, this.SelectedMember);
        }

        /// <summary>
        /// Maps the focused dimension to a tool-proxy action. With no rows, the circular count,
        /// spacing and overall use the generic pattern actions; otherwise they use the
        /// circular-specific ones. Any other dimension returns false.
        /// </summary>
        public override bool TryGetSelectionToolProxyAction(UIDimension focusedDimension, out SelectionToolProxyAction action)
        {
            action = SelectionToolProxyAction.None;

            if (focusedDimension == this.circularCountDimension)
            {
                if (this.linearCountDimension == null)
                {
                    action = SelectionToolProxyAction.SetPatternCount;
                }
                else
                {
                    action = SelectionToolProxyAction.SetPatternCircularCount;
                }
            }
            else if (focusedDimension == this.circularRadiusDimension)
            {
                action = SelectionToolProxyAction.SetPatternCircularRadius;
            }
            else if (focusedDimension == this.circularSpacingDimension)
            {
                if (this.linearCountDimension == null)
                {
                    action = SelectionToolProxyAction.SetPatternSpacingDimension;
                }
                else
                {
                    action = SelectionToolProxyAction.SetPatternCircularSpacingDimension;
                }
            }
            else if (focusedDimension == this.circularOverallDimension)
            {
                if (this.linearCountDimension == null)
                {
                    action = SelectionToolProxyAction.SetPatternOverallDimension;
                }
                else
                {
                    action = SelectionToolProxyAction.SetPatternCircularOverallDimension;
                }
            }
            else if (focusedDimension == this.linearCountDimension)
            {
                action = SelectionToolProxyAction.SetPatternLinearCount;
            }
            else if (focusedDimension == this.linearSpacingDimension)
            {
                action = SelectionToolProxyAction.SetPatternLinearSpacingDimension;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reverses TryGetSelectionToolProxyAction: both the generic and circular variants of an
        /// action lead to the same dimension. Unknown actions give null.
        /// </summary>
        protected override UIDimension GetDrivingDimension(SelectionToolProxyAction patternDrivingDimensionAction)
        {
            switch (patternDrivingDimensionAction)
            {
                case SelectionToolProxyAction.SetPatternCircularRadius:
                    return this.circularRadiusDimension;

                case SelectionToolProxyAction.SetPatternCount:
                case SelectionToolProxyAction.SetPatternCircularCount:
                    return this.circularCountDimension;

                case SelectionToolProxyAction.SetPatternOverallDimension:
                case SelectionToolProxyAction.SetPatternCircularOverallDimension:
                    return this.circularOverallDimension;

                case SelectionToolProxyAction.SetPatternSpacingDimension:
                case SelectionToolProxyAction.SetPatternCircularSpacingDimension:
                    return this.circularSpacingDimension;

                case SelectionToolProxyAction.SetPatternLinearCount:
                    return this.linearCountDimension;

                case SelectionToolProxyAction.SetPatternLinearSpacingDimension:
                    return this.linearSpacingDimension;

                default:
                    return null;
            }
        }

        /// <summary>
        /// Goes through the same lock rule as an edit of the overall dimension, using the given
        /// tool proxy.
        /// </summary>
        public override void SetOverallDimension(double newValue, ISelectionToolProxy toolProxy)
        {
            this.SetCircularOverall(newValue, toolProxy);
        }

        /// <summary>
        /// Count stays fixed unless the proxy's lock state frees Count.
        /// </summary>
        public override void SetSpacingDimension(double newValue, ISelectionToolProxy toolProxy)
        {
            this.SetCircularSpacing(newValue, this.GetUnlocked(LockableDimensionType.Spacing, toolProxy) != LockableDimensionType.Count);
        }

        /// <summary>
        /// Masters that are ISSEvaluationPattern get no spacing, radius or overall angle
        /// dimensions.
        /// </summary>
        private bool ShouldCreatePatternAngleDimension(IPatternBase masterPattern)
        {
            return !(masterPattern is ISSEvaluationPattern);
        }
    }
}
