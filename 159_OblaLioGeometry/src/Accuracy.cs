using System;
using OblaLio.Geometry;

namespace OblaLio.Geometry {
    /// <summary>
    /// Access geometric accuracy properties.
    /// </summary>
    public static class Accuracy {

        /// <summary>
        /// Default format for displaying doubles.
        /// </summary>
        public const string DefaultDoubleFormat = "0.#####";

        /// <summary>
        /// The maximum double precision float allowed; accuracy: 1e13
        /// </summary>
        public static readonly double MaxDouble = 1e13;

        /// <summary>
        /// The doublePrecision: 1e-13
        /// </summary>
        public static readonly double DoubleAccuracy = 1.0e-13;

        /// <summary>
        /// The doublePrecision swuared: 1e-26
        /// </summary>
        public static readonly double DoubleAccuracySquared = DoubleAccuracy * DoubleAccuracy;

        /// <summary>
        /// Length accuracy: 1e-8
        /// </summary>
        public static readonly double LengthAccuracy = 1.0e-8;

        /// <summary>
        /// The smallest length told apart: the length accuracy.
        /// </summary>
        public static readonly double LinearResolution = LengthAccuracy;

        /// <summary>
        /// The length accuracy squared: 1e-16
        /// </summary>
        public static readonly double LengthAccuracySquared = LengthAccuracy * LengthAccuracy;

        /// <summary>
        /// Tolerance for fitting surfaces.
        /// </summary>
        public static readonly double FitTolerance = 1e-5;

        /// <summary>
        /// Dot tangency tolerance: 0.99965
        /// </summary>
        public static readonly double TangentDotTolerance = 0.99965;

        /// <summary>
        /// Tangent tolerance radians: 0.02618
        /// </summary>
        public static readonly double TangentToleranceRadians = 0.02618;

        /// <summary>
        /// Dot Silhoutte tolerance: 0.0035
        /// </summary>
        public static readonly double SilhouetteDotTolerance = 0.0035;

        /// <summary>
        /// Mirror accuracy
        /// </summary>
        public static readonly double MirrorAccuracy = 10 * LengthAccuracy;

        /// <summary>
        /// Angle accuracy: 1e-6
        /// </summary>
        public static readonly double AngleAccuracy = 1.0e-6;

        /// <summary>
        /// Angle of ~1 degree in Cosine-space: 0.999872
        /// </summary>
        public static readonly double AngularPerpendicularityThresholdCos = 0.999872003;

        /// <summary>
        /// Linear modeling range, a maximum bound for all three euclidean axes.
        /// </summary>
        public static Bounds<double> LinearModelingRange {
            get {
                return linearModelingRange;
            }
            set {
                linearModelingRange = value;
            }
        }
        /// <summary>
        /// Shared mutable range; changing it through the setter changes ModelingRange for every
        /// caller.
        /// </summary>
        static Bounds<double> linearModelingRange= new Bounds<double>(-1000.0, 1000.0);

        /// <summary>
        /// Access modeling range.
        /// </summary>
        public static Box ModelingRange { get { return new Box(new Point3D[] { new Point3D(LinearModelingRange.Start,LinearModelingRange.Start,LinearModelingRange.Start),new Point3D(LinearModelingRange.End,LinearModelingRange.End,LinearModelingRange.End) }); } }


        /// <summary>
        /// Determine if a length has an extremely large value relative to the Geometry Lib set accuracy.
        /// </summary>
        /// <param name="length">the length</param>
        /// <returns>True if length |l| is greater than 1 and its 1/|l| is zero according to <see cref="Accuracy.LengthIsZero"/></returns>
        public static bool LengthIsVeryLarge(double length) {
            // 1/|l| is zero within 1e-8 once |l| is at least 1e8, so 1e8 counts as very large
            // while 1e7 does not.
            return System.Math.Abs(length) > 1 && LengthIsZero(System.Math.Abs( 1 / length));
        }

        /// <summary>
        /// Determine if passed in length is less than -LengthAccuracy, negative.
        /// </summary>
        /// <param name="length">the length</param>
        public static bool LengthIsNegative(this double length) {
            return length < -LengthAccuracy;
        }
        /// <summary>
        /// Determine if passed in length is greater than LengthAccuracy, positive.
        /// </summary>
        /// <param name="length">the length</param>
        public static bool LengthIsPositive(this double length) {
            return length > LengthAccuracy;
        }
        /// <summary>
        /// Determine if passed in length is LengthAccuracy away from zero. Absolute tolerance =  +/-1e-8
        /// </summary>
        /// <param name="length">the length</param>
        /// <returns>True if the length -is- less than or equal to LengthAccuracy, and -is- greater than -LengthAccuracy</returns>
        public static bool LengthIsZero(this double length) {
            // Both bounds are inclusive, so exactly plus or minus 1e-8 counts as zero.
            return (length <= LengthAccuracy && length >= -LengthAccuracy);
        }

