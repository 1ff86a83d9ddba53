/*
 * Keeps the on-screen dimensions of a face-splitting tool: two edge dimensions (a curve length and
 * a percent), two face length dimensions, and a list of count dimensions keyed by their evaluation
 * target. Each Create method builds a fresh dimension and either adds it to an empty slot or
 * copies its values into the dimension already shown. Creating edge dimensions clears the face
 * ones, and the curve-array face overload clears the edge and count ones. When the user edits a
 * value, SetValue records its kind and value in DimensionInfo, turns it into a point on the curve
 * or face, and passes that point to the handler's OnSetDimension.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Commands;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class SplitFaceDimensionScheme : DimensioningScheme
    {
        /// <summary>
        /// Pairs a shown dimension with the curve it measures. Because this is a struct, the owning
        /// arrays must be changed through the element itself (dimensionForEdge[0].Dimension = ...);
        /// a copy taken by foreach only reads.
        /// </summary>
        protected struct SplitFaceDimension
        {
            private TrimmedCurveDimension _dimension;
            private ITrimmedCurve _trimmedCurve;

            public SplitFaceDimension(TrimmedCurveDimension dimension, ITrimmedCurve trimmedCurve)
            {
                _dimension = dimension;
                _trimmedCurve = trimmedCurve;
            }

            /// <summary>
            /// IsEmpty
            /// </summary>
            public bool IsEmpty
            {
                get { return _dimension == null; }
            }

            /// <summary>
            /// DependTrimmedCurve
            /// </summary>
            public ITrimmedCurve DependTrimmedCurve
            {
                set { _trimmedCurve = value; }
                get { return _trimmedCurve; }
            }

            public TrimmedCurveDimension Dimension
            {
                set { _dimension = value; }
                get { return _dimension; }
            }

            /// <summary>
            /// Reset 
            /// </summary>
            public void Reset()
            {
                _dimension = null;
                _trimmedCurve = null;
            }

            /// <summary>
            /// True only while the dimension exists, has text, and that text is taking key presses.
            /// </summary>
            public bool IsEnteringDimension()
            {
                return _dimension != null && _dimension.DimensionText != null && _dimension.DimensionText.IsInKeyPress;
            }
        }

        /// <summary>
        /// Pairs a count dimension with the target it belongs to. Being a class, Reset on an item
        /// taken from the list clears that same item.
        /// </summary>
        protected class SplitCountDimension
        {
            private CountUIDimension _dimension;
            private IEvaluation _target;

            public SplitCountDimension(CountUIDimension dimension, IEvaluation target)
            {
                _dimension = dimension;
                _target = target;
            }

            /// <summary>
            /// IsEmpty
            /// </summary>
            public bool IsEmpty
            {
                get { return _dimension == null; }
            }

            /// <summary>
            /// DependTarget
            /// </summary>
            public IEvaluation DependTarget
            {
                set { _target = value; }
                get { return _target; }
            }

            public CountUIDimension Dimension
            {
                set { _dimension = value; }
                get { return _dimension; }
            }

            /// <summary>
            /// Reset 
            /// </summary>
            public void Reset()
            {
                _dimension = null;
                _target = null;
            }

            public bool IsEnteringDimension()
            {
                return _dimension != null && _dimension.DimensionText != null && _dimension.DimensionText.IsInKeyPress;
            }
        }

        /// <summary>
        /// Supplies the current splitter and receives the point computed in SetValue.
        /// </summary>
        private ISupportSplitFaceDimensionScheme splitFaceHandler;
        /// <summary>
        /// Filled by SetValue with the kind and value the user last entered.
        /// </summary>
        private SplitEdgeDimensionInfoStruct dimensionInfo;

        /// <summary>
        /// Slot 0 holds the curve length dimension and slot 1 the percent dimension, as set by
        /// CreateDimensionForCurve.
        /// </summary>
        private SplitFaceDimension[] dimensionForEdge;
        /// <summary>
        /// Two length dimensions, one per frame axis or per given curve.
        /// </summary>
        private SplitFaceDimension[] dimensionForFace;
        /// <summary>
        /// At most one entry per target when created through CreateCountDimensionForSegment,
        /// because lookup is by reference to the target.
        /// </summary>
        private List<SplitCountDimension> countdimensionForSegments;

        public SplitFaceDimensionScheme(ISupportSplitFaceDimensionScheme splitFaceHandler, RootUIObject rootObject)
            : base(rootObject)
        {
            this.splitFaceHandler = splitFaceHandler;
            // The struct slots start as default values, so each one reports IsEmpty until a
            // dimension is stored.
            this.dimensionForEdge = new SplitFaceDimension[2];
            this.dimensionForFace = new SplitFaceDimension[2];
            this.countdimensionForSegments = new List<SplitCountDimension>();
        }

        public SplitEdgeDimensionInfoStruct DimensionInfo
        {
            get { return dimensionInfo; }
            set { dimensionInfo = value; }
        }

        /// <summary>
        /// Checks the four fixed slots first, then each count dimension, and stops at the first
        /// that is taking key presses.
        /// </summary>
        public virtual bool IsEnteringDimension()
        {
            if (dimensionForEdge[0].IsEnteringDimension() ||
                dimensionForEdge[1].IsEnteringDimension() ||
                dimensionForFace[0].IsEnteringDimension() ||
                dimensionForFace[1].IsEnteringDimension())
            {
                return true;
            }
            foreach (SplitCountDimension item in countdimensionForSegments)
            {
                if (item.IsEnteringDimension())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Create Dimension for edge
        /// </summary>
        /// <param name="rootObject"></param>
        /// <param name="nominalEdge"></param>
        /// <param name="point"></param>
        public void CreateDimensionForEdge(RootUIObject rootObject, INominalEdge nominalEdge, Point3D point)
        {
            // Measures along the edge's modeler curve starting from its start point.
            CreateDimensionForCurve(rootObject, (nominalEdge as IDesignEdge).ModelerEdge, (nominalEdge as IDesignEdge).ModelerEdge.StartPoint, point);
        }

        /// <summary>
        /// Create Dimension for curve
        /// </summary>
        /// <param name="rootObject"></param>
        /// <param name="curve"></param>
        /// <param name="basePoint"></param>
        /// <param name="targetPoint"></param>
        public void CreateDimensionForCurve(RootUIObject rootObject, ITrimmedCurve curve, Point3D basePoint, Point3D targetPoint)
        {
            // A new dimension is built on every call. When the slot already holds one, only its
            // length, base point, target and geometry are copied over, so the shown object stays
            // the same and the new one is not added.
            CurveLengthUIDimension dimension1 = CurveLengthUIDimension.Create(rootObject, curve, basePoint, targetPoint, 3);
            if (dimensionForEdge[0].IsEmpty)
            {
                dimensionForEdge[0].Dimension = dimension1;
                AddDimension(dimension1);
            }
            else
            {
                CurveLengthUIDimension curveDimension0 = dimensionForEdge[0].Dimension as CurveLengthUIDimension;
                curveDimension0.Length = dimension1.Length;
                curveDimension0.TrySetBasePoint(basePoint);
                curveDimension0.TargetPoint = targetPoint;
                curveDimension0.Geometry = dimension1.Geometry;
            }
            // Recorded on every call so SetValue later finds the latest curve for this slot.
            dimensionForEdge[0].DependTrimmedCurve = curve;

            PercentUIDimension dimension2 = PercentUIDimension.Create(rootObject, curve, basePoint, targetPoint, 2, true);
            if (dimensionForEdge[1].IsEmpty)
            {
                dimensionForEdge[1].Dimension = dimension2;
                AddDimension(dimension2);
            }
            else
            {
                PercentUIDimension PercentDimension1 = dimensionForEdge[1].Dimension as PercentUIDimension;
                PercentDimension1.Percent = dimension2.Percent;
                PercentDimension1.TrySetBasePoint(basePoint);
                PercentDimension1.TargetPoint = targetPoint;
                PercentDimension1.Geometry = dimension2.Geometry;
            }
            dimensionForEdge[1].DependTrimmedCurve = curve;

            // Keyboard focus goes to the percent text, not the length.
            rootObject.SetFocus(dimensionForEdge[1].Dimension.DimensionText);

            // Edge and face dimensions are not shown together, so both face slots are removed and
            // cleared.
            for (int i = 0; i < 2; i++)
            {
                rootObject.Remove(dimensionForFace[i].Dimension);
                dimensionForFace[i].Reset();
            }
        }

        /// <summary>
        /// Create Count Dimension for segment
        /// </summary>
        /// <param name="rootObject"></param>
        /// <param name="target"></param>
        /// <param name="startPoint"></param>
        /// <param name="endPoint"></param>
        /// <param name="count"></param>
        /// <param name="offset"></param>
        public void CreateCountDimensionForSegment(RootUIObject rootObject, IEvaluation target, Point3D startPoint, Point3D endPoint, int count, int offset)
        {
            // Looks for an existing count dimension for the same target by reference; the first
            // match is reused.
            CountUIDimension dimension = null;
            foreach (SplitCountDimension countDimension in countdimensionForSegments)
            {
                if (countDimension.DependTarget == target)
                {
                    dimension = countDimension.Dimension;
                    break;
                }
            }
            if (dimension == null)
            {
                // AddDimension is called and the dimension is then taken back out of Dimensions,
                // so it is tracked in countdimensionForSegments, and RemoveCountDimenson removes
                // and disposes it.
                CountUIDimension countDimension = new CountUIDimension(rootObject, count, offset, startPoint, endPoint);
                AddDimension(countDimension);
                Dimensions.Remove(countDimension);
                countdimensionForSegments.Add(new SplitCountDimension(countDimension, target));
                dimension = countDimension;
            }
            else
            {
                // On reuse only the end points and count change; the offset stays as given at
                // creation.
                dimension.TrySetBasePoint(startPoint);
                dimension.TargetPoint = endPoint;
                dimension.Count = count;
            }
            // Focus is set on the count dimension itself rather than on its text.
            rootObject.SetFocus(dimension);

        }

        /// <summary>
        /// A null target removes every count dimension; otherwise only those for that target. Empty
        /// entries are dropped along the way but do not count toward the result. Returns false
        /// without doing anything once the root object is disposed.
        /// </summary>
        public bool RemoveCountDimenson(IEvaluation target)
        {
            if (this.rootObject.IsDisposed)
                return false;

            bool bRemove = false;
            // Removals go through cm rather than straight to the list while the list is being
            // enumerated.
            using (CollectionModifier<SplitCountDimension> cm = countdimensionForSegments.GetModifier())
            {
                foreach (SplitCountDimension countDimension in countdimensionForSegments)
                {
                    if (countDimension.IsEmpty)
                    {
                        cm.Remove(countDimension);
                        continue;
                    }

                    if (target == null || target == countDimension.DependTarget)
                    {
                        rootObject.Remove(countDimension.Dimension);
                        countDimension.Dimension.Dispose();
                        countDimension.Reset();
                        cm.Remove(countDimension);
                        bRemove = true;
                    }
                }
            }
            return bRemove;
        }

        /// <summary>
        /// Clears all four fixed slots after removing the dimensions; count dimensions are not
        /// reset here.
        /// </summary>
        public virtual void RemoveDimensions()
        {
            RemoveAllDimensions();
            for (int i = 0; i < 2; i++)
            {
                dimensionForEdge[i].Reset();
                dimensionForFace[i].Reset();
            }
        }
        /// <summary>
        /// Turns an edited value into a point and passes it to the handler. Locked results are
        /// ignored. For a count edit, the position still comes from the edge percent dimension, and
        /// the count comes from the new value.
        /// </summary>
        protected override void SetValue(object sender, UIDimension.DimensionChangedEventArgs e)
        {
            if (e.Result == SnapEditFormResult.EnForeverLocked || e.Result == SnapEditFormResult.EnOnceLocked)
                return;

            PercentUIDimension percnetDimension = sender as PercentUIDimension;
            CurveLengthUIDimension curveDimension = sender as CurveLengthUIDimension;
            CountUIDimension countDimension = sender as CountUIDimension;

            if (percnetDimension == null && curveDimension == null && countDimension == null)
                return;

            // Only one of the three casts can match the sender, so exactly one type is recorded.
            if(percnetDimension != null)
            {
                dimensionInfo.type = SplitEdgeDimensionType.Percent;
            }
            if(curveDimension != null)
            {
                dimensionInfo.type = SplitEdgeDimensionType.Length;
            }
            if(countDimension != null)
            {
                dimensionInfo.type = SplitEdgeDimensionType.Count;
            }
            dimensionInfo.value = e.NewValue;
            dimensionInfo.hasValue = true;

            // By default the point and the target come from the current splitter, if there is one.
            Point3D? curPoint = null;
            IEvaluation dependTarget = null;
            ITrimmedCurve curve = null;
            FaceSplitter splitter = this.splitFaceHandler.CurrentSplitter;
            if (splitter != null)
            {
                curPoint = splitter.Point;
                dependTarget = splitter.Target;
            }

            // Non-count edits always report a count of 1.
            int count = 1;
            if (countDimension != null)
            {
                // Swaps the sender to the edge percent dimension, so the rest of the method
                // locates the split point from it. The count is the edited value truncated to an
                // int.
                sender = dimensionForEdge[1].Dimension;
                percnetDimension = sender as PercentUIDimension;
                curveDimension = sender as CurveLengthUIDimension;
                count = (int)e.NewValue;
                // Finds the entry for the edited count dimension. If its target is a segment with
                // a trimmed curve, the point and target switch to that dimension's target point
                // and segment.
                foreach (SplitCountDimension countDimension1 in countdimensionForSegments)
                {
                    if (countDimension == countDimension1.Dimension)
                    {
                        ISegment segment = countDimension1.DependTarget as ISegment;
                        if (segment != null && segment.TryGetTrimmedCurve(out curve))
                        {
                            curPoint = countDimension1.Dimension.TargetPoint;
                            dependTarget = segment;
                            break;
                        }
                    }
                }

                // With no edge percent dimension to measure from, the handler gets the count
                // dimension's own target point directly. curPoint is set here, because curve is
                // only assigned in the branch that also sets it.
                if (sender == null && curve != null)
                {
                    splitFaceHandler.OnSetDimension(
                        e.Result == SnapEditFormResult.Accpet, curPoint.Value, count, CollectionHelper.Create(dependTarget));
                    return;
                }
            }

            // Both a target and a point are needed from here on.
            if (dependTarget == null || !curPoint.HasValue)
            {
                return;
            }

            // Searches the edge slots, then the face slots, for the one holding sender to get the
            // curve it measures.
            foreach (SplitFaceDimension dimensionItem in
                ArrayHelper.Concatenate(new SplitFaceDimension[][] { dimensionForEdge, dimensionForFace }))
            {
                if (dimensionItem.Dimension == sender)
                {
                    curve = dimensionItem.DependTrimmedCurve;
                    break;
                }
            }

            if (curve == null)
            {
                return;
            }
            double curveLength = curve.Length;

            // Used below for its base and target points and, in count edits, its current value.
            TrimmedCurveDimension dimension = sender as TrimmedCurveDimension;

            Point3D? target = null;

            Point3D curvePoint = curPoint.Value;

            // The face branch runs only for length or percent edits, not count edits.
            INominalFace curFace = dependTarget as INominalFace;
            if (curFace != null && countDimension == null)
            {
                // The tangent at the curve's midpoint is compared with the face's U and V
                // directions there. bu is true when it runs closer to U, which picks the surface
                // parameter the curve follows.
                ICurveEvaluation eval = curve.EvalProportion(0.5);
                double curParam = curve.ProjectPoint(dimension.BasePoint).Param;
                double curProp = curve.Interval.GetProportion(curParam);

                Direction masterTangent = eval.Tangent;
                ParamUV param = curFace.ModelerFace.ProjectPoint(eval.Point).Param;
                ISurfaceMathEvaluation eval2 = curFace.ModelerFace.EvaluateMath(param);
                Direction uDir = eval2.UDerivative.Direction;
                Direction vDir = eval2.VDerivative.Direction;
                double iu = Vector.Dot(masterTangent, uDir);
                double iv = Vector.Dot(masterTangent, vDir);
                bool bu = Math.Abs(iu) >= Math.Abs(iv);

                Direction curDir = (dimension.TargetPoint - dimension.BasePoint).Direction;

                // A percent is used directly as a proportion; a length is divided by the curve
                // length. For example, 10 on a curve of length 40 gives 0.25.
                double value2 = (sender is PercentUIDimension) ? e.NewValue : (e.NewValue / curveLength);

                // If the dimension points against the tangent, the proportion moves backwards. For
                // example, a base at proportion 0.5 and a value of 0.25 gives 0.25 instead of
                // 0.75.
                if (Vector.Dot(masterTangent, curDir) < 0)
                    curProp -= value2;
                else
                    curProp += value2;

                // The moved point is projected onto the face. Only its parameter along the chosen
                // direction is kept; the other comes from the current point, so the target stays
                // on the cursor's iso line.
                Point3D tempPoint = curve.EvalProportion(curProp).Point;
                ParamUV param2 = curFace.ModelerFace.ProjectPoint(tempPoint).Param;
                param = curFace.ModelerFace.ProjectPoint(curvePoint).Param;

                if (bu)
                {
                    param = new ParamUV(param2.U, param.V);
                }
                else
                {
                    param = new ParamUV(param.U, param2.V);
                }

                target = curFace.ModelerFace.Evaluate(param).Point;
            }
            else if (dependTarget is ISegment)
            {
                // In a count edit, the percent dimension's current value is used instead of the
                // edited count.
                double value2 = e.NewValue;
                if (countDimension != null)
                {
                    value2 = dimension.Value;
                }
                // bRight is true when the base point lies nearer the curve's end, so the distance
                // is then measured from the end.
                bool bRight = (dimension.BasePoint - curve.StartPoint).MagnitudeSquared >
                    (dimension.BasePoint - curve.EndPoint).MagnitudeSquared;
                // A percent is turned into a length. For example, 0.25 on a curve of length 40
                // gives 10, and with bRight the value becomes 40 - 10 = 30. A closed curve, whose
                // start equals its end, is never flipped.
                double value = (percnetDimension == null) ? value2 : value2 * curveLength;

                double value3 =
                    (bRight && curve.StartPoint != curve.EndPoint) ? curveLength - value : value;

                double param;
                // Finds the parameter at that arc length from the start of the interval; if none
                // is found, the start point is used.
                if (curve.Curve.TryGetLengthParam(curve.Interval.Low, value3, out param))
                {
                    target = curve.Evaluate(param).Point;
                }
                else
                {
                    target = curve.StartPoint;
                }
            }

            if (target != null)
            {
                // Only an Accpet result is reported as accepted; the target is passed inside a
                // one-item collection.
                splitFaceHandler.OnSetDimension(
                    e.Result == SnapEditFormResult.Accpet, target.Value, count, CollectionHelper.Create(dependTarget));
            }
        }

        /// <summary>
        /// Uses the surface's own frame if it has one. A face with no frame and no edges gets a
        /// frame at its center of mass, built from the first two returned directions. Otherwise
        /// nothing is created and the method returns false. The point is projected onto the frame's
        /// X and Y axes, giving signed lengths. For example, an offset of (3, 4, 0) with X and Y as
        /// the axes gives 3 and 4. No curve is recorded for these slots, and edge dimensions are
        /// left in place.
        /// </summary>
        public bool CreateDimensionForFace(RootUIObject rootObject, INominalFace nomFace, Point3D point)
        {
            IHasFrame frame = nomFace.ModelerFace.Surface as IHasFrame;
            if (frame == null && nomFace.Edges.Count == 0)
            {
                IList<Pair<double, Direction>> directions;
                Point3D cm = nomFace.ModelerFace.GetCenterOfMass(out directions);
                // Expects at least two directions from GetCenterOfMass.
                frame = new Frame(cm, directions[0].Second, directions[1].Second);
            }
            if (frame != null)
            {
                Vector dir = point - frame.Origin;
                double proj = Vector.Dot(dir, frame.DirX);
                Point3D targetPoint = frame.Origin + proj * frame.DirX;
                CurveLengthUIDimension dimension = new CurveLengthUIDimension(rootObject, proj, 3, frame.Origin, targetPoint);

                if (dimensionForFace[0].IsEmpty)
                {
                    dimensionForFace[0].Dimension = dimension;
                    AddDimension(dimension);
                }
                else
                {
                    CurveLengthUIDimension curveDimension0 = dimensionForFace[0].Dimension as CurveLengthUIDimension;
                    curveDimension0.Length = dimension.Length;
                    curveDimension0.TrySetBasePoint(frame.Origin);
                    curveDimension0.TargetPoint = targetPoint;
                    curveDimension0.Geometry = dimension.Geometry;
                }

                proj = Vector.Dot(dir, frame.DirY);
                targetPoint = frame.Origin + proj * frame.DirY;
                dimension = new CurveLengthUIDimension(rootObject, proj, 3, frame.Origin, targetPoint);

                if (dimensionForFace[1].IsEmpty)
                {
                    dimensionForFace[1].Dimension = dimension;
                    AddDimension(dimension);
                }
                else
                {
                    CurveLengthUIDimension curveDimension1 = dimensionForFace[1].Dimension as CurveLengthUIDimension;
                    curveDimension1.Length = dimension.Length;
                    curveDimension1.TrySetBasePoint(frame.Origin);
                    curveDimension1.TargetPoint = targetPoint;
                    curveDimension1.Geometry = dimension.Geometry;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// The three arrays are read in parallel. trimmedCurves may have at most two entries, one
        /// per face slot. A null curve removes that slot's dimension. Focus goes only to the first
        /// newly added dimension. Afterwards the edge and count dimensions are removed, and the
        /// method always returns true.
        /// </summary>
        public bool CreateDimensionForFace(RootUIObject rootObject, ITrimmedCurve[] trimmedCurves, Point3D[] basePoint, Point3D[] targetPoint)
        {
            bool bSetFocus = false;
            for (int i = 0; i < trimmedCurves.Length; i++)
            {
                if (trimmedCurves[i] == null)
                {
                    if (!dimensionForFace[i].IsEmpty)
                    {
                        rootObject.Remove(dimensionForFace[i].Dimension);
                        dimensionForFace[i].Reset();
                    }
                    continue;
                }

                CurveLengthUIDimension dimension = CurveLengthUIDimension.Create(rootObject, trimmedCurves[i], basePoint[i], targetPoint[i], 3);
                if (dimensionForFace[i].IsEmpty)
                {
                    dimensionForFace[i].Dimension = dimension;
                    AddDimension(dimension);
                    if (!bSetFocus)
                    {
                        bSetFocus = true;
                        rootObject.SetFocus(dimension.DimensionText);
                    }
                }
                else
                {
                    CurveLengthUIDimension curveDimension0 = dimensionForFace[i].Dimension as CurveLengthUIDimension;
                    curveDimension0.Length = dimension.Length;
                    curveDimension0.TrySetBasePoint(basePoint[i]);
                    curveDimension0.TargetPoint = targetPoint[i];
                    curveDimension0.Geometry = dimension.Geometry;
                }
                dimensionForFace[i].DependTrimmedCurve = trimmedCurves[i];
            }

            // Face and edge dimensions are not shown together, so any edge dimension is removed
            // here.
            for (int i = 0; i < 2; i++)
            {
                if (!dimensionForEdge[i].IsEmpty)
                {
                    rootObject.Remove(dimensionForEdge[i].Dimension);
                    dimensionForEdge[i].Reset();
                }
            }
            // A null target removes every count dimension.
            RemoveCountDimenson(null);
            return true;
        }
    }
}
