/*
 * Holds one switch, SnapVertices, which the property initializer turns on for every new instance.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class SplitBlockExtendEdgeOptions
    {
        [LocalizedParameter("SnapVertices", "ScriptSnapVertices")]
        public bool SnapVertices { get; set; } = true;
    }
}
