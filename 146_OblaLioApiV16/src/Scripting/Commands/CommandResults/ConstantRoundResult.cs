using System.Collections.Generic;
using OblaLio.Api.V16.Scripting;

namespace OblaLio.Api.V16.Scripting.Commands.CommandResults
{
    /// <summary>
    /// Managed CommandResult object
    /// Result of the Constant Round command script run
    /// </summary>
    public class ConstantRoundResult : CommandResult
    {
        /// <summary>
        /// List of the output faces 
        /// Entities created that have not been subsequently deleted
        /// </summary>
        public IList<IDesignFace> CreatedFaces { get; private set; }

        /// <summary>
        /// List of the output edges 
        /// Entities created that have not been subsequently deleted
        /// </summary>
        public IList<IDesignEdge> CreatedEdges { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConstantRoundResult"/> class.
        /// </summary>
        /// <param name="success">Whether the command succeeded.</param>
        /// <param name="subject1">The created faces, if the command succeeded.</param>
        /// <param name="subject2">The created edges, if the command succeeded, could be null.</param>
        public ConstantRoundResult(bool success, IList<INominalFace>? subject1 = null, IList<INominalEdge>? subject2 = null)
            : base(success)
        {
            // Faces and edges are checked on their own, so one list can be set while the other
            // stays null.
            if (subject1 != null)
            {
                // Nominal faces are wrapped into script-facing IDesignFace objects.
                CreatedFaces = DesignFaceGeneral.Wrap(subject1);
            }
            if (subject2 != null)
            {
                // Nominal edges are wrapped into script-facing IDesignEdge objects; this stays
                // null when no edges are passed.
                CreatedEdges = DesignEdgeGeneral.Wrap(subject2);
            }
        } // end Constructor
    } // end ConstantRoundResult
} // end OblaLio.Api.V16.Scripting.Commands.CommandResults
