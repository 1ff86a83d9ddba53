/*
 * Draws and manages one extension-line anchor of a UIDimension. Enabling, interaction context and
 * hit comparison are all passed to the parent dimension. The anchor line is rebuilt on each
 * request from the parent geometry evaluated at the parent's target point: the start anchor uses
 * the start anchor line, and any other anchor uses the end anchor line. Render draws that line
 * between pixel-based offsets.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public class UIDimensionAnchor : MoveableUIObject, ISelectionHitComparable
    {
        public UIDimensionAnchor(UIDimension parent)
          : base((UIObject)parent)
        {
        }

        public UIDimension Parent => (UIDimension)base.Parent;

        public override bool IsEnabled
        {
            get
            {
                // In callout dimensions only the start anchor can be enabled.
                if (this != Parent.StartAnchor && Parent.IsCalloutDimension)
                    return false;
                return Parent.IsEnabled;
            }
            // Setting the value enables or disables the whole parent, not just this anchor.
            set => Parent.IsEnabled = value;
        }

        private bool IsStartAnchor => Parent.StartAnchor == this;

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Always returns an empty hit, so the anchor itself is never picked.
            return SelectionHit.Empty;
        }

        /// <summary>
        /// A negative sign reverses the anchor line, except for angle dimensions.
        /// </summary>
        private int anchorLineSign = 1;

        public int AnchorLineSign
        {
            get => this.anchorLineSign;
            set => this.anchorLineSign = value;
        }

        public ILine GetAnchorLine(IGraphics graphics) => this.GetAnchorLine(this.Parent.GetPlane(graphics));

        public ILine GetAnchorLine(IPlane dimensionPlane)
        {
            Point3D targetPoint1;
            if (this.Parent.IsCalloutDimension)
            {
                targetPoint1 = this.Parent.TargetPoint;
                ILine startAnchorLine2 = this.Parent.Geometry.Evaluate(targetPoint1).GetStartAnchorLine(dimensionPlane.DirZ);
                if (startAnchorLine2 == null)
                    return (ILine)null;
                Point3D origin = startAnchorLine2.Origin;
                // A callout anchor line runs from the target away from the start anchor line
                // origin. If the two points coincide, the plane's X direction is used.
                return (ILine)new Line(targetPoint1, (targetPoint1 == origin ? dimensionPlane.DirX : (targetPoint1 - origin).Direction));
            }
            ILine startAnchorLine1;
            if (this.IsStartAnchor)
            {
                targetPoint1 = this.Parent.TargetPoint;
                startAnchorLine1 = this.Parent.Geometry.Evaluate(targetPoint1).GetStartAnchorLine(dimensionPlane.DirZ);
            }
            else
            {
                startAnchorLine1 = this.Parent.Geometry.Evaluate(this.Parent.TargetPoint).GetEndAnchorLine(dimensionPlane.DirZ);
            }
            bool pointsToTarget = false;

            // For length dimensions that handle flipping, the code checks whether the line already
            // heads toward the target point.
            if (this.Parent.ValueInfo is LengthValueInfo && this.Parent.HandleAnchorLineFlip)
            {
                var dot = Vector.Dot(startAnchorLine1.Direction, (Parent.TargetPoint - startAnchorLine1.Origin).Direction);
                if (Accuracy.LengthIsPositive(dot))
                {
                    pointsToTarget = true;
                }
            }

            // The line is reversed when exactly one of these holds: the sign is negative, or the
            // line points to the target. For example, sign -1 with pointsToTarget true keeps the
            // line as it is.
            if (!(this.Parent.ValueInfo is AngleValueInfo) && (this.anchorLineSign < 0 ^ pointsToTarget))
                return (ILine)startAnchorLine1.Reverse;
            return startAnchorLine1;
        }

        public override IInteractionContext CurrentContext => this.Parent.CurrentContext;

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // With no dimension line to draw, rendering counts as successful; a null anchor line
            // counts as a failure.
            if (!this.Parent.DrawDimensionLine)
                return true;
            ILine anchorLine = this.GetAnchorLine(render);
            if (anchorLine == null)
                return false;
            // Non-start anchors of length dimensions draw an extension from the target to the
            // anchor origin when the two differ.
            if (this.Parent.DrawDimensionLineExtension && !this.IsStartAnchor && (this.Parent.TargetPoint != anchorLine.Origin && this.Parent.ValueInfo is LengthValueInfo))
                render.DrawLine((IList<Point3D>)new Point3D[2]
                {
          this.Parent.TargetPoint,
          anchorLine.Origin
                }, LineAppearance.DimensionLineExtension);
            DimensionAppearance dimensionAppearance = this.Parent.DimensionAppearance;
            double offset = this.Parent.DimensionLine.GetOffset(render, pixelSize);
            // The side follows the sign of the dimension offset, so both pixel gaps are applied
            // toward the dimension line.
            int side = Math.Sign(offset);
            double modelSpaceOffset1 = dimensionAppearance.ExtensionPixelOffset * render.PixelSize;
            double modelSpaceOffset2 = (dimensionAppearance.ExtensionPixelLength + dimensionAppearance.ExtensionPixelOffset - dimensionAppearance.ExtensionPixelLineOffset) * render.PixelSize;
            // The drawn interval starts ExtensionPixelOffset pixels out from the origin and ends
            // past the offset by the length plus offset minus line offset, with pixels converted
            // to model space by PixelSize.
            render.DrawLine((IList<Point3D>)anchorLine.GetPolyline(new Interval(side * modelSpaceOffset1, offset + side * modelSpaceOffset2), PolylineAccuracy.Normal), 0.5f, render.RulerDimensionColor, false);
            return true;
        }

        public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
        {
            return this.Parent.CompareTo(myDistanceAway, myDistanceAlong, other);
        }
    }
}
