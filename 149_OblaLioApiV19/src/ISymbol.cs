/*
 * Describes symbol content shaped on a plane that can be the parent of annotations and design
 * curves. Its Parent is an ISymbolInsert, whose Content returns an ISymbol, so the two interfaces
 * reference each other. Height is read only, and AnnotationSpace can be set.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    public interface ISymbol : IAnnotationParent, IDesignCurveParent, IHasSurfaceShape<Plane>
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<ISymbol> Moniker { get; }

        Symbol Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISymbol Original { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISymbol GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISymbol GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISymbol GetOccurrence(IDocObject companionOcc);

        ISymbolInsert Parent { get; }
        AnnotationSpace AnnotationSpace { get; set; }
        double Height { get; }
    }
}
