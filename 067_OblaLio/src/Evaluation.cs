using System;
using System.Collections.Generic;
using System.Reflection;

namespace OblaLio
{
    /// <summary>
    /// The base of every evaluation made for a definition: the evaluated form of one definition
    /// within a context. Parent, children, deletion, modification and identity all go to the
    /// definition; the evaluation finds its relatives through its context. Subclasses say how they
    /// occur under an instance, and drop their own caches in Update.
    /// </summary>
    public abstract class Evaluation : Base, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        private IEvalContext context;
        protected readonly IDefinition definition;

        protected Evaluation(IEvalContext context, IDefinition def)
        {
            Argument.IsNotNull("context", context);
            Argument.IsNotNull("def", def);
            this.context = context;
            this.definition = def;
        }

        /// <summary>
        /// Creates the form this evaluation takes under an instance; null when it has none.
        /// </summary>
        public abstract IOccurrence CreateOccurrence(IInstance instance);

        public IEvalContext Context
        {
            get { return context; }
        }

        /// <summary>
        /// An evaluation made for a definition is never implicit.
        /// </summary>
        public bool IsImplicit
        {
            get { return false; }
        }

        /// <summary>
        /// The definition this evaluation was made for.
        /// </summary>
        /// <exception cref="EvaluationDeletedException">The definition has been deleted.</exception>
        public IDefinition Definition
        {
            get
            {
                if (definition.IsDeleted)
                    throw EvaluationDeletedException.Create(GetType(), definition.Id);
                return definition;
            }
        }

        /// <summary>
        /// The definition this evaluation was made for, also once it has been deleted.
        /// </summary>
        public IDefinition DefinitionEvenIfDeleted
        {
            get { return definition; }
        }

        public ObjectId Id
        {
            get { return definition.Id; }
        }

        /// <summary>
        /// The evaluation of the definition's parent in the same context; setting it moves the
        /// definition under the new parent's definition.
        /// </summary>
        public IEvaluation Parent
        {
            get { return Context.GetParent(Definition); }
            set { Definition.Parent = value == null ? null : value.Definition; }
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
        /// The evaluations of the child definitions, in their order, that are of type TChild.
        /// </summary>
        public virtual IList<TChild> GetChildren<TChild>() where TChild : class, IEvaluation
        {
            IEvalContext context = Context;
            IList<ObjectId> childIds = Definition.ChildIds;
            var children = new List<TChild>(childIds.Count);
            foreach (ObjectId childId in new List<ObjectId>(childIds))
            {
                TChild child = context.GetEvaluation(childId) as TChild;
                if (child != null)
                    children.Add(child);
            }
            return children;
        }

        /// <summary>
        /// Puts the given children in the given order, within the places they hold among all the
        /// children; the other children keep their places.
        /// </summary>
        public void ReorderChildren<TChild>(IList<TChild> children) where TChild : class, IEvaluation
        {
            var reordered = new HashSet<ObjectId>();
            foreach (TChild child in children)
                reordered.Add(child.Id);

            var order = new List<ObjectId>(Definition.ChildIds);
            int next = 0;
            for (int i = 0; i < order.Count && next < children.Count; i++)
            {
                if (reordered.Contains(order[i]))
                    order[i] = children[next++].Id;
            }
            Definition.ReorderChildIds(order);
        }

        public void AdoptChildren(IEnumerable<IEvaluation> children)
        {
            var defs = new List<IDefinition>();
            foreach (IEvaluation child in children)
                defs.Add(child.Definition);
            Definition.AdoptChildren(defs);
        }

        public virtual void Delete()
        {
            Definition.Delete();
        }

        public RecoveryData DeleteRecoverably()
        {
            return Definition.DeleteRecoverably();
        }

        public void Recover(RecoveryData data)
        {
            OblaLio.Definition.Recover(data);
        }

        public bool IsDeleted
        {
            get { return definition.IsDeleted; }
        }

        /// <summary>
        /// Also true once the context has closed or the document has been removed.
        /// </summary>
        public bool IsDeletedOrDocumentRemoved
        {
            get
            {
                if (IsDeleted)
                    return true;
                IEvalContext context = this.context;
                if (context == null)
                    return true;
                IDocument document = context.Document;
                return document == null || document.IsRemoved;
            }
        }

        /// <summary>
        /// The evaluations, in this context, of the definitions logged as replacing this one.
        /// </summary>
        public ICollection<IEvaluation> Survivors
        {
            get
            {
                IEvalContext context = Context;
                var survivors = new List<IEvaluation>();
                foreach (IMoniker moniker in context.Document.GetSurvivors(Id))
                {
                    IEvaluation survivor = moniker.Resolve(context);
                    if (survivor != null && !survivors.Contains(survivor))
                        survivors.Add(survivor);
                }
                return survivors;
            }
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
            Definition.SetModified();
        }

        public void SetModified(ChangeState change)
        {
            Definition.SetModified(change);
        }

        protected internal bool InDocumentUpdate
        {
            get
            {
                Document doc = Context.Document as Document;
                return doc != null && doc.InUpdate;
            }
        }

        public IUpdateState UpdateState
        {
            get { return Context.GetUpdateState(this); }
        }

        /// <summary>
        /// The definition's own state is the subject of the state, so the base adds nothing;
        /// subclasses add the states of what they depend on.
        /// </summary>
        public virtual void RecordUpdateState(IUpdateState state)
        {
        }

        public virtual void AssumeIdentityInPlace(IEvaluation source)
        {
            Definition.AssumeIdentityInPlace(source.Definition);
        }

        /// <summary>
        /// A moniker to this evaluation as seen from sourceContext: by persistent id within the
        /// same document, through the document otherwise.
        /// </summary>
        protected virtual IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) where TEvaluation : class, IEvaluation
        {
            IDefinition def = Definition;
            IDocument doc = Context.Document;
            if (sourceContext == null || ReferenceEquals(sourceContext.Document, doc))
                return new BasicMoniker<TEvaluation>(def);
            return new ExternalMoniker<TEvaluation>(doc, def.PersistentId);
        }

