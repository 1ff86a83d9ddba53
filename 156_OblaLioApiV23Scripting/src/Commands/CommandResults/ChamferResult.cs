using System.Collections.Generic;

using OblaLio.Api.V23.Geometry;

using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Tools;
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.Scripting;
using OblaLio;


namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of the chamfer command.
    ///</summary>
    public class ChamferResult : CommandResult
    {
        /// <summary>
        /// Returns the list of faces created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IDesignFace> CreatedFaces { get; private set; }

        /// <summary>
        /// Returns the list of edges created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IDesignEdge> CreatedEdges { get; private set; }

        /// <summary>
        /// Returns the list of surface bodies created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IDesignBody> CreatedSurfaces { get; private set; }

		/// <summary>
		/// A result with no command info: nothing created is listed.
		/// </summary>
		public ChamferResult(bool success) : this(success, null)
		{
		}

		/// <summary>
		/// All three lists stay null when info is null.
		/// </summary>
		public ChamferResult(bool success, ICommandInfo info) : base(success, info)
        {
			if (info != null)
			{
                // The same created set is queried three times, once per type. Faces, edges and
                // surface bodies are separate views of it.
                CreatedFaces = this.GetCreated<IDesignFace>();
                CreatedEdges = this.GetCreated<IDesignEdge>();
                // Named CreatedSurfaces, but the list holds every created IDesignBody.
                CreatedSurfaces = this.GetCreated<IDesignBody>();
            }
        }
    }
}
