using System;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>Represents a transformation matrix.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V23.Geometry.Matrix and OblaLio.Geometry.Matrix(internal).</remarks>
    [Serializable]
    public struct Matrix
    {
        /// <summary>The identity matrix (default(Matrix) unwraps to the kernel identity).</summary>
        public static readonly Matrix Identity;

        /// <summary>The wrapped internal matrix; null for Identity and default(Matrix).</summary>
        readonly OblaLio.Geometry.Matrix subject;

        private Matrix(OblaLio.Geometry.Matrix subject)
        {
            this.subject = subject;
        }

        internal static Matrix Wrap(OblaLio.Geometry.Matrix subject)
        {
            return new Matrix(subject);
        }

        internal static OblaLio.Geometry.Matrix Unwrap(string argName, Matrix wrapper)
        {
            return wrapper.subject ?? OblaLio.Geometry.Matrix.Identity;
        }

        /// <summary>The element at the row and column (as V19's).</summary>
        public double this[int row, int column] { get { return Unwrap("this", this)[row, column]; } }

        /// <summary>The inverse transformation.</summary>
        public Matrix Inverse
        {
            get { return Wrap(Unwrap("this", this).Inverse); }
        }

        /// <summary>A translation by the given vector.</summary>
        public static Matrix CreateTranslation(Vector translation)
        {
            return Wrap(OblaLio.Geometry.Matrix.CreateTranslation(Vector.Unwrap("translation", translation)));
        }

        /// <summary>A rotation by angle (radians) about the given axis.</summary>
        public static Matrix CreateRotation(Line axis, double angle)
        {
            return Wrap(OblaLio.Geometry.Matrix.CreateRotationAboutAxis(Line.Unwrap("axis", axis), angle));
        }

        /// <summary>The transformation that maps the world frame onto the given frame.</summary>
        public static Matrix CreateMapping(Frame frame)
        {
            return Wrap(OblaLio.Geometry.Matrix.CreateTransformToFrame(Frame.Unwrap("frame", frame)));
        }

        /// <summary>True when the matrix is the identity.</summary>
        public bool IsIdentity
        {
            get { return Unwrap("this", this).IsIdentity; }
        }

        /// <summary>The scale factor of the matrix.</summary>
        public double Scale
        {
            get { return Unwrap("this", this).Scale; }
        }

        /// <summary>
        /// Compares the unwrapped matrices, so a default Matrix equals the identity.
        /// </summary>
        public static bool operator ==(Matrix a, Matrix b)
        {
            return Unwrap("a", a) == Unwrap("b", b);
        }

        public static bool operator !=(Matrix a, Matrix b)
        {
            return !(a == b);
        }

        /// <summary>Transforms a length: the length times the scale of the matrix.</summary>
        public static double operator *(Matrix matrix, double length)
        {
            return Unwrap("matrix", matrix) * length;
        }

        /// <summary>True when the matrix rotates.</summary>
        public bool HasRotation
        {
            get { return !Unwrap("this", this).RotationElement.IsIdentity; }
        }

        /// <summary>True when the matrix translates.</summary>
        public bool HasTranslation
        {
            get { return !Unwrap("this", this).Translation.IsLength(0); }
        }

        /// <summary>True when the matrix scales.</summary>
        public bool HasScale
        {
            get { return !OblaLio.Geometry.Accuracy.EqualDoubles(Unwrap("this", this).Scale, 1); }
        }

        /// <summary>
        /// Splits the matrix into its rotation, translation and scale. With the rotation before the
        /// translation, the translation is mapped back through the inverse rotation.
        /// </summary>
        public void Decompose(out Matrix rotation, out Vector translation, out double scale)
        {
            OblaLio.Geometry.Matrix subject = Unwrap("this", this);
            rotation = Wrap(subject.RotationElement);
            scale = subject.Scale;
            translation = Vector.Wrap(subject.RotationElement.Inverse * subject.Translation);
        }

        /// <summary>
        /// The axis and angle of the rotation; false, with a null axis and angle 0, when the matrix
        /// is no rotation.
        /// </summary>
        public bool TryGetRotation(out Line axis, out double angle)
        {
            OblaLio.Geometry.ILine line;
            if (!Unwrap("this", this).TryGetRotation(out line, out angle))
            {
                axis = null;
                angle = 0;
                return false;
            }
            axis = Line.Wrap(line);
            return true;
        }

        /// <summary>The product: matrixB applied first, then matrixA.</summary>
        public static Matrix operator *(Matrix matrixA, Matrix matrixB)
        {
            return Wrap(Unwrap("matrixA", matrixA) * Unwrap("matrixB", matrixB));
        }

        /// <summary>The point moved by this matrix.</summary>
        public static Point operator *(Matrix matrix, Point point)
        {
            return Point.Wrap(Unwrap("matrix", matrix) * Point.Unwrap("point", point));
        }
    
        /// <summary>The direction turned by this matrix.</summary>
        public static Direction operator *(Matrix matrix, Direction dir)
        {
            return Direction.Wrap(Unwrap("matrix", matrix) * Direction.Unwrap("dir", dir));
        }

        /// <summary>The frame moved by this matrix: its origin and axes transformed together.</summary>
        public static Frame operator *(Matrix matrix, Frame frame)
        {
            return Frame.Wrap(new global::OblaLio.Geometry.Frame(Frame.Unwrap("frame", frame), Unwrap("matrix", matrix)));
        }
}
}
