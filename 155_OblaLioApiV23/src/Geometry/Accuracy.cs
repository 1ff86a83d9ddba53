using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Provides access to the default accuracies and tolerances for real-number comparison.
    /// Work with length and angles in user-scale terms.
    /// </summary>
    public static class Accuracy
    {
        /// <summary>
        /// Equivalent to when lengths A and B are equal or if they differ by less than LinearResolution.
        /// </summary>
        public static double LinearResolution
        {
            get
            {
                return OblaLio.Geometry.Accuracy.LengthAccuracy;
            }
        }

        /// <summary>
        /// Equivalent to when angles A and B are equal or if they differ by less than AngularResolution.
        /// </summary>
        public static double AngularResolution
        {
            get
            {
                return OblaLio.Geometry.Accuracy.AngleAccuracy;
            }
        }

        /// <summary>
        /// Returns true if length lengthA and length lengthB are equal or within an allowable distance, such as because of numeric error.
        /// </summary>
        public static bool EqualLengths(double lengthA, double lengthB)
        {
            return OblaLio.Geometry.Accuracy.EqualLengths(lengthA, lengthB);
        }

        /// <summary>
        /// Returns true if area areaA and area areaB are equal or within an allowable squared distance, such as because of numeric error.
        /// </summary>
        public static bool EqualAreas(double areaA, double areaB)
        {
            return OblaLio.Geometry.Accuracy.EqualAreas(areaA, areaB);
        }

        /// <summary>
        /// Returns true if volume volumeA and volume volumeB are equal or within an allowable cubed distance, such as because of numeric error.
        /// </summary>
        public static bool EqualVolumes(double volumeA, double volumeB)
        {
            return OblaLio.Geometry.Accuracy.EqualVolumes(volumeA, volumeB);
        }

        /// <summary>
        /// Returns true if angle angleA and angle angleB are equal or within an allowable angle, such as because of numeric error.
        /// </summary>
        public static bool EqualAngles(double angleA, double angleB)
        {
            return OblaLio.Geometry.Accuracy.EqualAngles(angleA, angleB);
        }

        /// <summary>
        /// Returns true if the specified length is negative, but outside of system accuracy.
        /// </summary>
        public static bool LengthIsNegative(double length)
        {
            return OblaLio.Geometry.Accuracy.LengthIsNegative(length);
        }

        /// <summary>
        /// Returns true if the specified length is positive, but outside of system accuracy.
        /// </summary>
        public static bool LengthIsPositive(double length)
        {
            return OblaLio.Geometry.Accuracy.LengthIsPositive(length);
        }

        /// <summary>
        /// Returns true if the specified length is zero, or within system accuracy.
        /// </summary>
        public static bool LengthIsZero(double length)
        {
            return OblaLio.Geometry.Accuracy.LengthIsZero(length);
        }

        /// <summary>
        /// Returns true if the specified angle is negative, but outside of system accuracy.
        /// </summary>
        public static bool AngleIsNegative(double angle)
        {
            return OblaLio.Geometry.Accuracy.AngleIsNegative(angle);
        }

        /// <summary>
        /// Returns true if the specified angle is positive, but outside of system accuracy.
        /// </summary>
        public static bool AngleIsPositive(double angle)
        {
            return OblaLio.Geometry.Accuracy.AngleIsPositive(angle);
        }

        /// <summary>
        /// Returns true if the specified angle is zero, or within system accuracy.
        /// </summary>
        public static bool AngleIsZero(double angle)
        {
            return OblaLio.Geometry.Accuracy.AngleIsZero(angle);
        }

        /// <summary>
        /// Returns 0 if lengths lengthA and lengthB are equal or within an allowable distance, such as because of numeric error.
        /// </summary>
        public static int CompareLengths(double lengthA, double lengthB)
        {
            // Values within tolerance compare as 0 before the ordering test. Two values can each
            // be equal to a third without being equal to each other, so the tolerance is not
            // transitive.
            if (Accuracy.EqualLengths(lengthA, lengthB))
                return 0;
            return lengthA < lengthB ? -1 : 1;
        }

        /// <summary>
        /// Returns 0 if angles angleA and angleB are equal or within an allowable angle, such as because of numeric error.
        /// </summary>
        public static int CompareAngles(double angleA, double angleB)
        {
            // Same tolerance-then-order rule as lengths, using the angle tolerance.
            if (Accuracy.EqualAngles(angleA, angleB))
                return 0;
            return angleA < angleB ? -1 : 1;
        }

        /// <summary>
        /// Returns 0 if areas areaA and areaB are equal or within an allowable squared distance, such as because of numeric error.
        /// </summary>
        public static int CompareAreas(double areaA, double areaB)
        {
            // Same pattern with the area tolerance.
            if (Accuracy.EqualAreas(areaA, areaB))
                return 0;
            return areaA < areaB ? -1 : 1;
        }

        /// <summary>
        /// Returns 0 if volumes volumeA and volumeB are equal or within an allowable cubed distance, such as because of numeric error.
        /// </summary>
        public static int CompareVolumes(double volumeA, double volumeB)
        {
            // Same pattern with the volume tolerance.
            if (Accuracy.EqualVolumes(volumeA, volumeB))
                return 0;
            return volumeA < volumeB ? -1 : 1;
        }
    }
}
