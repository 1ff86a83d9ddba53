namespace OblaLio
{
using System;

/// <summary>
/// Percent compliance increase constraint data.
/// </summary>
[Serializable]
public class PercentComplianceIncreaseConstraintData : SolutionConstraintData
    {
        /// <summary>
        /// Interface implemented factory method.
        /// </summary>
        /// <returns>Concrete interface implemented object.</returns>
        public static SolutionConstraintData Create()
        {
            // The default compliance increase is a fraction of 0.6, the same as the volume
            // reduction default.
            return new PercentComplianceIncreaseConstraintData()
            {
                Value = 0.6
            };
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="value">Constraint target value.</param>
        /// <returns>Concrete interface implemented object.</returns>
        public static SolutionConstraintData Create(double value)
        {
            return new PercentComplianceIncreaseConstraintData()
            {
                Value = value
            };
        }

        /// <summary>
        /// Prevent external constructors.
        /// </summary>
        private PercentComplianceIncreaseConstraintData()
        {
        }
    }
}
