using System;
using OblaLio.Annotations;

namespace OblaLio
{
    /// <summary>
    /// Identifies a handle by its welding symbol's moniker plus the reference line; subclasses add
    /// the handle kind and how to resolve it.
    /// </summary>
    [Serializable]
    public abstract class WeldingSymbolElementHandleMoniker<TEvaluation> : Moniker<TEvaluation>
        where TEvaluation : class, IEvaluation
    {
        private IMoniker<IWeldingSymbol> weldingSymbolMoniker;
        protected IReferenceLine referenceLine;

        public WeldingSymbolElementHandleMoniker(IMoniker<IWeldingSymbol> weldingSymbolMoniker, IReferenceLine referenceLine)
        {
            this.weldingSymbolMoniker = weldingSymbolMoniker;
            this.referenceLine = referenceLine;
        }

        /// <summary>
        /// Default constructor (for serialization)
        /// </summary>
        protected WeldingSymbolElementHandleMoniker()
        {
        }

        protected IMoniker<IWeldingSymbol> WeldingSymbolMoniker
        {
            get { return weldingSymbolMoniker; }
        }

        /// <summary>
        /// Determines if two monikers are equal
        /// </summary>
        public override bool Equals(object obj)
        {
            // The cast accepts any subclass with the same type argument, so subclasses must add
            // their own type check.
            WeldingSymbolElementHandleMoniker<TEvaluation> moniker = obj as WeldingSymbolElementHandleMoniker<TEvaluation>;
            if ((object)moniker == null) return false;

            // The reference line is compared by reference, so two equal-looking lines that are
            // different objects give unequal monikers.
            return (this.weldingSymbolMoniker.Equals(moniker.weldingSymbolMoniker)) &&
                   (this.referenceLine == moniker.referenceLine);
        }

        public override int GetHashCode()
        {
            // Uses the same two fields as Equals so equal monikers hash alike; throws if either
            // field is null.
            return this.weldingSymbolMoniker.GetHashCode() ^
                   this.referenceLine.GetHashCode();
        }

        /// <summary>
        /// Determines if this moniker resolves to the given evaluation
        /// - this is not guaranteed to be fast, and should only be called in special cases
        /// (like design table control bindings)
        /// </summary>
        /// <param name="eval">Evaluation - must not be null</param>
        public sealed override bool ResolvesTo(IEvaluation eval)
        {
            IWeldingSymbolElementHandle weldingSymbolElementHandle = eval as IWeldingSymbolElementHandle;
            if (weldingSymbolElementHandle == null) return false;
            // Takes the handle's parent and compares its moniker by value with the stored one;
            // the reference line is not checked, so any handle under that
            // symbol matches.
            return object.Equals((object)weldingSymbolElementHandle.Parent.Moniker, (object)this.weldingSymbolMoniker);
        }

        public sealed override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
        {
            // Resolvability depends only on the welding symbol, since the handle is rebuilt from
            // it.
            return (this.weldingSymbolMoniker as IMoniker).IsResolvable(doc, def);
        }

        /// <summary>
        /// Warning: The return value depends on moniker resolution. This can be expensive.
        /// </summary>
        protected sealed override bool HasInterDocRelationshipCore
        {
            get
            {
                // The null check keeps a moniker built by the serialization constructor from
                // throwing here.
                return (this.weldingSymbolMoniker != null && this.weldingSymbolMoniker.HasInterDocRelationship);
            }
        }

        public sealed override InterDocRelationship
            InterDocRelationship
        {
            get
            {
                // Unlike the property above, this has no null check.
                return this.weldingSymbolMoniker.InterDocRelationship;
            }
        }
    }
}
