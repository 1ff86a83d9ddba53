/*
 * Keeps a datum point's location and its pinned flag for comparison with a later snapshot. The
 * location is a Point3D stored as an invariant-culture string when serialized. A moved point is a
 * Primary difference, while a change in the pinned state alone is only a Secondary one.
 */
#pragma warning disable 618
namespace OblaLio.Commands
{
    using System;
    using OblaLio.Geometry;
    using OblaLio.Properties;

    [Serializable]
    public class DatumPointValidationWrapper : ValidationWrapper
    {
        [ValidationProperty]
        public string Point
        {
            // The string form is what gets serialized; the setter turns it back into the Point3D
            // that Compare uses.
            get { return point.ConvertToInvariantString(); }
            set { point = value.ConvertFromInvariantStringTo<Point3D>(); }
        }

        [ValidationProperty]
        public bool Pinned
        {
            get { return pinned; }
            set { pinned = value; }
        }

        private Point3D point;
        private bool pinned;

        public DatumPointValidationWrapper() { }
        
        public DatumPointValidationWrapper(IDatumPoint datumPoint)
            : base(datumPoint)
        {
            point = datumPoint.Point;
            pinned = datumPoint.Pinned;
        }

        #region ValidationWrapper Members

        public override string Label
        {
            get { return Resources.ValidationDatumPointLabel; }
        }

        public override string LabelPlural
        {
            get { return Resources.ValidationDatumPointsLabel; }
        }

        public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            DatumPointValidationWrapper other = otherWrapper as DatumPointValidationWrapper;
            if (other == null)//Preconditions are identical in this method, so no need to check for a null other wrapper.
                throw new NotPossibleException();
            MatchResult result = new MatchResult();
            // The location is compared through EqualPoints and not exact equality.
            if (!EqualPoints(point, other.point))
                result.AddDifference("Point", PropertyDifference.Type.Primary);
            // The pinned flag is a plain bool and is compared exactly, but it ranks below a change
            // of position.
            if (pinned != other.pinned)
                result.AddDifference("Pinned", PropertyDifference.Type.Secondary);
            return result;
        }
        #endregion
    }
}
