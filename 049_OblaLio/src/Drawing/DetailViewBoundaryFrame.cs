using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    /// <summary>
    /// Placement of a note relative to the boundary of a detail view, stored as a curve index, a
    /// 0..1 proportion along that curve, an offset from it and, when the note lies beyond a curve
    /// end, a signed parameter along the end tangent.
    /// </summary>
    [Serializable]
    public class DetailViewBoundaryFrame : EvaluatedAnnotationFrameBase, IDetailViewBoundaryFrame
    {
        private double proportion;
        private int trimmedCurveIndex;
        private double distanceFromBoundaryCurve;
        /// <summary>
        /// Note positioned outside the view at a specified parametric distance of the tangent vector between
        /// the method start and end point
        /// </summary>
        private double? outsideParameterAlongTangent;

        /// <summary>
        /// Return the distance the note is placed from the boundary side
        /// </summary>
        public double DistanceFromBoundaryCurve
        {
            get { return distanceFromBoundaryCurve; }
        }

        /// <summary>
        /// Return the note placement if the note is outside the boundary of specified parametric value 
        /// along the tangent direction. Return null if the note is inside the boundary.
        /// </summary>
        public double? OutsideParameterAlongTangent
        {
            get { return outsideParameterAlongTangent; }
        }

        /// <summary>
        /// Returns the nominalized value along the curve boundary
        /// </summary>
        public double Proportion
        {
            get { return proportion; }
        }

        /// <summary>
        /// Return the index of the trimmed curve from the boundary composite curve the this note follows
        /// </summary>
        public int TrimmedCurveIndex
        {
            get { return trimmedCurveIndex; }
        }

        /// <summary>
        /// Clamps to the 0..1 range expected by EvalProportion, so 1.7 becomes 1 and -0.2 becomes
        /// 0.
        /// </summary>
        private double TrimProportion(double proportion)
        {
            if (proportion > 1)
                return 1;
            if (proportion < 0)
                return 0;
            return proportion;
        }

        /// <summary>
        /// Defaults to the world frame; only the protected constructor and the copy constructor
        /// replace it.
        /// </summary>
        private IFrame customFrame = Frame.World;

        /// <summary>
        /// Construct an instance from specified parameters
        /// </summary>
        /// <param name="proportion">Note placement on the boundary curve proportion between start and end curve parameters</param>
        /// <param name="trimmedCurveIndex">Which trimmed curve index from the composite boundary curve the note placement is computed</param>
        /// <param name="distanceFromBoundaryCurve">Distance the note is offset from the boundary curve placement</param>
        /// <param name="outsideParameterAlongTangent">Note placement if the note is outside the boundary and some parameter
        /// along the tangent where the stem is located</param>
        /// <summary>
        /// A frame on the boundary curve itself, with no parameter outside it along the tangent.
        /// </summary>
        public DetailViewBoundaryFrame(double proportion, int trimmedCurveIndex, double distanceFromBoundaryCurve)
            : this(proportion, trimmedCurveIndex, distanceFromBoundaryCurve, null)
        {
        }

        public DetailViewBoundaryFrame(double proportion, int trimmedCurveIndex, double distanceFromBoundaryCurve, double? outsideParameterAlongTangent)
        {
            this.proportion = TrimProportion(proportion);
            this.trimmedCurveIndex = trimmedCurveIndex;
            this.distanceFromBoundaryCurve = distanceFromBoundaryCurve;
            this.outsideParameterAlongTangent = outsideParameterAlongTangent;
        }

        /// <summary>
        /// Construct an instance from specified parameters
        /// </summary>
        /// <param name="proportion">Note placement on the boundary curve proportion between start and end curve parameters</param>
        /// <param name="trimmedCurveIndex">Which trimmed curve index from the composite boundary curve the note placement is computed</param>
        /// <param name="distanceFromBoundaryCurve">Distance the note is offset from the boundary curve placement</param>
        /// <param name="outsideParameterAlongTangent">Note placement if the note is outside the boundary and some parameter
        /// along the tangent where the stem is located</param>
        /// <param name="customFrame">Custom frame if the note does not live in a "standard" detail view</param>
        protected DetailViewBoundaryFrame(double proportion, int trimmedCurveIndex, double distanceFromBoundaryCurve, double? outsideParameterAlongTangent, IFrame customFrame)
        {
            // customFrame is offset into every computed position, so a null frame would fail later
            // during evaluation.
            Argument.IsNotNull("customFrame", customFrame);

            this.proportion = TrimProportion(proportion);
            this.trimmedCurveIndex = trimmedCurveIndex;
            this.customFrame = customFrame;
            this.distanceFromBoundaryCurve = distanceFromBoundaryCurve;
            this.outsideParameterAlongTangent = outsideParameterAlongTangent;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        protected DetailViewBoundaryFrame(DetailViewBoundaryFrame other) : base(other)
        {
            if (other != null)
            {
                this.proportion = other.proportion;
                this.trimmedCurveIndex = other.trimmedCurveIndex;
                this.customFrame = other.customFrame;
                this.distanceFromBoundaryCurve = other.distanceFromBoundaryCurve;
                this.outsideParameterAlongTangent = other.outsideParameterAlongTangent;
            }
        }

        /// <summary>
        /// For Deserialization Only
        /// </summary>
        protected DetailViewBoundaryFrame()
        {
        }

        /// <summary>
        /// Turns the dragged note position into boundary-relative data. On any missing piece (no
        /// detail view, no boundary, no circle) it keeps this instance unchanged.
        /// </summary>
        protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps)
        {
            IDetailViewPresentation detailViewPres = owner.GetParentOrSelf<IDetailViewPresentation>();
            if (detailViewPres == null)
                return this;

            double width = owner.Width;
            double height = owner.Height;

            // The note frame origin is its upper-left corner; adding half the width and
            // subtracting half the height gives the text centre, which is the point projected onto
            // the boundary.
            Point3D selectedPosition = new Point3D(customFrame.Origin.X + frame.Origin.X + width / 2, customFrame.Origin.Y + frame.Origin.Y - height / 2, 0);
            ITrimmedCurve trimmedCurve = null;

            // Keeps the stored index as the fallback when no trimmed curve is picked by the point.
            int tmmedCurveIndx = trimmedCurveIndex;
            //check which of the trimmed curves the selected point is closest to
            CompositeCurve curveBoundary = detailViewPres.DetailViewGraphics.CompositeCurve;
            if (curveBoundary == null)
                return this;
            var splineBoundary = DetailViewPresentation.GetSingleCurve<ISpline>(curveBoundary);
            // A spline boundary is followed through its circle instead of its segments, so the
            // index is not updated on this path.
            if (splineBoundary != null)
            {
                var circle = detailViewPres.DetailViewGraphics.CircleBoundary;
                if (circle == null)
                    return this;
                // Full turn 0..2π, so the proportion is an angle fraction: 0.25 is a quarter turn
                // from the circle's start.
                trimmedCurve = new TrimmedCurve(circle, new Interval(0, 2 * Math.PI));
            }
            else
            {
                if (curveBoundary.SelectTrimmedCurveByPoint(selectedPosition, out trimmedCurve))
                    tmmedCurveIndx = curveBoundary.TrimmedCurves.IndexOf(trimmedCurve);
            }
            if (trimmedCurve == null)
                return this;

            // In the Inside mode only the proportion is refreshed; the stored offset and tangent
            // parameter are kept as they were.
            if (DetailSettingsHelper.GetSettings(owner).DetailViewNotePlacementOnBoundary == DetailViewNoteBoundaryPlacement.Inside)
            {
                double prp = trimmedCurve.Interval.GetProportion(trimmedCurve.ProjectPointToCurve(selectedPosition).Param);
                return new DetailViewBoundaryFrame(TrimProportion(prp), tmmedCurveIndx, this.distanceFromBoundaryCurve, outsideParameterAlongTangent, customFrame);
            }
            var projection = trimmedCurve.ProjectPointToCurve(selectedPosition);
            double parameter = projection.Param;
            Point3D projPoint = projection.Point;
            double prp2 = trimmedCurve.Interval.GetProportion(parameter);
            // Offset is the unsigned distance; DoGetEvaluatedObject always applies it toward the
            // cross of tangent and frame Z, so the side the note was dragged to is not recorded.
            double dist = (selectedPosition - projPoint).Magnitude;
            double? outsideParam = null;
            // A projection parameter outside the interval means the note lies beyond a curve end;
            // keeping it relative to that end lets evaluation extend along the end tangent.
            // Example: interval 0..5 and parameter 6.5 give +1.5, parameter -2 gives -2.
            if (parameter < trimmedCurve.Interval.Start)
            {
                outsideParam = parameter - trimmedCurve.Interval.Start;
            }
            if (parameter > trimmedCurve.Interval.End)
            {
                outsideParam = parameter - trimmedCurve.Interval.End;
            }
            // The proportion is clamped, so a note beyond an end evaluates at 0 or 1 on the curve
            // and the overshoot is carried only by outsideParam.
            return new DetailViewBoundaryFrame(TrimProportion(prp2), tmmedCurveIndx, dist, outsideParam, customFrame);
        }

        /// <summary>
        /// Rebuilds the note frame from the stored boundary data. Every missing input yields the
        /// world frame instead of throwing.
        /// </summary>
        protected override IFrame DoGetEvaluatedObject(IAnnotation owner)
        {
            if (owner == null)
            {
                return Frame.World;
            }

            IDetailViewPresentation detailViewPres = owner.GetParentOrSelf<IDetailViewPresentation>();
            if (detailViewPres == null)
            {
                return Frame.World;
            }

            INote note = owner as INote;
            if (note == null)
                return Frame.World;

            // Need to recreate the trimmed curve from the boundary composite curve and parametric info
            ITrimmedCurve trimmedCurve = null;
            CompositeCurve boundaryCurve = detailViewPres.DetailViewGraphics.CompositeCurve;
            if (boundaryCurve == null)
                return Frame.World;

            var splineBoundary = DetailViewPresentation.GetSingleCurve<ISpline>(boundaryCurve);
            if (splineBoundary != null)
            {
                var circle = detailViewPres.DetailViewGraphics.CircleBoundary;
                if (circle == null)
                    return Frame.World;
                trimmedCurve = new TrimmedCurve((ICurve)circle, new Interval(0, 2 * Math.PI));
            }
            else
            {
                // An index outside the curve list, for example after the boundary lost segments,
                // falls back to the last curve; an empty list yields the world frame.
                int tIndex = trimmedCurveIndex;
                if (tIndex >= boundaryCurve.TrimmedCurves.Count || tIndex < 0)
                {
                    tIndex = boundaryCurve.TrimmedCurves.Count - 1;
                    if (tIndex < 0)
                        return Frame.World;
                }
                trimmedCurve = boundaryCurve.TrimmedCurves[tIndex];
            }

            if (trimmedCurve == null)
                return Frame.World;

            // In the Inside mode the stored offset and tangent parameter are ignored, and the
            // height comes from the nominal text box instead of owner.Height.
            if (DetailSettingsHelper.GetSettings(owner).DetailViewNotePlacementOnBoundary == DetailViewNoteBoundaryPlacement.Inside)
            {
                Point3D trimmedStart = trimmedCurve.EvalProportion(proportion).Point;
                Point3D evaluatedPoint = new Point3D(trimmedStart.X, trimmedStart.Y, trimmedStart.Z);
                var scaleMatrix = Matrix.CreateScaleAboutPoint(owner.TransformToModelScale, customFrame.Origin);

                // Apply the scale about the frame origin, then transform to the frame
                Matrix fullFormatWidthMatrix = scaleMatrix * Matrix.CreateTransformToFrame(customFrame);

                Point3D start;
                Point3D end;
                Point3D nA;
                Point3D nB;


                note.NoteText.GetNominalTextBox(0, fullFormatWidthMatrix, out start, out end, out nA, out nB);

                // Determine Width
                double width = owner.Width;

                // Determine height
                Vector textHeightMagnitude = start - nA;
                double height = textHeightMagnitude.Magnitude;

                // Reverses the centring used in DoCopyAndSetForm: shifts left by half the width
                // and up by half the height to get the upper-left origin.
                return new Frame(new Point3D(customFrame.Origin.X + evaluatedPoint.X - width / 2, customFrame.Origin.Y + evaluatedPoint.Y + height / 2, evaluatedPoint.Z), customFrame.DirX, customFrame.DirY);
            }

            // Find out to where outside it has to be placed at the parameter specified or directly at the normal mid-point location if outside is not specified
            if (outsideParameterAlongTangent != null)
            {
                Direction tangentDirection;
                Point3D tangentPoint;
                // The sign picks the end: positive extends past EndPoint, negative lies before
                // StartPoint, matching how outsideParam is produced. Because of the sign, both
                // cases add the parameter times the tangent.
                if (outsideParameterAlongTangent > 0)
                {
                    tangentPoint = trimmedCurve.EndPoint;
                    tangentDirection = trimmedCurve.EvalProportion(1).Tangent;
                }
                else
                {
                    tangentPoint = trimmedCurve.StartPoint;
                    tangentDirection = trimmedCurve.EvalProportion(0).Tangent;
                }

                Point3D trimmedStart = tangentPoint + outsideParameterAlongTangent.Value * tangentDirection;
                // Need to get the direction normal to the tangent on the appropriate side of the curve
                Direction normalDirection = Direction.Cross(tangentDirection, customFrame.DirZ);

                trimmedStart += distanceFromBoundaryCurve * normalDirection;

                Point3D evaluatedPoint = new Point3D(trimmedStart.X, trimmedStart.Y, trimmedStart.Z);
                return new Frame(new Point3D(customFrame.Origin.X + evaluatedPoint.X - owner.Width / 2, customFrame.Origin.Y + evaluatedPoint.Y + owner.Height / 2, trimmedStart.Z), customFrame.DirX, customFrame.DirY);
            }
            else
            {
                var evaluation = trimmedCurve.EvalProportion(proportion);
                Point3D trimmedStart = evaluation.Point;
                Direction normalDirection = Direction.Cross(evaluation.Tangent, customFrame.DirZ);

                trimmedStart += distanceFromBoundaryCurve * normalDirection;
                Point3D evaluatedPoint = new Point3D(trimmedStart.X, trimmedStart.Y, trimmedStart.Z);
                return new Frame(new Point3D(customFrame.Origin.X + evaluatedPoint.X - owner.Width / 2, customFrame.Origin.Y + evaluatedPoint.Y + owner.Height / 2, trimmedStart.Z), customFrame.DirX, customFrame.DirY);
            }
        }

        /// <summary>
        /// Boundary data is stored relative to the curve, so a remap needs no change and the copy
        /// always succeeds.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedAnnotationFrame copy)
        {
            copy = new DetailViewBoundaryFrame(this.proportion, this.trimmedCurveIndex, this.distanceFromBoundaryCurve, this.outsideParameterAlongTangent,
                this.customFrame);
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedAnnotationFrame copy)
        {
            copy = new DetailViewBoundaryFrame(this.proportion, this.trimmedCurveIndex, this.distanceFromBoundaryCurve, this.outsideParameterAlongTangent,
                this.customFrame);
            return true;
        }

        protected override ICollection<IEvaluation> DoGetDeterminants(IAnnotation parent)
        {
            ICollection<IEvaluation> baseDets = base.DoGetDeterminants(parent);
            ICollection<IEvaluation> localDets = LocalDeterminants(parent);

            return CombineDeterminantCollections(baseDets, localDets);
        }

        /// <summary>
        /// Checks whether the specified document contains no structural errors that could corrupt the object.
        /// </summary>
        public override bool IsValid(IDocument doc)
        {
            if (!base.IsValid(doc))
                return false;

            return true;
        }

        /// <summary>
        /// Modifies this object to be a copy of another object.
        /// </summary>
        /// <param name="def"></param>
        public override bool Update(IAnnotationDef def)
        {
            if (!base.Update(def))
                return false;

            return true;
        }

        /// <summary>
        /// Determines if one object depends on another, according to the given pass.
        /// </summary>
        /// <param name="possibleDeterminant"></param>
        public override bool IsDependentOn(IAnnotation owner, IEvaluation possibleDeterminant)
        {
            if (base.IsDependentOn(owner, possibleDeterminant))
                return true;

            return false;
        }

        /// <summary>
        /// Tests whether another <see cref="IEvaluatedAnnotationFrame"/> object is logically equivalent to this one.
        /// </summary>
        /// <param name="other"></param>
        public override bool Equals(IEvaluatedAnnotationFrame other)
        {
            if (object.ReferenceEquals(this, other))
                return true;

            if (!base.Equals(other))
                return false;

            var frame = other as DetailViewBoundaryFrame;
            if (frame == null)
                return false;

            // The curve index is compared as a double through the same tolerance as the other
            // fields.
            bool allDoublesEqual = Accuracy.EqualDoubles(this.proportion, frame.proportion) &&
                Accuracy.EqualDoubles(this.distanceFromBoundaryCurve, frame.distanceFromBoundaryCurve) &&
                Accuracy.EqualDoubles(this.trimmedCurveIndex, frame.trimmedCurveIndex);

            if (!allDoublesEqual)
                return allDoublesEqual;

            // Null and non-null tangent parameters differ, since one places the note on the curve
            // and the other beyond an end.
            if (this.outsideParameterAlongTangent == null && frame.outsideParameterAlongTangent != null ||
                this.outsideParameterAlongTangent != null && frame.outsideParameterAlongTangent == null)
            {
                return false;
            }

            return this.outsideParameterAlongTangent != null && frame.outsideParameterAlongTangent != null
                ? allDoublesEqual && Accuracy.EqualDoubles(this.outsideParameterAlongTangent.Value, frame.outsideParameterAlongTangent.Value)
                : allDoublesEqual;

        }

        /// <summary>
        /// Clone the placement
        /// </summary>
        /// <returns></returns>
        public new IEvaluatedAnnotationFrame Clone()
        {
            return new DetailViewBoundaryFrame(this);
        }

        /// <summary>
        /// Re-evaluates the owner so the note follows boundary changes made outside a command.
        /// </summary>
        public override void OnAnnotationUpdatedOutsideCommand(IAnnotation owner)
        {
            base.OnAnnotationUpdatedOutsideCommand(owner);
            if (owner != null)
                owner.Update();
        }

        /// <summary>
        /// Makes the placement depend on the source view of the detail view's outer region, so
        /// edits there re-evaluate the note. Without that region there is no local determinant.
        /// </summary>
        private ICollection<IEvaluation> LocalDeterminants(IAnnotation owner)
        {
            IDetailViewPresentation detailViewPres = owner.GetParentOrSelf<IDetailViewPresentation>();
            if (detailViewPres == null)
                return EmptyCollection<IEvaluation>.Default;
            IDrawingView theView = detailViewPres.DetailView;
            if (theView == null)
                return EmptyCollection<IEvaluation>.Default;
            IViewRegion outerRegion;
            if (!theView.TryGetOuterRegion(out outerRegion))
                return EmptyCollection<IEvaluation>.Default;
            return DerivedGeometryHelper.CreateSingleDeterminantCollection(outerRegion.SourceView);
        }

        /// <summary>
        /// Placement is relative to the boundary, and the frame always takes the custom frame axes,
        /// so rotation is refused.
        /// </summary>
        protected override bool IsRelativeToReferenceCore(IAnnotation owner)
        {
            return true;
        }

        protected override bool CanBeRotatedCore(IAnnotation owner)
        {
            return false;
        }

        protected override bool CanBeTranslatedCore(IAnnotation owner)
        {
            return true;
        }
    }
}