        public IMoniker<IEvaluation> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IEvaluation>(sourceContext);
        }

        public IMoniker<IEvaluation> Moniker
        {
            get { return GetMoniker<IEvaluation>(Context); }
        }

        /// <summary>
        /// Called when the context closes: the evaluation lets go of the context, so a closed
        /// document is not kept alive through evaluations still held elsewhere.
        /// </summary>
        internal void OnClose()
        {
            context = null;
        }

        /// <summary>
        /// The monikers of the evaluations, each taken in the evaluation's own context.
        /// </summary>
        public static ICollection<IMoniker<TEvaluation>> GetMonikers<TEvaluation>(ICollection<TEvaluation> evals) where TEvaluation : class, IEvaluation
        {
            var monikers = new List<IMoniker<TEvaluation>>(evals.Count);
            foreach (TEvaluation eval in evals)
                monikers.Add(((IHasMoniker<TEvaluation>)eval).Moniker);
            return monikers;
        }

        /// <summary>
        /// The definitions the evaluations are made for, in the order of the evaluations.
        /// </summary>
        public static ICollection<TDefinition> GetDefinitions<TDefinition, TEvaluation>(ICollection<TEvaluation> evals) where TDefinition : class, IDefinition where TEvaluation : class, IEvaluation
        {
            var definitions = new List<TDefinition>(evals.Count);
            foreach (TEvaluation eval in evals)
                definitions.Add((TDefinition)eval.Definition);
            return definitions;
        }

        /// <summary>
        /// The order of two children of one parent: negative when a comes first, positive when b does.
        /// </summary>
        public static int CompareChildren(IEvaluation a, IEvaluation b)
        {
            IList<ObjectId> childIds = a.Definition.Parent.ChildIds;
            return childIds.IndexOf(a.Id).CompareTo(childIds.IndexOf(b.Id));
        }

        /// <summary>
        /// True when any of the evaluations is deleted.
        /// </summary>
        public static bool AnyDeleted(IEnumerable<IEvaluation> evals)
        {
            foreach (IEvaluation eval in evals)
            {
                if (eval.IsDeleted)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The type of definition an evaluation type is made for: the most derived type of the
        /// Definition properties the type and its interfaces declare, IDefinition when none does.
        /// </summary>
        public static Type GetDefinitionType(Type evaluationType)
        {
            Type result = typeof(IDefinition);
            var types = new List<Type>();
            for (Type type = evaluationType; type != null; type = type.BaseType)
                types.Add(type);
            types.AddRange(evaluationType.GetInterfaces());
            foreach (Type type in types)
            {
                PropertyInfo property = type.GetProperty("Definition", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null && result.IsAssignableFrom(property.PropertyType))
                    result = property.PropertyType;
            }
            return result;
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
                    stringFormat.AddProperty("Id", Id);
                }
                catch (Exception)
                {
                }
                return stringFormat;
            }
        }
    }
}
