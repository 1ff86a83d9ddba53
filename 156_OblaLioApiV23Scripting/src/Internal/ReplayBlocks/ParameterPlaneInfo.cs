/*
 * Marks a replay parameter as a plane parameter and keeps the base class's TypeName.
 */
using OblaLio.Api.V23.Scripting.Helpers;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    internal class ParameterPlaneInfo : InputHelper.ParameterInfoBase, IScriptPlaneParameterObject
    {
    }
}
