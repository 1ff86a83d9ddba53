using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using OblaLio.Collections;

namespace OblaLio.Api.V13.Geometry
{
	/// <summary>
	/// Wraps a reference to the core matrix. A default instance holds null, and Unwrap reads null
	/// as the identity matrix, so every member works on default(Matrix).
	/// </summary>
	[Serializable]
	public struct Matrix : IEquatable<Matrix>
	{
		private readonly OblaLio.Geometry.Matrix subject;
		
		private Matrix(OblaLio.Geometry.Matrix subject)
		{
			this.subject = subject;
		}
		
		private OblaLio.Geometry.Matrix Subject
		{
			get
			{
				return Unwrap("this", this);
			}
		}
		
		internal static Matrix Wrap(OblaLio.Geometry.Matrix subject)
		{
			return new Matrix(subject);
		}
		
		internal static ICollection<Matrix> Wrap(ICollection<OblaLio.Geometry.Matrix> subjects)
		{
			return CollectionHelper.ToArray(subjects, subject => Wrap(subject));
		}
		
		internal static IList<Matrix> Wrap(IList<OblaLio.Geometry.Matrix> subjects)
		{
			return CollectionHelper.ToArray((ICollection<OblaLio.Geometry.Matrix>) subjects, subject => Wrap(subject));
		}
		
		/// <summary>
		/// A null subject means identity. This is what lets Identity below be default(Matrix) with
		/// nothing to build.
		/// </summary>
		internal static OblaLio.Geometry.Matrix Unwrap(string argName, Matrix wrapper)
		{
			return wrapper.subject ?? OblaLio.Geometry.Matrix.Identity;
		}
		
		internal static ICollection<OblaLio.Geometry.Matrix> Unwrap(string argName, ICollection<Matrix> wrappers)
		{
			return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
		}
		
		internal static IList<OblaLio.Geometry.Matrix> Unwrap(string argName, IList<Matrix> wrappers)
		{
			return CollectionHelper.ToArray((ICollection<Matrix>) wrappers, wrapper => Unwrap(argName, wrapper));
		}
		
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
		
		/// <summary>
		/// Subject goes through Unwrap, so a default instance hashes like an explicit identity
		/// matrix. This keeps the hash in step with ==.
		/// </summary>
		public override int GetHashCode()
		{
			OblaLio.Geometry.Matrix a = Subject;
			return a != null
				? a.GetHashCode()
				: 0;
		}
		
		public static readonly Matrix Identity = default(Matrix);
		
		private static MatrixStatic factory;
		
		private static MatrixStatic Static
		{
			get
			{
				// Created on first use and then reused by CreateRotation and TryGetRotation.
				return factory ?? (factory = SingleCall.Create<MatrixStatic>());
			}
		}
		
		public static Matrix CreateTranslation(Vector translation)
		{
			return Wrap(OblaLio.Geometry.Matrix.CreateTranslation(Vector.Unwrap("translation", translation)));
		}
		
		public static Matrix CreateScale(double scale, Point point)
		{
			Argument.LengthIsPositive("scale", scale);
			return Wrap(OblaLio.Geometry.Matrix.CreateScaleAboutPoint(scale, Point.Unwrap("point", point)));
		}
		
		public static Matrix CreateScale(double scale)
		{
			Argument.LengthIsPositive("scale", scale);
			return Wrap(OblaLio.Geometry.Matrix.CreateScale(scale));
		}
		
		/// <summary>
		/// Unlike the other factories, this one goes through the remote static helper and not
		/// straight to the core matrix.
		/// </summary>
		public static Matrix CreateRotation(Line axis, double angle)
		{
			return Static.CreateRotation(axis, angle);
		}
		
		public static Matrix CreateMapping(Frame frame)
		{
			return Wrap(OblaLio.Geometry.Matrix.CreateTransformToFrame(Frame.Unwrap("frame", frame)));
		}
		
		public bool IsIdentity
		{
			get
			{
				return Subject.IsIdentity;
			}
		}
		
		public bool HasTranslation
		{
			get
			{
				return !Subject.Translation.IsLength(0.0);
			}
		}
		
		public bool HasScale
		{
			get
			{
				// Compared with the geometry tolerance, so a scale a hair off 1.0 still counts as
				// no scale.
				return !OblaLio.Geometry.Accuracy.EqualDoubles(Subject.Scale, 1.0);
			}
		}
		
		public bool HasRotation
		{
			get
			{
				return !Subject.RotationElement.IsIdentity;
			}
		}
		
		public Vector Translation
		{
			get
			{
				return Vector.Wrap(Subject.Translation);
			}
		}
		
		public double Scale
		{
			get
			{
				return Subject.Scale;
			}
		}
		
		public Matrix Rotation
		{
			get
			{
				return Wrap(Subject.RotationElement);
			}
		}
		
		/// <summary>
		/// The order of the out parameters gives the order the parts apply in. This overload
		/// returns the parts as stored; the others below re-express the translation to suit their
		/// order.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out Vector translation, out double scale, out Matrix rotation)
		{
			translation = Translation;
			scale = Scale;
			rotation = Rotation;
		}
		
		/// <summary>
		/// With the scale listed first, the translation is divided by it. Example: stored scale 2
		/// and translation (4,0,0) give (2,0,0).
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out double scale, out Vector translation, out Matrix rotation)
		{
			Decompose(out translation, out scale, out rotation);
			translation = translation / scale;
		}
		
		/// <summary>
		/// With the rotation listed first, the translation is carried back through the inverse
		/// rotation.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out Matrix rotation, out Vector translation, out double scale)
		{
			Decompose(out translation, out scale, out rotation);
			translation = rotation.Inverse * translation;
		}
		
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out double scale, out Matrix rotation, out Vector translation)
		{
			// The translation is divided by the scale first and then mapped through the inverse
			// rotation.
			Decompose(out translation, out scale, out rotation);
			translation = translation / scale;
			translation = rotation.Inverse * translation;
		}
		
		/// <summary>
		/// Gives the same values as the stored-order overload.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out Vector translation, out Matrix rotation, out double scale)
		{
			Decompose(out translation, out scale, out rotation);
		}
		
		/// <summary>
		/// Gives the same values as the (scale, rotation, translation) overload.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1021")]
		public void Decompose(out Matrix rotation, out double scale, out Vector translation)
		{
			Decompose(out scale, out rotation, out translation);
		}
		
		public double this[int row, int column]
		{
			get
			{
				return Subject[row, column];
			}
		}
		
		public Matrix Inverse
		{
			get
			{
				return Wrap(Subject.Inverse);
			}
		}
		
		public bool TryGetRotation(out Line axis, out double angle)
		{
			return Static.TryGetRotation(this, out axis, out angle);
		}
		
		public static Matrix operator *(Matrix matrixA, Matrix matrixB)
		{
			return Wrap(Unwrap("matrixA", matrixA) * Unwrap("matrixB", matrixB));
		}
		
		public static Frame operator *(Matrix matrix, Frame frame)
		{
			return Frame.Wrap(new OblaLio.Geometry.Frame(Frame.Unwrap("frame", frame), Unwrap("matrix", matrix)));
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
		
		public static double operator *(Matrix matrix, double length)
		{
			return Unwrap("matrix", matrix) * length;
		}
	}
}
