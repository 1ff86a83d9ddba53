
namespace OblaLio.Api.V23
{
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignFace : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, OblaLio.Api.V23.Geometry.IHasTrimmedSurface, OblaLio.Api.V23.Geometry.IHasTrimmedGeometry, IHasShape, OblaLio.Api.V23.Geometry.IHasSurfaceShape, OblaLio.Api.V23.Geometry.IHasArea
    {
        Moniker<IDesignFace> Moniker { get; }
        DesignFace Master { get; }
        IDesignFace Original { get; }
        IDesignFace GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignFace GetOccurrence(Instance instance);
        IDesignFace GetOccurrence(IDocObject companionOcc);
        IDesignBody Parent { get; }
        System.Collections.Generic.ICollection<IDesignEdge> Edges { get; }
        /// <summary>
        /// Faces that share an edge with this face; a face's own Edges list that edge.
        /// </summary>
        System.Collections.Generic.ICollection<IDesignFace> AdjacentFaces { get; }
    }
}
