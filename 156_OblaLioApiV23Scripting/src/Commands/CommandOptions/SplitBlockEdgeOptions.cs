/*
 * Block edge split options: UseDistance starts false, while the property initializer sets
 * SnapVertices to true.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class SplitBlockEdgeOptions
    {
        [LocalizedParameter("UseDistance", "ScriptUseDistance")]
        public bool UseDistance { get; set; }

        [LocalizedParameter("SnapVertices", "ScriptSnapVertices")]
        public bool SnapVertices { get; set; } = true;
    }
}
