namespace OblaLio
{
    using System;

    /// <summary>
    /// Target frequency constraint data.
    /// </summary>
    [Serializable]
    public class TargetFrequencyConstraintData : SolutionConstraintData
    {
        /// <summary>
        /// Interface implemented factory method.
        /// </summary>
        /// <returns>Concrete interface implemented object.</returns>
        public static SolutionConstraintData Create()
        {
            // The default target frequency is 1000, in whatever units the solver expects.
            return new TargetFrequencyConstraintData()
            {
                Value = 1000
            };
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="value">Constraint target value.</param>
        /// <returns>Concrete interface implemented object.</returns>
        public static SolutionConstraintData Create(double value)
        {
            return new TargetFrequencyConstraintData()
            {
                Value = value
            };
        }

        /// <summary>
        /// Prevent external constructors.
        /// </summary>
        private TargetFrequencyConstraintData()
        {
        }
    }
}
