/*
 * Shows and edits the dimensions of a pattern laid out along a curve: member count, fraction of
 * the curve covered, and trimmed length. CreateDimensions rebuilds the generator with the current
 * transform and member count, then anchors each dimension between the trimmed curve's ends in
 * world space. SetValue routes each edit to a setter. The count setter uses NewCount, while the
 * percent and length setters are turned into an end proportion of the full curve, checked to lie
 * within 0 to 1 and applied with Retrim. Overall and spacing requests are ignored here.
 */
using System;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Definition of properties for a pattern whose instances lie on a curve
    /// </summary>
    internal class PatternCurvedDimensioningScheme : PatternDimensioningScheme
    {
        /// <summary>
        /// Replaced in CreateDimensions by the rebuilt generator; the curve properties and all
        /// setters read from it.
        /// </summary>
        private CurvedPatternGenerator generator;
        private UIDimension curvedCountDimension;
        private UIDimension percentDimension;
        private UIDimension lengthDimension;

        public PatternCurvedDimensioningScheme(RootUIObject rootObject)
            : base(rootObject)
        {
        }

        protected override void Reset()
        {
            base.Reset();
            this.generator = null;
        }

        protected override bool CreateDimensions(IPatternBase masterPattern, Matrix transform, Point3D origin, ISelectionToolProxy curToolProxy, int? index)
        {
            // The generator comes from SelectedPattern; masterPattern only supplies the transform
            // count for the rebuild.
            this.generator = PatternBaseHelper.GetGenerator<CurvedPatternGenerator>(this.SelectedPattern);
            if (this.generator == null)
            {
                return false;
            }

            this.generator = CurvedPatternGenerator.TryCreate(this.Context, this.generator.TransformsAlongCurve, transform, masterPattern.Transforms.Count);
            if (this.generator == null)
            {
                return false;
            }

            var startPoint = this.FullCurve.StartPoint;
            var endPoint = this.FullCurve.EndPoint;

            // Dimensions are anchored at the trimmed curve's ends, moved into world space below.
            var localStartPoint = this.TrimmedCurve.StartPoint;
            var localEndPoint = this.TrimmedCurve.EndPoint;

            //transform back into world space
            startPoint = transform * localStartPoint;
            endPoint = transform * localEndPoint;
            // Earlier dimensions are removed first, so each call leaves only the set built here.
            this.RemoveAllDimensions();
            // When the trimmed ends coincide, no count dimension is made.
            if (startPoint != endPoint)
            {
                this.curvedCountDimension = this.CreateCurvedCountDimension(startPoint, endPoint, this.generator.CountX, 3);
                if (this.curvedCountDimension != null)
                {
                    this.AddDimension(this.curvedCountDimension);
                }
            }

            this.percentDimension = this.CreateCurvedPercentDimension(startPoint, endPoint, 2);
            if (this.percentDimension != null)
            {
                this.AddDimension(this.percentDimension);
            }

            this.lengthDimension = this.CreateCurvedLengthDimension(this.generator.TrimmedCurve.Length, startPoint, endPoint, 4);
            if (this.lengthDimension != null)
            {
                this.AddDimension(this.lengthDimension);
            }

            return true;
        }

        public IEvalContext Context
        {
            get
            {
                return this.SelectedPattern.GetParentOrSelf<IPart>().Context;
            }
        }

        public ITrimmedCurve FullCurve
        {
            get
            {
                return this.generator.FullCurve;
            }
        }

        public ITrimmedCurve TrimmedCurve
        {
            get
            {
                return this.generator.TrimmedCurve;
            }
        }

        private UIDimension CreateCurvedLengthDimension(double length, Point3D startPoint, Point3D endPoint, int offset)
        {
            return new CurveLengthUIDimension(this.rootObject, length, offset, startPoint, endPoint);
        }

        private UIDimension CreateCurvedPercentDimension(Point3D startPoint, Point3D endPoint, int offset)
        {
            // The percent value is the distance between the start and end proportions, e.g. 0.2 to
            // 0.7 gives 0.5, whichever way the pattern runs.
            double start = this.generator.TransformsAlongCurve.Start;
            double rawDimensionValue = Math.Abs(this.generator.TransformsAlongCurve.End - start);
            return new PercentUIDimension(this.rootObject, rawDimensionValue, offset, startPoint, endPoint);
        }

        private UIDimension CreateCurvedCountDimension(Point3D startPoint, Point3D endPoint, int count, int offset)
        {
            return new CountUIDimension(this.rootObject, count, offset, startPoint, endPoint);
        }

        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            UIDimension uiDimension = sender as UIDimension;
            if (uiDimension == this.percentDimension)
            {
                this.SetPercent(e.NewValue);
            }
            else if (uiDimension == this.curvedCountDimension)
            {
                this.SetCurvedCount((int) e.NewValue);
            }
            else if (uiDimension == this.lengthDimension)
            {
                this.SetLengthDimension(e.NewValue);
            }
        }
        /// <inheritdoc/>
        public override void SetCount(int newCount, ISelectionToolProxy toolProxy)
        {
            this.SetCurvedCount(newCount);
        }

        private void SetCurvedCount(int newCount)
        {
            // Counts below 2 are ignored.
            if (newCount < 2) return;

            CurvedPatternGenerator newGenerator = this.generator.NewCount(this.Context, newCount);
            this.ExecuteCommand(this.generator, newGenerator, this.SelectedMember);
        }

        private void ChangeEndProportion(double newEnd)
        {
            // The new end must lie between 0 and 1 within DoubleAccuracy, e.g. 1.2 is ignored.
            if (newEnd > 1 + Accuracy.DoubleAccuracy || newEnd < -Accuracy.DoubleAccuracy)
            {
                return;
            }

            CurvedPatternGenerator newGenerator = this.generator.Retrim(this.generator.Start, newEnd);
            // The first member is passed as the selected member for the retrimmed pattern.
            this.ExecuteCommand(this.generator, newGenerator, this.SelectedPattern.Members[0]);
        }

        /// <summary>
        /// Maps the count, length and percent dimensions to their tool-proxy actions; any other
        /// dimension returns false.
        /// </summary>
        public override bool TryGetSelectionToolProxyAction(UIDimension focusedDimension, out SelectionToolProxyAction action)
        {
            action = SelectionToolProxyAction.None;

            if (focusedDimension == this.curvedCountDimension)
            {
                action = SelectionToolProxyAction.SetPatternCount;
                return true;
            }
            if (focusedDimension == this.lengthDimension)
            {
                action = SelectionToolProxyAction.SetPatternLengthDimension;
                return true;
            }
            if (focusedDimension == this.percentDimension)
            {
                action = SelectionToolProxyAction.SetPatternPercent;
                return true;
            }
            return false;
        }

        protected override UIDimension GetDrivingDimension(SelectionToolProxyAction patternDrivingDimensionAction)
        {
            switch (patternDrivingDimensionAction)
            {
                case SelectionToolProxyAction.SetPatternCount:
                    return this.curvedCountDimension;

                case SelectionToolProxyAction.SetPatternPercent:
                    return this.percentDimension;

                case SelectionToolProxyAction.SetPatternLengthDimension:
                    return this.lengthDimension;

                default:
                    return null;
            }
        }

        /// <summary>
        /// A curve pattern has no overall or spacing dimension, so both requests do nothing.
        /// </summary>
        public override void SetOverallDimension(double newValue, ISelectionToolProxy toolProxy)
        {
        }

        public override void SetSpacingDimension(double newValue, ISelectionToolProxy toolProxy)
        {
        }

        /// <summary>
        /// Walks newValue along the curve from the trimmed start, then projects the point reached
        /// onto the full curve to get its end proportion. If the length cannot be reached, nothing
        /// changes.
        /// </summary>
        public void SetLengthDimension(double newValue)
        {
            ITrimmedCurve currentCurve = this.generator.TrimmedCurve;
            ITrimmedCurve fullCurve = this.generator.FullCurve;

            double newEndParam;
            if (!currentCurve.Curve.TryGetLengthParam(currentCurve.Interval.Start, newValue, out newEndParam))
            {
                return;
            }
            Point3D newEndPoint = currentCurve.Evaluate(newEndParam).Point;
            double newEndProportion = fullCurve.Interval.GetProportion(fullCurve.ProjectPoint(newEndPoint).Param);

            this.ChangeEndProportion(newEndProportion);
        }

        /// <summary>
        /// The end is measured from Start, backwards when reversed. Start 0.2 with 0.3 gives 0.5; a
        /// reversed Start of 0.8 with 0.3 also gives 0.5.
        /// </summary>
        public void SetPercent(double newValue)
        {
            if (this.generator.Reversed)
            {
                this.ChangeEndProportion(this.generator.Start - newValue);
            }
            else
            {
                this.ChangeEndProportion(this.generator.Start + newValue);
            }
        }
    }
}
