/*
 * Describes a mesh size control on design edges, with a nullable element size and element count
 * plus bias type, option, factor and growth rate. The three GetOccurrence overloads look the
 * control up by instance path, by a single instance or by a companion occurrence. Master, Original
 * and Moniker sit alongside them, as on the other size controls.
 */
using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Analysis
{
    public interface IEdgeSizeControl : IDocObject
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<IEdgeSizeControl> Moniker { get; }

        EdgeSizeControl Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IEdgeSizeControl Original { get; }

        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IEdgeSizeControl GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IEdgeSizeControl GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IEdgeSizeControl GetOccurrence(IDocObject companionOcc);

        IPart Parent { get; }

        double? ElementSize { get; set; }

        int? ElementCount { get; set; }

        BiasType BiasType { get; set; }

        /// <summary>
        /// Its values are BiasFactor and SmoothTransition, which sit beside the nullable BiasFactor
        /// and BiasGrowthRate below.
        /// </summary>
        BiasOption BiasOption { get; set; }

        double? BiasFactor { get; set; }

        double? BiasGrowthRate { get; set; }

        ICollection<IDesignEdge> Edges { get; }
    }
}
