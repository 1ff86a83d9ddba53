/*
 * Wraps an internal geometry matrix in a serializable value type for the public V19 API. Every
 * operation unwraps its operands, calls the internal matrix and wraps the result, and collections
 * convert element by element through Wrap and Unwrap. Rotation creation and rotation extraction go
 * through a MatrixStatic instance that is created on first use. The other factories call the
 * internal matrix directly. The Decompose overloads all return the same three parts, but the order
 * of their out parameters decides how the translation is expressed.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Geometry
{
    [ScriptIntellisenseUsage(UsageFilter.NotInLicensedApi)]
    [Serializable]
    public struct Matrix : IEquatable<Matrix>
    {
        /// <summary>
        /// Null in a default-constructed Matrix; Unwrap then substitutes the internal identity, so
        /// such a value acts as the identity in every member.
        /// </summary>
        private readonly global::OblaLio.Geometry.Matrix subject;

        private Matrix(global::OblaLio.Geometry.Matrix subject)
        {
            this.subject = subject;
        }

        private global::OblaLio.Geometry.Matrix Subject { get { return Unwrap("this", this); } }

        internal static Matrix Wrap(global::OblaLio.Geometry.Matrix subject) { return new Matrix(subject); }

        internal static ICollection<Matrix> Wrap(ICollection<global::OblaLio.Geometry.Matrix> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<Matrix> Wrap(IList<global::OblaLio.Geometry.Matrix> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        /// <summary>
        /// argName is not used here; a null subject maps to the internal identity matrix rather
        /// than failing.
        /// </summary>
        internal static global::OblaLio.Geometry.Matrix Unwrap(string argName, Matrix wrapper) { return wrapper.subject ?? global::OblaLio.Geometry.Matrix.Identity; }

        internal static ICollection<global::OblaLio.Geometry.Matrix> Unwrap(string argName, ICollection<Matrix> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<global::OblaLio.Geometry.Matrix> Unwrap(string argName, IList<Matrix> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        #region equality

        /// <summary>
        /// Both sides pass through Unwrap, so a default Matrix is compared as the internal
        /// identity.
        /// </summary>
        public static bool operator ==(Matrix a, Matrix b)
        {
            return a.Subject == b.Subject;
        }

        public static bool operator !=(Matrix a, Matrix b)
        {
            return !(a == b);
        }

        public bool Equals(Matrix other)
        {
            return this == other;
        }

        public override bool Equals(object obj)
        {
            return obj is Matrix && this == (Matrix) obj;
        }

        public override int GetHashCode()
        {
            var subject = Subject;
            return subject != null ? subject.GetHashCode() : 0;
        }

        #endregion

        /// <summary>
        /// Left at its default value, so its subject is null and Unwrap supplies the internal
        /// identity whenever it is used.
        /// </summary>
        public static readonly Matrix Identity;


        private static MatrixStatic factory;
        /// <summary>
        /// Created on first access with SingleCall.Create and kept in factory for later calls.
        /// </summary>
        private static MatrixStatic Static { get { return factory ?? (factory = SingleCall.Create<MatrixStatic>()); } }

        public static Matrix CreateTranslation(Vector translation)
        {
            return Wrap(global::OblaLio.Geometry.Matrix.CreateTranslation(Vector.Unwrap("translation", translation)));
        }

        public static Matrix CreateScale(double scale, Point point)
        {
            Argument.LengthIsPositive("scale", scale);
            return Wrap(global::OblaLio.Geometry.Matrix.CreateScaleAboutPoint(scale, Point.Unwrap("point", point)));
        }

        public static Matrix CreateScale(double scale)
        {
            Argument.LengthIsPositive("scale", scale);
            return Wrap(global::OblaLio.Geometry.Matrix.CreateScale(scale));
        }

        /// <summary>
        /// Goes through MatrixStatic instead of calling the internal matrix directly, in the same
        /// way as TryGetRotation.
        /// </summary>
        public static Matrix CreateRotation(Line axis, double angle)
        {
            return Static.CreateRotation(axis, angle);
        }

        public static Matrix CreateMapping(Frame frame)
        {
            return Wrap(global::OblaLio.Geometry.Matrix.CreateTransformToFrame(Frame.Unwrap("frame", frame)));
        }

        public bool IsIdentity { get { return Subject.IsIdentity; } }
        public bool HasTranslation { get { return !Subject.Translation.IsLength(0); } }
        /// <summary>
        /// Scales within Accuracy.EqualDoubles of 1 count as no scale, so rounding noise is not
        /// reported as a scale.
        /// </summary>
        public bool HasScale { get { return !global::OblaLio.Geometry.Accuracy.EqualDoubles(Subject.Scale, 1); } }
        public bool HasRotation { get { return !Subject.RotationElement.IsIdentity; } }

        public Vector Translation { get { return Vector.Wrap(Subject.Translation); } }
        public double Scale { get { return Subject.Scale; } }
        public Matrix Rotation { get { return Wrap(Subject.RotationElement); } }
        public bool IsMirror { get { return Subject.IsMirror; } }

        /// <summary>
        /// Returns the raw parts of the internal matrix: the translation as stored, the uniform
        /// scale and the rotation element wrapped as a Matrix.
        /// </summary>
        public void Decompose(out Vector translation, out double scale, out Matrix rotation)
        {
            translation = Translation;
            scale = Scale;
            rotation = Rotation;
        }

        /// <summary>
        /// Putting scale before translation gives the translation divided by the scale; for scale 2
        /// and a stored translation of (4, 0, 0) the result is (2, 0, 0).
        /// </summary>
        public void Decompose(out double scale, out Vector translation, out Matrix rotation)
        {
            Decompose(out translation, out scale, out rotation);
            translation /= scale;
        }

        /// <summary>
        /// Putting rotation before translation maps the stored translation back through the inverse
        /// rotation, which expresses it in the rotated axes.
        /// </summary>
        public void Decompose(out Matrix rotation, out Vector translation, out double scale)
        {
            Decompose(out translation, out scale, out rotation);
            translation = rotation.Inverse * translation;
        }

        /// <summary>
        /// Divides by the scale, then applies the inverse rotation; for scale 2, translation (4, 0,
        /// 0) and a rotation taking X to Y about Z, (2, 0, 0) becomes (0, -2, 0).
        /// </summary>
        public void Decompose(out double scale, out Matrix rotation, out Vector translation)
        {
            Decompose(out translation, out scale, out rotation);
            translation /= scale;
            translation = rotation.Inverse * translation;
        }

        /// <summary>
        /// Translation stays first, so no adjustment is made and the result matches the
        /// translation, scale, rotation overload.
        /// </summary>
        public void Decompose(out Vector translation, out Matrix rotation, out double scale)
        {
            Decompose(out translation, out scale, out rotation);
        }

        /// <summary>
        /// Delegates to the scale, rotation, translation overload, so the translation is divided by
        /// the scale and then inversely rotated.
        /// </summary>
        public void Decompose(out Matrix rotation, out double scale, out Vector translation)
        {
            Decompose(out scale, out rotation, out translation);
        }

        public double this[int row, int column] { get { return Subject[row, column]; } }
        public Matrix Inverse { get { return Wrap(Subject.Inverse); } }

        /// <summary>
        /// Delegated to MatrixStatic, which returns false with a null axis and a zero angle when no
        /// rotation can be extracted.
        /// </summary>
        public bool TryGetRotation(out Line axis, out double angle)
        {
            return Static.TryGetRotation(this, out axis, out angle);
        }

        public static Matrix operator *(Matrix matrixA, Matrix matrixB)
        {
            return Wrap(Unwrap("matrixA", matrixA) * Unwrap("matrixB", matrixB));
        }

        /// <summary>
        /// Builds a new internal Frame from the frame and the matrix rather than using a
        /// multiplication operator.
        /// </summary>
        public static Frame operator *(Matrix matrix, Frame frame)
        {
            return Frame.Wrap(new global::OblaLio.Geometry.Frame(Frame.Unwrap("frame", frame), Unwrap("matrix", matrix)));
        }

        public static Box operator *(Matrix matrix, Box box)
        {
            return Box.Wrap(Unwrap("matrix", matrix) * Box.Unwrap("box", box));
        }

        public static Point operator *(Matrix matrix, Point point)
        {
            return Point.Wrap(Unwrap("matrix", matrix) * Point.Unwrap("point", point));
        }

        public static Vector operator *(Matrix matrix, Vector vec)
        {
            return Vector.Wrap(Unwrap("matrix", matrix) * Vector.Unwrap("vec", vec));
        }

        public static Direction operator *(Matrix matrix, Direction dir)
        {
            return Direction.Wrap(Unwrap("matrix", matrix) * Direction.Unwrap("dir", dir));
        }

        /// <summary>
        /// Applies the matrix to a scalar length through the internal operator and returns a plain
        /// double.
        /// </summary>
        public static double operator *(Matrix matrix, double length)
        {
            return Unwrap("matrix", matrix) * length;
        }
    }
}
