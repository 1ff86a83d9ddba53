using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    /// <summary>
    /// Moniker class that provides the functionality for an analysis mesh data container.
    /// </summary>
    [Serializable]
    public partial class AnalysisMeshDataContainerMoniker<TEvaluation> : IMoniker<TEvaluation>
                        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public AnalysisMeshDataContainerMoniker()
        { }

        #region IMoniker Members
        
        /// <summary>
        /// Resolution of this moniker in the given context.
        /// </summary>
        /// <param name="context">The context in which the moniker is being resolved.</param>
        /// <returns>The resolved evaluation, if any.</returns>
        public TEvaluation Resolve(IEvalContext context)
        {
            // Always resolves to null, so any use of this moniker as a mapping key or value is
            // dropped by the null checks in the undo action.
            return null;
        }

        /// <summary>
        /// Is this moniker resolvable on its own (without any dependent monikers)? Can the moniker be matched to a given definition such that the moniker will be resolvable in a context built only from that definition and any of its ancestors. 
        /// </summary>
        /// <param name="doc">The document to check for resolvability</param>
        /// <param name="def">The definition to resolve in. This may be null if the document has only one external file definition.</param>
        /// <returns>True if the moniker can be resolved solely from the given definition, false otherwise.</returns>
        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            // Always false: this moniker is never treated as resolvable from a definition alone.
            return false;
        }
        
        /// <summary>
        /// Cast this moniker to a more specific moniker, returning null if the cast is not possible. 
        /// </summary>
        /// <typeparam name="TOtherEvaluation">The type of evaluation that the new moniker will resolve to.</typeparam>
        /// <returns>A new moniker of the given type, null if the type of evaluation is not compatible.</returns>
        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
                            where TOtherEvaluation : class, IEvaluation
        {
            // Holds no state, so conversion to any evaluation type always succeeds with a fresh
            // empty moniker and never returns null.
            return new AnalysisMeshDataContainerMoniker<TOtherEvaluation>();
        }

        /// <summary>
        /// Survivors of the target: none, since it resolves to nothing.
        /// </summary>
        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            return new List<TEvaluation>();
        }

        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            return Resolve(context);
        }

        ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            return new List<IEvaluation>();
        }

        /// <summary>
        /// Never directly resolvable, as it is never resolvable.
        /// </summary>
        public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            return false;
        }

        /// <summary>
        /// Resolves to no evaluation.
        /// </summary>
        public bool ResolvesTo(IEvaluation eval)
        {
            return false;
        }

        /// <summary>
        /// No relationship to another document (null: the host document).
        /// </summary>
        public InterDocRelationship InterDocRelationship { get { return null; } }

        /// <summary/>
        public bool HasInterDocRelationship { get { return false; } }

        /// <summary/>
        public bool SupportsMonikerSurvivors { get { return false; } }

        /// <summary>
        /// Is this moniker the canonical moniker for the evaluation? 
        /// </summary>
        public bool IsCanonical { get { return true; } }
        
        #endregion
    }
}
