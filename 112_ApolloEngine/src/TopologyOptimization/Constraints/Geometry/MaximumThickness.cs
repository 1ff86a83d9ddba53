using UnitsNet;

namespace Apollo.Engine.TopologyOptimization.Constraints.Geometry
{
    /// <summary>
    /// Defines a constraint that ensures the output design has a maximum thickness
    /// so that an additive manufacturing process can be tuned for a higher resolution
    /// for that region
    /// </summary>
    public class MaximumThickness : GeometryConstraint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MaximumThickness"/> class
        /// </summary>
        /// <param name="maxThickness">The maximum thickness of the resulting design</param>
        public MaximumThickness(Length maxThickness)
        {
            // Length carries its unit, so 2 millimeters and 0.002 meters describe the same limit.
            // This constructor applies no range to the value.
            MaxThickness = maxThickness;
        }

        /// <summary>
        /// Gets the maximum thickness constraint
        /// </summary>
        public Length MaxThickness { get; private set; }
    }
}
