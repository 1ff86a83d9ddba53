using System.Linq;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	/// <summary>
	/// Contains the results of a Datum Point operation.
	/// </summary>
	public class DatumPointResult : CommandResult
	{
		/// <summary>
		/// info defaults to null, which leaves both properties null.
		/// </summary>
		internal DatumPointResult(bool success, ICommandInfo info = null): base(success, info)
		{
			if (info != null)
			{
				CreatedPoints = this.GetCreated<IDatumPoint>();
				// CreatedPoint is the first datum point, or null when the list is empty.
				CreatedPoint = CreatedPoints.FirstOrDefault();
			}
		}
		/// <summary>
		/// Returns the datum point that was created.
		/// </summary>
		public IDatumPoint CreatedPoint { get; private set; }

		/// <summary>
		/// Returns the datum points that were created.
		/// </summary>
		public System.Collections.Generic.ICollection<IDatumPoint> CreatedPoints { get; private set; }
	}
}
