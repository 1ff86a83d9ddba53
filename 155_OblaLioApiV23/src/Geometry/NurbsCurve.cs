using System.Collections.Generic;
using OblaLio.Geometry;
using ISpline = OblaLio.Geometry.ISpline;

namespace OblaLio.Api.V23.Geometry
{
	/// <summary>Represents a non-uniform rational b-spline (NURBS) curve.</summary>
	/// <seealso cref="TrimmedCurve">What's a trimmed curve?</seealso>
	[ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.InternalScripting)]
	public class NurbsCurve : Curve
	{
		internal NurbsCurve(ISpline subject)
			: base(subject)
		{ }

		/// <summary>
		/// The cast fails if the spline was routed to a non-NURBS wrapper.
		/// </summary>
		internal static new NurbsCurve Wrap(ISpline subject)
		{
			return (NurbsCurve)Curve.Wrap(subject);
		}

		internal static new ISpline Unwrap(string argName, NurbsCurve wrapper)
		{
			return (ISpline)Curve.Unwrap(argName, wrapper);
		}

		private static NurbsCurveStatic factory;

		private static NurbsCurveStatic Static
		{
			get
			{
				// Lazy and not locked; a race may create extra instances, which is harmless since
				// the last one is kept.
				return factory ?? (factory = SingleCall.Create<NurbsCurveStatic>());
			}
		}

		/// <summary>Creates a NURBS curve from the specified knot points.</summary>
		/// <param name="periodic">Determines if the curve is periodic.</param>
		/// <param name="points">The knot points to use; knot multiplicities must be 1 or degree.</param>
		/// <param name="startDerivative">The first derivative at the start of the curve (optional).</param>
		/// <param name="endDerivative">The first derivative at the end of the curve (optional).</param>
		/// <returns>The newly created object.</returns>
		/// <remarks>You must specify a start and end derivative to ensure that the curve is C2 continuous.</remarks>
		public static NurbsCurve CreateFromKnotPoints(bool periodic, IList<Point> points, Vector? startDerivative, Vector? endDerivative)
		{
			return Static.CreateFromKnotPoints(periodic, points, startDerivative, endDerivative);
		}

		/// <summary>Creates a NURBS curve from the specified knot points.</summary>
		/// <param name="periodic">Determines if the curve is periodic.</param>
		/// <param name="points">The knot points to use; knot multiplicities must be 1 or degree.</param>
		/// <returns>The newly created object.</returns>
		public static NurbsCurve CreateFromKnotPoints(bool periodic, IList<Point> points)
		{
			// Without end derivatives the kernel chooses the end conditions, so C2 at the ends is
			// not ensured.
			return Static.CreateFromKnotPoints(periodic, points, null, null);
		}

		/// <summary>
		/// Registers a direct ISpline creator, so Curve.Wrap returns a NurbsCurve for splines.
		/// </summary>
		[Extension(typeof(OblaLio.Geometry.ISpline))]
		internal class Creator : WrapperCreator<object, Base>
		{
			public override Base CreateWrapper(object subject)
			{
				return new NurbsCurve((ISpline)subject);
			}
		}
	}
}
