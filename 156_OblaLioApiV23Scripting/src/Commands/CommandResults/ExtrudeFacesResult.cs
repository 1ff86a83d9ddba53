using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;
using OblaLio.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	/// <summary>
	/// Returns information about the results of an extrude faces command
	/// </summary>
	public class ExtrudeFacesResult : CommandResult
	{

		/// <summary>
		/// Returns the bodies created by the operation.
		/// </summary>
		public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

		/// <summary>
		/// CreatedBodies stays null when info is null. Otherwise it holds the created objects of
		/// type IDesignBody.
		/// </summary>
		public ExtrudeFacesResult(bool success, ICommandInfo info) : base(success, info)
		{
			if (info != null)
			{
				CreatedBodies = this.GetCreated<IDesignBody>();
			}
		}
	}
}
