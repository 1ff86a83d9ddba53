/*
 * Presents a datum feature symbol as an occurrence placed through a transform instance. The `new`
 * accessors cast the base class's Original, Master, Definition and moniker results to the
 * datum-specific interfaces. The symbol's own properties are not stored here; each one forwards to
 * Master, so occurrences that share a master report the same data.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public class DatumFeatureSymbolOcc : AnnotationOcc, IDatumFeatureSymbolOcc
    {
        public DatumFeatureSymbolOcc(ITransformInstance instance, IDatumFeatureSymbol original) : base(instance, original) { }
        public new IDatumFeatureSymbol Original { get { return (IDatumFeatureSymbol)base.Original; } }
        public new IDatumFeatureSymbol Master { get { return (IDatumFeatureSymbol)base.Master; } }
        public IMoniker<IDatumFeatureSymbol> GetTargetMoniker(IEvalContext sourceContext) { return GetMoniker<IDatumFeatureSymbol>(sourceContext); }
        public new IMoniker<IDatumFeatureSymbol> Moniker { get { return GetMoniker<IDatumFeatureSymbol>(Context); } }
        public new IDatumFeatureSymbolDef Definition { get { return (IDatumFeatureSymbolDef)base.Definition; } }
        /// <summary>
        /// The instance is cast to ITransformInstance, so any other instance type throws
        /// InvalidCastException. Passing this as the original lets occurrences nest.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) { return new DatumFeatureSymbolOcc((ITransformInstance)instance, this); }

        protected IDatumFeatureSymbolOcc IDatumFeatureSymbolOcc { get { return this; } }
        public IDatumFeature DatumFeature { get { return Master.DatumFeature; } }
        public IDimensionPresentation DimensionPresentation { get { return Master.DimensionPresentation; } }
        public IText Label { get { return Master.Label; } }
        /// <summary>
        /// The setter writes to Master, so the new value appears through every occurrence that
        /// reads from that master.
        /// </summary>
        public bool FilledTriangle { get { return Master.FilledTriangle; } set { Master.FilledTriangle = value; } }
        public IDatumFeatureSymbolPresentation Presentation { get { return Master.Presentation; } }
        public bool AttachedToLeader { get { return Master.AttachedToLeader; } }
    }
} 
