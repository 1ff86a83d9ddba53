using System.Collections;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	///<summary>
	///Contains the results of the split edge command.
	///</summary>
	public class SplitEdgeResult : CommandResult
	{
		///<summary>
		///Returns the list of edges created by the operation.
		///</summary>
		public System.Collections.Generic.ICollection<IDesignEdge> CreatedEdges { get; private set; }
		/// <summary>
		/// GetCreated is called with no check on info. CreatedEdges holds only the created objects
		/// of type IDesignEdge.
		/// </summary>
		internal SplitEdgeResult(bool success, ICommandInfo info) : base(success, info)
		{
			CreatedEdges = this.GetCreated<IDesignEdge>();
		}
	}
}
