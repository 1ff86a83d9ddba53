/*
 * Describes one curve of a section as a wire curve with a trimmed curve. It links back to its
 * parent section and to its design face, and the master/occurrence members are typed to section
 * curves. It is tagged Public for script intellisense.
 */
using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    [ScriptIntellisenseUsage(UsageFilter.Public)]
    public interface ISectionCurve : IWireCurve, Geometry.IHasTrimmedCurve
    {
        //////////////////////////////////////////////////
        /// master/occurrence object API
        //////////////////////////////////////////////////
        Moniker<ISectionCurve> Moniker { get; }
        SectionCurve Master { get; }
        ISectionCurve Original { get; }
        ISectionCurve GetOccurrence(IList<Instance> pathToMaster);
        ISectionCurve GetOccurrence(Instance instance);
        ISectionCurve GetOccurrence(IDocObject companionOcc);
        
        ISection Parent { get; }
        IDesignFace Face { get; }
    }
}
