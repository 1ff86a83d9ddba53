namespace OblaLio
{
    using System;

    /// <summary>
    /// Base class for holding data used for solution constraints for topology opt.
    /// </summary>
    [Serializable]
    public class SolutionConstraintData : IConstraintData
    {
        /// <summary>
        /// Object Factory - Will create and return a concrete TopoConstraintData object given the constraint type.
        /// </summary>
        /// <param name="constraintType">The type of constraint data to create.</param>
        /// <returns>Constraint implementation.</returns>
        public static SolutionConstraintData Create(SolutionConstraintType constraintType)
        {
            // Any unlisted type returns null, so callers must check the result.
            if (constraintType == SolutionConstraintType.PercentComplianceIncrease)
                return PercentComplianceIncreaseConstraintData.Create();
            else if (constraintType == SolutionConstraintType.TargetFrequency)
                return TargetFrequencyConstraintData.Create();
        
            return null;
        }

        /// <summary>
        /// Get the enum type representing a the class type.
        /// </summary>
        /// <param name="solutionConstraint">Constraint data to query against.</param>
        /// <returns>The constraint type.</returns>
        public static SolutionConstraintType GetTypeFromConstraintData(SolutionConstraintData solutionConstraint)
        {
            // Null or an unknown subclass maps to PercentComplianceIncrease, the same as the real
            // compliance class does.
            var ret = SolutionConstraintType.PercentComplianceIncrease;

            if (solutionConstraint is PercentComplianceIncreaseConstraintData)
                ret = SolutionConstraintType.PercentComplianceIncrease;
            else if (solutionConstraint is TargetFrequencyConstraintData)
                ret = SolutionConstraintType.TargetFrequency;

            return ret;
        }

        /// <summary>
        /// Prevent external constructors.
        /// </summary>
        protected SolutionConstraintData()
        {
        }

        /// <summary>
        /// Gets or sets the constraint value.
        /// </summary>
        public double Value
        {
            get
            {
                return constraintValue;
            }

            set
            {
                constraintValue = value;
            }
        }

        /// <summary>
        /// Constraint value.
        /// </summary>
        private double constraintValue;
    }
}
