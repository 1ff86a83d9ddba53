using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    /// <summary>
    /// An occurrence of a feature control frame symbol in a component: the symbol's members,
    /// answered by its master, as DatumFeatureSymbolOcc answers for a datum feature symbol.
    /// </summary>
    public class FeatureControlFrameSymbolOcc : AnnotationOcc, IFeatureControlFrameSymbolOcc
    {
        public FeatureControlFrameSymbolOcc(ITransformInstance instance, IFeatureControlFrameSymbol original) : base(instance, original) { }

        public new IFeatureControlFrameSymbol Original { get { return (IFeatureControlFrameSymbol)base.Original; } }
        public new IFeatureControlFrameSymbol Master { get { return (IFeatureControlFrameSymbol)base.Master; } }
        public IMoniker<IFeatureControlFrameSymbol> GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IFeatureControlFrameSymbol>(sourceContext); }
        public new IMoniker<IFeatureControlFrameSymbol> Moniker { get { return GetMoniker<IFeatureControlFrameSymbol>(Context); } }
        public new IFeatureControlFrameSymbolDef Definition { get { return (IFeatureControlFrameSymbolDef)base.Definition; } }

        /// <summary>
        /// Passes this occurrence as the original, so nested placements chain wrappers.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) { return new FeatureControlFrameSymbolOcc((ITransformInstance)instance, this); }

        /// <summary>
        /// Writes through to Master, so the change lands on the shared symbol.
        /// </summary>
        public ITextRunProperties TextProperties { get { return Master.TextProperties; } set { Master.TextProperties = value; } }
        public IFeatureControlFrame FeatureControlFrame { get { return Master.FeatureControlFrame; } }
        public IDimensionPresentation DimensionPresentation { get { return Master.DimensionPresentation; } }
        public IFeatureControlFrameSymbolPresentation Presentation { get { return Master.Presentation; } }

        /// <summary>
        /// Deletion is decided by the master.
        /// </summary>
        public bool HandleChildDeletion(IEvaluation child) { return ((IDeleteParent)Master).HandleChildDeletion(child); }
    }
}
