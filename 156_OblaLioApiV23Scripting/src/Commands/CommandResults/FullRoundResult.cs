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
    ///Returns information about the results of the full round command.
    ///</summary>
    public class FullRoundResult : CommandResult
    {
        /// <summary>
        /// Returns the list of faces created by the operation.
        /// </summary>
        public System.Collections.Generic.ICollection<IDesignFace> CreatedFaces { get; private set; }


        /// <summary>
        /// GetCreated is called with no check on info. CreatedFaces holds only the created objects
        /// of type IDesignFace.
        /// </summary>
        internal FullRoundResult(bool success, ICommandInfo info) : base(success, info)
        {
            CreatedFaces = this.GetCreated<IDesignFace>();
        }

    }
}
