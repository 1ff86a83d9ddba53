/*
 * Describes a placed symbol instance that holds its ISymbol content and an annotation parent. Its
 * placement is a UV location, an angle and a reversed flag, all of which can be set. Scale is read
 * only. UseSymbolStyle and AnnotationSpace can also be set.
 */
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    public interface ISymbolInsert : IInstance
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<ISymbolInsert> Moniker { get; }

        SymbolInsert Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISymbolInsert Original { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISymbolInsert GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISymbolInsert GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISymbolInsert GetOccurrence(IDocObject companionOcc);

        IAnnotationParent Parent { get; }
        ISymbol Content { get; }
        AnnotationSpace AnnotationSpace { get; set; }
        bool UseSymbolStyle { get; set; }
        PointUV Location { get; set; }
        double Angle { get; set; }
        double Scale { get; }
        bool IsReversed { get; set; }
    }
}
