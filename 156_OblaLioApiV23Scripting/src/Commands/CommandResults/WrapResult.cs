using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	///<summary>
	///Returns information about the results of the wrap command.
	///</summary>
	public class WrapResult : CommandResult
	{
		///<summary>
		///Returns the list of bodies created by the operation.
		///</summary>
		public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

		/// <summary>
		/// GetCreated is called with no check on info, and the result is filtered to IDesignBody.
		/// </summary>
		internal WrapResult(bool success, OblaLio.Commands.Script.ICommandInfo info) : base(success, info)
		{
			CreatedBodies = this.GetCreated<IDesignBody>();
		}
	}
}