        /// <summary>
        /// Private static and never called, so it hides nothing visible outside the class.
        /// </summary>
        private static bool Equals(object obj) {
            return false;
        }

        /// <summary>
        /// Determine if passed in double is greaterh than DoubleAccuracy, positive.
        /// </summary>
        /// <param name="a">the double</param>
        public static bool DoubleIsPositive(double a) {
            return  a > DoubleAccuracy;
        }

        /// <summary>
        /// Determine if passed in doubles difference are EqualDoubles up to tolerance 1e-13 using double accuracy.
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        /// <returns></returns>
        public static bool EqualDoubles(this double a, double b) {
            return WithinTolerance(a, b, DoubleAccuracy, DoubleAccuracy);
        }

        /// <summary>
        /// Determine if passed in doubles difference are EqualDoubles using length accuracy
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        public static bool EqualLengths(this double a, double b) {
            // Absolute tolerance 1e-8 with a relative tolerance of only 1e-13, so lengths are
            // compared effectively in absolute terms.
            return WithinTolerance(a, b, DoubleAccuracy, LengthAccuracy);
        }

        /// <summary>
        /// Determine if passed in doubles difference are EqualDoubles using angular accuracy
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        public static bool EqualAngles(this double a, double b) {
            return WithinTolerance(a, b, DoubleAccuracy, AngleAccuracy);
        }

        public static bool AreaVolumesWithinTolerance(double a, double b, double relativeTolerance) {
            // Relative test scaled by a + b without Abs, so it assumes non-negative inputs; two
            // zeros compare equal because 0 <= 0.
            return System.Math.Abs(a - b) <= (a + b) * relativeTolerance;
        }

        /// <summary>
        /// Determine if passed in area value difference are <see cref="AreaVolumesWithinTolerance"/> up to the length tolerance <see cref="LengthAccuracy"/>
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        public static bool EqualAreas(double a, double b) {
            // With relative tolerance 1e-8, areas 100 and 100.000001 differ by 1e-6 against a
            // limit of about 2e-6, so they are equal.
            return AreaVolumesWithinTolerance(a, b, LengthAccuracy);
        }

        /// <summary>
        /// Determine if passed in volume value difference are <see cref="AreaVolumesWithinTolerance"/> up to the length tolerance <see cref="LengthAccuracy"/>
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        public static bool EqualVolumes(double a, double b) {
            return AreaVolumesWithinTolerance(a, b, LengthAccuracy);
        }

        /// <summary>
        /// Compare two doubles up to the accuracy of 1e-13.
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        /// <returns><see cref="CompareWithTolerance"/> with relative and absolute accuracy DoubleAccuracy</returns>
        public static int CompareDoubles(double a, double b) {
            return CompareWithTolerance(a, b, DoubleAccuracy, DoubleAccuracy);
        }

        /// <summary>
        /// Compare two doubles as length double values up to accuracy 1e-8.
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        public static int CompareLength(double a, double b) {
            return CompareWithTolerance(a, b, LengthAccuracy, LengthAccuracy);
        }

        /// <summary>
        /// Compare two doubles as angle double values up to accuracy 1e-6.
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        public static int CompareAngle(double a, double b) {
            return CompareWithTolerance(a, b, AngleAccuracy, AngleAccuracy);
        }


        /// <summary>
        /// Compares with tolerance - including both  relative and absolute tolerances.
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        /// <param name="relativeTolerance">relative tolerance of equality</param>
        /// <param name="absoluteTolerance">absolute tolerance of equality</param>
        /// <returns></returns>
        public static int CompareWithTolerance(double a, double b, double relativeTolerance, double absoluteTolerance) {
            // Inputs within tolerance return 0; otherwise plain CompareTo ordering applies, which
            // places NaN below every number.
            if (WithinTolerance(a, b, relativeTolerance, absoluteTolerance)) return 0;
            return a.CompareTo(b);
        }

