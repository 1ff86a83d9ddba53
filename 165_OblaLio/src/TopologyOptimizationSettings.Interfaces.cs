/*
 * Defines the topology optimization settings contracts for a single solution. The evaluation sits
 * under a solution and holds the reduction type, target volume, percent reduction, inflation size
 * and result meshes. The definition stores the meshes as monikers and, for each result mesh, keeps
 * a map from boundary-condition references to persistent mesh points.
 */
using System;
using System.Collections.Generic;
using Apollo;
using ApolloAdapter;
using Scdoc = OblaLio.Document;
using UnitsNet;
using OblaLio.Geometry;

namespace OblaLio
{
    public interface ITopologyOptimizationSettings : IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ITopologyOptimizationSettings>, ISpecialResultsEvaluation
    {
        IMoniker<ITopologyOptimizationSettings> Moniker { get; }
        IMoniker<ITopologyOptimizationSettings> GetTargetMoniker(IEvalContext sourceContext);
        ITopologyOptimizationSettingsDef Definition { get; }
        ITopologyOptimizationSettingsDef DeletedDefinition { get; }
        ISpecialResultsSolution Parent { get; set; }
        ApolloAdapter.TopologyOptimizationReductionType ReductionType { get; set; }
        /// <summary>
        /// TargetVolume and PercentReduction are plain doubles here, so each always holds a number,
        /// unlike the nullable targets on ITopologyOptimizationData.
        /// </summary>
        double TargetVolume { get; set; }
        double PercentReduction { get; set; }
        double BCInflationSize { get; set; }
        IEnumerable<IEvaluation> ResultMeshes { get; }
        /// <summary>
        /// Meshes are added with a smoothing flag that goes with each one. IsMeshSmoothed is the
        /// query keyed by mesh.
        /// </summary>
        void AddResultMesh(IMesh mesh, bool isSmoothed);
        void RemoveResultMesh(IMesh mesh);
        bool IsMeshSmoothed(IMesh mesh);
    }

    public interface ITopologyOptimizationSettingsDef : IDefinition, System.ICloneable, ISpecialResultsDef
    {
        ITopologyOptimizationSettings GetEvaluation(IEvalContext context);
        /// <summary>
        /// The definition wraps the reduction type in ExtensibleEnum, while the evaluation exposes
        /// the bare enum.
        /// </summary>
        ExtensibleEnum<ApolloAdapter.TopologyOptimizationReductionType> ReductionType { get; set; }
        double TargetVolume { get; set; }
        double PercentReduction { get; set; }
        double BCInflationSize { get; set; }
        ICollection<IMoniker<IEvaluation>> ResultMeshes { get; }
        /// <summary>
        /// Try pattern: returns whether a map exists for keyMesh and passes it out through map.
        /// AddBcRefToPersistentMeshPointsMap supplies the map stored for a mesh.
        /// </summary>
        bool TryGetBcRefToPersistentMeshPointsMap(IEvaluation keyMesh, out IDictionary<IEvaluation, IPersistentMeshPoint> map);
        void AddBcRefToPersistentMeshPointsMap(IEvaluation keyMesh, IDictionary<IEvaluation, IPersistentMeshPoint> newMap);
        void AddResultMesh(IMesh mesh, bool isSmoothed);
        /// <summary>
        /// Removal goes by moniker on the definition, where the evaluation removes by mesh.
        /// rebuildRuntimeMap defaults to false.
        /// </summary>
        void RemoveResultMesh(IMoniker<IEvaluation> moniker, bool rebuildRuntimeMap = false);
        bool IsMeshSmoothed(IMesh mesh);
    }
}
