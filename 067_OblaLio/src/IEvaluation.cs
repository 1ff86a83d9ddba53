/*
 * Contract for an evaluated object bound to one IEvalContext. It links to its IDefinition and
 * ObjectId and sits in a parent/child tree with typed lookups like IDefinition's. It also supports
 * recoverable deletion, survivor lookup, update stamps and creating occurrences for an IInstance.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public interface IEvaluation : IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        IEvalContext Context { get; }

        Boolean IsImplicit { get; }

        IDefinition Definition { get; }

        ObjectId Id { get; }

        IEvaluation Parent { get; set; }
        Boolean IsParentOf(IEvaluation child);
        Boolean IsImmediateParentOf(IEvaluation child);
        TParent GetParent<TParent>()
            where TParent : class, IEvaluation;
        TParent GetParentOrSelf<TParent>()
            where TParent : class, IEvaluation;

        IList<TChild> GetChildren<TChild>()
            where TChild : class, IEvaluation;
        void ReorderChildren<TChild>(IList<TChild> children)
            where TChild : class, IEvaluation;
        void AdoptChildren(IEnumerable<IEvaluation> children);

        void Delete();
        /// <summary>
        /// The RecoveryData returned here is the argument type of Recover.
        /// </summary>
        RecoveryData DeleteRecoverably();
        void Recover(RecoveryData data);

        ICollection<IEvaluation> Survivors { get; }
        IEnumerable<IEvaluation> WalkSelfOrSurvivors { get; }

        void Update();

        void SetModified();
        void SetModified(ChangeState change);

        IUpdateState UpdateState { get; }
        /// <summary>
        /// Takes the same IUpdateState type that the UpdateState property exposes.
        /// </summary>
        void RecordUpdateState(IUpdateState state);

        IOccurrence CreateOccurrence(IInstance instance);

        void AssumeIdentityInPlace(IEvaluation source);
    }
}
