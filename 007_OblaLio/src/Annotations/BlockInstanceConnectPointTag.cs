using System;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// A leader connect point of a block instance, by index (BlockInstance.ConnectPointTags): 0 is
    /// the block's origin, i (from 1) is the block's (i-1)th connect point location, a segment in
    /// block space (CreateBlockTool stores them so). Points are in model space, through the
    /// instance's Transform, as the create-block tool maps the segments; a leader attaches at the
    /// segment's start (outer point), and its end is the inner point.
    /// </summary>
    [Serializable]
    public sealed class BlockInstanceConnectPointTag : BlockInstanceConnectPointTagBase, IBlockInstanceConnectPointTag
    {
        private readonly int index;

        public BlockInstanceConnectPointTag(int index)
        {
            this.index = index;
        }

        public int Index => index;

        public override bool Equals(IAnnotationConnectPointTag other)
        {
            return Equals(other as IBlockInstanceConnectPointTag);
        }

        public bool Equals(IBlockInstanceConnectPointTag other)
        {
            return other != null && other.Index == index;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IBlockInstanceConnectPointTag);
        }

        public override int GetHashCode()
        {
            return index;
        }

        public bool TryOutwardNormalInFrame(IBlockInstance text, out Direction dir)
        {
            // The origin has no outward side; a segment points outward from its end to its start.
            if (!TryGetLocation(text, out ITrimmedCurve location) || location == null)
                return TryGetHelper.Failed(out dir);

            Vector outward = location.StartPoint - location.EndPoint;
            if (text.Flipped)
                outward = Matrix.CreateMirror(Plane.PlaneYZ) * outward;
            if (outward.Magnitude == 0)
                return TryGetHelper.Failed(out dir);

            dir = outward.Direction;
            return true;
        }

        public bool TryEvaluateOuterPoint(IBlockInstance text, out Point3D point)
        {
            return TryEvaluatePoint(text, true, out point);
        }

        public bool TryEvaluateInnerPoint(IBlockInstance text, out Point3D point)
        {
            return TryEvaluatePoint(text, false, out point);
        }

        private bool TryEvaluatePoint(IBlockInstance text, bool outer, out Point3D point)
        {
            if (!TryGetLocation(text, out ITrimmedCurve location))
                return TryGetHelper.Failed(out point);

            Point3D local = location == null ? Point3D.Origin : (outer ? location.StartPoint : location.EndPoint);
            point = text.Transform * local;
            return true;
        }

        /// <summary>
        /// Index 0 gives a null location (the origin); an index past the block's locations fails.
        /// </summary>
        private bool TryGetLocation(IBlockInstance text, out ITrimmedCurve location)
        {
            location = null;
            if (text == null || index < 0)
                return false;
            if (index == 0)
                return true;

            IBlock block = text.BlockOccurrence as IBlock;
            ITrimmedCurve[] locations = block?.ConnectPointLocations;
            if (locations == null || index > locations.Length)
                return false;

            location = locations[index - 1];
            return location != null;
        }
    }
}
