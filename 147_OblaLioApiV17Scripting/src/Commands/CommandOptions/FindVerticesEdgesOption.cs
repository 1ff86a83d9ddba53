/*
 * Without [Flags], Both is its own value 0, not Edges combined with Vertices (1|2).
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum FindVerticesEdgesOption
    {
        Both,
        Edges,
        Vertices
    }
}
