using System.Numerics;

namespace Apollo.Engine.TopologyOptimization.Constraints.Geometry
{
    /// <summary>
    /// Defines a class that represents a constraint that forces a design to be bi-directional
    /// moldable, meaning that it must be moldable from the top an bottom in the assigned molding
    /// direction.
    /// </summary>
    public class BidirectionalMoldingConstraint : GeometryConstraint
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BidirectionalMoldingConstraint"/> class
        /// </summary>
        /// <param name="moldingDirection">
        /// The molding direction in cartesian coordinates to enforce the constraint
        /// </param>
        public BidirectionalMoldingConstraint(Vector3 moldingDirection)
        {
            // The vector is kept exactly as passed and can be replaced later through the public
            // setter. Both opposite directions along this axis are the molding directions.
            MoldingDirection = moldingDirection;
        }

        /// <summary>
        /// Gets or sets the molding vector to enforce this constraint.
        /// </summary>
        public Vector3 MoldingDirection { get; set; }
    }
}
