using OblaLio.Scripting;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
	/// <summary>
	/// Options for a match control. Both points are optional, so a null value means the point is
	/// not given.
	/// </summary>
	public class CreateMatchControlOptions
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
		/// This angle is declared with the Angle value type and an unbounded range, so no
		/// angle-specific range check happens at this level.
		/// </summary>
		[ValueParameter("RotationAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptRotationAngle", null)]
		public double RotationAngle
		{
			get;
			set;
		}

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
