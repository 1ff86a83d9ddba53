using System;
using OblaLio.Geometry;
using ISphere = OblaLio.Geometry.ISphere;

namespace OblaLio.Api.V23.Geometry
{
	/// <summary>Represents a portion or all of the surface of a sphere.</summary>
	/// <seealso cref="Body">What's a body?</seealso>
	[ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.InternalScripting)]
	public class Sphere : Surface, IHasFrame
	{
		/// <summary>
		/// Instances come from Creator via the wrapper registry, so callers go through Wrap rather
		/// than this constructor.
		/// </summary>
		internal Sphere(ISphere subject)
			: base(subject)
		{ }

		/// <summary>
		/// Resolves the wrapped kernel sphere on each access, reporting "this" as the argument name
		/// if unwrapping fails.
		/// </summary>
		private ISphere Subject { get { return Unwrap("this", this); } }

		/// <summary>
		/// The cast relies on the registered Creator for ISphere producing a Sphere.
		/// </summary>
		internal static new Sphere Wrap(ISphere subject)
		{
			return (Sphere)Surface.Wrap(subject);
		}

		/// <summary>
		/// Wraps each element into a new array; the result has the same count and order as the
		/// input.
		/// </summary>
		internal static System.Collections.Generic.ICollection<Sphere> Wrap(System.Collections.Generic.ICollection<ISphere> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
		}

		internal static System.Collections.Generic.IList<Sphere> Wrap(System.Collections.Generic.IList<ISphere> subjects)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(subjects, Wrap);
		}

		/// <summary>
		/// Hides the base Unwrap so callers get the kernel sphere type without their own cast.
		/// </summary>
		internal static new ISphere Unwrap(string argName, Sphere wrapper)
		{
			return (ISphere)Surface.Unwrap(argName, wrapper);
		}

		/// <summary>
		/// argName is passed through unchanged for every element, so an error names the whole
		/// collection rather than an index.
		/// </summary>
		internal static System.Collections.Generic.ICollection<ISphere> Unwrap(string argName, System.Collections.Generic.ICollection<Sphere> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (Sphere wrapper) { return Unwrap(argName, wrapper); });
		}

		internal static System.Collections.Generic.IList<ISphere> Unwrap(string argName, System.Collections.Generic.IList<Sphere> wrappers)
		{
			return OblaLio.Collections.CollectionHelper.ToArray(wrappers, delegate (Sphere wrapper) { return Unwrap(argName, wrapper); });
		}

		private static SphereStatic factory;

		/// <summary>
		/// Lazily created on first use; two threads racing here may each create one, and the last
		/// assignment wins.
		/// </summary>
		private static SphereStatic Static
		{
			get
			{
				return factory ?? (factory = SingleCall.Create<SphereStatic>());
			}
		}

		/// <summary>Creates a copy of this geometry transformed by the specified object.</summary>
		/// <param name="trans">The transformation to be applied.</param>
		/// <returns>The newly created object.</returns>
		/// <remarks>This method is also available as <em>matrix * object</em>.</remarks>
		/// <seealso cref="CreateTransformedCopy">CreateTransformedCopy</seealso>
		public static Sphere operator *(Matrix trans, Sphere sphere)
		{
			// A null sphere gives null instead of throwing, so matrix * null yields null.
			if (sphere != null)
			{
				return sphere.CreateTransformedCopy(trans);
			}
			return null;
		}

		/// <summary>Creates a copy of this geometry transformed by the specified object.</summary>
		/// <param name="trans">The transformation to be applied.</param>
		/// <returns>The newly created object.</returns>
		/// <remarks>This method is also available as <em>matrix * object</em>.</remarks>
		/// <seealso cref="CreateTransformedCopy">CreateTransformedCopy</seealso>
		public Sphere CreateTransformedCopy(Matrix trans)
		{
			// The kernel builds a new sphere; this wrapper and its subject are left unchanged.
			return Wrap(Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
		}

		/// <summary>Creates a sphere with the specified radius.</summary>
		/// <param name="frame">The coordinate frame of the sphere.</param>
		/// <param name="radius">The sphere radius.</param>
		/// <returns>The newly created object.</returns>
		public static Sphere Create(Frame frame, double radius)
		{
			// Radius validation and construction happen in SphereStatic.
			return Static.Create(frame, radius);
		}

		/// <summary>The sphere radius.</summary>
		public double Radius { get { return Subject.Radius; } }

		/// <summary>Returns the length of the part of a curve on the surface traced out by paramA to paramB.</summary>
		/// <param name="paramA">The first parameter.</param>
		/// <param name="paramB">The second parameter.</param>
		/// <returns>The curve on the surface length between the parameters.</returns>
		public override double GetLength(PointUV paramA, PointUV paramB)
		{
			// special cases

			VectorUV delta = paramB - paramA;
			// Direction normalises delta, so a zero delta has no meaningful direction before the
			// checks below.
			DirectionUV dir = delta.Direction;
			// Pure V motion follows a meridian, a great circle of radius R; e.g. R = 2 and delta.V
			// = 0.5 gives length 1.
			if (Accuracy.AngleIsZero(dir.U))
			{
				// along longitude
				return Math.Abs(delta.V * Radius);
			}
			// Pure U motion follows a parallel whose radius shrinks with latitude.
			if (Accuracy.AngleIsZero(dir.V))
			{
				// along latitude
				double side = Radius * Math.Cos(paramA.V);
				// E.g. R = 2, V = pi/3 gives side 1, so delta.U = pi gives length pi; at a pole
				// side is 0 and length 0.
				return Math.Abs(delta.U * side);
			}
			// Diagonal moves need the general surface integration.
			return base.GetLength(paramA, paramB);
		}

		/// <summary>Determines the parameter of the point on the surface that is the specified distance from the specified point in the specified direction.</summary>
		/// <param name="start">The reference parameter.</param>
		/// <param name="dir">The direction of travel.</param>
		/// <param name="distance">The distance desired.</param>
		/// <param name="result">The parameter of the resultant point (if true is returned).</param>
		/// <returns>True, if the distance could be traversed, false otherwise.</returns>
		public override bool TryOffsetParam(PointUV start, DirectionUV dir, double distance, out PointUV result)
		{
			// special cases

			if (Accuracy.AngleIsZero(dir.U))
			{
				// along longitude
				result = start + dir * (distance / Radius);
				// Succeeds only if the end latitude stays within [-pi/2, pi/2] up to angular
				// tolerance; result is still set when false.
				return Accuracy.CompareAngles(result.V, -Math.PI / 2) >= 0 && Accuracy.CompareAngles(result.V, +Math.PI / 2) <= 0;
			}
			// This test uses a length tolerance on a direction component, unlike the angle
			// tolerance used for U above.
			if (Accuracy.LengthIsZero(dir.V))
			{
				// along latitude
				double side = Radius * Math.Cos(start.V);
				// At a pole the parallel has zero radius, so the start is returned instead of
				// dividing by zero.
				result = Accuracy.LengthIsZero(side) ? start : start + dir * (distance / side);
				// Travel along a parallel always succeeds because U wraps around.
				return true;
			}
			// Other directions fall back to the general surface algorithm.
			return base.TryOffsetParam(start, dir, distance, out result);
		}

		/// <summary>Returns the sphere coordinate frame used to define the position and axis directions.</summary>
		/// <value>The sphere coordinate frame.</value>
		public Frame Frame
		{
			// Wraps the kernel frame each time, so each call returns a fresh wrapper.
			get { return Frame.Wrap(Subject.Frame); }
		}

		/// <summary>
		/// Registers this creator for kernel ISphere objects so Surface.Wrap produces a Sphere.
		/// </summary>
		[Extension(typeof(OblaLio.Geometry.ISphere))]
		internal class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
			{
				return new Sphere((ISphere)subject);
			}
		}
	}
}
