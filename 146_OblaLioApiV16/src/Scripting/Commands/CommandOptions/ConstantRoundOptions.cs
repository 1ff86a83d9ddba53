#pragma warning disable 1591
using OblaLio.Api.V16.Scripting.Selection;

namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{

    /// <summary>
    /// Options for ConstantRound command
    /// </summary>
    public class ConstantRoundOptions : ModificationOptions
    {

        /// <summary>
        /// Create an instance of ConstantRoundOptions
        /// </summary>
        public ConstantRoundOptions()
        {
            // The three relationship flags are turned off together by chained assignment, so all
            // three end up false.
            MaintainConnectivity = MaintainMirrorRelationships = MaintainOffsetRelationships = false;
        }
    }
}
