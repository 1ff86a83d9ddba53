using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
	///<summary>
	///Returns information about the results of the imprint command
	///</summary>.
	public class ImprintEdgesResult : CommandResult
	{
		/// <summary>
		/// Returns the faces created by the imprint operation.
		/// </summary>
		public System.Collections.Generic.ICollection<IDesignFace> CreatedFaces { get; private set; }
		/// <summary>
		/// Returns the edges created by the imprint operation.
		/// </summary>
		public System.Collections.Generic.ICollection<IDesignEdge> CreatedEdges { get; private set; }

		/// <summary>
		/// A result with no command info: nothing created is listed.
		/// </summary>
		public ImprintEdgesResult(bool success) : this(success, null)
		{
		}

		/// <summary>
		/// Both lists stay null when info is null. Faces and edges are separate typed views of the
		/// same created set.
		/// </summary>
		public ImprintEdgesResult(bool success, ICommandInfo info) : base(success, info)
		{
			if(info != null)
			{
				CreatedFaces = this.GetCreated<IDesignFace>();
				CreatedEdges = this.GetCreated<IDesignEdge>();
			}
		}
	}
}
