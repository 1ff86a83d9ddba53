/*
 * Carries the settings for matching block faces: a transformation choice, a length tolerance, an
 * angle and two optional points. Tolerance and Angle start at zero, and the declared range of each
 * covers every double.
 */
using OblaLio.Scripting;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
	public class MatchBlockFacesOptions
	{
		[LocalizedParameter("Transformation", "ScriptTransformation")]
		public MatchTransformationOptions Transformation
		{
			get;
			set;
		}

		[ValueParameter("Tolerance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptTolerance", null)]
		public double Tolerance
		{
			get;
			set;
		}

		/// <summary>
		/// Declared with the Angle value type and an unbounded range, so no limit applies here.
		/// </summary>
		[ValueParameter("Angle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptAngle", null)]
		public double Angle
		{
			get;
			set;
		}

		/// <summary>
		/// Nullable, so this point and LowPoint stay null until assigned and an unset point can be
		/// told apart from any real point.
		/// </summary>
		[LocalizedParameter("HighPoint", "ScriptHighPoint")]
		public Point? HighPoint
		{
			get;
			set;
		}

		[LocalizedParameter("LowPoint", "ScriptLowPoint")]
		public Point? LowPoint
		{
			get;
			set;
		}
	}
}
