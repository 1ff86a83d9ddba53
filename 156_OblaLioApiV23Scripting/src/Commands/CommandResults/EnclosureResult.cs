using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	///<summary>
	///Returns information about the results of the create enclosure command.
	///</summary>
	public class EnclosureResult : CommandResult
	{
		///<summary>
		///Returns the list of bodies created by the operation.
		///</summary>
		public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

		/// <summary>
		/// GetCreated is called even when info is null. CreatedBodies holds only the objects of
		/// type IDesignBody.
		/// </summary>
		internal EnclosureResult(bool success, ICommandInfo info) : base(success, info)
		{
			CreatedBodies = this.GetCreated<IDesignBody>();
		}
	}
}
