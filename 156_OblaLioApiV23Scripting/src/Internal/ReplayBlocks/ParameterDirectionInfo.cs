/*
 * Marks a replay parameter as a direction parameter and reports its type name as "Direction".
 */
using OblaLio.Api.V23.Scripting.Helpers;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    internal class ParameterDirectionInfo : InputHelper.ParameterInfoBase, IScriptDirectionParameterObject
    {

        public override string TypeName => "Direction";
    }
}
