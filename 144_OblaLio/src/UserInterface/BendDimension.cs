/*
 * Shows and edits the bend of a sketch curve as either the angle or the radius of a three-point
 * arc through the curve's end points. When the user enters a value, dimensionSetValue picks a
 * plane and runs SketchBendCurveCommand, either with the chord midpoint or with the origin of the
 * candidate circle nearest the curve's midpoint. After each session update, OnSessionUpdated
 * rebuilds the arc geometry from the curve's current end points, keeping the same kind. The
 * dimension removes itself from its parent once the curve is deleted or cleared. Re-anchoring and
 * changing the reference direction are both disabled.
 */
namespace OblaLio.UserInterface
{
	#region Using directives

	using System;
    using System.Collections.Generic;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.SessionCore;
    using OblaLio.Sketch;
    using OblaLio.UserInterface.Snap;
    using OblaLio.Commands;
	#endregion
	internal class BendDimension : UIDimension
	{
        private ISketchCurve draggedCurve;

        /// <summary>
        /// isAngle fixes the geometry kind for the dimension's lifetime, because OnSessionUpdated
        /// only ever replaces it with a geometry of the same type.
        /// </summary>
        public BendDimension(IInteractionWindow window, ISketchCurve draggedCurve, bool isAngle)
            : base(window.RootUIObject, isAngle
                ? (IUIDimensionGeometry)new ThreePointArcAngleGeometry(draggedCurve.StartPoint, draggedCurve.EndPoint)
                : new ThreePointArcRadiusGeometry(draggedCurve.StartPoint, draggedCurve.EndPoint), true)
        {
            this.draggedCurve = draggedCurve;
            SetValue += dimensionSetValue;
            Session.Current.HandleUpdated(this, OnSessionUpdated);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.draggedCurve = null;
                SetValue -= dimensionSetValue;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This getter has a side effect: reading it once the curve is gone removes the dimension
        /// from its parent and yields null.
        /// </summary>
        public override IInteractionContext CurrentContext
        {
            get
            {
                if (this.draggedCurve == null || this.draggedCurve.IsDeleted)
                {
                    parent.Remove(this);
                    return null;
                }

                return NativeContextHelper.GetNativeContext(((IHasRootContext)this.Window).RootContext, this.draggedCurve);
            }
        }

        protected override bool IsEnabledUIDimension
        {
            get
            {
                return this.draggedCurve != null
                    && !this.draggedCurve.IsDeleted
                    && base.IsEnabledUIDimension;
            }
        }

        /// <summary>
        /// The constructor and OnSessionUpdated assign only the two three-point geometry types, so
        /// whichever cast is not the radius type is taken to be the angle type.
        /// </summary>
        private Point3D StartPoint
        {
            get
            {
                var threePtRad = this.Geometry as ThreePointArcRadiusGeometry;
                var threePtAng = this.Geometry as ThreePointArcAngleGeometry;
                if (threePtRad != null)
                {
                    return threePtRad.StartPoint;
                }
                else
                {
                    return threePtAng.StartPoint;
                }
            }
        }

        private Point3D EndPoint
        {
            get
            {
                var threePtRad = this.Geometry as ThreePointArcRadiusGeometry;
                var threePtAng = this.Geometry as ThreePointArcAngleGeometry;
                if (threePtRad != null)
                {
                    return threePtRad.EndPoint;
                }
                else
                {
                    return threePtAng.EndPoint;
                }
            }
        }

        private void dimensionSetValue(object sender, DimensionChangedEventArgs e)
        {
            while (true)
            {
                if (this.draggedCurve == null)
                {
                    return;
                }
                // A cancelled edit or unparsable text leaves the curve unchanged.
                if (e.Result == SnapEditFormResult.Cancelled || e.Result == SnapEditFormResult.InValidText)
                {
                    return;
                }

                ICommand command;
                var startPoint = this.StartPoint;
                // This holds the full start-to-end vector, and half of it gives the chord
                // midpoint. For example, start (0,0,0) and end (4,0,0) give a tangentPlaneOrigin
                // of (2,0,0).
                var startEndMid = this.EndPoint - startPoint;
                var tangentPlaneOrigin = startPoint + (startEndMid / 2);
                IPlane plane = null;
                // The plane of the curve's own circle is preferred, then the context's sketching
                // plane. If neither exists, nothing happens.
                ICircle circle = this.draggedCurve.TrimmedCurve.GetGeometry<ICircle>();
                if (circle != null)
                {
                    plane = circle.Plane;
                }

                IPlane sketchPlane = this.CurrentContext.SketchingPlane;
                if (plane == null && sketchPlane != null)
                {
                    plane = sketchPlane;
                }
                if (plane == null)
                {
                    return;
                }

                // An infinite value skips the solution search. The bend command then gets the
                // chord midpoint and a false final flag, and no running command is aborted first.
                if (double.IsInfinity(e.NewValue))
                {
                    command = new SketchBendCurveCommand(this.Window, this.draggedCurve, plane.DirZ, tangentPlaneOrigin, false);
                    ((IHostWindow)this.Window).Session.ExecuteCommand(command);
                    return;
                }

                // Each candidate circle is measured by the distance from TargetPoint, the curve's
                // midpoint, to its projection on the circle. CompareLength must return -1 (shorter
                // within tolerance) to replace the current best, so among near-equal candidates
                // the first one found wins.
                var solutionSet = this.Geometry.GetSolutionSet(plane, e.NewValue);
                ICircle closestCircle = null;
                double closestDistance = 0;
                foreach (var solution in Walk.Filter<ICircle>(solutionSet))
                {
                    double distance;
                    distance = (solution.ProjectPoint(this.TargetPoint).Point - this.TargetPoint).Magnitude;
                    if (closestCircle == null || Accuracy.CompareLength(distance, closestDistance) == -1)
                    {
                        closestCircle = solution;
                        closestDistance = distance;
                    }
                }

                if (closestCircle != null)
                {
                    // The running command is aborted before the bend command executes. If no
                    // candidate circle was found, neither step happens.
                    command = new SketchBendCurveCommand(this.Window, this.draggedCurve, plane.DirZ, closestCircle.Origin, true);
                    ((ISessionCore)((IHostWindow)this.Window).Session).AbortCommand(false, false);
                    ((IHostWindow)this.Window).Session.ExecuteCommand(command);
                }

                return;
            }
        }

        private void OnSessionUpdated(object sender, EventArgs e)
        {
            while (true)
            {
                if (this.draggedCurve == null || this.draggedCurve.IsDeleted)
                {
                    parent.Remove(this);
                    return;
                }

                // The geometry is rebuilt rather than updated, so it follows the curve's new end
                // points after edits elsewhere in the session.
                if (this.Geometry is ThreePointArcAngleGeometry)
                {
                    this.Geometry = new ThreePointArcAngleGeometry(this.draggedCurve.StartPoint, this.draggedCurve.EndPoint);
                }
                else
                {
                    this.Geometry = new ThreePointArcRadiusGeometry(this.draggedCurve.StartPoint, this.draggedCurve.EndPoint);
                }
                return;
            }
        }

        public override Point3D TargetPoint
        {
            get
            {
                // Every read overwrites the stored base value with the trimmed curve's midpoint,
                // so any value passed to the setter lasts only until the next get.
                base.TargetPoint = this.draggedCurve.TrimmedCurve.MidPoint;
                return base.TargetPoint;
            }
            set
            {
                base.TargetPoint = value;
            }
        }

        public override bool AllowReanchoring
        {
            get
            {
                return false;
            }
        }

        public override bool AllowChangingReferenceDirection
        {
            get
            {
                return false;
            }
        }
    }
}
