/*
 * Without [Flags], Both is its own value 0, not Convex combined with Concave (1|2).
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum FindConvexConcaveOption
    {
        Both,
        Convex,
        Concave
    }
}
