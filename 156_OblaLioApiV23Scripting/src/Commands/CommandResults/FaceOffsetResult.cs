using OblaLio;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Scripting;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Commands.CommandResults
{
    ///<summary>
    ///Contains the results of the face offset command OblaLio Api.
    ///</summary>
    public class FaceOffsetResult : CommandResult
    {
        /// <summary>
        /// Exposes only what the base CommandResult carries. This type adds no created-object lists
        /// of its own.
        /// </summary>
        public FaceOffsetResult(bool success, OblaLio.Commands.Script.ICommandInfo info) : base(success, info)
        {
        }
    }
}
