/*
 * Holds one component's solver transform, its reference accuracy, and optional origins in world
 * and local coordinates.
 */
using System.Collections.Generic;
using OblaLio.ConstraintSolver;
using OblaLio.Geometry;

namespace OblaLio.ComponentConstraintSolver
{
    public class ComponentInfo
    {
        public TransformConstraintSolver.Transform Transform;
        public double Accuracy;
        public Point3D? OriginWorld;
        public Point3D? OriginLocal;
        /// <summary>
        /// Only the first call has effect; it also adds a quaternion normalization constraint on
        /// the new rotation to constraints.
        /// </summary>
        public void AddTransform(Matrix currentMatrix, double accuracy,
            ICollection<Constraint> constraints)
        {
            if (Transform != null)
                return;

            Transform = new TransformConstraintSolver.Transform(currentMatrix);

            Accuracy = accuracy;

            constraints.Add(new TransformConstraintSolver.QuaternionNormalizationConstraint(Transform.Rotation));
        }
    }
}
