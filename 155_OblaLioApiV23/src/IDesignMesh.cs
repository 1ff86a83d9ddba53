
namespace OblaLio.Api.V23
{
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.INCLUDE)]
    public interface IDesignMesh : IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable, OblaLio.Api.V23.Geometry.IHasTrimmedSpace, OblaLio.Api.V23.Geometry.IHasTrimmedGeometry, IHasShape, IHasSuppressState
    {
        Moniker<IDesignMesh> Moniker { get; }
        DesignMesh Master { get; }
        IDesignMesh Original { get; }
        IDesignMesh GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDesignMesh GetOccurrence(Instance instance);
        IDesignMesh GetOccurrence(IDocObject companionOcc);
        /// <summary>
        /// Transform of the mesh master, kept separate from Shape.
        /// </summary>
        OblaLio.Api.V23.Geometry.Matrix MasterTransform { get; }
        IPart Parent { get; }
        OblaLio.Api.V23.Modeler.Mesh Shape { get; }
        /// <summary>
        /// Wraps a modeler topology as a document object that reports this mesh as its Parent
        /// through IDesignMeshItem.
        /// </summary>
        IDesignMeshTopology GetDesignMeshTopology(OblaLio.Api.V23.Modeler.MeshTopology meshTopology);
        /// <summary>
        /// Groups the given mesh faces into one region object; a region's Faces lists the mesh
        /// faces it holds.
        /// </summary>
        IDesignMeshRegion GetDesignMeshRegion(System.Collections.Generic.ICollection<OblaLio.Api.V23.Modeler.MeshFace> meshRegion);
    }
}
