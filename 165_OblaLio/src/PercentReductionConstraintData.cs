namespace OblaLio
{
    using System;

    /// <summary>
    /// Percent reduction constraint data.
    /// </summary>
    [Serializable]
    public class PercentReductionConstraintData : GeometryConstraintData
    {
        /// <summary>
        /// Interface implemented factory method.
        /// </summary>
        /// <returns>Concrete interface implemented object.</returns>
        public static GeometryConstraintData Create()
        {
            // The default reduction is a fraction of 0.6, not a percentage of 60.
            return new PercentReductionConstraintData()
            {
                Value = 0.6
            };
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="value">Constraint target value.</param>
        /// <returns>Concrete interface implemented object.</returns>
        public static GeometryConstraintData Create(double value)
        {
            return new PercentReductionConstraintData()
            {
                Value = value
            };
        }

        /// <summary>
        /// Prevent external constructors.
        /// </summary>
        private PercentReductionConstraintData()
        {
        }
    }
}
