using System;
using System.Collections.Generic;
using OblaLio;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This helper class provides the default implementation for monikers
    /// that do not need to resolve.  This class can be included by DLL's
    /// that must serialize monikers that are not intended to be resolved.
    /// </summary>
    [Serializable]
    public class SketchConstraintTipMoniker<TEvaluation> : IMoniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        /// <summary>
        /// Constructs a moniker.
        /// </summary>
        public SketchConstraintTipMoniker()
        {

        }

        #region IMoniker<TEvaluation> Members

        /// <summary>
        /// Resolves the moniker into an evaluation.
        /// </summary>
        public TEvaluation Resolve(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Survivor resolution is not supported either; any caller that resolves this moniker gets
        /// NotSupportedException, so check IsResolvable first.
        /// </summary>
        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        #endregion

        #region IMoniker Members

        /// <summary>
        /// The explicit non-generic members repeat the typed behaviour, so callers through IMoniker
        /// see the same exceptions.
        /// </summary>
        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// This throws rather than returning false; IsResolvable below is the only query that
        /// answers without an exception.
        /// </summary>
        public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            throw new NotSupportedException();
        }

        public bool ResolvesTo(IEvaluation eval)
        {
            throw new NotSupportedException();
        }

        public bool HasInterDocRelationship { get { throw new NotSupportedException(); } }

        public InterDocRelationship InterDocRelationship { get { throw new NotSupportedException(); } }

        public bool SupportsMonikerSurvivors { get { throw new NotSupportedException(); } }

        /// <summary>
        /// Always false, for any document and definition, so callers can skip resolution without
        /// catching exceptions.
        /// </summary>
        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            return false;
        }

        /// <summary>
        /// Converting to another evaluation type keeps the moniker non-resolving; it never carries
        /// state across.
        /// </summary>
        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
        {
            return new SketchConstraintTipMoniker<TOtherEvaluation>();
        }
        public bool IsCanonical => true;

        #endregion

    }
}
