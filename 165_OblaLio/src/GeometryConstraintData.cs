namespace OblaLio
{
    using OblaLio.Geometry;
    using System;

    /// <summary>
    /// Base class for holding data used for geometry constraints for topology opt.
    /// </summary>
    [Serializable]
    public class GeometryConstraintData : IConstraintData
    {
        /// <summary>
        /// Constraint value.
        /// </summary>
        private double constraintValue;

        /// <summary>
        /// Object Factory - Will create and return a concrete TopoConstraintData object given the constraint type.
        /// </summary>
        /// <param name="constraintType">The type of constraint data to create.</param>
        /// <returns>Constraint implementation.</returns>
        public static GeometryConstraintData Create(GeometryConstraintType constraintType)
        {
            // Any type not listed here, including values added to the enum later, returns null, so
            // callers must check the result.
            if (constraintType == GeometryConstraintType.PercentVolumeReduction)
                return PercentReductionConstraintData.Create();
            else if (constraintType == GeometryConstraintType.TargetVolume)
                return TargetVolumeConstraintData.Create();
            else if (constraintType == GeometryConstraintType.MaximumThickness)
                return MaximumThicknessConstraintData.Create();
            else if (constraintType == GeometryConstraintType.PullDirection)
                return PullDirectionConstraintData.Create();
            else if (constraintType == GeometryConstraintType.OneSidedPullDirection)
                return OneSidedPullDirectionConstraintData.Create();
			
            return null;
        }

        /// <summary>
        /// Get the enum type representing a the class type.
        /// </summary>
        /// <param name="geometryConstraint">Constraint data to query against.</param>
        /// <returns>The constraint type.</returns>
        public static GeometryConstraintType GetTypeFromConstraintData(GeometryConstraintData geometryConstraint)
        {
            // Null or an unrecognised subclass falls back to PercentVolumeReduction, so this
            // mapping is not a reliable way to tell those cases apart.
            var ret = GeometryConstraintType.PercentVolumeReduction;

            if (geometryConstraint is PercentReductionConstraintData)
                ret = GeometryConstraintType.PercentVolumeReduction;
            else if (geometryConstraint is TargetVolumeConstraintData)
                ret = GeometryConstraintType.TargetVolume;
            else if (geometryConstraint is MaximumThicknessConstraintData)
                ret = GeometryConstraintType.MaximumThickness;
            else if (geometryConstraint is PullDirectionConstraintData)
                ret = GeometryConstraintType.PullDirection;
            else if (geometryConstraint is OneSidedPullDirectionConstraintData)
                ret = GeometryConstraintType.OneSidedPullDirection;

            return ret;
        }

        /// <summary>
        /// Prevent external constructors.
        /// </summary>
        protected GeometryConstraintData()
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
    }
}
