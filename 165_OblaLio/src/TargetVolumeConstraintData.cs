namespace OblaLio
{
    using System;

    /// <summary>
    /// Target volume constraint data.
    /// </summary>
    [Serializable]
    public class TargetVolumeConstraintData : GeometryConstraintData
    {
        /// <summary>
        /// Interface implemented factory method.
        /// </summary>
        /// <returns>Concrete interface implemented object.</returns>
        public static GeometryConstraintData Create()
        {
            // The default target volume is 0, which has no meaning as a target; callers are
            // expected to set a real value.
            return new TargetVolumeConstraintData()
            {
                Value = 0
            };
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="value">Constraint target value.</param>
        /// <returns>Concrete interface implemented object.</returns>
        public static GeometryConstraintData Create(double value)
        {
            return new TargetVolumeConstraintData()
            {
                Value = value
            };
        }

        /// <summary>
        /// Prevent external constructors.
        /// </summary>
        private TargetVolumeConstraintData()
        {
        }
    }
}
