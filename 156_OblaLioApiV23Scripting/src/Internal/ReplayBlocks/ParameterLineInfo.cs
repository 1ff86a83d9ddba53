/*
 * Marks a replay parameter as a line parameter and gives it the type name "Line".
 */
using OblaLio.Api.V23.Scripting.Helpers;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    internal class ParameterLineInfo : InputHelper.ParameterInfoBase, IScriptLineParameterObject
    {

        public override string TypeName => "Line";
    }
}
