/*
 * Declares the contracts for stored definitions. Each definition has an ObjectId, a PersistentId
 * and an owning IDocument, sits in a parent/child tree, carries change stamps, can be cloned or
 * deleted, and yields an IEvaluation for a given IEvalContext. Optional capabilities are separate
 * interfaces a definition can add: child management, update through a DefinitionUpdateWorkerKey,
 * post-update, id remapping, content copying and tracked references. Definitions with update
 * support are also ILinkedListNode<IDefinitionWithUpdate>, so they can be chained into a list of
 * their own kind.
 */
using System;
using System.Collections.Generic;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
    /// <summary>
    /// The attribute names SerializationStubDef as the XmlFallback type for this interface.
    /// </summary>
    [XmlFallback(typeof(SerializationStubDef))]
    public interface IDefinition : ICloneable
    {
        void SetModified();
        void SetModified(ChangeState change);

        ObjectId UpdateState { get; }
        ChangeState ChangeState { get; }
        IEnumerable<ChangeState> WalkChanges(ChangeState sinceState);

        /// <summary>
        /// This typed Clone sits beside ICloneable's object-returning Clone with the same parameter
        /// list, so an implementing class must supply both, at least one of them as an explicit
        /// implementation.
        /// </summary>
        IDefinition Clone();

        void Delete();
        /// <summary>
        /// Unlike Delete, this returns a RecoveryData value, which is the type IEvaluation.Recover
        /// takes.
        /// </summary>
        RecoveryData DeleteRecoverably();
        bool IsDeleted { get; }

        bool IsCurrent { get; set; }

        ObjectId Id { get; }
        PersistentId PersistentId { get; }
        IDocument Document { get; }

        bool IsRoot { get; }

        IDefinition Parent { get; set; }
        TParent GetParent<TParent>() where TParent : class, IDefinition;
        TParent GetParentOrSelf<TParent>() where TParent : class, IDefinition;
        ObjectId ParentId { get; }

        IList<ObjectId> ChildIds { get; }
        void AdoptChildren(IEnumerable<IDefinition> children);
        IList<TDefinition> GetChildren<TDefinition>() where TDefinition : class, IDefinition;
        IEnumerable<TDefinition> WalkChildren<TDefinition>() where TDefinition : class, IDefinition;
        void ReorderChildIds(IList<ObjectId> childIds);

        IEvaluation GetEvaluation(IEvalContext context);
        IEvaluation CreateEvaluation(IEvalContext context);

        void AssumeIdentityInPlace(IDefinition source);

        Family Family { get; }
    }

    public interface IDefinitionParent : IDefinition, ICloneable
    {
        void AddChild(IDefinition child);
        void AddChildNoBackup(IDefinition child);
        void RemoveChild(IDefinition child);
    }

    public interface IDefinitionWithUpdate : IDefinition, ICloneable, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>
    {
        DefinitionUpdateWorker CreateDefinitionUpdateWorker();
        /// <summary>
        /// This is the same DefinitionUpdateWorkerKey type that
        /// IDocument.TryGetDefinitionUpdateWorker and IDocument.WalkDefinitionsWithUpdate accept.
        /// </summary>
        DefinitionUpdateWorkerKey UpdateWorkerKey { get; }
        bool Update();
    }

    public interface IDefinitionUpdateCaller
    {
        bool CallUpdate(IDefinitionWithUpdate def);
    }

    public interface IDefinitionWithUpdateIsValid : IDefinitionWithUpdate, IDefinition, ICloneable, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>
    {
        bool IsValid { get; }
    }

    public interface IDefinitionWithPostUpdate : IDefinitionWithUpdate, IDefinition, ICloneable, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>
    {
        void PostUpdate();
    }

    public interface IRefreshIgnoreDefinition : IDefinitionWithUpdate, IDefinition, ICloneable, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>
    {
        bool IgnoreUpdate { get; set; }
    }

    public interface IHasDefinitionId
    {
        /// <summary>
        /// Returns an Action, so part of the remapping work can be handed back to the caller as a
        /// delegate to run later.
        /// </summary>
        Action RemapContents(DefinitionIdMapping mapping);
        void OnRemapped();
    }

    public interface IDefinitionWithCopyContents
    {
        void CopyContents(IDefinitionWithCopyContents other);
    }

    public interface IReplayDefinitionWithUpdate
    {
        void UpdateAfterDocChange();
    }

    public interface IDefinitionWithTrackedReferences : IDefinition, ICloneable
    {
        ICollection<TrackedReference> GetTrackedReferences();
    }
}
