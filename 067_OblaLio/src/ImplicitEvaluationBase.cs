using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// The base of an implicit evaluation that keeps its parent itself (a datum point, line or axis
    /// made over another evaluation). It has no definition and no id of its own, lives in its
    /// parent's context, is deleted with its parent and changes when its parent does. Subclasses
    /// say what their parent is, how they are named (GetMoniker) and what occurrence they make.
    /// </summary>
    public abstract class ImplicitEvaluationBase : Base, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        /// <summary>
        /// What an implicit evaluation throws for an operation it does not support; a new exception
        /// on every read.
        /// </summary>
        public static Exception ErrorNotSupported
        {
            get { return new NotSupportedException(); }
        }

        public abstract IEvaluation Parent { get; set; }

        public abstract IOccurrence CreateOccurrence(IInstance instance);

        /// <summary>
        /// A moniker to this evaluation as seen from sourceContext, typed as asked.
        /// </summary>
        protected abstract IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) where TEvaluation : class, IEvaluation;

        public IEvalContext Context
        {
            get { return Parent.Context; }
        }

        public bool IsImplicit
        {
            get { return true; }
        }

        /// <summary>
        /// An implicit evaluation has no definition.
        /// </summary>
        public IDefinition Definition
        {
            get { return null; }
        }

        public ObjectId Id
        {
            get { throw ErrorNotSupported; }
        }

        public bool IsParentOf(IEvaluation child)
        {
            if (child == null)
                return false;
            return EvaluationHelper.IsParentOf(this, child);
        }

        public bool IsImmediateParentOf(IEvaluation child)
        {
            if (child == null)
                return false;
            return ReferenceEquals(child.Parent, this);
        }

        public TParent GetParent<TParent>() where TParent : class, IEvaluation
        {
            return EvaluationHelper.GetParent<TParent>(this);
        }

        public TParent GetParentOrSelf<TParent>() where TParent : class, IEvaluation
        {
            return EvaluationHelper.GetParentOrSelf<TParent>(this);
        }

        /// <summary>
        /// An implicit evaluation has no children.
        /// </summary>
        public IList<TChild> GetChildren<TChild>() where TChild : class, IEvaluation
        {
            return EmptyList<TChild>.Default;
        }

        public void ReorderChildren<TChild>(IList<TChild> children) where TChild : class, IEvaluation
        {
            throw ErrorNotSupported;
        }

        public void AdoptChildren(IEnumerable<IEvaluation> children)
        {
            throw ErrorNotSupported;
        }

        /// <summary>
        /// Only a subclass knows what deleting it means.
        /// </summary>
        public virtual void Delete()
        {
            throw ErrorNotSupported;
        }

        public RecoveryData DeleteRecoverably()
        {
            throw ErrorNotSupported;
        }

        public void Recover(RecoveryData data)
        {
            throw ErrorNotSupported;
        }

        /// <summary>
        /// Deleted with its parent.
        /// </summary>
        public bool IsDeleted
        {
            get { return Parent.IsDeleted; }
        }

        public bool IsDeletedOrDocumentRemoved
        {
            get
            {
                if (IsDeleted)
                    return true;
                IEvalContext context = Context;
                if (context == null)
                    return true;
                IDocument document = context.Document;
                return document == null || document.IsRemoved;
            }
        }

        /// <summary>
        /// No replacement is logged for an implicit evaluation.
        /// </summary>
        public ICollection<IEvaluation> Survivors
        {
            get { return EmptyCollection<IEvaluation>.Default; }
        }

        public IEnumerable<IEvaluation> WalkSelfOrSurvivors
        {
            get { return EvaluationHelper.WalkSelfOrSurvivors<IEvaluation>(this); }
        }

        /// <summary>
        /// Nothing is computed from the update state here.
        /// </summary>
        public void Update()
        {
        }

        public void SetModified()
        {
            throw ErrorNotSupported;
        }

        public void SetModified(ChangeState change)
        {
            throw ErrorNotSupported;
        }

        public IUpdateState UpdateState
        {
            get { return Context.GetUpdateState(this); }
        }

        /// <summary>
        /// Records the parent's state: made over its parent, an implicit evaluation changes when
        /// the parent does.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            state.AddState(Parent.UpdateState);
        }

        public void AssumeIdentityInPlace(IEvaluation source)
        {
            throw ErrorNotSupported;
        }

        IMoniker<IEvaluation> IHasMoniker<IEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEvaluation>(sourceContext);
        }

        IMoniker<IEvaluation> IHasMoniker<IEvaluation>.Moniker
        {
            get { return GetMoniker<IEvaluation>(Context); }
        }
    }
}
