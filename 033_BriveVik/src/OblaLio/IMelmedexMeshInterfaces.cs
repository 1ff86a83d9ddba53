/*
 * Builds mesh display interfaces from three small pieces: IHasMesh, IMelmedexMeshState and
 * IMelmedexMeshStatistics. A body mesh combines all three with a part id. A face mesh adds a
 * reference id, a setting source and its edges. A region mesh extends the body mesh with per-face
 * lookups, state changes over topology lists and the HydraMesh region mesh underneath.
 */
using System.Collections.Generic;
using OblaLio.ElroNia.ComponentReferences;

namespace OblaLio
{
    public interface IHasMesh
    {
        bool IsEmpty { get; }

        /// <summary>
        /// UpdateState is an int, read-only through this interface.
        /// </summary>
        int UpdateState { get; }
    }

    public interface IMelmedexMeshState
    {
        MelmedexMeshState MeshState { get; }

        void SetMeshState(MelmedexMeshState setState);

        void UpdateMeshState();
    }

    public interface IMelmedexMeshStatistics
    {
        bool HasStatistics { get; }

        int GetNodeCount(IEvaluation topologyEval);

        int GetElementCount(IEvaluation topologyEval);
    }

    public interface IMelmedexBodyMesh : IHasMesh, IMelmedexMeshState, IMelmedexMeshStatistics
    {
        uint PartId { get; }
    }

    public interface IMelmedexFaceMesh : IHasMesh, IMelmedexMeshState
    {
        uint ReferenceId { get; }

        MelmedexSettingSource SettingSource { get; }

        void SetSettingSource(MelmedexSettingSource setSource);

        IEnumerable<ModelerEdgeKeyEdgeRefIdPair> Edges { get; }
    }

    /// <summary>
    /// It relists IHasMesh, IMelmedexMeshState and IMelmedexMeshStatistics, which IMelmedexBodyMesh
    /// already brings. C# merges repeated base interfaces, so the listing adds no members.
    /// </summary>
    public interface IMelmedexRegionMesh : IMelmedexBodyMesh, IHasMesh, IMelmedexMeshState, IMelmedexMeshStatistics
    {
        Melmedex.Common.Interop.HydraMesh.IRegionMesh RegionMesh { get; }

        /// <summary>
        /// Both lookups follow the Try pattern of a bool result plus an out value.
        /// </summary>
        bool TryGetRefId(IEvaluation eval, out uint refId);

        bool TryGetMesh(IEvaluation evaluation, out IMelmedexFaceMesh faceDisplayMesh);

        MelmedexMeshState GetFaceMeshState(IMelmedexTopologyReference faceRef);

        void SetMeshState(IEnumerable<IMelmedexTopologyReference> topoList, MelmedexMeshState setState);

        void UpdateMeshState(IEnumerable<IMelmedexTopologyReference> topoList);

        object EdgeSizeControlRenderData(IEvaluation topologyEval, object rendering);

        void UpdateBodyMeshState(IMelmedexTopologyReference bodyReference);

        void ForceChangeUpdateState();
    }

    public interface IMelmedexRenderMesh : IHasMesh
    {
        /// <summary>
        /// Results come back through four out arrays: Point3D vertices, int polygons, int edges and
        /// float qvalues.
        /// </summary>
        bool TryGetMesh(out OblaLio.Geometry.Point3D[] vertices, out int[] polygons, out int[] edges, out float[] qvalues);
    }

    public interface IAssemblyMeshDisplayData
    {
        event OnUpdateMeshGraphicsHandler UpdateMeshGraphics;
    }

    public interface IAutoUpdateMesh
    {
        bool Disable { get; }
    }
}
