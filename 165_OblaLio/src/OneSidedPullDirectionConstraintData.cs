namespace OblaLio
{
    using System;
    using System.Xml.Serialization;
    using OblaLio.Geometry;

    /// <summary>
    /// One-sided Pull direction constraint data.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(Direction))]
    public class OneSidedPullDirectionConstraintData : GeometryConstraintData, IHasDirectionConstrainData
    {
        /// <summary>
        /// Interface implemented factory method.
        /// </summary>
        /// <returns>Concrete interface implemented object.</returns>
        public static GeometryConstraintData Create()
        {
            // The default direction is +X, as for the two-sided pull direction. The inherited
            // Value stays 0.
            return new OneSidedPullDirectionConstraintData()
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
            return new OneSidedPullDirectionConstraintData()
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
        private OneSidedPullDirectionConstraintData()
        {
        }

        /// <summary>
        /// One-sided Pull direction value.
        /// </summary>
        private Direction direction;
    }
}
