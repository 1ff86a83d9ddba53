/*
 * Declares a parsed, feature-tracked script block parameter with a name, its script parameter and
 * an indexed list of members. Each member is itself a block parameter, so members can nest to any
 * depth.
 */
using System.Collections.Generic;

namespace OblaLio.Scripting
{
    public interface IScriptBlockParameterBase : IParameterContainer, IFeatureTrackObject, IParsedNode, IScriptBlockParameterObject
    {
        IScriptParameter Parameter { get; }

        IList<IScriptMemberParameter> Members { get; }

        string Name { get; }
    }
}
