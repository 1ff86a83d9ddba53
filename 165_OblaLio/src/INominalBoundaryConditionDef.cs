/*
 * Declares the stored definition of a boundary condition; it returns its INominalBoundaryCondition
 * for a given IEvalContext. Faces are kept as monikers and object ids, alongside a body id and
 * location pairs, and the parent solution is referenced by moniker rather than by evaluation. It
 * owns the link to an IApolloSolutionItem, with members to change or remove the implementor,
 * attach a solution after resume, and refresh item locations and the mapping table. Undo comes
 * through IApolloUndoRedo.
 */
using System;
using System.Collections.Generic;
using ApolloSolutionDefinitionManaged;

namespace OblaLio
{
    public interface INominalBoundaryConditionDef : IDefinition, ICloneable, ISpecialResultsDef, IHasName, IApolloUndoRedo
    {
        INominalBoundaryCondition GetEvaluation(IEvalContext context);

        /// <summary>
        /// The id is nullable, so a definition can exist without a cached solution item id.
        /// </summary>
        uint? CachedSolutionItemId { get; }

        double Value
        {
            get; set;
        }

        Geometry.Vector VectorValue { get; set; }

        Geometry.Direction? VectorDirection { get; }

        ExtensibleEnum<BoundaryConditionType> Type { get; }

        uint BodyId { get; }

        ICollection<OblaLio.Collections.Pair<uint, uint>> Locations { get; }

        ICollection<IMoniker> Faces { get; }

        ICollection<ObjectId> FaceIds { get; }

        /// <summary>
        /// Held as a moniker here, while the evaluation exposes the resolved
        /// ISpecialResultsSolution; SetParentSolution takes the evaluation form.
        /// </summary>
        IMoniker<ISpecialResultsSolution> ParentSolution { get; }

        IApolloSolution Solution { get; }

        IApolloSolutionItem SolutionItem { get; set; }

        bool IsUserDeletable { get; }

        bool IsVectorBC { get; }

        bool IsGravity { get; }

        bool IsInsulatedFace { get; }

        bool IsDefaultBc { get; }

        bool IsOnMesh { get; }

        bool IsTimeable { get; }

        void RemoveFaceId(uint surfaceId);

        void RemoveImplementor();

        void ChangeImplementor(BoundaryConditionType newBcType);

        void SetParentSolution(ISpecialResultsSolution solutionEval);

        void SetSolutionAfterResume(IApolloSolution solution);

        void UpdateFaces(ICollection<IEvaluation> newFaces);

        void UpdateSolutionItemLocations(ICollection<IMoniker> newFaceIds = null);

        IEnumerable<LocationBase> GetSolutionItemLocations();

        bool ShouldUpdateSolutionItem { get; }

        bool NeedLocationUpdate { get; }

        void UpdateMappingTable();

        IApolloSolutionItem CopySolutionItem();
    }
}
