/*
 * Declares a block parameter nested inside another; it adds only the link to that parent block
 * parameter.
 */
namespace OblaLio.Scripting
{
    public interface IScriptMemberParameter : IScriptBlockParameterBase, IParameterContainer, IFeatureTrackObject, IParsedNode, IScriptBlockParameterObject
    {
        IScriptBlockParameterBase Parent { get; }
    }
}
