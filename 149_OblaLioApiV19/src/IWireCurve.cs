/*
 * Describes a wire curve document object that has a curve shape and a trimmed curve and is exposed
 * to scripting. Its only other members re-declare the moniker, master, original and occurrence
 * lookups with the IWireCurve type.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    [ScriptIntellisenseUsage(UsageFilter.Scripting)]
    public interface IWireCurve : IDocObject, IHasCurveShape, IHasTrimmedCurve
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<IWireCurve> Moniker { get; }

        WireCurve Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IWireCurve Original { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IWireCurve GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IWireCurve GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IWireCurve GetOccurrence(IDocObject companionOcc);
    }
}
