namespace OblaLio.UserInterface
{
    using OblaLio;
    using OblaLio.Collections;
    using OblaLio.Geometry;
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    public class UIDimensionLine : MoveableUIObject, ISelectionHitComparable
    {
        /// <summary>
        /// A flag to determine, whether start arrow should be drawn.
        /// </summary>
        public bool DrawStartArrow = true;

        public UIDimensionLine(UIDimension parent)
            : base(parent)
        { }

        public new UIDimension Parent => (UIDimension)base.Parent;

        /// <summary>
        /// Provide the <see cref="IInteractionContext"/> of the parent dimension for this <see cref="UIObject"/>.
        /// </summary>
        public override IInteractionContext CurrentContext => Parent.CurrentContext;

        public override bool IsEnabled
        {
            get => Parent.IsEnabled;
            set => Parent.IsEnabled = value;
        }

        protected override MouseOperation SupportedMouseOperations => MouseOperation.None;

        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if ((Parent.SelectableMode & UIDimension.SelectableModes.DimensionLine) == 0)
            {
                return SelectionHit.Empty;
            }

            // Hit testing against the line applies only under the 1.171 legacy behavior. Otherwise
            // the line can never be hit.
            if (LegacyBehavior.IsCurrent(1.171))
            {
                Point3D hit;
                ITrimmedCurve curve = GetCurve(graphics, graphics.PixelSize, Parent.GetPlane(graphics));
                if (curve != null && CursorRay.IsSelectPolyline(cursorRay, curve.GetPolyline(), out hit))
                {
                    return new SelectionHit(this, hit, cursorRay.Ray.ProjectPoint(hit).Param);
                }
            }

            return SelectionHit.Empty;
        }

        public double GetOffset(IGraphics render, double pixelSize)
        {
            // A layout entry for the parent overrides the pixel offset. Without one, the offset
            // scales with pixel size, so it stays a constant screen distance.
            if (UIDimensionLayout.Layouts.TryGetValue(Parent, out UIDimensionLayout layout))
            {
                return layout.CalculatedOffset;
            }
            else
            {
                return pixelSize * Parent.PixelLineOffset;
            }
        }

        public bool CheckIfTextFitsInside(IGraphics graphics)
        {
            if (Parent.IsCalloutDimension)
                return false;

            Box textBoundingBox = Parent.DimensionText.GetTextBoundingBox(graphics);
            // Like GetCurve's other callers, this path checks for a null curve.
            ITrimmedCurve primaryLine = GetCurve(graphics, graphics.PixelSize, Parent.GetPlane(graphics));
            if (primaryLine == null)
                return false;
            // This returns true when the text's bounding box diameter is longer than the line,
            // which is the reverse of what the method name suggests. Callout dimensions always
            // return false here.
            return (Accuracy.CompareLength(textBoundingBox.Diameter, primaryLine.Length)) > 0;
        }

        public ITrimmedCurve GetCurve(IGraphics render, double pixelSize, IPlane dimensionPlane)
        {
            return GetCurve(GetOffset(render, pixelSize), pixelSize, dimensionPlane, Parent);
        }

        /// <summary>
        /// Build the curve that the line is drawn along with the primary dimension curve. 
        /// The offset comes from the <see cref="UIDimensionLayout"/> when one exists for the dimension.
        /// </summary>
        public static ITrimmedCurve GetCurve(double modelSpaceOffset, double pixelSize, IPlane dimensionPlane, UIDimension dimension)
        {
            if (dimensionPlane == null)
            {
                return null;
            }
            // Get the start and end lines of the anchors
            ILine startLine = dimension.StartAnchor.GetAnchorLine(dimensionPlane);
            if (dimension.IsCalloutDimension)
            {
                double length = dimension.DimensionAppearance.SingleEndedDimensionLinePixelLength * pixelSize;
                if (startLine == null)
                    return null;

                // Callout dimensions point at the leader terminator, and only have a small dimension line sticking out of it.
                Direction direction = dimension.CurrentContext.ActiveGraphics.Projection.Inverse * Direction.DirX;
                if (Vector.Dot(direction, startLine.Direction) < 0)
                    direction = -direction;

                // The stub starts at the offset distance along the anchor line, not at the anchor
                // itself.
                Point3D start = startLine.Evaluate(modelSpaceOffset).Point;
                return new LineSegment(start, start + direction * length);

            }
            else
            {
                ILine endLine = dimension.EndAnchor.GetAnchorLine(dimensionPlane);
                // Only non-callout dimensions read the end anchor. The geometry at TargetPoint
                // decides the curve shape, whether a line or an arc.
                return dimension.Geometry.Evaluate(dimension.TargetPoint).GetBaseCurve(modelSpaceOffset, dimensionPlane, startLine, endLine);
            }
        }

