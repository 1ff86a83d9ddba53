using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;
using OblaLio.Tools;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	///<summary>
	///Returns information about the results of a draft faces operation.
	///</summary>
	public class DraftFacesResult : CommandResult
	{
		///<summary>
		///Returns the list of faces created by the operation.
		///</summary>
		public System.Collections.Generic.ICollection<IDesignFace> CreatedFaces { get; private set; }

		/// <summary>
		/// CreatedFaces stays null when info is null. Otherwise it holds the created objects
		/// filtered to IDesignFace.
		/// </summary>
		internal DraftFacesResult(bool success, OblaLio.Commands.Script.ICommandInfo info) : base(success, info)
		{
			if (info != null)
			{
				CreatedFaces = this.GetCreated<IDesignFace>();
			}
		}
	}
}
