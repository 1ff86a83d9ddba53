/*
 * Ties one component's solver transform to springs and fixed-value constraints on its four
 * quaternion and three translation parameters, and moves their targets. Update with three matrices
 * stores the changes and the starting transform; Update(t) then computes a target part way along
 * the change and writes it into every spring and constraint.
 */
using OblaLio.ConstraintSolver;
using static OblaLio.ConstraintSolver.LagrangianSolver;
using OblaLio.Geometry;

namespace OblaLio.ComponentConstraintSolver
{
    public class UpdateableTransform
    {
        public Spring[] Springs;
        public Constraint WeakCenterSpring;
        public ConstantConstraint[] ConstantConstraints;

        private TransformConstraintSolver.Transform transform;
        private Matrix initial;
        private Matrix currentChange;
        private Matrix desiredChange;

        private bool strong;
        /// <summary>
        /// Strong components get tolerance 1e-3 on rotation and 1e-1 on translation; others get
        /// 1e-4 on both plus, when OriginLocal is set, a weak center spring, which then needs
        /// OriginWorld set too.
        /// </summary>
        public UpdateableTransform(ComponentInfo info, bool strong)
        {
            transform = info.Transform;
            Springs = new Spring[7];
            this.strong = strong;

            double tolerance = 1e-3;
            double tolerance2 = 1e-1;

            if (!strong)
            {
                if (info.OriginLocal != null)
                {
                    Vector v1 = info.OriginLocal.Value - Point3D.Origin;
                    Vector v2 = info.OriginWorld.Value - Point3D.Origin;
                    double scale = .007;
                    // Scaled difference 0.007 times the transformed local origin minus 0.007 times
                    // the world origin; its dot product with itself is the squared length.
                    var sum = new TransformConstraintSolver.VectorSum(scale, transform * v1, -scale, new TransformConstraintSolver.CVector(v2));
                    WeakCenterSpring = (TransformConstraintSolver.FVector)sum * (TransformConstraintSolver.FVector)sum;
                }
                tolerance = 1e-4;
                tolerance2 = 1e-4;
            }

            Springs[0] = new Spring(transform.Rotation.Qw, tolerance);
            Springs[1] = new Spring(transform.Rotation.Qx, tolerance);
            Springs[2] = new Spring(transform.Rotation.Qy, tolerance);
            Springs[3] = new Spring(transform.Rotation.Qz, tolerance);
            Springs[4] = new Spring(transform.Translation.X, tolerance2);
            Springs[5] = new Spring(transform.Translation.Y, tolerance2);
            Springs[6] = new Spring(transform.Translation.Z, tolerance2);

            ConstantConstraints = new ConstantConstraint[7];
            ConstantConstraints[0] = new ConstantConstraint(transform.Rotation.Qw);
            ConstantConstraints[1] = new ConstantConstraint(transform.Rotation.Qx);
            ConstantConstraints[2] = new ConstantConstraint(transform.Rotation.Qy);
            ConstantConstraints[3] = new ConstantConstraint(transform.Rotation.Qz);
            ConstantConstraints[4] = new ConstantConstraint(transform.Translation.X);
            ConstantConstraints[5] = new ConstantConstraint(transform.Translation.Y);
            ConstantConstraints[6] = new ConstantConstraint(transform.Translation.Z);
        }
        /// <summary>
        /// Stores the changes and the start transform; Update(t) does nothing until both changes
        /// are set.
        /// </summary>
        public void Update(Matrix currentChange, Matrix desiredChange, Matrix initial)
        {
            this.currentChange = currentChange;
            this.desiredChange = desiredChange;
            this.initial = initial;
        }
        /// <summary>
        /// Scales a rigid motion by t. With a rotation, it turns by t times the angle about the
        /// same axis line and shifts by t times the translation's component along that axis;
        /// otherwise it shifts by t times the translation. For t=0.5 and a 90° turn the result
        /// turns 45°; t=1 returns the matrix itself.
        /// </summary>
        public static Matrix InterpolatedMatrix(Matrix matrix, double t)
        {
            if (t == 1.0)
                return matrix;

            Matrix interpolated;
            ILine axis;
            double angle;
            if (matrix.TryGetRotation(out axis, out angle))
            {
                interpolated = Matrix.CreateTranslation(t * Vector.Dot(axis.Direction, matrix.Translation) * axis.Direction)
                    * Matrix.CreateRotationAboutAxis(axis, t * angle);
            }
            else
            {
                interpolated = Matrix.CreateTranslation(t * matrix.Translation);
            }

            return interpolated;
        }
        public void Update(double t)
        {
            if (desiredChange == null || currentChange == null)
                return;

            // Takes part t of the remaining step desiredChange times the inverse of currentChange,
            // applied after currentChange times initial; t=0 gives currentChange times initial,
            // and t=1 gives desiredChange times initial.
            var target = new TransformConstraintSolver.Transform(InterpolatedMatrix(desiredChange * currentChange.Inverse, t) * currentChange * initial);

            Vector q = target.Rotation.Quaternion.Q;
            double w = target.Rotation.Quaternion.W;
            Vector f = target.Translation.F;

            double dot = Vector.Dot(transform.Rotation.Quaternion.Q, q);
            // q and −q give the same rotation; flipping when the dot product with the current
            // quaternion is below DoubleAccuracy keeps targets on the current side, so the springs
            // do not pull toward the opposite sign.
            if (transform.Rotation.Quaternion.W * w + dot < Accuracy.DoubleAccuracy)
            {
                q = -q;
                w = -w;
            }

            Springs[0].X0 = w;
            Springs[1].X0 = q.X;
            Springs[2].X0 = q.Y;
            Springs[3].X0 = q.Z;
            Springs[4].X0 = f.X;
            Springs[5].X0 = f.Y;
            Springs[6].X0 = f.Z;

            ConstantConstraints[0].value = w;
            ConstantConstraints[1].value = q.X;
            ConstantConstraints[2].value = q.Y;
            ConstantConstraints[3].value = q.Z;
            ConstantConstraints[4].value = f.X;
            ConstantConstraints[5].value = f.Y;
            ConstantConstraints[6].value = f.Z;
        }
    }
}
