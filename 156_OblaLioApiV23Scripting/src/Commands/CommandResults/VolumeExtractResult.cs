using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	///<summary>
	///Returns information about the results of the volume extract command.
	///</summary>
	public class VolumeExtractResult : CommandResult
	{
		///<summary>
		///Returns the list of volume bodies created by the operation.
		///</summary>
		public System.Collections.Generic.ICollection<IDesignBody> CreatedVolumes { get; private set; }

		/// <summary>
		/// GetCreated is called with no check on info. The volumes are the created objects filtered
		/// to IDesignBody.
		/// </summary>
		internal VolumeExtractResult(bool success, ICommandInfo info): base(success, info)
		{
			CreatedVolumes = this.GetCreated<IDesignBody>();
		}
	}
}
