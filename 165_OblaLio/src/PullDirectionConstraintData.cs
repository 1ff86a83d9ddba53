namespace OblaLio
{
    using OblaLio.Geometry;
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Pull direction constraint data.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Direction))]
    public class PullDirectionConstraintData : GeometryConstraintData, IHasDirectionConstrainData
    {
        /// <summary>
        /// Interface implemented factory method.
        /// </summary>
        /// <returns>Concrete interface implemented object.</returns>
        public static GeometryConstraintData Create()
        {
            // The default pull direction is +X. The inherited Value is not used and stays 0.
            return new PullDirectionConstraintData()
            {
                Direction = Direction.DirX
            };
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="value">Constraint target value.</param>
        /// <returns>Concrete interface implemented object.</returns>
        public static GeometryConstraintData Create(Direction value)
        {
            return new PullDirectionConstraintData()
            {
                Direction = value
            };
        }

        /// <summary>
        /// Gets or sets the direction parameter for the constraint.
        /// </summary>
        public Direction Direction
        {
            get
            {
                return direction;
            }

            set
            {
                direction = value;
            }
        }

        /// <summary>
        /// Prevent external constructors.
        /// </summary>
        private PullDirectionConstraintData()
        {
        }

        /// <summary>
        /// Pull direction value.
        /// </summary>
        private Direction direction;
    }
}
