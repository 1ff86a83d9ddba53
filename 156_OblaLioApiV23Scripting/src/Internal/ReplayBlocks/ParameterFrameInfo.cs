/*
 * Marks a replay parameter as a frame parameter with the type name "Frame".
 */
namespace OblaLio.Api.V23.Scripting.Internal.ReplayBlocks
{
    internal class ParameterFrameInfo : Helpers.InputHelper.ParameterInfoBase, IScriptFrameParameterObject
    {

        public override string TypeName => "Frame";
    }
}