        /// <summary>
        /// Determines whether a and b are within the passed in tolerance of LengthAccuracy.
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        /// <param name="relativeTolerance">the relationship tolerance for determining differences</param>
        /// <returns>true if they are within the relative tolerance or the absolute LengthAccuracy of 1e-8</returns>
        public static bool WithinTolerance(this double a, double b, double relativeTolerance) {
            return WithinTolerance(a, b, relativeTolerance, LengthAccuracy);
        }
        /// <summary>
        /// Determines whether a and b are within the passed in absolute tolerances.
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        /// <param name="relativeTolerance">the relationship tolerance for determining differences</param>
        /// <param name="absoluteTolerance">the absolute tolerance for determining differences</param>
        /// <returns>true if they are within the relative or absolute tolerances</returns>
        public static bool WithinTolerance(this double a, double b, double relativeTolerance, double absoluteTolerance) {
            // Exactly one operand being positive infinity is unequal; two like infinities fall
            // through to a - b, which is NaN, so both tests below fail and the result is false.
            if (double.IsPositiveInfinity(a) ^ double.IsPositiveInfinity(b))
                return false;
            if (double.IsNegativeInfinity(a) ^ double.IsNegativeInfinity(b))
                return false;

            double ad = Math.Abs(a - b);
            // Strict less-than for the absolute part, but the relative part below allows equality.
            if (ad < absoluteTolerance) {
                return true;
            }
            // Relative tolerance is measured against half the magnitude of the sum, which equals
            // |a| when a and b are close; for 1000 and 1000.0001 with a relative tolerance of 1e-6
            // the limit is 1e-3, so they are equal.
            return ad <= (relativeTolerance * 0.5 * Math.Abs(a + b));
        }

        /// <summary>
        /// DEPRECATED. Will be removed in a future release.
        /// Determine if square of length is zero.
        /// </summary>
        public static bool LengthSquaredIsZero(this double lengthSquared) {
            // Comparison against 1e-16, the square of LengthAccuracy, so a squared length below
            // that counts as zero.
            return Math.Abs(lengthSquared) < Accuracy.LengthAccuracySquared;
        }
        /// <summary>
        /// DEPRECATED. Will be removed in a future release.
        /// Determine if cube of length is zero.
        /// </summary>
        public static bool LengthCubeIsZero(double lengthCube) {
            return Math.Abs(lengthCube) < Accuracy.LengthAccuracySquared * Accuracy.LengthAccuracy;
        }
        /// <summary>
        /// DEPRECATED. Will be removed in a future release.
        /// Determine if area is less than -LengthAccuracySquared, negative.
        /// </summary>
        public static bool AreaIsNegative(double area) {
            return area < -Accuracy.LengthAccuracySquared;
        }
        /// <summary>
        /// DEPRECATED. Will be removed in a future release.
        /// Determine if angle is zero.
        /// </summary>
        public static bool AngleIsZero(this double angle) {
            return Math.Abs(angle) < Accuracy.AngleAccuracy;
        }
        /// <summary>
        /// DEPRECATED. Will be removed in a future release.
        /// Determine if angle is less than the angular tolerance, negative.
        /// </summary>
        public static bool AngleIsNegative(double angle) {
            return angle <= -Accuracy.AngleAccuracy;
        }
        /// <summary>
        /// DEPRECATED. Will be removed in a future release.
        /// Determine if angle is more than the angular tolerance, positive.
        /// </summary>
        public static bool AngleIsPositive(this double angle) {
            return angle >= Accuracy.AngleAccuracy;
        }

        /// <summary>
        /// DEPRECATED. Will be removed in a future release.
        /// Determine if angle is below the angular threshold.
        /// </summary>
        public static bool BelowAngularThreshold(double angle) {
            return System.Math.Abs(angle) < UIAccuracy.AngularThreshold;
        }

        /// <summary>
        /// Determine if passed in doubles difference are EqualDoubles using mirror accuracy.
        /// </summary>
        /// <param name="a">the double</param>
        /// <param name="b">the double</param>
        public static bool EqualMirrors(double a, double b) {
            return Accuracy.WithinTolerance(a, b, Accuracy.MirrorAccuracy, Accuracy.MirrorAccuracy);
        }

        /// <summary>
        /// Determine if passed in double is not NaN, infinity or negative infinity.
        /// </summary>
        /// <param name="a">the double</param>
        public static bool ValidDoubleValue(double a) {
            return !(double.IsNaN(a) || double.IsPositiveInfinity(a) || double.IsNegativeInfinity(a));
        }

        /// <summary>
        /// Determine if none of the passed in double values is NaN, infinity or negative infinity.
        /// </summary>
        /// <param name="values">the doubles</param>
        public static bool ValidDoubleValues(params double[] values) {
            foreach (double a in values) {
                if (!ValidDoubleValue(a)) return false;
            }
            return true;
        }

    }
}
