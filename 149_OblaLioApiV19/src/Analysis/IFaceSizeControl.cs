/*
 * Describes a mesh size control on design faces that holds one nullable element size. It has the
 * same moniker, master, original and three-way occurrence lookup as the edge size control, but no
 * element count or bias settings.
 */
using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Analysis
{
    public interface IFaceSizeControl : IDocObject
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<IFaceSizeControl> Moniker { get; }

        FaceSizeControl Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IFaceSizeControl Original { get; }

        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IFaceSizeControl GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IFaceSizeControl GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IFaceSizeControl GetOccurrence(IDocObject companionOcc);

        IPart Parent { get; }

        double? ElementSize { get; set; }

        ICollection<IDesignFace> Faces { get; }
    }
}
