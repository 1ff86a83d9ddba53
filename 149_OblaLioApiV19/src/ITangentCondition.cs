/*
 * Describes a tangent geometric condition with a settable offset. It re-declares the moniker,
 * master, original and occurrence members so that lookups return the tangent type instead of the
 * base condition.
 */
using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    public interface ITangentCondition : IGeometricCondition
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<ITangentCondition> Moniker { get; }

        TangentCondition Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ITangentCondition Original { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ITangentCondition GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ITangentCondition GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ITangentCondition GetOccurrence(IDocObject companionOcc);

        double Offset { get; set; }
    }
}
