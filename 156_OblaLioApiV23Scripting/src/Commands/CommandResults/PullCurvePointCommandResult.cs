using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	/// <summary>
	/// Result of a pull curve point operation
	/// </summary>
	public class PullCurvePointCommandResult : CommandResult
	{
		/// <summary>
		/// info defaults to null. In that case CreatedCurves stays null, with no list created.
		/// </summary>
		internal PullCurvePointCommandResult(bool success, ICommandInfo info = null) : base(success, info)
		{
			if (info != null)
			{
				CreatedCurves = this.GetCreated<IDesignCurve>();
			}
		}
		/// <summary>
		/// Returns the list of curves created by the operation.
		/// </summary>
		public System.Collections.Generic.ICollection<IDesignCurve> CreatedCurves { get; private set; }
	}
}
