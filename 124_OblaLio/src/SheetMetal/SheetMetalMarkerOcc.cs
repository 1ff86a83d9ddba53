/*
 * Presents a sheet-metal marker as seen through a transform instance. Layer, lock state, line
 * style and line weight are read from and written to Master, so setting them here changes the
 * master object itself. Monikers are built either for the occurrence's own context or for one the
 * caller supplies. Questions about the parent body are answered through Face or forwarded to
 * Master.
 */
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio.SheetMetal
{
    public class SheetMetalMarkerOcc : SheetMetalMarkerBaseOcc, IOccurrence<IHasVisibility>, IOccurrence, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IOccurrence>, ISheetMetalMarkerOcc, ISheetMetalMarker, IHasLayer, IHasVisibility, ISheetMetalMarkerBase, IGeometric, IHasMoniker<IGeometric>, IHasMoniker<ISheetMetalMarkerBase>, IHasIndirectParentBody, IOccurrence<ISheetMetalMarker>, IGeometricOcc, IOccurrence<IGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        /// <summary>
        /// This and the explicit interface members below return the typed Original and Master,
        /// which satisfy IHasVisibility and IGeometric through ISheetMetalMarker.
        /// </summary>
        IHasVisibility IOccurrence<IHasVisibility>.Original => Original;

        IHasVisibility IOccurrence<IHasVisibility>.Master => Master;

        public ILayer Layer
        {
            get
            {
                return ((IHasLayer)Master).Layer;
            }
            set
            {
                ((IHasLayer)Master).Layer = value;
            }
        }

        public bool IsLayerReadOnly => ((IHasLayer)Master).IsLayerReadOnly;

        public bool IsLocked
        {
            get
            {
                return ((IHasLayer)Master).IsLocked;
            }
            set
            {
                ((IHasLayer)Master).IsLocked = value;
            }
        }

        public ILineStyle LineStyle
        {
            get
            {
                return ((IHasLayer)Master).LineStyle;
            }
            set
            {
                ((IHasLayer)Master).LineStyle = value;
            }
        }

        public LineWeight LineWeight
        {
            get
            {
                return ((IHasLayer)Master).LineWeight;
            }
            set
            {
                ((IHasLayer)Master).LineWeight = value;
            }
        }

        public SheetMetalMarkerOcc(ITransformInstance instance, ISheetMetalMarker original)
            : base(instance, original)
        {
        }

        public ISheetMetalMarker Original => (ISheetMetalMarker)base.Original;

        public ISheetMetalMarker Master => (ISheetMetalMarker)base.Master;

        /// <summary>
        /// Unlike Moniker, which uses this occurrence's own Context, this builds the moniker
        /// relative to the context the caller evaluates from.
        /// </summary>
        public IMoniker<ISheetMetalMarker> GetTargetMoniker(IEvalContext sourceContext)
        {
            IEvalContext owner = sourceContext;
            return this.GetMoniker<ISheetMetalMarker>(owner);
        }

        public IMoniker<ISheetMetalMarker> Moniker
        {
            get
            {
                IEvalContext context = base.Context;
                return this.GetMoniker<ISheetMetalMarker>(context);
            }
        }

        public ISheetMetalMarkerDef Definition => (ISheetMetalMarkerDef)base.Definition;

        public IPart Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                // The parent is read from the base occurrence, and assigning one is refused with
                // the shared Occurrence error.
                throw Occurrence.ErrorNotSupported;
            }
        }

        /// <summary>
        /// Sealed, so a nested occurrence of any SheetMetalMarkerOcc is again a SheetMetalMarkerOcc
        /// that wraps this one.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new SheetMetalMarkerOcc((ITransformInstance)instance, this);
        }

        IGeometric IGeometricOcc.Original => Original;

        IGeometric IGeometricOcc.Master => Master;

        IGeometric IOccurrence<IGeometric>.Original => Original;

        IGeometric IOccurrence<IGeometric>.Master => Master;

        public INominalBody ParentBody
        {
            get
            {
                // A marker without a face reports no parent body instead of failing.
                if (Face != null) return Face.Parent;
                return null;
            }
        }

        public bool IsParentBody(INominalBody body)
        {
            // The body is mapped to its master first, so the master marker compares master objects
            // and callers may pass either an occurrence body or a master body.
            return ((IHasIndirectParentBody)Master).IsParentBody(Occurrence.GetMaster<INominalBody>(body));
        }

        public IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
        {
            throw new System.NotSupportedException();
        }
    }
}
