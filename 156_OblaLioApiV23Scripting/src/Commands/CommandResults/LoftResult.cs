using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	/// <summary>
	/// Returns information about the results of a loft operation.
	/// </summary>
	public class LoftResult : CommandResult
	{
		/// <summary>
		/// Returns the list of bodies created by the operation.
		/// </summary>
		public System.Collections.Generic.ICollection<IDesignBody> CreatedBodies { get; private set; }

		/// <summary>
		/// Returns the list of faces created by the operation.
		/// </summary>
		public System.Collections.Generic.ICollection<IDesignFace> CreatedFaces { get; private set; }

		/// <summary>
		/// Both lists stay null when info is null. Faces are gathered before bodies, and each list
		/// is filtered by its own element type.
		/// </summary>
		internal LoftResult(bool success, ICommandInfo info) : base(success, info)
		{
			if (info != null)
			{
				CreatedFaces = this.GetCreated<IDesignFace>();
			}
			if (info != null)
			{
				CreatedBodies = this.GetCreated<IDesignBody>();
			}
		}
	}
}
