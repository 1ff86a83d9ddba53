/*
 * Implicit evaluation tied to a parent visualization tool evaluation and tagged with a
 * RefImage2DTransformType. Its deleted state is read from the parent, and Delete does nothing.
 * Every moniker it hands out is a new SrVisualizationToolDataHelperMoniker without state, whatever
 * context is passed, and that moniker reports itself as canonical and as not resolvable for any
 * document or definition.
 */
using System;
using System.Collections.Generic;
using OblaLio.VisualizationTool;

namespace OblaLio
{
    public class SrVisualizationToolDataHelper : ImplicitEvaluation<ISrVisualizationToolDataHelper>,
        ISrVisualizationToolDataHelper
    {
        /// <summary>
        /// Fixed at construction; nothing can change it later.
        /// </summary>
        private readonly RefImage2DTransformType type;

        public SrVisualizationToolDataHelper( RefImage2DTransformType type, ISrVisualizationToolData parent) 
            :base(parent)
        {
            this.type = type;
        }

        public new ISrVisualizationToolData Parent => (ISrVisualizationToolData)base.Parent;

        public RefImage2DTransformType Type => type;

        /// <summary>
        /// Deleting the helper has no effect; its deleted state follows the parent instead.
        /// </summary>
        public override void Delete()
        {
        }

        /// <summary>
        /// Parent must implement IDeleteStateProvider, or the cast throws InvalidCastException.
        /// </summary>
        public bool IsDeleted => ((IDeleteStateProvider)Parent).IsDeleted;

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // sourceContext is ignored; each call returns a new moniker that holds no data.
            return new SrVisualizationToolDataHelperMoniker<TEvaluation>();
        }

        public IMoniker<ISrVisualizationToolDataHelper> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISrVisualizationToolDataHelper>(sourceContext);
        }

    }


    /// <summary>
    /// Serializable with no fields, so a stored instance holds only its type.
    /// </summary>
    [Serializable]
    public class SrVisualizationToolDataHelperMoniker<TEvaluation> : IMoniker<TEvaluation> where TEvaluation : class, IEvaluation
    {
        public SrVisualizationToolDataHelperMoniker()
        {
        }

        public TEvaluation Resolve(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        public ICollection<TEvaluation> ResolveSurvivors(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        IEvaluation IMoniker.Resolve(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        ICollection<IEvaluation> IMoniker.ResolveSurvivors(IEvalContext context)
        {
            throw new Exception("Not implemented.");
        }

        public bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            throw new Exception("Not implemented.");
        }

        public bool ResolvesTo(IEvaluation eval)
        {
            throw new Exception("Not implemented.");
        }

        public bool HasInterDocRelationship
        {
            get { throw new Exception("Not implemented."); }
        }

        public InterDocRelationship InterDocRelationship
        {
            get { throw new Exception("Not implemented."); }
        }

        public bool SupportsMonikerSurvivors
        {
            get { throw new Exception("Not implemented."); }
        }

        public bool IsResolvable(IDocument doc, IDefinition def)
        {
            // Returns false for every doc and def.
            return false;
        }

        public IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() where TOtherEvaluation : class, IEvaluation
        {
            // Converts to this moniker class with the other evaluation type.
            return new SrVisualizationToolDataHelperMoniker<TOtherEvaluation>();
        }

        /// <summary>
        /// The moniker carries no fields, so nothing distinguishes two instances for the same
        /// TEvaluation.
        /// </summary>
        public bool IsCanonical => true;
    }
}