        /// <summary>
        /// Returns the dimension text alignment related location information.
        /// </summary>
        /// <param name="midPoint">Mid-point for aligning the text.</param>
        /// <param name="lineDir">Direction of the dimension line.</param>
        /// <param name="dirZ">Dimension plane dirZ.</param>
        /// <returns>True, if the information is created.</returns>
        /// <remarks>
        /// For callout dimensions the mid-point is the end of the short dimension line.
        /// For inverted dimensions it is the end of a short line placed beyond the end anchor.
        /// Otherwise it is the mid-point of the dimension line.
        /// </remarks>
        public bool GetTextLocation(IGraphics graphics, double pixelSize, out Point3D midPoint, out Direction lineDir, out Direction dirZ)
        {
            midPoint = Point3D.Origin;
            lineDir = Direction.Zero;

            IPlane dimensionPlane = Parent.GetPlane(graphics);
            dirZ = dimensionPlane?.DirZ ?? Direction.Zero;
            ITrimmedCurve curve = GetCurve(graphics, pixelSize, dimensionPlane);
            if (curve == null)
                return false;

            if (Parent.IsCalloutDimension)
            {
                midPoint = curve.EndPoint;
                lineDir = curve.EvalProportion(1).Tangent;
                return true;
            }

            // When inverted, the text moves off the dimension line onto a short stub past the end
            // anchor, because the text is not placed between the anchors.
            if (TryGetInvertedDimensionLine(graphics, pixelSize, curve, out ITrimmedCurve startLine, out _))
            {
                // If "offset" is set, it is a fixed distance. If "offset" is not set, we want to increase the distance when the line has to grow. 
                double offset = Parent.NoOffset ? Parent.DimensionAppearance.ExtensionPixelLineOffset * pixelSize : GetOffset(graphics, pixelSize);

                // Place the text at the end of a short line starting at the end anchor.
                Point3D end = Parent.EndAnchor.GetAnchorLine(dimensionPlane).Evaluate(offset).Point;
                double length = Parent.DimensionAppearance.SingleEndedDimensionLinePixelLength * pixelSize;
                // The stub carries on in the direction of the dimension line at its end. It is
                // SingleEndedDimensionLinePixelLength pixels long, and the text goes at its far
                // end.
                curve = TrimmedCurve.Create(new Line(end, curve.EvalProportion(1).Tangent), new Interval(0, length));
                midPoint = curve.EndPoint;
                lineDir = curve.EvalProportion(1).Tangent;
                return true;
            }
            else
            {
                midPoint = curve.MidPoint;
                lineDir = curve.EvalProportion(0.5).Tangent;
                return true;
            }
        }
        
        /// <summary>
        /// Inverted dimensions draw two outward stubs instead of the main line. The start stub
        /// points back along the start tangent, and the end stub points forward along the end
        /// tangent. Each is SingleEndedDimensionLinePixelLength pixels long, so at 8 pixels and
        /// 0.25 units per pixel each stub is 2 units.
        /// </summary>
        bool TryGetInvertedDimensionLine(IGraphics view, double pixelSize, ITrimmedCurve dimensionLine, out ITrimmedCurve startLine, out ITrimmedCurve endLine)
        {
            if (!Parent.IsInverted(view))
                return TryGetHelper.Failed(out startLine, out endLine);

            double length = Parent.DimensionAppearance.SingleEndedDimensionLinePixelLength * pixelSize;
            startLine = TrimmedCurve.Create(new Line(dimensionLine.StartPoint, -dimensionLine.EvalProportion(0).Tangent), new Interval(0, length));
            endLine = TrimmedCurve.Create(new Line(dimensionLine.EndPoint, dimensionLine.EvalProportion(1).Tangent), new Interval(0, length));
            return true;
        }
  
        public override bool ShowInGraphics(IGraphics graphics)
        {
            GraphicsScene scene = graphics.OriginalScene as GraphicsScene;
            // Flying through a part hides the line only in perspective view or while a camera
            // proxy is selected. Any other fly-through state falls through to the base rule.
            if (scene.FlyThrough)
            {
                /*
                 * Don't show the line if we are going to be fly-throughing the part:
                 *  * We can only fly-through parts in orthographic views.
                 *  * The user won't be very happy if we are hovering over geometry and a dimension line intercedes. 
                 */
                if (scene.IsPerspectiveView || ((IHasSelection)((IHasRootContext)scene.HostWindow).RootContext).SingleSelection is ICameraProxy)
                    return false;
            }
            return base.ShowInGraphics(graphics);    
        }


        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // When the line is turned off, it still counts as rendered. Returning true here avoids
            // treating it as a failure.
            if (!Parent.DrawDimensionLine)
            {
                return true;
            }

