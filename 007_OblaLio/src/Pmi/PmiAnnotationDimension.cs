/*
 * Holds one dimension annotation as plain settable properties with no checks or logic of its own,
 * extending PmiAnnotation and marked Serializable for .NET runtime serialization.
 */
using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A dimension: its value and tolerance, its kind, its terminators and the points of its
    /// extension and dimension lines in the annotation plane.
    /// </summary>
    [Serializable]
    public class PmiAnnotationDimension : PmiAnnotation
    {
        public double Value { get; set; }

        public DimensionType DimensionType { get; set; }

        public DimensionMainType DimensionMainType { get; set; }

        public DimensionUnit DimensionUnit { get; set; }

        public DimensionToleranceType DimensionToleranceType { get; set; }

        /// <summary>
        /// Nothing in this class ties this flag to the tolerance values below, so they can be set
        /// whatever it holds.
        /// </summary>
        public bool HasTolerance { get; set; }

        public double ToleranceHi { get; set; }

        public double ToleranceLow { get; set; }

        /// <summary>
        /// The text bounds are stored apart from the numeric ones, and neither is derived from the
        /// other here.
        /// </summary>
        public string ToleranceUpperStr { get; set; }

        public string ToleranceLowerStr { get; set; }

        public Arrow Arrow1 { get; set; }

        public Arrow Arrow2 { get; set; }

        public ArrowSymbol StartSymbol { get; set; }

        public ArrowSymbol EndSymbol { get; set; }

        public bool IsArrowsOutside { get; set; }

        public LeaderTerminatorState LeaderTerminatorState { get; set; }

        /// <summary>
        /// Each point is a bare double array that is null until set, and its length and coordinate
        /// order are not checked.
        /// </summary>
        public double[] FirstExtensionLinePoint { get; set; }

        public double[] SecondExtensionLinePoint { get; set; }

        public double[] DimensionLineStart { get; set; }

        public double[] DimensionLineEnd { get; set; }

        public double[] AngleDimensionCenter { get; set; }

        public double[] CenterPointOfExtensionLines { get; set; }
    }
}
