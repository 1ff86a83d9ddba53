namespace OblaLio
{
    using ApolloAdapter;
    using System;

    /// <summary>
    /// Maximum thickness constraint data.
    /// </summary>
    [Serializable]
    public class MaximumThicknessConstraintData : GeometryConstraintData
    {
        /// <summary>
        /// Interface implemented factory method.
        /// </summary>
        /// <returns>Concrete interface implemented object.</returns>
        public static GeometryConstraintData Create()
        {
            // The default depends on the voxel size at the time of creation. For example, a voxel
            // size of 0.5 gives 3.0. The result is rounded to 6 decimal places to remove float
            // noise from the float multiply.
            return new MaximumThicknessConstraintData()
            {
                // A panel thickness of 6.0 voxels is used as the default estimate.
                Value = Math.Round(ApolloInputManager.Instance.VoxelSize * 6.0f, 6)
            };
        }

        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="value">Constraint target value.</param>
        /// <returns>Concrete interface implemented object.</returns>
        public static GeometryConstraintData Create(double value)
        {
            return new MaximumThicknessConstraintData()
            {
                Value = value
            };
        }

        /// <summary>
        /// Prevent external constructors.
        /// </summary>
        private MaximumThicknessConstraintData()
        {
        }
    }
}
