using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	/// <summary>
	/// Returns information about the results of the offset face command
	/// </summary>
	public class OffsetFacesResult : CommandResult
	{
		/// <summary>
		/// Returns the faces created by the offset faces command.
		/// </summary>
		[LocalizedParameter("CreatedFaces", "ScriptCreatedFaces")]
		public System.Collections.Generic.ICollection<IDesignFace> CreatedFaces { get; private set; }

		/// <summary>
		/// A result with no command info: nothing created is listed.
		/// </summary>
		public OffsetFacesResult(bool success) : this(success, null)
		{
		}

		/// <summary>
		/// CreatedFaces stays null when info is null. Otherwise it holds the created objects
		/// filtered to IDesignFace.
		/// </summary>
		public OffsetFacesResult(bool success, ICommandInfo info) : base(success, info)
		{
			if (info != null)
			{
				CreatedFaces = this.GetCreated<IDesignFace>();
			}
		}
	}
}
