/*
 * Builds objects that yield an evaluation on demand, wrapped as IEvaluationProvider, instead of
 * handing the evaluation itself to the caller. The CreateProvider overloads route an evaluation or
 * a definition to one of five private providers. One is a shared provider that returns null. One
 * looks up a definition's evaluation, and one looks up an object id. One resolves a moniker in the
 * evaluation's own document, and one resolves it in the document of an explicit ancestor's
 * definition. The non-dummy providers fetch the document's context through DocManager when read,
 * and only the implicit one caches its last result.
 */
namespace OblaLio.Annotations
{
    public static class EvaluationProviderFactory
    {
        /// <summary>
        /// An explicit evaluation with a definition is passed to the definition overload, and one
        /// without a definition is tracked by its id. For an implicit evaluation the loop starts at
        /// eval itself, which is implicit and so never matches, and climbs Parent until it reaches
        /// an explicit ancestor with a definition. The moniker taken from eval is then resolved in
        /// that ancestor's document. If no such ancestor exists, the evaluation's own document is
        /// used. Implicit evaluations must implement IHasMoniker&lt;TEvaluation&gt;, or the cast
        /// throws InvalidCastException.
        /// </summary>
        public static IEvaluationProvider<TEvaluation> CreateProvider<TEvaluation>(TEvaluation eval) where TEvaluation : class, IEvaluation
        {
            // A null evaluation gets the shared dummy, whose Evaluation is always null.
            if (eval == null) return DummyEvaluationProvider<TEvaluation>.Instance;
            if (eval.IsImplicit)
            {
                for (IEvaluation e = eval; e != null; e = e.Parent)
                {
                    if (!e.IsImplicit && e.Definition != null)
                    {
                        return new ImplicitEvaluationProvider<TEvaluation>(e.Definition, ((IHasMoniker<TEvaluation>)eval).Moniker);
                    }
                }
                return new EvaluationProvider<TEvaluation>(eval);
            }
            else
            {
                if (eval.Definition == null) return new ExplicitEvaluationProvider<TEvaluation>(eval);
                return CreateProvider<TEvaluation>(eval.Definition);
            }
        }

        /// <summary>
        /// A definition that is itself a provider for TEvaluation is returned as it is, with no
        /// wrapper. Any other definition is wrapped so that its evaluation is looked up on each
        /// read.
        /// </summary>
        public static IEvaluationProvider<TEvaluation> CreateProvider<TEvaluation>(IDefinition def) where TEvaluation : class, IEvaluation
        {
            if (def == null) return DummyEvaluationProvider<TEvaluation>.Instance;
            IEvaluationProvider<TEvaluation> provider = def as IEvaluationProvider<TEvaluation>;
            if (provider != null) return provider;
            else return new DefinitionEvaluationProvider<TEvaluation>(def);
        }

        /// <summary>
        /// A null moniker leaves nothing to resolve, so this falls back to the definition's own
        /// evaluation. Otherwise the moniker is resolved in the definition's document.
        /// </summary>
        public static IEvaluationProvider<TEvaluation> CreateProvider<TEvaluation>(IDefinition def, IMoniker<TEvaluation> moniker) where TEvaluation : class, IEvaluation
        {
            if (moniker == null) return CreateProvider<TEvaluation>(def);
            return new ImplicitEvaluationProvider<TEvaluation>(def, moniker);
        }

        /// <summary>
        /// Returned for null input; the typed and the untyped Evaluation both return null. The
        /// private constructor leaves Singleton as the source of the one instance per TEvaluation.
        /// </summary>
        private sealed class DummyEvaluationProvider<TEvaluation> : IEvaluationProvider<TEvaluation> where TEvaluation : class, IEvaluation
        {
            private DummyEvaluationProvider() { }

            public static DummyEvaluationProvider<TEvaluation> Instance
            {
                get { return Singleton<DummyEvaluationProvider<TEvaluation>>.Instance; }
            }

            #region IEvaluationProvider<TEvaluation> Implementation

            public TEvaluation Evaluation
            {
                get
                {
                    return null;
                }
            }

            #endregion

            #region IEvaluationProvider Implementation

            IEvaluation IEvaluationProvider.Evaluation
            {
                get { return null; }
            }

            #endregion
        }

        /// <summary>
        /// Keeps only the definition and asks the context of its document for its evaluation on
        /// every read. The as cast yields null when that evaluation is not a TEvaluation.
        /// </summary>
        private sealed class DefinitionEvaluationProvider<TEvaluation> : IEvaluationProvider<TEvaluation> where TEvaluation : class, IEvaluation
        {
            private readonly IDefinition def;

            public DefinitionEvaluationProvider(IDefinition def)
            {
                this.def = def;
            }

            #region IEvaluationProvider<TEvaluation> Implementation

            public TEvaluation Evaluation
            {
                get
                {
                    if (def == null) return null;
                    IDocument doc = def.Document;
                    if (doc == null) return null;
                    IEvalContext context = DocManager.Instance.GetContext(doc);
                    if (context == null) return null;
                    return context.GetEvaluation(def) as TEvaluation;
                }
            }

            #endregion

            #region IEvaluationProvider Implementation

