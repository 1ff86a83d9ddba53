/*
 * Defines the topology optimization data contracts and their enums. The evaluation holds the
 * objective, geometry constraints, per-solution settings, optional targets, result meshes and
 * excluded bodies. The definition keeps the same targets but stores result meshes and excluded
 * bodies as monikers and per-solution settings as a list. It also keeps, for each result mesh, a
 * map from boundary-condition references to new references.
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
    public interface ITopologyOptimizationData : ISpecialResultsEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ITopologyOptimizationData>
    {
        bool IsActive { get; set; }
        bool TargetSolutionsUpdated { get; }
        ObjectiveType ObjectiveType { get; set; }
        IList<GeometryConstraintData> GeometryConstraints { get; set; }
        /// <summary>
        /// On the evaluation the settings are keyed by solution, while the definition holds them as
        /// a plain list.
        /// </summary>
        IDictionary<ISpecialResultsSolution, TopoOptSolutionSettingsData> SolutionSettings { get; }
        /// <summary>
        /// These targets are nullable, so "not set" is a distinct state from zero. BCInflationSize
        /// is a plain double and always has a value.
        /// </summary>
        double? TargetVolume { get; set; }
        double? VolumeReduction { get; set; }
        double? MaximumThickness { get; set; }
        Direction? PullDirection { get; set; }
        Direction? OneSidedPullDirection { get; set; }
        double BCInflationSize { get; set; }
        double? ComplianceIncrease { get; set; }
        double? TargetFrequency { get; set; }
        IEnumerable<IEvaluation> ResultMeshes { get; }
        /// <summary>
        /// Bodies are added as evaluations together with a smoothing flag, while IsMeshSmoothed is
        /// asked by mesh.
        /// </summary>
        void AddResultBody(IEvaluation body, bool isSmoothed);
        void RemoveResultMesh(IEvaluation body);
        bool IsMeshSmoothed(IMesh mesh);
        IEnumerable<IEvaluation> ExcludedBodies { get; }
        /// <summary>
        /// ExcludeBodies and IncludeBodies take any number of bodies. IncludeAllBodies takes none
        /// and applies to the whole excluded set.
        /// </summary>
        void ExcludeBodies(IEnumerable<IEvaluation> bodies);
        void IncludeBodies(IEnumerable<IEvaluation> bodies);
        void IncludeAllBodies();
        IMoniker<ITopologyOptimizationData> Moniker { get; }
        IMoniker<ITopologyOptimizationData> GetTargetMoniker(IEvalContext sourceContext);
        ITopologyOptimizationDataDef Definition { get; }
        ITopologyOptimizationDataDef DeletedDefinition { get; }
        IPart Parent { get; set; }
    }

    public interface ITopologyOptimizationDataDef : ISpecialResultsDef, IDefinition, System.ICloneable
    {
        bool IsActive { get; set; }
        bool TargetSolutionsUpdated { get; }
        /// <summary>
        /// Wrapped in ExtensibleEnum on the definition, while the evaluation exposes the bare
        /// ObjectiveType.
        /// </summary>
        ExtensibleEnum<ObjectiveType> ObjectiveType { get; set; }
        IList<GeometryConstraintData> GeometryConstraints { get; set; }
        IList<TopoOptSolutionSettingsData> SolutionSettings { get; set; }
        double? TargetVolume { get; set; }
        double? VolumeReduction { get; set; }
        double? MaximumThickness { get; set; }
        Direction? PullDirection { get; set; }
        Direction? OneSidedPullDirection { get; set; }
        double BCInflationSize { get; set; }
        double? ComplianceIncrease { get; set; }
        double? TargetFrequency { get; set; }
        /// <summary>
        /// The definition keeps result meshes and excluded bodies as monikers rather than live
        /// evaluations.
        /// </summary>
        ICollection<IMoniker<IEvaluation>> ResultMeshes { get; }
        /// <summary>
        /// Try pattern: returns whether a map is stored for keyMesh and passes it out through map.
        /// AddBcRefToNewRefsMap supplies the map stored for a mesh.
        /// </summary>
        bool TryGetBcRefToNewRefsMap(IEvaluation keyMesh, out IDictionary<IEvaluation, IEvaluation> map);
        void AddBcRefToNewRefsMap(IEvaluation keyMesh, IDictionary<IEvaluation, IEvaluation> newMap);
        void AddResultBody(IEvaluation body, bool isSmoothed);
        /// <summary>
        /// Removes by moniker rather than by evaluation. rebuildRuntimeMap is false unless the
        /// caller asks for it.
        /// </summary>
        void RemoveResultBody(IMoniker<IEvaluation> moniker, bool rebuildRuntimeMap = false);
        bool IsMeshSmoothed(IMesh mesh);
        IEnumerable<IMoniker<IEvaluation>> ExcludedBodies { get; }
        void ExcludeBodies(IEnumerable<IEvaluation> bodies);
        void IncludeBodies(IEnumerable<IEvaluation> bodies);
        void IncludeAllBodies();
        ITopologyOptimizationData GetEvaluation(IEvalContext context);
    }
    /// <summary>
    /// None is 0, MinimizeVolume 1, MaximizeStiffness 2, MaximizeFrequency 3 and
    /// MaximizeStiffnessOrFrequency 4. Undefined has no number of its own and equals None (0).
    /// </summary>
    public enum ObjectiveType
    {
        None,
        MinimizeVolume,
        MaximizeStiffness,
        MaximizeFrequency,
        // The objective node's: stiffness or frequency, the objective of a structural and modal combination (its
        // own, appended); Undefined is None.
        MaximizeStiffnessOrFrequency,
        Undefined = None,
    }

    /// <summary>
    /// PercentComplianceIncrease is 0 and TargetFrequency 1.
    /// </summary>
    public enum SolutionConstraintType
    {
        PercentComplianceIncrease,
        TargetFrequency,
    }
}
