using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	/// <summary>
	/// Contains the results of a Datum Plane operation.
	/// </summary>
	public class DatumPlaneResult : CommandResult
	{
		/// <summary>
		/// CreatedPlanes stays null when info is null. Unlike lines and points, no single-plane
		/// property is offered.
		/// </summary>
		internal DatumPlaneResult(bool success, ICommandInfo info): base(success, info)
		{
			if (info != null)
			{
				CreatedPlanes = this.GetCreated<IDatumPlane>();
			}
		}
		/// <summary>
		/// Returns the datum planes that were created.
		/// </summary>
		public System.Collections.Generic.ICollection<IDatumPlane> CreatedPlanes { get; private set; }
	}
}
