using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// The base of an implicit evaluation: one made by its parent evaluation rather than for a
    /// definition of its own (a handle, a table, a proxy). It lives in its parent's context, is
    /// deleted with its parent, and changes when its parent does. Subclasses say how they are named
    /// by overriding GetMoniker, and what deleting them means by overriding Delete.
    /// </summary>
    /// <typeparam name="TEvaluation">The evaluation interface the subclass stands for.</typeparam>
    public abstract class ImplicitEvaluation<TEvaluation> : Base, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
        where TEvaluation : class, IEvaluation
    {
        private IEvaluation parent;

        protected ImplicitEvaluation(IEvaluation parent)
        {
            Argument.IsNotNull("parent", parent);
            this.parent = parent;
        }

        /// <summary>
        /// Moves a reused implicit evaluation under another parent.
        /// </summary>
        protected void SetParent(IEvaluation parent)
        {
            Argument.IsNotNull("parent", parent);
            this.parent = parent;
        }

        /// <summary>
        /// No occurrence of its own unless the subclass makes one.
        /// </summary>
        public virtual IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public IEvalContext Context
        {
            get { return parent.Context; }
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
            get { throw Error.NotSupportedException(this); }
        }

        /// <summary>The exception a member an implicit evaluation does not support throws, as ImplicitEvaluationBase's.</summary>
        public static Exception ErrorNotSupported
        {
            get { return ImplicitEvaluationBase.ErrorNotSupported; }
        }

        public IEvaluation Parent
        {
            get { return parent; }
            set { SetParent(value); }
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
        /// None unless the subclass makes them.
        /// </summary>
        public virtual IList<TChild> GetChildren<TChild>() where TChild : class, IEvaluation
        {
            return EmptyList<TChild>.Default;
        }

        public void ReorderChildren<TChild>(IList<TChild> children) where TChild : class, IEvaluation
        {
            throw Error.NotSupportedException(this);
        }

        public void AdoptChildren(IEnumerable<IEvaluation> children)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// Only a subclass knows what deleting it means.
        /// </summary>
        public virtual void Delete()
        {
            throw Error.NotSupportedException(this);
        }

        public RecoveryData DeleteRecoverably()
        {
            throw Error.NotSupportedException(this);
        }

        public void Recover(RecoveryData data)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// Deleted with its parent.
        /// </summary>
        public bool IsDeleted
        {
            get { return parent.IsDeleted; }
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
        /// No replacement is logged for an implicit evaluation, so none unless the subclass finds
        /// them.
        /// </summary>
        public virtual ICollection<IEvaluation> Survivors
        {
            get { return EmptyCollection<IEvaluation>.Default; }
        }

        public IEnumerable<IEvaluation> WalkSelfOrSurvivors
        {
            get { return EvaluationHelper.WalkSelfOrSurvivors<IEvaluation>(this); }
        }

        /// <summary>
        /// Called when the update state has changed; subclasses drop what they computed from the
        /// old state. The base keeps nothing.
        /// </summary>
        public virtual void Update()
        {
        }

        public void SetModified()
        {
            throw Error.NotSupportedException(this);
        }

        public void SetModified(ChangeState change)
        {
            throw Error.NotSupportedException(this);
        }

        public IUpdateState UpdateState
        {
            get { return Context.GetUpdateState(this); }
        }

        /// <summary>
        /// Records the parent's state: made by its parent, an implicit evaluation changes when the
        /// parent does. Subclasses add the states of what else they depend on.
        /// </summary>
        public virtual void RecordUpdateState(IUpdateState state)
        {
            state.AddState(parent.UpdateState);
        }

        public void AssumeIdentityInPlace(IEvaluation source)
        {
            throw Error.NotSupportedException(this);
        }

        /// <summary>
        /// A moniker to this evaluation as seen from sourceContext: the subclass's moniker for
        /// TEvaluation, typed as asked. A subclass that is named overrides this.
        /// </summary>
        protected virtual IMoniker<TOther> GetMoniker<TOther>(IEvalContext sourceContext) where TOther : class, IEvaluation
        {
            if (typeof(TOther) == typeof(TEvaluation))
                throw Error.NotSupportedException(this);
            return GetMoniker<TEvaluation>(sourceContext).ConvertToTypedMoniker<TOther>();
        }

        public IMoniker<TEvaluation> Moniker
        {
            get { return GetMoniker<TEvaluation>(Context); }
        }

        public IMoniker<TEvaluation> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<TEvaluation>(sourceContext);
        }

        IMoniker<IEvaluation> IHasMoniker<IEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEvaluation>(sourceContext);
        }

        IMoniker<IEvaluation> IHasMoniker<IEvaluation>.Moniker
        {
            get { return GetMoniker<IEvaluation>(Context); }
        }

        protected override StringFormat StringFormat
        {
            get
            {
                StringFormat stringFormat = base.StringFormat;
                // Formatting must never throw, so any failure leaves the base format as it is.
                try
                {
                    if (IsDeleted)
                        stringFormat.AddStatement("deleted");
                    else
                        stringFormat.AddProperty("Parent", parent);
                }
                catch (Exception)
                {
                }
                return stringFormat;
            }
        }
    }
}
