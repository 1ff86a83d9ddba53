/*
 * Stores the origin and direction of a coordinate-system axis line and compares them with another
 * axis snapshot. Both values are kept as geometry types but exposed as invariant-culture strings
 * so they serialize as text. Any mismatch in either value is a Primary difference.
 */
#pragma warning disable 618
namespace OblaLio.Commands
{
    using System;
    using OblaLio.Geometry;
    using OblaLio.Properties;

    [Serializable]
    public class CoordinateSystemAxisValidationWrapper : ValidationWrapper
    {
        /// <summary>
        /// The getter formats the point with the invariant culture, and the setter parses such text
        /// back, so serialized data reads the same on any locale.
        /// </summary>
        [ValidationProperty]
        public string Origin
        {
            get { return origin.ConvertToInvariantString(); }
            set { origin = value.ConvertFromInvariantStringTo<Point3D>(); }
        }

        [ValidationProperty]
        public string Direction
        {
            get { return direction.ConvertToInvariantString(); }
            set { direction = value.ConvertFromInvariantStringTo<Direction>(); }
        }
        private Point3D origin;
        private Direction direction;

        public CoordinateSystemAxisValidationWrapper() { }

        public CoordinateSystemAxisValidationWrapper(ICoordinateSystemAxis csysAxis)
            : base(csysAxis)
        {
            // Only the axis line's origin and direction are captured; nothing else about the axis
            // takes part in the comparison.
            origin = csysAxis.Line.Origin;
            direction = csysAxis.Line.Direction;
        }

        #region ValidationWrapper Members

        public override string Label
        {
            get { return Resources.ValidationCoordinateSystemAxisLabel; }
        }

        public override string LabelPlural
        {
            get { return Resources.ValidationCoordinateSystemAxesLabel; }
        }

        public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            CoordinateSystemAxisValidationWrapper other = otherWrapper as CoordinateSystemAxisValidationWrapper;
            if (other == null)//Preconditions are identical in this method, so no need to check for a null other wrapper.
                throw new NotPossibleException();
            MatchResult result = new MatchResult();
            // Origin and direction go through EqualPoints and EqualDirections rather than exact
            // equality, and each mismatch is recorded independently.
            if (!EqualPoints(origin, other.origin))
                result.AddDifference("Origin", PropertyDifference.Type.Primary);
            if (!EqualDirections(direction, other.direction))
                result.AddDifference("Direction", PropertyDifference.Type.Primary);
            return result;
        }
        #endregion
    }
}
