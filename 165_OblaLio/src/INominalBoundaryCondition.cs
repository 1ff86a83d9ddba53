/*
 * Declares the evaluation side of a boundary condition on faces. It resolves its
 * INominalBoundaryConditionDef, its parent part and its owning solution. It exposes either a
 * scalar Value or a VectorValue with an optional direction, and lists the evaluations, mesh points
 * and facets it applies to. Rendering is split between BuildRenderInfoCache, which takes a
 * callback for mesh bounding boxes, and RenderInfoCache, which holds a BcRenderInfo per
 * evaluation.
 */
using System.Collections.Generic;

namespace OblaLio
{
    public interface INominalBoundaryCondition : ICompositeFaceObject, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<INominalBoundaryCondition>, IHasMeshReplaceableReference, IHasName, ISpecialResultsEvaluation
    {
        IMoniker<INominalBoundaryCondition> Moniker { get; }
        IMoniker<INominalBoundaryCondition> GetTargetMoniker(IEvalContext sourceContext);
        INominalBoundaryConditionDef Definition { get; }
        INominalBoundaryConditionDef DeletedDefinition { get; }
        IPart Parent { get; set; }
        /// <summary>
        /// Returns a condition instead of void, so callers should keep the returned object rather
        /// than assume this instance changes type.
        /// </summary>
        INominalBoundaryCondition ModifyType(BoundaryConditionType bcType);
        bool CanChangeType { get; }

        double Value
        {
            get; set;
        }

        Geometry.Vector VectorValue { get; set; }

        /// <summary>
        /// The direction is nullable, so callers must handle the case where none is present.
        /// </summary>
        Geometry.Direction? VectorDirection { get; }

        BoundaryConditionType Type { get; }

        bool IsVectorBC { get; }

        bool IsNoValueBC { get; }

        string TypeString { get; }

        ICollection<IEvaluation> Evals { get; }

        ICollection<IMeshPoint> MeshPoints { get; }

        ICollection<int> Facets { get; }

        bool IsUserDeletable { get; }

        bool IsGravity { get; }

        bool IsInsulatedFace { get; }

        bool IsDefaultBc { get; }

        bool IsOnMesh { get; }

        ISpecialResultsSolution ParentSolution { get; }

        IApolloSolution Solution { get; }

        IApolloSolutionItem SolutionItem { get; }

        bool IsInActiveSolution { get; }

        bool IsImplementorSet { get; }

        bool HasNoReference { get; }

        /// <summary>
        /// MeshInflation for a condition that has a region a topology optimization inflates.
        /// </summary>
        NominalInflationBC InflationBcProperty { get; }

        ICollection<IEvaluation> DefaultBCEvals { get; }

        void RemoveFace(uint faceId);

        /// <summary>
        /// The callback supplies a Geometry.Box for each IMesh the build asks about; the resulting
        /// BcRenderInfo entries are keyed by IEvaluation in RenderInfoCache.
        /// </summary>
        void BuildRenderInfoCache(System.Func<IMesh, Geometry.Box> getMeshBBox);

        IDictionary<IEvaluation, BcRenderInfo> RenderInfoCache { get; }

        bool IsTimeable { get; }

        ICopyBcProxy GetCopyBcProxy();
    }
}
