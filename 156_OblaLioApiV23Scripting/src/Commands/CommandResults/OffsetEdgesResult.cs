using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	///<summary>
	///Returns information about the results of offset edges command.
	///</summary>.
	public class OffsetEdgesResult : CommandResult
	{
		/// <summary>
		/// Returns the faces created by the offset command.
		/// </summary>
		[LocalizedParameter("CreatedFaces", "ScriptCreatedFaces")]
		public System.Collections.Generic.ICollection<IDesignFace> CreatedFaces { get; private set; }
		/// <summary>
		/// Returns the edges created by the offset command.
		/// </summary>
		[LocalizedParameter("CreatedEdges", "ScriptCreatedEdges")]
		public System.Collections.Generic.ICollection<IDesignEdge> CreatedEdges { get; private set; }

		/// <summary>
		/// A result with no command info: nothing created is listed.
		/// </summary>
		public OffsetEdgesResult(bool success) : this(success, null)
		{
		}

		/// <summary>
		/// Both lists stay null when info is null. Faces and edges are filtered separately from the
		/// same created set.
		/// </summary>
		public OffsetEdgesResult(bool success, ICommandInfo info) : base(success, info)
		{
			if(info != null)
			{
				// The two calls are independent, so an empty face list says nothing about whether
				// edges were created.
				CreatedFaces = this.GetCreated<IDesignFace>();
				CreatedEdges = this.GetCreated<IDesignEdge>();
			}
		}
	}
}
