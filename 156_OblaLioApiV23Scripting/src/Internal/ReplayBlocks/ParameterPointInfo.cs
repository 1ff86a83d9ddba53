/*
 * Marks a replay parameter as a point parameter and gives it the type name "Point".
 */
using OblaLio.Api.V23.Scripting.Helpers;

namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    internal class ParameterPointInfo : InputHelper.ParameterInfoBase, IScriptPointParameterObject
    {

        public override string TypeName => "Point";
    }
}