            IPlane dimensionPlane = Parent.GetPlane(render);
            // The curve is built with render.PixelSize, but the stubs use the pixelSize parameter.
            // Both should normally agree.
            ITrimmedCurve dimensionLine = GetCurve(render, render.PixelSize, dimensionPlane);
            if (dimensionLine == null)
            {
                return false;
            }
            IEnumerable<Point3D[]> walker;
            if (TryGetInvertedDimensionLine(render, pixelSize, dimensionLine, out ITrimmedCurve startLine, out ITrimmedCurve endLine))
            {
                walker = Walk.Over<Point3D[]>(startLine.GetPolyline(), endLine.GetPolyline());
                // Both stubs take the start-arrow form, and each arrow points along its own stub,
                // back toward the anchor it leaves from. DrawStartArrow is ignored in this layout.
                DrawArrow(render, true, startLine, dimensionPlane);
                DrawArrow(render, true, endLine, dimensionPlane);
            }
            else
            {
                if (dimensionLine is Arc)
                {
                    // Arc with extension lines to its origin.
                    Arc arc = (Arc)dimensionLine;
                    ILine startLineTest = Parent.StartAnchor.GetAnchorLine(dimensionPlane);
                    // Radii to the arc's origin are added only when the origin differs from the
                    // start anchor origin. This avoids drawing a radius when the arc already
                    // begins at the anchor.
                    if (arc.Origin != startLineTest.Origin)
                    {
                        walker = Walk.Over<Point3D[]>(
                            dimensionLine.GetPolyline(),
                            new Point3D[] { arc.Origin, arc.StartPoint },
                            new Point3D[] { arc.Origin, arc.EndPoint });
                    }
                    else
                    {
                        walker = Walk.Over<Point3D[]>(dimensionLine.GetPolyline());
                    }
                }
                else
                {
                    walker = Walk.Over<Point3D[]>(dimensionLine.GetPolyline());
                }
                if (DrawStartArrow)
                {
                    DrawArrow(render, true, dimensionLine, dimensionPlane);
                }
                DrawArrow(render, false, dimensionLine, dimensionPlane);
            }

            // Each walker entry is a separate polyline, so the line stays split where the pieces
            // are disjoint: the two stubs when inverted, or the arc and its two radii.
            render.DrawAnnotationLines(SystemLineStyleId.SystemSolidId, Walk.Over<ICollection<Point3D[]>>(ListHelper.Create(walker)), false, false, .5, null, render.RulerDimensionColor,
                highLight ? SelectionStyle.Prehighlight : SelectionStyle.None );

            // The ruler follows the chord from start point to end point, even when the dimension
            // line is an arc.
            if (Parent.DrawRuler)
            {
                LengthDimensionHelper.DrawRuler(render, dimensionLine.StartPoint, dimensionLine.EndPoint, dimensionPlane.DirZ, Parent.DimensionAppearance);
            }
            return true;
        }

        private void DrawArrow(IGraphics render, bool isStart, ITrimmedCurve dimensionLine, IPlane dimensionPlane)
        {
            if (dimensionLine == null)
            {
                return;
            }
            Point3D basePoint;
            Direction direction;
            if (Parent.IsCalloutDimension)
            {
                // they all go out the start (note in this case the start is on the anchor)
                if (!isStart)
                {
                    return;
                }
                else
                {
                    ILine anchorLine = Parent.StartAnchor.GetAnchorLine(dimensionPlane);
                    basePoint = anchorLine.Origin;
                    direction = anchorLine.Direction;
                }
            }
            else
            {
                // The end arrow's direction is the reversed end tangent. Arrow directions always
                // point from the end of the line inward.
                basePoint = isStart ? dimensionLine.StartPoint : dimensionLine.EndPoint;
                direction = isStart ? dimensionLine.EvalProportion(0).Tangent : -dimensionLine.EvalProportion(1).Tangent;
            }
            // The side direction is the line direction crossed with the plane normal. The arrow
            // width is halved because the parameter takes half of the full pixel width.
            render.DrawArrow(render.RulerDimensionColor, basePoint, direction, Vector.Cross(direction, dimensionPlane.DirZ).Direction,
                Parent.DimensionAppearance.ArrowPixelLength * render.PixelSize,
                Parent.DimensionAppearance.ArrowPixelWidth / 2 * render.PixelSize,
                LeaderTerminatorFillStyle.Solid,
                false, 0, dimensionPlane.DirZ);
        }


        #region ISelectionHitComparable Members

        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            return Parent.CompareTo(myDistanceAway, myDistanceAlong, other);
        }

        #endregion
    }
}
