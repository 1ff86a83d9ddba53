using System;
using System.Linq;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Provides options for the Facets Reduce command.
    /// </summary>
    public class FacetReduceOptions
    {
        /// <summary>
        /// Default reduction is 0.2 of the triangles, and a max error of 0.0.
        /// </summary>
        public static readonly double DefaultTriangleReduction = 0.2;
        public static readonly double DefaultMaxError = 0.0;

        private double _triangleReduction;

        /// <summary>
        /// Get or set the maximum allowed deviation from the original mesh as measured in sketch units.
        /// </summary>
        public double MaxError { get; set; }

        /// <summary>
        /// Get or set the overall reduction in the number of triangles in the output body.
        /// </summary>
        public double TriangleReduction
        {
            get
            {
                return _triangleReduction;
            }
            set
            {
                // Values outside 0 to 1 throw; both ends are allowed, so 0.0 and 1.0 are accepted.
                if (value > 1.0 || value < 0.0)
                    throw new System.ArgumentException("Percentage value must be between 0 and 1.");
                _triangleReduction = value;
            }
        }

        /// <summary>
        /// Create an instance of the FacetReduceOptions.
        /// </summary>
        public FacetReduceOptions()
        {
            MaxError = DefaultMaxError;
            // Set through the property so the default also passes the range check.
            TriangleReduction = DefaultTriangleReduction;
        }
    }
}
