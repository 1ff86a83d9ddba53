using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	///<summary>
	///Returns information about an existing round.
	///</summary>
	public class RoundInfoResult : CommandResult
	{
		/// <summary>
		/// Returns the radius of the existing round.
		/// </summary>
		[ValueParameter("Radius", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptRadius")]
		public double Radius { get; private set; }
		/// <summary>
		/// Returns whether the round has been rounded along the U-parameter.
		/// </summary>
		[LocalizedParameter("AlongU", "ScriptU")]
		public bool AlongU { get; private set; }

		/// <summary>
		/// Built without command info, so there are no created objects. Radius and AlongU are
		/// stored as given, with no range check.
		/// </summary>
		public RoundInfoResult(bool success, double radius, bool alongU) : base(success)
		{
			Radius = radius;
			AlongU = alongU;
		}

		/// <summary>
		/// A result with no round: the radius is 0 and AlongU false.
		/// </summary>
		public RoundInfoResult(bool success) : this(success, 0.0, false)
		{
		}
	}
}
