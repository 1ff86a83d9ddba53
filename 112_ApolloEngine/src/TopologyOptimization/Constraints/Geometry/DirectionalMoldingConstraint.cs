using System.Numerics;

namespace Apollo.Engine.TopologyOptimization.Constraints.Geometry
{
    /// <summary>
    /// Defines a constraint that forces a design to be moldable along the assigned molding direction: from one side
    /// only, or from both sides of that axis when the direction is two-sided.
    /// </summary>
    public class DirectionalMoldingConstraint : GeometryConstraint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DirectionalMoldingConstraint"/> class
        /// </summary>
        /// <param name="moldingDirection">The molding direction in cartesian coordinates to enforce the constraint</param>
        /// <param name="isTwoSidedDirection">Whether the design must be moldable from both sides of the direction</param>
        public DirectionalMoldingConstraint(Vector3 moldingDirection, bool isTwoSidedDirection)
        {
            MoldingDirection = moldingDirection;
            IsTwoSidedDirection = isTwoSidedDirection;
        }

        /// <summary>
        /// Gets or sets the molding vector to enforce this constraint.
        /// </summary>
        public Vector3 MoldingDirection { get; set; }

        /// <summary>
        /// Gets whether the design must be moldable from both sides of the molding direction.
        /// </summary>
        public bool IsTwoSidedDirection { get; }
    }
}
