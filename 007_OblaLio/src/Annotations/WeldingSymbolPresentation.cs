/*
 * Builds the drawable layout of one welding symbol: the constructor walks the symbol's reference
 * lines and creates handles for each reference line, each weld side and each weld dimension that
 * the weld type supports. It then registers itself on the welding symbol and lays out a connecting
 * line, vertical dimension positions and ISO staggered offsets. Only after that layout does it
 * create tail handles. The lookup methods scan the handle lists linearly. The plane boxes are
 * computed on first read from the symbol-local geometry scaled by TransformToModelScale, and then
 * reused.
 */
using OblaLio;
using OblaLio.Geometry;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Annotations
{
    /// <summary>
    /// 焊接符号图表
    /// </summary>
    internal class WeldingSymbolPresentation : IWeldingSymbolPresentation
    {
        /// <summary>
        /// The welding symbol whose reference lines and leader drive every handle and layout step;
        /// also the source of the model transforms and scale.
        /// </summary>
        IWeldingSymbol weldingSymbol;
        /// <summary>
        /// Symbol-local design built by MakePresentationSymbol; it holds at most the single segment
        /// that joins the first and last reference lines.
        /// </summary>
        ISymbolDesign symbol;
        /// <summary>
        /// Lazily filled copy of symbol moved into model space; after its first read it is never
        /// reset.
        /// </summary>
        ISymbolDesign symbolInModelSpace;
        /// <summary>
        /// Nullable so that null means "not yet computed"; filled on the first PlaneBox read and
        /// then reused.
        /// </summary>
        BoxUV? planeBox;
        /// <summary>
        /// Cache for FirstFeferenceLinePlaneBox, filled only when at least one reference line
        /// handle exists.
        /// </summary>
        BoxUV? firstFeferenceLinePlaneBox;
        /// <summary>
        /// Handle lists are filled in the constructor and read by the Try* lookups in insertion
        /// order, so the first matching entry wins.
        /// </summary>
        List<IReferenceLineHandle> referenceLineHandles = new List<IReferenceLineHandle>();
        List<IWeldHandle> weldHandles = new List<IWeldHandle>();
        List<IWeldDimensionHandle> weldDimensionHandles = new List<IWeldDimensionHandle>();
        List<ITailHandle> tailHandles = new List<ITailHandle>();
        /// <summary>
        /// Arrow tip in symbol-local coordinates, taken from the leader point after the parent
        /// terminal point; IsValid compares against it.
        /// </summary>
        Point3D arrowPoint;
        bool? valid;

        internal WeldingSymbolPresentation(IWeldingSymbol weldingSymbol)
        {
            // Stored first because every handle constructor below and MakePresentationSymbol read
            // from it.
            this.weldingSymbol = weldingSymbol;

            foreach (IReferenceLine referenceLine in weldingSymbol.ReferenceLines)
            {
                // One reference line handle per reference line, in the order of
                // weldingSymbol.ReferenceLines, so index 0 is the first line and the last index is
                // the last line.
                referenceLineHandles.Add(new ReferenceLineHandle(weldingSymbol, referenceLine));

                // The arrow side always gets a weld handle; the other side gets one only when the
                // arrow side is not NoSideSignificance, because a side-less weld is drawn once.
                weldHandles.Add(new WeldHandle(weldingSymbol, referenceLine, referenceLine.ArrowSide));
                if (referenceLine.ArrowSide.Location != JointReference.NoSideSignificance)
                    weldHandles.Add(new WeldHandle(weldingSymbol, referenceLine, referenceLine.OtherSide));

                // Dimension handles are considered for both sides even when only one weld handle
                // was made; a side whose WeldSymbol is None gets no dimensions at all.
                foreach (IWeld weld in new IWeld[] { referenceLine.ArrowSide, referenceLine.OtherSide })
                {
                    WeldSymbol weldSymbol = weld.WeldSymbol;
                    if (weldSymbol == WeldSymbol.None)
                        continue;

                    // Every weld with a symbol gets a main dimension handle before any
                    // type-specific ones.
                    weldDimensionHandles.Add(new MainWeldDimensionHandle(weldingSymbol, referenceLine, weld));

                    switch (weldSymbol)
                    {
                        // A groove weld with unspecified joint geometry keeps only the main
                        // dimension; continue skips all checks below for this weld.
                        case WeldSymbol.GrooveWeldSizeJointGeometryNotSpecified:
                            continue;
                        // Surfacing gets no longitudinal dimension but still falls through to the
                        // checks below.
                        case WeldSymbol.Surfacing:
                            break;
                        default:
                            // All other symbols get a longitudinal dimension, plus a secondary
                            // longitudinal one when the reference line uses ISO staggering;
                            // MakeIsoStaggeredSymbolAndDimensions later looks these up by type.
                            weldDimensionHandles.Add(new LongitudinalWeldDimensionHandle(weldingSymbol, referenceLine, weld));
                            if (referenceLine.Staggered == Stagger.ISO)
                                weldDimensionHandles.Add(new IsoStaggeredSecondaryLongitudinalWeldDimensionHandle(weldingSymbol, referenceLine, weld));
                            break;
                    }

                    // Root dimensions exist only for AWS groove welds; AdjustContourAndDimensions
                    // stacks root, then angle, then number.
                    if (weldSymbol.IsAWSGroove())
                        weldDimensionHandles.Add(new RootWeldDimensionHandle(weldingSymbol, referenceLine, weld));

                    // Angle dimensions cover AWS grooves plus plug and slot welds.
                    if (weldSymbol.IsAWSGroove() || weldSymbol == WeldSymbol.Plug || weldSymbol == WeldSymbol.Slot)
                        weldDimensionHandles.Add(new AngleWeldDimensionHandle(weldingSymbol, referenceLine, weld));

                    // A number dimension is added for plug, slot, stud, spot or projection, and
                    // seam welds.
                    if (weldSymbol == WeldSymbol.Plug || weldSymbol == WeldSymbol.Slot || weldSymbol == WeldSymbol.Stud || weldSymbol == WeldSymbol.SpotOrProjection || weldSymbol == WeldSymbol.Seam)
                        weldDimensionHandles.Add(new NumberWeldDimensionHandle(weldingSymbol, referenceLine, weld));

                    // Grooves with a secondary fillet get a main and a longitudinal dimension
                    // handle for that fillet.
                    if (weldSymbol.IsGrooveWithSecondaryFillet())
                    {
                        weldDimensionHandles.Add(new SecondaryFilletMainWeldDimensionHandle(weldingSymbol, referenceLine, weld));
                        weldDimensionHandles.Add(new SecondaryFilletLongitudinalWeldDimensionHandle(weldingSymbol, referenceLine, weld));
                    }

                    // Plug and slot welds also get a depth dimension, so they collect angle,
                    // number and depth handles besides main and longitudinal.
                    if (weldSymbol == WeldSymbol.Plug || weldSymbol == WeldSymbol.Slot)
                        weldDimensionHandles.Add(new DepthWeldDimensionHandle(weldingSymbol, referenceLine, weld));
                }
            }

            // IWeldingSymbolPresentation 
            (weldingSymbol as WeldingSymbol).WeldingSymbolPresentation = this;

            // 焊接符号图表
            MakePresentationSymbol();

            // Tail handles are created after MakePresentationSymbol, so a tail is made only for
            // reference lines whose LeaderOnTheLeft has a value at that point; the handle receives
            // the negated flag.
            foreach (IReferenceLineHandle referenceLineHandle in this.ReferenceLineHandles)
            {
                if (referenceLineHandle.LeaderOnTheLeft != null)
                    tailHandles.Add(new TailHandle(weldingSymbol, referenceLineHandle.ReferenceLine, !referenceLineHandle.LeaderOnTheLeft.Value));
            }
        }

        #region IWeldingSymbolPresentation

        /// <summary>
        /// Either SymbolDesign.Empty or the connecting segment; it is never null once the
        /// constructor has finished.
        /// </summary>
        public ISymbolDesign Symbol { get { return symbol; } }

        /// <summary>
        /// Transformed once with TransformToModel on first access; later changes to the transform
        /// do not reach this cached copy.
        /// </summary>
        public ISymbolDesign SymbolInModelSpace
        {
            get
            {
                if (symbolInModelSpace == null)
                    symbolInModelSpace = this.Symbol.Transform(weldingSymbol.TransformToModel);

                return symbolInModelSpace;
            }
        }

        /// <summary>
        /// Union, in scaled plane coordinates, of the connecting-line curves, every reference line
        /// symbol box and every weld symbol box; dimension and tail handles play no part in it.
        /// </summary>
        public BoxUV PlaneBox
        {
            get
            {
                if (planeBox == null)
                {
                    BoxUV box = BoxUV.Empty;

                    double transformToModelScale = weldingSymbol.TransformToModelScale;

                    // The connecting-line curves and the handle bounding boxes are all multiplied
                    // by TransformToModelScale. For example, a curve spanning
                    // x 0..10 at scale 2 contributes 0..20.
                    foreach (ITrimmedCurve tc in Symbol)
                    {
                        // Identity matrix, so the box is taken in the symbol's own coordinates
                        // before scaling.
                        Box bb = tc.GetBoundingBox(Matrix.Identity);

                        box = BoxUV.Unite(box, new BoxUV(new Interval(bb.Min.X * transformToModelScale, bb.Max.X * transformToModelScale),
                                                         new Interval(bb.Min.Y * transformToModelScale, bb.Max.Y * transformToModelScale)));
                    }

                    foreach (IReferenceLineHandle referenceLineHandle in referenceLineHandles)
                    {
                        Box bb = referenceLineHandle.Symbol.BoundingBox;

                        box = BoxUV.Unite(box, new BoxUV(new Interval(bb.Min.X * transformToModelScale, bb.Max.X * transformToModelScale),
                                                         new Interval(bb.Min.Y * transformToModelScale, bb.Max.Y * transformToModelScale)));
                    }

                    // Weld handles whose symbol is None are skipped so an empty side does not
                    // widen the box.
                    foreach (IWeldHandle weldHandle in weldHandles)
                    {
                        if (weldHandle.Symbol.WeldSymbol == WeldSymbol.None)
                            continue;

                        Box bb = weldHandle.Symbol.BoundingBox;

                        box = BoxUV.Unite(box, new BoxUV(new Interval(bb.Min.X * transformToModelScale, bb.Max.X * transformToModelScale),
                                 new Interval(bb.Min.Y * transformToModelScale, bb.Max.Y * transformToModelScale)));
                    }

                    planeBox = box;
                }

                return planeBox.Value;
            }
        }

        /// <summary>
        /// Scaled bounding box of the first reference line symbol only; with no reference lines it
        /// returns BoxUV.Empty and leaves the cache unset.
        /// </summary>
        public BoxUV FirstFeferenceLinePlaneBox
        {
            get
            {
                if (firstFeferenceLinePlaneBox == null)
                {
                    if (referenceLineHandles.Count < 1)
                        return BoxUV.Empty;

                    var bb = referenceLineHandles[0].Symbol.BoundingBox;

                    double transformToModelScale = weldingSymbol.TransformToModelScale;

                    firstFeferenceLinePlaneBox = new BoxUV(new Interval(bb.Min.X * transformToModelScale, bb.Max.X * transformToModelScale),
                                                           new Interval(bb.Min.Y * transformToModelScale, bb.Max.Y * transformToModelScale));
                }

                return firstFeferenceLinePlaneBox.Value;
            }
        }

        /// <summary>
        /// Repeats the leader lookup of MakePresentationSymbol and reports whether the current
        /// arrow point still equals the one captured during construction.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (valid != null)
                    return valid.Value;

                try
                {
                    valid = true;

                    var leaders = ((IEvaluation)weldingSymbol).GetChildren<ILeader>();
                    // A welding symbol with no leader child is reported as not valid.
                    if (leaders.Count == 0)
                        return false;

                    ILeader leader = leaders[0];
                    // A leader with no parent terminal point never counts as matching.
                    IParentTerminalLeaderPoint parentTerminalLeaderPoint = leader.WalkPoints<IParentTerminalLeaderPoint>().FirstOrDefault();
                    IAnnotationLeaderPoint nextLeaderPoint = null;
                    var leaderPoints = leader.Points;
                    // If no parent terminal point exists, IndexOf yields -1 and index + 1 points
                    // at the first leader point, so the null check below rejects the result.
                    int index = leaderPoints.IndexOf(parentTerminalLeaderPoint);
                    if (index + 1 < leaderPoints.Count)
                        nextLeaderPoint = leaderPoints[index + 1];

                    if (parentTerminalLeaderPoint == null || nextLeaderPoint == null)
                        return false;

                    // Exact equality of the model arrow point mapped into symbol space against
                    // arrowPoint; any movement of the leader point gives false.
                    return (weldingSymbol.TransformFromModel * nextLeaderPoint.Location) == arrowPoint;
                }
                finally
                {
                    valid = null;
                }
            }
        }

        /// <summary>
        /// The four enumerators yield items from the private lists, so callers cannot add or remove
        /// handles; changing a list while one of these is being iterated would make the List
        /// enumerator throw.
        /// </summary>
        public IEnumerable<IReferenceLineHandle> ReferenceLineHandles
        {
            get
            {
                foreach (IReferenceLineHandle handle in referenceLineHandles)
                    yield return handle;
            }
        }

        public IEnumerable<IWeldHandle> WeldHandles
        {
            get
            {
                foreach (IWeldHandle handle in weldHandles)
                    yield return handle;
            }
        }

        public IEnumerable<IWeldDimensionHandle> WeldDimensionHandles
        {
            get
            {
                foreach (IWeldDimensionHandle handle in weldDimensionHandles)
                    yield return handle;
            }
        }

        public IEnumerable<ITailHandle> TailHandles
        {
            get
            {
                foreach (ITailHandle handle in tailHandles)
                    yield return handle;
            }
        }

        /// <summary>
        /// 根据参考线得到相关焊句符号
        /// </summary>
        /// <param name="referenceLine"></param>
        /// <param name="arrowSide"></param>
        /// <param name="otherSide"></param>
        /// <param name="noSideSignificance"></param>
        public void GetReferenceLineWeldHandles(IReferenceLine referenceLine, out IWeldHandle arrowSide, out IWeldHandle otherSide, out IWeldHandle noSideSignificance)
        {
            // All three outputs start null, and each stays null when no weld handle of that
            // location belongs to the reference line.
            arrowSide = null;
            otherSide = null;
            noSideSignificance = null;

            // Every handle is scanned; if two handles of one line share a location, the later one
            // in the list is returned.
            foreach (IWeldHandle handle in this.WeldHandles)
            {
                if(handle.ReferenceLine == referenceLine)
                {
                    if (handle.Weld.Location == JointReference.ArrowSide)
                        arrowSide = handle;
                    else if (handle.Weld.Location == JointReference.OtherSide)
                        otherSide = handle;
                    else if (handle.Weld.Location == JointReference.NoSideSignificance)
                        noSideSignificance = handle;
                }
            }
        }

        /// <summary>
        /// 根据参考线获取参考线句柄
        /// </summary>
        /// <param name="referenceLine"></param>
        /// <param name="referenceLineHandle"></param>
        /// <returns></returns>
        public bool TryGetReferenceLineHandle(IReferenceLine referenceLine, out IReferenceLineHandle referenceLineHandle)
        {
            referenceLineHandle = null;

            // Reference comparison, since == on interface types compares references; the first
            // handle for the line is returned.
            foreach (IReferenceLineHandle handle in this.ReferenceLineHandles)
            {
                if(handle.ReferenceLine == referenceLine)
                {
                    referenceLineHandle = handle;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 根据焊缝得到焊缝句柄
        /// </summary>
        /// <param name="weld"></param>
        /// <param name="weldHandle"></param>
        /// <returns></returns>
        public bool TryGetWeldHandle(IWeld weld, out IWeldHandle weldHandle)
        {
            weldHandle = null;

            // Matches by weld reference; a side that got no weld handle in the constructor gives
            // false.
            foreach (IWeldHandle handle in this.WeldHandles)
            {
                if (handle.Weld == weld)
                {
                    weldHandle = handle;
                    return true;
                }
            }

            return false;
        }

        public bool TryGetWeldDimensionHandle(IWeld weld, WeldDimensionType type, out IWeldDimensionHandle weldDimensionHandle)
        {
            weldDimensionHandle = null;

            // Needs both the weld and the dimension type to match; for example, asking for Root on
            // a non-groove weld finds nothing and returns false.
            foreach (IWeldDimensionHandle handle in this.WeldDimensionHandles)
            {
                if (handle.Weld == weld && handle.Type == type)
                {
                    weldDimensionHandle = handle;
                    return true;
                }
            }

            return false;
        }

        public bool TryGetTailHandle(IReferenceLine referenceLine, out ITailHandle tailHandle)
        {
            tailHandle = null;

            // Only reference lines that had a LeaderOnTheLeft value when the tail handles were
            // built can be found here.
            foreach (ITailHandle handle in this.TailHandles)
            {
                if (handle.ReferenceLine == referenceLine)
                {
                    tailHandle = handle;
                    return true;
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// 焊接符号图表
        /// </summary>
        private void MakePresentationSymbol()
        {
            // Set first so Symbol stays a usable empty design when any early return below is
            // taken.
            symbol = SymbolDesign.Empty;

            var leaders = ((IEvaluation)weldingSymbol).GetChildren<ILeader>();
            if (leaders.Count == 0)
                return;

            // Only the first leader is used; the arrow tip is the leader point that directly
            // follows the parent terminal point.
            ILeader leader = leaders[0];
            IParentTerminalLeaderPoint parentTerminalLeaderPoint = leader.WalkPoints<IParentTerminalLeaderPoint>().FirstOrDefault();
            IAnnotationLeaderPoint nextLeaderPoint = null;
            var leaderPoints = leader.Points;
            int index = leaderPoints.IndexOf(parentTerminalLeaderPoint);
            if (index + 1 < leaderPoints.Count)
                nextLeaderPoint = leaderPoints[index + 1];

            // Without both points no arrow point is stored and no layout runs, so contours,
            // dimensions and ISO offsets keep their constructed positions.
            if (parentTerminalLeaderPoint == null || nextLeaderPoint == null)
                return;

            // Stored in symbol-local space so it can be compared later with IsValid's recomputed
            // point.
            arrowPoint = weldingSymbol.TransformFromModel * nextLeaderPoint.Location;

            IReferenceLineHandle first = referenceLineHandles[0];
            IReferenceLineHandle last = referenceLineHandles[referenceLineHandles.Count - 1];

            // A connecting segment is made only when more than one reference line exists.
            if (first != last)
            {
                // When the parent terminal point connects at the left middle of the text, both
                // ends use the origin X; otherwise each end moves right by its handle's Width.
                bool leftMiddle = LeftMiddleOfAllText.StandardTag.Equals(parentTerminalLeaderPoint.ConnectTag);

                Point3D pt1, pt2;

                Point3D firstOrigin = first.Origin;
                // Example: first origin X 5 and Width 20 without leftMiddle gives pt1 (25, 0, 0);
                // pt1 is always at Y 0, while pt2 sits half of the last handle's Height above its
                // origin.
                pt1 = new Point3D(firstOrigin.X + (leftMiddle ? 0 : first.Width), 0, 0);
                pt2 = last.Origin + (leftMiddle ? 0 : last.Width) * Direction.DirX + (last.Height / 2) * Direction.DirY;

                symbol = SymbolDesign.MakeSymbolDesign(WeldSymbol.None, false, Point3D.Origin, new ITrimmedCurve[] { new LineSegment(pt1, pt2) });
            }

            foreach (IReferenceLineHandle referenceLineHandle in this.ReferenceLineHandles)
            {
                Point3D origin = referenceLineHandle.Origin;

                ISymbolDesign allAroundSymbol = referenceLineHandle.AllAroundSymbol;
            }

            foreach (IWeldDimensionHandle weldDimensionHandle in this.WeldDimensionHandles)
            {
                if (weldDimensionHandle.Type == WeldDimensionType.IsoStaggeredSecondaryLongitudinal)
                    continue;

                Point3D origin = weldDimensionHandle.Origin;
            }

            //调整轮廓和尺寸
            foreach (IWeldHandle handle in this.WeldHandles)
            {
                // Each weld handle has its contour and its root, angle and number dimensions
                // shifted vertically next to the reference line.
                this.AdjustContourAndDimensions(handle);
            }

            //计算等距的图表和尺寸
            foreach (IReferenceLineHandle handle in ReferenceLineHandles)
            {
                // ISO staggering runs after all vertical adjustments and shifts only the reference
                // line's secondary symbol horizontally.
                this.MakeIsoStaggeredSymbolAndDimensions(handle);
            }
        }

        /// <summary>
        /// 调整轮廓和尺寸
        /// </summary>
        /// <param name="weldHandle"></param>
        private void AdjustContourAndDimensions(IWeldHandle weldHandle)
        {
            IReferenceLine referenceLine = weldHandle.ReferenceLine;
            IWeld weld = weldHandle.Weld;

            // False exactly when the weld's side is the one OtherSideAbove puts on top; true
            // otherwise, including NoSideSignificance, and then the layout grows downward.
            bool arrowSideUnderForward = true;
            if ((referenceLine.OtherSideAbove && weld.Location == JointReference.OtherSide ||
                 !referenceLine.OtherSideAbove && weld.Location == JointReference.ArrowSide))
                arrowSideUnderForward = false;

            IReferenceLineHandle referenceLineHandle;
            // The lookups report absence only through null out values; a missing dimension handle
            // simply skips its step below.
            TryGetReferenceLineHandle(referenceLine, out referenceLineHandle);
            IWeldDimensionHandle rootHandle;
            TryGetWeldDimensionHandle(weld, WeldDimensionType.Root, out rootHandle);
            IWeldDimensionHandle angleHandle;
            TryGetWeldDimensionHandle(weld, WeldDimensionType.Angle, out angleHandle);
            IWeldDimensionHandle numberHandle;
            TryGetWeldDimensionHandle(weld, WeldDimensionType.Number, out numberHandle);

            // Vertical shift for the contour; later assignments override earlier ones, so number
            // outranks angle, which outranks root.
            double offset = 0;

            //调整轮廓
            if (weldHandle.Weld.Contour.Contour != ContourSymbol.None)
            {
                if (arrowSideUnderForward)
                {
                    // Below the line the offset aligns the bottom of the dimension text with the
                    // bottom of the weld symbol box; for example, a text bottom at -4 and a box
                    // minimum at -3 give offset -1.
                    if (rootHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Root))
                        offset = rootHandle.Text.LeftBottomPoint.Y - weldHandle.Symbol.BoundingBox.Min.Y;
                    if (angleHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Angle))
                        offset = angleHandle.Text.LeftBottomPoint.Y - weldHandle.Symbol.BoundingBox.Min.Y;
                    if (numberHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Number))
                        offset = numberHandle.Text.LeftBottomPoint.Y - weldHandle.Symbol.BoundingBox.Min.Y;
                }
                else
                {
                    // Above the line the top of the text is aligned with the top of the weld
                    // symbol box instead.
                    if (rootHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Root))
                        offset = rootHandle.Text.LeftTopPoint.Y - weldHandle.Symbol.BoundingBox.Max.Y;
                    if (angleHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Angle))
                        offset = angleHandle.Text.LeftTopPoint.Y - weldHandle.Symbol.BoundingBox.Max.Y;
                    if (numberHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Number))
                        offset = numberHandle.Text.LeftTopPoint.Y - weldHandle.Symbol.BoundingBox.Max.Y;
                }

                // Tiny offsets are ignored; otherwise the secondary symbol and the method text (if
                // present) move by the same translation so they stay together.
                if (!Accuracy.LengthIsZero(offset))
                {
                    var translationMatrix = Matrix.CreateTranslation(0, offset, 0);
                    weldHandle.Symbol.TransformSecondarySymbol(translationMatrix);
                    if (weldHandle.Method != null)
                        weldHandle.Method.Origin = translationMatrix * weldHandle.Method.Origin;
                }
            }

            //调整尺寸
            double gap = SymbolDesign.StandardWeldDimensionGap(weldHandle.Parent);
            if (arrowSideUnderForward)
            {
                // Start height for stacking below: the reference line box bottom, replaced by the
                // origin of the highest-priority dimension when there is no contour, and never
                // above the weld symbol bottom.
                double offsetY = referenceLineHandle.Symbol.BoundingBox.Min.Y;
                if (weldHandle.Weld.Contour.Contour == ContourSymbol.None)
                {
                    if (rootHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Root))
                        offsetY = rootHandle.Origin.Y;
                    if (angleHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Angle))
                        offsetY = angleHandle.Origin.Y;
                    if (numberHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Number))
                        offsetY = numberHandle.Origin.Y;

                    offsetY = Math.Min(weldHandle.Symbol.BoundingBox.Min.Y, offsetY);
                }
                else
                {
                    //弧形
                    offsetY = weldHandle.Method == null ? weldHandle.Symbol.SecondarySymbol.BoundingBox.Min.Y : weldHandle.Method.Origin.Y;
                }

                // Each admitted handle goes one gap plus its own text height below the running Y,
                // which then carries on from the new origin; for example, a start of 0, a gap of 1
                // and a root height of 2 put the root at -3 and an angle of height 2 at -6.
                if (rootHandle != null && string.IsNullOrWhiteSpace(weld.Dimensions.Root))
                {
                    offsetY = offsetY - gap - rootHandle.Text.Height;

                    var origin = rootHandle.Origin;
                    rootHandle.Origin = new Point3D(origin.X, offsetY, origin.Z);
                }

                if (angleHandle != null && string.IsNullOrWhiteSpace(weld.Dimensions.Angle))
                {
                    offsetY = offsetY - gap - angleHandle.Text.Height;

                    var origin = angleHandle.Origin;
                    angleHandle.Origin = new Point3D(origin.X, offsetY, origin.Z);
                }

                if (numberHandle != null && string.IsNullOrWhiteSpace(weld.Dimensions.Number))
                {
                    offsetY = offsetY - gap - numberHandle.Text.Height;

                    var origin = numberHandle.Origin;
                    numberHandle.Origin = new Point3D(origin.X, offsetY, origin.Z);
                }
            }
            else
            {
                // Mirror of the lower branch: start at the reference line box top, raised to the
                // highest dimension text top or weld symbol top, or to the top of the method or
                // secondary symbol when a contour exists.
                double offsetY = referenceLineHandle.Symbol.BoundingBox.Max.Y;
                if (weldHandle.Weld.Contour.Contour == ContourSymbol.None)
                {
                    if (rootHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Root))
                        offsetY = rootHandle.Origin.Y + rootHandle.Text.Height;
                    if (angleHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Angle))
                        offsetY = angleHandle.Origin.Y + angleHandle.Text.Height;
                    if (numberHandle != null && !string.IsNullOrWhiteSpace(weld.Dimensions.Number))
                        offsetY = numberHandle.Origin.Y + numberHandle.Text.Height;

                    offsetY = Math.Max(weldHandle.Symbol.BoundingBox.Max.Y, offsetY);
                }
                else
                {
                    offsetY = weldHandle.Method == null ? weldHandle.Symbol.SecondarySymbol.BoundingBox.Max.Y : weldHandle.Method.Origin.Y + weldHandle.Method.Height;
                }

                if (rootHandle != null && string.IsNullOrWhiteSpace(weld.Dimensions.Root))
                {
                    // Upward stacking places the origin one gap above the running Y and then adds
                    // the text height; for example, a start of 10, a gap of 1 and a height of 2
                    // put the root at 11 and the next handle at 14.
                    offsetY = offsetY + gap;

                    var origin = rootHandle.Origin;
                    rootHandle.Origin = new Point3D(origin.X, offsetY, origin.Z);

                    offsetY += rootHandle.Text.Height;
                }

                if (angleHandle != null && string.IsNullOrWhiteSpace(weld.Dimensions.Angle))
                {
                    offsetY = offsetY + gap;

                    var origin = angleHandle.Origin;
                    angleHandle.Origin = new Point3D(origin.X, offsetY, origin.Z);

                    offsetY += angleHandle.Text.Height;
                }

                if (numberHandle != null && string.IsNullOrWhiteSpace(weld.Dimensions.Number))
                {
                    offsetY = offsetY + gap;

                    var origin = numberHandle.Origin;
                    numberHandle.Origin = new Point3D(origin.X, offsetY, origin.Z);
                }
            }
        }

        /// <summary>
        /// 计算等距等间距图表和尺寸
        /// </summary>
        /// <param name="referenceLineHandle"></param>
        private void MakeIsoStaggeredSymbolAndDimensions(IReferenceLineHandle referenceLineHandle)
        {
            IReferenceLine referenceLine = referenceLineHandle.ReferenceLine;
            // Only ISO staggered lines are shifted, and only when both sides have a longitudinal
            // dimension handle.
            if (referenceLine.Staggered != Stagger.ISO)
                return;

            IWeldDimensionHandle arrowSideLongitudinalHandle;
            if (!TryGetWeldDimensionHandle(referenceLine.ArrowSide, WeldDimensionType.Longitudinal, out arrowSideLongitudinalHandle))
                return;

            IWeldDimensionHandle otherSideLongitudinalHandle;
            if (!TryGetWeldDimensionHandle(referenceLine.OtherSide, WeldDimensionType.Longitudinal, out otherSideLongitudinalHandle))
                return;

            // Shift is the larger right extent of the two longitudinal texts measured from the
            // reference line origin; for example, origin 0, arrow text at 3 with width 5, other at
            // 2 with width 10 gives 12.
            double lastX = referenceLineHandle.Origin.X;
            lastX = Math.Max(arrowSideLongitudinalHandle.Origin.X - lastX + arrowSideLongitudinalHandle.Text.Width,
                             otherSideLongitudinalHandle.Origin.X - lastX + otherSideLongitudinalHandle.Text.Width);

            var translationMatrix = Matrix.CreateTranslation(lastX, 0, 0);
            // Only the reference line's secondary symbol moves; the dimension handles keep their
            // positions.
            referenceLineHandle.Symbol.TransformSecondarySymbol(translationMatrix);

            IWeldDimensionHandle firstIsoHandle;
            if (!TryGetWeldDimensionHandle(referenceLine.ArrowSide, WeldDimensionType.IsoStaggeredSecondaryLongitudinal, out firstIsoHandle))
                return;

            IWeldDimensionHandle secondIsoHandle;
            if (!TryGetWeldDimensionHandle(referenceLine.OtherSide, WeldDimensionType.IsoStaggeredSecondaryLongitudinal, out secondIsoHandle))
                return;

            double firstX = firstIsoHandle.Origin.X;
            double secondX = firstIsoHandle.Origin.X;
        }
    }

    /// <summary>
    /// 焊接符号备注对象
    /// </summary>
    /// <typeparam name="TEvaluation"></typeparam>
    [Serializable]
    internal class WeldingSymbolNoteMoniker<TEvaluation> : ImplicitEvalMonikerBase<IWeldingSymbol, Int32, TEvaluation> where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Parameterless constructor alongside the two that set the parent and index through the
        /// base class.
        /// </summary>
        public WeldingSymbolNoteMoniker()
        {
        }

        /// <summary>
        /// Builds the moniker from an existing note object via the base constructor.
        /// </summary>
        public WeldingSymbolNoteMoniker(WeldingSymbolNote note)
               : base(note)
        {
        }

        /// <summary>
        /// Identifies the note by its parent welding symbol moniker and an integer index.
        /// </summary>
        public WeldingSymbolNoteMoniker(IMoniker<IWeldingSymbol> parentMoniker, Int32 index)
               : base(parentMoniker, index)
        {
        }

        /// <summary>
        /// 可以直接解析返回定义
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="def"></param>
        /// <returns></returns>
        public override Boolean IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Resolvability depends only on the parent moniker, since the note is read straight
            // from the parent.
            return this.ParentMoniker.IsResolvable(doc, def);
        }

        public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
        {
            // Keeps the same parent moniker and index and changes only the evaluation type
            // argument.
            return new WeldingSymbolNoteMoniker<TOtherEvaluation>(this.ParentMoniker, this.Index);
        }

        /// <summary>
        /// 根据父项里面构造件
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        protected override IEvaluation GetObjectFromParent(IWeldingSymbol parent, Int32 index)
        {
            // Returns the parent's Note directly; the index plays no part in the lookup.
            return parent.Note;
        }
    }
}
