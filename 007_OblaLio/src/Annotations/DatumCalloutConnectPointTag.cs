using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A leader connect point of a datum callout (DatumCallout.ConnectPointTags): a position on
    /// one of the callout's circles. Center is the circle's centre; LeftCenter, RightCenter,
    /// TopCenter and BottomCenter lie one radius from it along the callout frame's -X, +X, +Y, -Y,
    /// and point outward that way. The circles are in model space, so the points are too; a
    /// leader meets the circle at the same point from outside and inside.
    /// </summary>
    [Serializable]
    public sealed class DatumCalloutConnectPointTag : DatumCalloutConnectPointTagBase, IDatumCalloutConnectPointTag
    {
        private readonly int index;
        private readonly AnchorPosition position;

        public DatumCalloutConnectPointTag(int index, AnchorPosition position)
        {
            this.index = index;
            this.position = position;
        }

        public int Index => index;

        public AnchorPosition Position => position;

        public override bool Equals(IAnnotationConnectPointTag other)
        {
            return Equals(other as IDatumCalloutConnectPointTag);
        }

        public bool Equals(IDatumCalloutConnectPointTag other)
        {
            return other != null && other.Index == index && other.Position == position;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IDatumCalloutConnectPointTag);
        }

        public override int GetHashCode()
        {
            return index * 31 + (int)position;
        }

        public bool TryOutwardNormalInFrame(IDatumCallout text, out Direction dir)
        {
            switch (position)
            {
                case AnchorPosition.LeftCenter:
                    dir = -Direction.DirX;
                    return true;
                case AnchorPosition.RightCenter:
                    dir = Direction.DirX;
                    return true;
                case AnchorPosition.TopCenter:
                    dir = Direction.DirY;
                    return true;
                case AnchorPosition.BottomCenter:
                    dir = -Direction.DirY;
                    return true;
                default:
                    return TryGetHelper.Failed(out dir);
            }
        }

        public bool TryEvaluateOuterPoint(IDatumCallout text, out Point3D point)
        {
            if (text == null || !text.TryGetCircles(out IList<ICircle> circles) || circles == null || index < 0 || index >= circles.Count)
                return TryGetHelper.Failed(out point);

            ICircle circle = circles[index];
            if (position == AnchorPosition.Center)
            {
                point = circle.Origin;
                return true;
            }

            IFrame frame = text.Frame;
            if (frame == null || !TryOutwardNormalInFrame(text, out Direction inFrame))
                return TryGetHelper.Failed(out point);

            Direction outward = Matrix.CreateTransformToFrame(frame) * inFrame;
            point = circle.Origin + circle.Radius * outward;
            return true;
        }

        public bool TryEvaluateInnerPoint(IDatumCallout text, out Point3D point)
        {
            return TryEvaluateOuterPoint(text, out point);
        }
    }
}
