using System.Collections.Generic;
using System.Linq;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	///<summary>
	///Returns information about the results of offset Base Face Curves command.
	///</summary>.
	public class OffsetFaceCurvesResult : CommandResult
	{
		/// <summary>
		/// Returns the new curves resulting from the offset.
		/// </summary>
		[LocalizedParameter("CreatedCurves", "ScriptCreatedCurves")]
		public System.Collections.Generic.ICollection<IDesignCurve> CreatedCurves { get; private set; }

		/// <summary>
		/// A result with no command info: nothing created is listed.
		/// </summary>
		public OffsetFaceCurvesResult(bool success) : this(success, null)
		{
		}

		/// <summary>
		/// CreatedCurves stays null when info is null. Otherwise it holds the created objects
		/// filtered to IDesignCurve.
		/// </summary>
		public OffsetFaceCurvesResult(bool success, ICommandInfo info) : base(success, info)
		{
			if (info != null)
			{
				CreatedCurves = this.GetCreated<IDesignCurve>();
			}
		}
	}
}
