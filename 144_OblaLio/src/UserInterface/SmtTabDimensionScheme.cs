/*
 * Keeps two linked on-screen dimensions for a tab edge, a curve length in slot 0 and a percent in
 * slot 1, both measured along the same edge from a base point to a target point.
 * CreateDimensionForEdge creates them on first use and afterwards updates them in place, then
 * focuses the percent text. When the user commits a value, SetValue turns it into a new point on
 * the edge and hands it to the SmtTabHandler. RemoveDimensions clears both slots so the next call
 * creates fresh dimensions.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Commands.SheetMetal;

namespace OblaLio.UserInterface
{
    internal class SmtTabDimensionScheme : DimensioningScheme
    {
        //
        // Constructor
        //

        public SmtTabDimensionScheme(SmtTabHandler handler, RootUIObject rootObject) : base(rootObject)
        {
            this.handler = handler;
        }

        /// <summary>
        /// True while either dimension's text is taking keystrokes.
        /// </summary>
        public virtual bool IsEnteringDimension()
        {
            return dimensionForEdge[0].IsEnteringDimension() ||
                   dimensionForEdge[1].IsEnteringDimension();
        }

        //
        // EdgeIndex, DimensionForEdge
        //

        public void CreateDimensionForEdge(RootUIObject rootUIObject, INominalEdge nominalEdge, Point3D point)
        {
            // Measures from the modeler edge's start point.
            CreateDimensionForEdge(rootUIObject, nominalEdge, nominalEdge.ModelerEdge.StartPoint, point);
        }

        public void CreateDimensionForEdge(RootUIObject rootUIObject, INominalEdge nomEdge, Point3D basePoint, Point3D targetPoint)
        {
            var curve = nomEdge.TrimmedCurve;

            var newCurveLengthUIDimension = CurveLengthUIDimension.Create(rootUIObject, curve, basePoint, targetPoint, 3);
            // The new dimension is kept only on the first call; later calls copy its value and
            // geometry into the existing one, so the object already added to the scheme stays in
            // place.
            if (dimensionForEdge[0].IsEmpty)
            {
                dimensionForEdge[0].Dimension = newCurveLengthUIDimension;
                AddDimension(newCurveLengthUIDimension);
            }
            else
            {
                var currentDimension = dimensionForEdge[0].Dimension as CurveLengthUIDimension;
                if (currentDimension != null)
                {
                    currentDimension.Length = newCurveLengthUIDimension.Length;
                    currentDimension.TrySetBasePoint(basePoint);
                    currentDimension.TargetPoint = targetPoint;
                    currentDimension.Geometry = newCurveLengthUIDimension.Geometry;
                }
            }
            // The modeler edge is stored so SetValue can map an entered value back onto this edge.
            dimensionForEdge[0].DependTrimmedCurve = nomEdge.ModelerEdge;

            // percent
            var newPercentUIDimension = PercentUIDimension.Create(rootUIObject, curve, basePoint, targetPoint, 2);
            if (dimensionForEdge[1].IsEmpty)
            {
                dimensionForEdge[1].Dimension = newPercentUIDimension;
                AddDimension(newPercentUIDimension);
            }
            else
            {
                var currentDimension = dimensionForEdge[1].Dimension as PercentUIDimension;
                if (currentDimension != null)
                {
                    currentDimension.Percent = newPercentUIDimension.Percent;
                    currentDimension.TrySetBasePoint(basePoint);
                    currentDimension.TargetPoint = targetPoint;
                    currentDimension.Geometry = newPercentUIDimension.Geometry;
                }
            }
            dimensionForEdge[1].DependTrimmedCurve = nomEdge.ModelerEdge;

            // Focus goes to the percent dimension, so typing edits the percent first.
            rootUIObject.SetFocus(dimensionForEdge[1].Dimension.DimensionText);
        }

        public virtual void RemoveDimensions()
        {
            RemoveAllDimensions();
            // Resetting both slots after removal makes the next CreateDimensionForEdge add new
            // dimensions instead of updating removed ones.
            for (var iEdge = 0; iEdge < 2; ++iEdge)
                dimensionForEdge[iEdge].Reset();
        }

        //
        // Event
        //

        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            // Cancelled edits and resets to the current value move nothing.
            if ((e.Result == SnapEditFormResult.Cancel) || (e.Result == SnapEditFormResult.ResetCurrentValue))
                return;

            var percentUIDimension = sender as PercentUIDimension;
            var curveLengthUIDimension = sender as CurveLengthUIDimension;
            if ((percentUIDimension == null) && (curveLengthUIDimension == null))
                return;

            ITrimmedCurve dependCurve = null;
            // The sender is matched against both slots to find the edge it measures; a sender in
            // neither slot is ignored.
            foreach (var dimension in ArrayHelper.Concatenate(dimensionForEdge))
            {
                if (dimension.Dimension == sender)
                {
                    dependCurve = dimension.DependTrimmedCurve;
                    break;
                }
            }
            if (dependCurve == null)
                return;
            var length = dependCurve.Length;

            var trimmedCurve = sender as TrimmedCurveDimension;
            if (trimmedCurve == null)
                return;
            // The base point is projected onto the edge and expressed as a proportion of its
            // interval; a percent value is added unchanged, while a length is first divided by the
            // edge length, so on a 200-long edge with the base at 0.25, entering 50 adds 0.25 and
            // lands at 0.5, or at 0 when the target points against the tangent at the edge's
            // midpoint.
            var param = dependCurve.ProjectPoint(trimmedCurve.BasePoint).Param;
            var proportion = dependCurve.Interval.GetProportion(param);
            var newLength = (percentUIDimension != null) ? e.NewValue : (e.NewValue / length);
            var tangentProp = dependCurve.EvalProportion(0.5).Tangent;
            var targetDir = (trimmedCurve.TargetPoint - trimmedCurve.BasePoint).Direction;
            if (Vector.Dot(tangentProp, targetDir) < 0)
                proportion -= newLength;
            else
                proportion += newLength;
            var newPoint = dependCurve.EvalProportion(proportion).Point;
            // The flag is true only for Accept.
            handler.OnSetDimension(e.Result == SnapEditFormResult.Accept, newPoint);
        }

        //
        // variables
        //

        private readonly SmtTabHandler handler;
        /// <summary>
        /// The elements are structs, so they are changed through the array index; changing a copy
        /// held in a local would leave the array as it was.
        /// </summary>
        private readonly CurveDimension[] dimensionForEdge = new CurveDimension[2]; // 0: length, 1: percent

        private struct CurveDimension
        {
            public bool IsEmpty
            {
                get { return dimension == null; }
            }

            public ITrimmedCurve DependTrimmedCurve
            {
                get { return trimmedCurve; }
                set { trimmedCurve = value; }
            }

            public TrimmedCurveDimension Dimension
            {
                get { return dimension; }
                set { dimension = value; }
            }

            public void Reset()
            {
                dimension = null;
                trimmedCurve = null;
            }

            public bool IsEnteringDimension()
            {
                // False when no dimension is set or it has no text.
                return (dimension != null) && (dimension.DimensionText != null) && dimension.DimensionText.IsInKeyPress;
            }

            private TrimmedCurveDimension dimension;
            private ITrimmedCurve trimmedCurve;
        }
    }
}
