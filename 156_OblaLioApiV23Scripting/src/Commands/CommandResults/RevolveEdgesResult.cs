using System.Collections.Generic;
using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;
using OblaLio.Commands.Script;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Returns information about the results of a reveolve edges operation.
    ///</summary>
    public class RevolveEdgesResult : CommandResult
    {
        ///<summary>
        ///Returns the faces created by the operation.
        ///</summary>
        public System.Collections.Generic.ICollection<IDesignFace> CreatedFaces { get; private set; }

        ///<summary>
        ///Returns the edges created by the operation.
        ///</summary>
        public System.Collections.Generic.ICollection<IDesignEdge> CreatedEdges { get; private set; }


        /// <summary>
        /// GetCreated is called twice with no check on info. Faces and edges are independent typed
        /// views of the same created set.
        /// </summary>
        public RevolveEdgesResult(bool success, ICommandInfo info) : base(success, info)
        {
            CreatedFaces = this.GetCreated<IDesignFace>();
            CreatedEdges = this.GetCreated<IDesignEdge>();
        }
    }
}
