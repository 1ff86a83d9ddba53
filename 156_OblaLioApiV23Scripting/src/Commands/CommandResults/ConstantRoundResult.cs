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
    ///Returns information about the results of the constant round command.
    ///</summary>
    public class ConstantRoundResult : CommandResult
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
		/// All three lists stay null when info is null.
		/// </summary>
		public ConstantRoundResult(bool success, ICommandInfo info) : base(success, info)
        {
			if (info != null)
			{
                // Each call filters the same created set by one type, so the order of the three
                // calls does not change their contents.
                CreatedFaces = this.GetCreated<IDesignFace>();
                CreatedEdges = this.GetCreated<IDesignEdge>();
                // CreatedSurfaces holds every created IDesignBody, with no further filter applied.
                CreatedSurfaces = this.GetCreated<IDesignBody>();
            }
        }
    }
}
