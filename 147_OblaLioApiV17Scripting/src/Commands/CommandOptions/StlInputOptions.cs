/*
 * Three STL input modes; ConnectedMesh, at 0, is the default.
 */
using ScriptFoundation.Source;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public enum StlInputOptions
    {
        ConnectedMesh,
        GraphicsOnly,
        Solid
    }
}