            IEvaluation IEvaluationProvider.Evaluation
            {
                get { return this.Evaluation; }
            }

            #endregion
        }

        /// <summary>
        /// Remembers the document and the object id rather than the evaluation, and looks the id up
        /// in that document's current context on each read.
        /// </summary>
        private sealed class ExplicitEvaluationProvider<TEvaluation> : IEvaluationProvider<TEvaluation> where TEvaluation : class, IEvaluation
        {
            private readonly IDocument doc;
            private readonly ObjectId id;

            public ExplicitEvaluationProvider(TEvaluation eval)
            {
                // A null or implicit evaluation leaves the document null, so Evaluation then
                // always returns null.
                if (eval == null || eval.IsImplicit)
                {
                    this.id = ObjectId.Empty;
                    this.doc = null;
                }
                else
                {
                    this.id = eval.Id;
                    this.doc = eval.Context.Document;
                }
            }

            public ExplicitEvaluationProvider(IDefinition def)
            {
                if (def == null)
                {
                    this.id = ObjectId.Empty;
                    this.doc = null;
                }
                else
                {
                    this.id = def.Id;
                    this.doc = def.Document;
                }
            }

            #region IEvaluationProvider<TEvaluation> Implementation

            public TEvaluation Evaluation
            {
                get
                {
                    if (doc == null) return null;
                    IEvalContext context = DocManager.Instance.GetContext(doc);
                    if (context == null) return null;
                    return context.GetEvaluation(id) as TEvaluation;
                }
            }

            #endregion

            #region IEvaluationProvider Implementation

            IEvaluation IEvaluationProvider.Evaluation
            {
                get { return this.Evaluation; }
            }

            #endregion
        }

        /// <summary>
        /// Used for an implicit evaluation that has no explicit ancestor with a definition. It
        /// keeps the evaluation's document and moniker and resolves the moniker in that document's
        /// current context on each read.
        /// </summary>
        private sealed class EvaluationProvider<TEvaluation> : IEvaluationProvider<TEvaluation> where TEvaluation : class, IEvaluation
        {
            private readonly IDocument doc;
            private readonly IMoniker<TEvaluation> moniker;

            public EvaluationProvider(TEvaluation eval)
            {
                // With a null evaluation the document stays null, so the getter returns before the
                // null moniker is reached.
                if (eval == null)
                {
                    this.doc = null;
                    this.moniker = null;
                }
                else
                {
                    this.doc = eval.Context.Document;
                    this.moniker = ((IHasMoniker<TEvaluation>)eval).Moniker;
                }
            }

            public EvaluationProvider(IDocument doc, IMoniker<TEvaluation> moniker)
            {
                this.doc = doc;
                this.moniker = moniker;
            }

            #region IEvaluationProvider<TEvaluation> Implementation

            public TEvaluation Evaluation
            {
                get
                {
                    if (doc == null) return null;
                    IEvalContext context = DocManager.Instance.GetContext(doc);
                    if (context == null) return null;
                    return moniker.Resolve(context);
                }
            }

            #endregion

            #region IEvaluationProvider Implementation

            IEvaluation IEvaluationProvider.Evaluation
            {
                get { return this.Evaluation; }
            }

            #endregion
        }

        /// <summary>
        /// Resolves an implicit evaluation's moniker in the document of the explicit ancestor
        /// definition that the factory found.
        /// </summary>
        private sealed class ImplicitEvaluationProvider<TEvaluation> : IEvaluationProvider<TEvaluation> where TEvaluation : class, IEvaluation
        {
            private IDefinition parent;
            private IMoniker<TEvaluation> moniker;

            public ImplicitEvaluationProvider(IDefinition def, IMoniker<TEvaluation> moniker)
            {
                this.parent = def;
                this.moniker = moniker;
            }

            #region IEvaluationProvider<TEvaluation> Implementation

            private TEvaluation lastReturnedEvaluation;
            private ObjectId lastUpdateStateOfAllDocuments = ObjectId.Empty;

            public TEvaluation Evaluation
            {
                get 
                {
                    // Caches by the global update state. If the first read sees state S and
                    // resolves E, later reads return E without a lookup while the state is still
                    // S. Once the state differs, the moniker is resolved again. A null result is
                    // never reused, so a failed resolution is retried on every read.
                    ObjectId docState = Document.UpdateStateOfAllDocuments;
                    if (lastReturnedEvaluation != null && docState == lastUpdateStateOfAllDocuments) return lastReturnedEvaluation;
                    this.lastReturnedEvaluation = this.GetEvaluation();
                    this.lastUpdateStateOfAllDocuments = docState;
                    return this.lastReturnedEvaluation;
                }
            }

            /// <summary>
            /// Returns null when there is no parent definition, no document, or no context for that
            /// document.
            /// </summary>
            private TEvaluation GetEvaluation()
            {
                if (parent == null) return null;
                IDocument doc = parent.Document;
                if (doc == null) return null;
                IEvalContext context = DocManager.Instance.GetContext(doc);
                if (context == null) return null;
                return moniker.Resolve(context);
            }
            #endregion

            #region IEvaluationProvider Implementation

            IEvaluation IEvaluationProvider.Evaluation
            {
                get { return this.Evaluation; }
            }

            #endregion
        }
    }
}
