/*
 * Snapshots a coordinate system as its origin and its three axis directions and compares two
 * snapshots field by field. Each value is held as a geometry type but exposed as an
 * invariant-culture string, so serialization stores text and parsing restores the geometry. Every
 * mismatch is a Primary difference, so moving or rotating the frame always counts as a primary
 * change.
 */
#pragma warning disable 618
namespace OblaLio.Commands
{
    using System;
    using OblaLio.Geometry;
    using OblaLio.Properties;

    [Serializable]
    public class CoordinateSystemValidationWrapper : ValidationWrapper
    {
        /// <summary>
        /// The string form is only the serialized representation. Comparisons use the stored
        /// Point3D, not this text.
        /// </summary>
        [ValidationProperty]
        public string Origin
        {
            get { return origin.ConvertToInvariantString(); }
            set { origin = value.ConvertFromInvariantStringTo<Point3D>(); }
        }

        [ValidationProperty]
        public string DirX
        {
            get { return dirX.ConvertToInvariantString(); }
            set { dirX = value.ConvertFromInvariantStringTo<Direction>(); }
        }

        [ValidationProperty]
        public string DirY
        {
            get { return dirY.ConvertToInvariantString(); }
            set { dirY = value.ConvertFromInvariantStringTo<Direction>(); }
        }

        [ValidationProperty]
        public string DirZ
        {
            get { return dirZ.ConvertToInvariantString(); }
            set { dirZ = value.ConvertFromInvariantStringTo<Direction>(); }
        }
        private Point3D origin;
        private Direction dirX;
        private Direction dirY;
        private Direction dirZ;

        public CoordinateSystemValidationWrapper() { }

        public CoordinateSystemValidationWrapper(ICoordinateSystem csys)
            : base(csys)
        {
            // The three directions are copied as given; nothing here checks that they are
            // orthogonal.
            origin = csys.Origin;
            dirX = csys.DirX;
            dirY = csys.DirY;
            dirZ = csys.DirZ;
        }

        #region ValidationWrapper Members

        public override string Label
        {
            get { return Resources.ValidationCoordinateSystemLabel; }
        }

        public override string LabelPlural
        {
            get { return Resources.ValidationCoordinateSystemsLabel; }
        }

        public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            CoordinateSystemValidationWrapper other = otherWrapper as CoordinateSystemValidationWrapper;
            if (other == null)//Preconditions are identical in this method, so no need to check for a null other wrapper.
                throw new NotPossibleException();
            MatchResult result = new MatchResult();
            // Each axis is tested on its own, so a single rotation can report several differences.
            // Example: a frame turned 90 degrees about Z changes DirX and DirY but not DirZ, which
            // gives two Primary differences.
            if (!EqualPoints(origin, other.origin))
                result.AddDifference("Origin", PropertyDifference.Type.Primary);
            if (!EqualDirections(dirX, other.dirX))
                result.AddDifference("DirX", PropertyDifference.Type.Primary);
            if (!EqualDirections(dirY, other.dirY))
                result.AddDifference("DirY", PropertyDifference.Type.Primary);
            if (!EqualDirections(dirZ, other.dirZ))
                result.AddDifference("DirZ", PropertyDifference.Type.Primary);
            return result;
        }
        #endregion
    }
}
