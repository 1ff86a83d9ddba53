namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Conversion options used in a mesh reduce.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class FacetReduceOptions
    {
        /// <summary>
        /// Default triangle percent to reduce (.2 means 20% reduction).
        /// </summary>
        public static readonly double DefaultTriangleReduction = 0.2;

        /// <summary>
        /// Default max error to reduce.
        /// </summary>
        public static readonly double DefaultMaxError = 0.0;

        /// <summary>
        /// Backing field, so the setter can check the range before storing the value.
        /// </summary>
        private double _triangleReduction;

        /// <summary>
        /// Gets or sets the maximum change in position of a node (must be greater than or equal to 0.0).
        /// </summary>
        public double MaxError { get; set; }
        /// <summary>
        /// Gets or sets the percent of triangles to remove (between 0 and 1).
        /// </summary>
        public double TriangleReduction
        {
            get { return _triangleReduction; }
            set
            {
                // Both 0 and 1 are allowed. A value outside that range throws and leaves the old
                // value in place. NaN fails both comparisons, so it is accepted.
                if (value > 1 || value < 0)
                    throw new ArgumentException("Percentage value must be between 0 and 1.");
                _triangleReduction = value;
            }
        }

        /// <summary>
        /// Create a facet reduce options.
        /// </summary>
        public FacetReduceOptions()
        {
            MaxError = DefaultMaxError;
            // Goes through the range-checked setter. The default 0.2 removes 20% of the triangles.
            TriangleReduction = DefaultTriangleReduction;
        }
    }
}
