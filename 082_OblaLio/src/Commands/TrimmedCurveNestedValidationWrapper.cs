/*
 * Captures a trimmed curve's start, middle and end points, its length and its curve type as a
 * wrapper that is compared as a nested property of another wrapper. CompareNested adds each
 * mismatch to the caller's MatchResult under a name built from the caller's property name. Point
 * mismatches are Secondary, while length and type mismatches are Primary.
 */
#pragma warning disable 618
namespace OblaLio.Commands
{
    using System;
    using OblaLio.UserInterface;
    using OblaLio.Geometry;
    using OblaLio.Properties;

    [Serializable]
    public class TrimmedCurveNestedValidationWrapper : NestedValidationWrapper
    {
        [ValidationProperty]
        public string Start
        {
            get { return startPoint.ConvertToInvariantString(); }
            set { startPoint = value.ConvertFromInvariantStringTo<Point3D>(); }
        }

        [ValidationProperty]
        public string Mid
        {
            get { return midPoint.ConvertToInvariantString(); }
            set { midPoint = value.ConvertFromInvariantStringTo<Point3D>(); }
        }

        [ValidationProperty]
        public string End
        {
            get { return endPoint.ConvertToInvariantString(); }
            set { endPoint = value.ConvertFromInvariantStringTo<Point3D>(); }
        }

        [ValidationProperty]
        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        [ValidationProperty]
        public CurveType Type
        {
            get { return curveType; }
            set { curveType = value; }
        }
        private Point3D startPoint;
        private Point3D midPoint;
        private Point3D endPoint;
        private double length;
        private CurveType curveType;

        public TrimmedCurveNestedValidationWrapper() { }

        /// <summary>
        /// Unlike the top-level wrappers, this constructor passes nothing to a base constructor; it
        /// only copies the curve's geometry.
        /// </summary>
        public TrimmedCurveNestedValidationWrapper(ITrimmedCurve trimmedCurve) 
        {
            startPoint = trimmedCurve.StartPoint;
            midPoint = trimmedCurve.MidPoint;
            endPoint = trimmedCurve.EndPoint;
            length = trimmedCurve.Length;
            curveType = TrimmedCurve.GetCurveType(trimmedCurve);
        }

        /// <summary>
        /// Nothing is returned; differences are appended to the MatchResult that the enclosing
        /// wrapper's comparison supplies.
        /// </summary>
        public override void CompareNested(MatchResult matchResult, string classPropertyName, ValidationWrapper otherWrapper, CompareTolerance tolerance)
        {
            TrimmedCurveNestedValidationWrapper other = otherWrapper as TrimmedCurveNestedValidationWrapper;
            if (other == null)
                throw new NotPossibleException();
            if (!EqualPoints(startPoint, other.startPoint))
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "Start"), PropertyDifference.Type.Secondary);
            if (!EqualPoints(midPoint, other.midPoint))
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "Mid"), PropertyDifference.Type.Secondary);
            if (!EqualPoints(endPoint, other.endPoint))
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "End"), PropertyDifference.Type.Secondary);
            // A length difference is reported only when it exceeds this floor and EqualLengths
            // also calls the lengths unequal. Example: 1.0 against 1.0 + 1E-15 stays under the
            // floor, so no Length difference is recorded, whatever EqualLengths would decide.
            double minimumQuantifiableDifference = 1E-14;
            if ((Math.Abs(length - other.length) > minimumQuantifiableDifference) && !EqualLengths(length, other.length))
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "Length"), PropertyDifference.Type.Primary);
            // The curve type is an enum value and is compared exactly; a different type is a
            // Primary difference even when the points match.
            if (this.curveType != other.curveType)
                matchResult.AddDifference(BuildFullPropertyName(classPropertyName, "Type"), PropertyDifference.Type.Primary);
        }
    }
}
