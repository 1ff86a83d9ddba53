/*
 * Describes a surface finish annotation with an annotation parent, a read-only finish type and a
 * collection of parameters. Type holds one of three material removal states. The occurrence
 * lookups by instance path, instance or companion occurrence return ISurfaceFinish.
 */
using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19
{
    public interface ISurfaceFinish : IDocObject
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<ISurfaceFinish> Moniker { get; }

        SurfaceFinish Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISurfaceFinish Original { get; }

        IAnnotationParent Parent { get; }

        SurfaceFinishType Type { get; }

        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISurfaceFinish GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISurfaceFinish GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        ISurfaceFinish GetOccurrence(IDocObject companionOcc);

        ICollection<SurfaceFinishParameter> Parameters { get; }
    }
}
