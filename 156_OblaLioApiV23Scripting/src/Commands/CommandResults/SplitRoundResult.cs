using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	///<summary>
	///Returns information about the results of a split round operation.
	///</summary>
	public class SplitRoundResult : CommandResult
	{
		///<summary>
		///Returns the list faces created by the operation.
		///</summary>
		public System.Collections.Generic.ICollection<IDesignFace> CreatedFaces { get; private set; }

		/// <summary>
		/// GetCreated is called with no check on info. CreatedFaces holds only the created objects
		/// of type IDesignFace.
		/// </summary>
		public SplitRoundResult(bool success, ICommandInfo info) : base(success, info)
		{
			CreatedFaces = this.GetCreated<IDesignFace>();
		}
	}
}
