/*
 * Represents a datum point, an evaluation whose definition holds one 3D point and, optionally, pin
 * references. It presents that point through layer, geometry, bounding, moniker and curve-proxy
 * interfaces. CreateComplete maps a point given in the parent's space into master space and builds
 * the definition. It evaluates that definition in the master context, optionally adds a caption
 * and appearance, and returns the equivalent occurrence when the parent is a transform occurrence.
 * Geometric queries build point geometry or boxes from Point on each call, and the layer is kept
 * in a field that every read refreshes.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class DatumPoint : Evaluation, IDatumPoint, IHasLayer, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IHasSuppressState, IDatumBase, IGeometric, IHasMoniker<IGeometric>, OblaLio.Geometry.IBounded, OblaLio.Geometry.ITransformable, OblaLio.Geometry.IScalable, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IPinnedDatum, IHasMoniker<IDatumPoint>, IHasCurveProxy, IHasMoniker<IHasCurveProxy>, ICopyToNewParent<IPart>
    {
        /// <summary>
        /// Last layer resolved for this point; the Layer getter refreshes it through LayerHelper
        /// and the setter replaces it with what LayerHelper.AssignLayer returns.
        /// </summary>
        private ILayer cachedLayer;
        /// <summary>
        /// Cached-data tracker; CheckUpdate hands this evaluation to it.
        /// </summary>
        private CachedDataState cachedDataState;

        #region IHasLayer implementation
        public bool IsLayerReadOnly { get { return false; } }
        /// <summary>
        /// Layer membership for this point; the getter can change cachedLayer as a side effect of
        /// reading.
        /// </summary>
        public ILayer Layer
        {
            get
            {
                // Each read passes the previous cached layer back to LayerHelper, so the field is
                // brought up to date before it is returned.
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // Skips reassignment only when the definition already has a layer id and the
                // current layer is the same instance (reference comparison through object); with
                // an empty layer id the assignment always goes through, even for an equal value.
                if (!((IHasLayerDef)this.IDatumPoint.Definition).LayerId.IsEmpty && (object)((IHasLayer)this).Layer == value)
                    return;
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }
        /// <summary>
        /// An explicit lock flag on the definition wins; without one the point counts as locked
        /// when it has no layer or its layer is locked. The setter always stores an explicit flag,
        /// after which the layer no longer affects the result.
        /// </summary>
        bool IHasLayer.IsLocked { get { bool? isLocked = ((IHasLayerDef)this.Definition).IsLocked; return (isLocked.HasValue ? isLocked.GetValueOrDefault() : ((IHasLayer)this).Layer == null || ((IHasLayer)((IHasLayer)this).Layer).IsLocked); } set { ((IHasLayerDef)this.Definition).IsLocked = new bool? ((bool)value); } }
        /// <summary>
        /// A datum point carries no own line style or weight; both setters discard the value.
        /// </summary>
        ILineStyle IHasLayer.LineStyle { get { return (ILineStyle)null; } set { } }
        LineWeight IHasLayer.LineWeight { get { return LineWeight.None; } set { } }
        #endregion

        public bool CanSuppress { get { return true; } }
        /// <summary>
        /// Typed view of this object as IDatumPoint, used to reach members through that interface.
        /// </summary>
        protected IDatumPoint IDatumPoint { get { return (IDatumPoint)this; } }
        
        /// <summary>
        /// Shorthand used by Copy: no references, pin info, layer or name, and createRelated is
        /// false, so no caption or appearance is made.
        /// </summary>
        private static IDatumPoint Create(IEvaluation parent, OblaLio.Geometry.Point3D point)
        {
            return DatumPoint.CreateComplete(parent, point, (ICollection<IEvaluation>)null, (IPinReferenceInfo)null, (ILayer)null, (string)null, false);
        }
        /// <summary>
        /// Builds the definition in the parent's master, evaluates it there, and hands back either
        /// that evaluation or its occurrence under the parent. Parent and point must be non-null;
        /// references, pin info, layer and name may be null.
        /// </summary>
        public static IDatumPoint CreateComplete(IEvaluation parent, OblaLio.Geometry.Point3D point, ICollection<IEvaluation> references, IPinReferenceInfo pinReferenceInfo, ILayer layer, string name, bool createRelated = true)
        {
            Argument.IsNotNull(nameof (parent), parent);
            Argument.IsNotNull(nameof (point), point);
            // The inverse of this transform converts the incoming point from the parent
            // occurrence's space into its master's space.
            Matrix transformFromMaster = TransformOcc.GetTransformFromMaster(parent);
            IEvaluation parentMaster = Occurrence.GetMaster<IEvaluation>(parent);
            IDatumPointDef definition;
            if (references != null)
            {
                IPart commonParent;
                // The returned bool is ignored; commonParent stays null when the references share
                // no part.
                NominalHelper.TryGetCommonParent<IEvaluation, IPart>((IEnumerable<IEvaluation>)references, out commonParent);
                // References are replaced by their masters before filtering, so the stored
                // monikers point at master evaluations.
                references = Occurrence.GetMasters<IEvaluation>((IEnumerable<IEvaluation>)references);
                if (commonParent == null)
                {
                    point = transformFromMaster.Inverse * point;
                }
                else
                {
                    Matrix commonParentTransform = TransformOcc.GetTransformFromMaster(commonParent);
                    // When the common parent belongs to a different master than the parent, the
                    // parent's transform is used; only when they share the parent's master is the
                    // common parent's own transform inverted.
                    if ((object)Occurrence.GetMaster<IPart>(commonParent) != (object)parentMaster)
                        point = transformFromMaster.Inverse * point;
                    else
                        point = commonParentTransform.Inverse * point;
                }
                // Drops references that DatumBaseHelper rejects for this master and turns each
                // remaining one into its moniker; rejected references vanish without an error.
                ICollection<IMoniker<IEvaluation>> collection = (ICollection<IMoniker<IEvaluation>>)CollectionHelper.ConvertAll<IEvaluation, IMoniker<IEvaluation>>(CollectionHelper.Filter<IEvaluation>((IEnumerable<IEvaluation>)references, (Predicate<IEvaluation>)(reference => DatumBaseHelper.IsValidDatumReference(parentMaster, reference))), (Converter<IEvaluation, IMoniker<IEvaluation>>)(reference => ((IHasMoniker<IEvaluation>)reference).Moniker));
                definition = (IDatumPointDef)new DatumPointDef(parentMaster.Definition, point, collection, pinReferenceInfo);
            }
            else
            {
                // Without references the point is mapped by the parent's transform alone and the
                // definition gets no pin info.
                point = transformFromMaster.Inverse * point;
                definition = (IDatumPointDef)new DatumPointDef(parentMaster.Definition, point);
            }
            // The evaluation is created in the master's context, not the parent occurrence's.
            IDatumPoint evaluation = (IDatumPoint)definition.GetEvaluation(parentMaster.Context);
            // A caption is added only for a non-empty name and an appearance only when a layer is
            // given; both are skipped entirely when createRelated is false.
            if (createRelated)
            {
                if (!string.IsNullOrEmpty(name))
                    Caption.Demand(Presentation.GetPresentation(parentMaster), (IEvaluation)evaluation, name);
                if (layer != null)
                    DatumBaseHelper.CreateAppearance(layer, evaluation);
            }
            // For a transform-occurrence parent the caller receives the matching occurrence of the
            // new master point, so it lives in the same space as the parent; otherwise the master
            // evaluation itself is returned.
            ITransformOcc transformOcc = parent as ITransformOcc;
            if (transformOcc != null)
                evaluation = ((IOccurrence)transformOcc).GetEquivalentOccurrence<IDatumPoint>(evaluation);
            return evaluation;
        }
        /// <summary>
        /// Derives a point from the selected evaluations through PointFactory; null when none can
        /// be derived.
        /// </summary>
        public static OblaLio.Geometry.Point3D? GetPointFromReferences(ICollection<IEvaluation> references)
        {
            return PointFactory.GetPointFromSelection(references);
        }

        /// <summary>
        /// As above for selection points, additionally returning the pin reference info that
        /// describes how the point was obtained.
        /// </summary>
        public static OblaLio.Geometry.Point3D? GetPointFromReferences(IEnumerable<ISelectionPoint> references, out IPinReferenceInfo pinReferenceInfo)
        {
            return PointFactory.GetPointFromSelection(references, out pinReferenceInfo);
        }
        
        protected internal DatumPoint(IEvalContext context, IDatumPointDef def)
          : base(context, (IDefinition)def)
        {
        }
        /// <summary>
        /// Lets the cached-data tracker refresh state for this evaluation.
        /// </summary>
        protected void CheckUpdate()
        {
            this.cachedDataState.CheckUpdate((IEvaluation)this);
        }
        #region IHasMoniker<IDatumPoint> implementation
        public IMoniker<IDatumPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumPoint>(sourceContext);
        }
        #endregion

        #region ICopyToNewParent<IPart> members

        /// <summary>
        /// Creates a point at this point's stored location under the new parent, records the
        /// mapping, then copies layer, visibility, caption name and custom attributes onto it.
        /// </summary>
        public void Copy(IPart newParent, bool sameName = false, ICopyMappingTable mapTable = null)
        {
            IDatumPoint datumPoint = DatumPoint.Create((IEvaluation)newParent, this.Point);
            // Nothing is recorded or copied when creation yields no point.
            if (datumPoint == null)
                return;
            if (mapTable != null)
                ((IDictionary<IEvaluation, IEvaluation>)mapTable)[(IEvaluation)this] = (IEvaluation)datumPoint;
            ((IHasLayer)datumPoint).Layer = ((IHasLayer)this).Layer;
            // Visibility is taken from this point's layer-aware override visual properties, not
            // from a direct flag.
            OblaLio.UserInterface.AppearanceHelper.SetVisible((IHasVisibility)datumPoint, OblaLio.UserInterface.AppearanceHelper.GetOverrideVisualProperties((IHasLayer)this).IsVisible, (IHasVisualOverride)null);
            ICaption caption = CaptionHelper.GetCaption((IEvaluation)this);
            if (caption != null)
            {
                // With sameName the caption name is reused; otherwise Names derives a copy name
                // against all captions in this point's presentation, so it does not clash with
                // them.
                string name = sameName ? ((IHasName)caption).Name : Names.GetCopyName<ICaption>((IEnumerable<ICaption>)Presentation.GetPresentation((IEvaluation)this).Captions, ((IHasName)caption).Name);
                CaptionHelper.SetName((IEvaluation)datumPoint, name, false, true);
            }
            CustomAttribute.CopyAll((IEvaluation)this, (IEvaluation)datumPoint);
        }
        #endregion

        #region IDatumPoint implementation
        public IMoniker<IDatumPoint> Moniker
        {
            get
            {
                return this.GetMoniker<IDatumPoint>(this.Context);
            }
        }
        public IDatumPointDef Definition
        {
            get
            {
                return (IDatumPointDef)base.Definition;
            }
        }
        public OblaLio.Geometry.Point3D Point
        {
            get
            {
                return this.Definition.Point;
            }
        }
        public IPinReferenceInfo PinReferenceInfo
        {
            get
            {
                return this.Definition.PinReferenceInfo;
            }
        }
        /// <summary>
        /// Only face-based pin info can yield a frame; any other kind, or none, returns false with
        /// a default frame.
        /// </summary>
        public bool TryGetFrame(out OblaLio.Geometry.IFrame frame)
        {
            FacePinReferenceInfo pinReferenceInfo = this.PinReferenceInfo as FacePinReferenceInfo;
            if (pinReferenceInfo == null)
                return TryGetHelper.Failed<OblaLio.Geometry.IFrame>(out frame);
            frame = pinReferenceInfo.CalculateFrame(this.PinReferences);
            return frame != null;
        }

        public ICollection<IEvaluation> PinReferences
        {
            get
            {
                // Resolves the definition's pin reference monikers in this evaluation's context on
                // each read.
                return CollectionHelper.CreateNonNull<IEvaluation>((IEnumerable<IEvaluation>)EvalContext.GetEvaluations<IEvaluation>(this.Context, this.IDatumPoint.Definition.PinReferences));
            }
        }
        public bool Pinned
        {
            get
            {
                return this.Definition.Pinned;
            }
            set
            {
                this.Definition.Pinned = value;
            }
        }
        public bool IsCoincidentWithPinReferences
        {
            get
            {
                // With pin info, the point is recomputed from the pin references using the current
                // point as a hint; without it, PointFactory derives one. Either way a null result
                // gives false, and equality is exact.
                if (this.PinReferenceInfo != null)
                {
                    OblaLio.Geometry.Point3D? nullable = this.PinReferenceInfo.CalculatePoint(this.PinReferences, (OblaLio.Geometry.Point3D?)this.Point);
                    return nullable.HasValue && nullable.Value == this.Point;
                }
                OblaLio.Geometry.Point3D? pointFromReferences = DatumPoint.GetPointFromReferences(this.PinReferences);
                return pointFromReferences.HasValue && pointFromReferences.Value == this.Point;
            }
        }
        #endregion

        #region IBounded, IScalable implementation
        /// <summary>
        /// Transform and Scale act on the definition, so they move the stored point itself.
        /// </summary>
        void OblaLio.Geometry.ITransformable.Transform(OblaLio.Geometry.Matrix trans)
        {
            ((OblaLio.Geometry.ITransformable)this.IDatumPoint.Definition).Transform(trans);
        }
        public void Scale(OblaLio.Geometry.NonUniformScale scale)
        {
            ((OblaLio.Geometry.IScalable)this.IDatumPoint.Definition).Scale(scale);
        }
        #endregion

        #region IHasMoniker<IGeometric> implementation
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }
        #endregion
        #region IGeometric implementation
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }
        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }
        public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry)
        {
            // Always succeeds; a fresh point geometry is built from Point on each call.
            geometry = new PointGeometryCurve(this.Point);
            return geometry != null;
        }
        TGeometry IGeometric.GetGeometry<TGeometry>()
        {
            // The as-cast yields null when TGeometry is not compatible with PointGeometryCurve.
            return new PointGeometryCurve(this.Point) as TGeometry;
        }
        public bool IsGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry
        {
            // True when TGeometry is PointGeometryCurve or one of its base types or interfaces.
            return typeof(TGeometry).IsAssignableFrom(typeof(PointGeometryCurve));
        }
        #endregion
        #region IUpdateStateRecorder
        public bool IsReversed
        {
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Unpinned points add nothing; pinned points add each pin reference's update state, so
        /// changes to those references register against this point.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            if (!this.Pinned)
                return;
            foreach (IEvaluation pinReference in this.PinReferences)
                state.AddState(pinReference.UpdateState);
        }
        #endregion
        #region IEvaluation overrides
        /// <summary>
        /// The instance is cast directly to ITransformInstance, so any other kind of instance
        /// throws InvalidCastException.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)new DatumPointOcc((ITransformInstance)instance, this);
        }
        #endregion

        #region IHasCurveProxy implementation
        public OblaLio.Geometry.ITrimmedCurve ProxyTrimmedCurve
        {
            get
            {
                // Built from a new point geometry on each read; the setter always throws.
                return TrimmedCurve.Create((OblaLio.Geometry.ICurve)new PointGeometryCurve(Point));
            }
            set
            {
                throw new NotImplementedException("cannot set proxy trimmed curve of datum point yet");
            }
        }
        /// <summary>
        /// Both curve-proxy lookups go through the shared DCMDataManagerBase instance.
        /// </summary>
        public IGenericCurveProxy CurveProxy(IDatum datum)
        {
            return DCMDataManagerBase.Instance.GetActiveCurveProxy(datum, (IHasCurveProxy)this);
        }

        public IList<IGenericCurveProxy> CurveProxies
        {
            get
            {
                return DCMDataManagerBase.Instance.GetAllCurveProxies((IHasCurveProxy)this);
            }
        }
        #region IHasMoniker<IHasCurveProxy> implementation
        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker
        {
            get
            {
                return this.GetMoniker<IHasCurveProxy>(this.Context);
            }
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IHasCurveProxy>(sourceContext);
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker
        {
            get
            {
                return this.GetMoniker<IHasCurveProxy>(this.Context);
            }
        }
        #endregion
        #endregion

        #region IBoundedGeometric implementation
        /// <summary>
        /// An identity matrix skips the multiplication; either way the box is the degenerate box
        /// around one point.
        /// </summary>
        public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix matrix)
        {
            if (matrix.IsIdentity)
                return new OblaLio.Geometry.Box(this.Point);
            return new OblaLio.Geometry.Box(matrix * this.Point);
        }

        #region IHasMoniker<IBoundedGeometric> implementation
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker
        {
            get
            {
                return this.GetMoniker<IBoundedGeometric>(this.Context);
            }
        }
        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }
        #endregion
        #endregion
        #region IBoundedSpatial and IHasExtremePoints implementation
        /// <summary>
        /// Projecting any point onto a datum point yields the datum point itself.
        /// </summary>
        public OblaLio.Geometry.Point3D ProjectPoint(OblaLio.Geometry.Point3D point)
        {
            return this.Point;
        }
        /// <summary>
        /// Containment is exact equality with the stored point, with no tolerance.
        /// </summary>
        public bool ContainsPoint(OblaLio.Geometry.Point3D point)
        {
            return point == this.Point;
        }
        /// <summary>
        /// In every direction the extreme point is the point itself, so this always succeeds.
        /// </summary>
        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, out OblaLio.Geometry.Point3D extremePoint)
        {
            extremePoint = this.Point;
            return true;
        }
        /// <summary>
        /// The modeler behavior is ignored; the result matches the overload above.
        /// </summary>
        public bool TryGetExtremePoint(OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, OblaLio.Geometry.ModelerBehavior modelerBehavior, out OblaLio.Geometry.Point3D extremePoint)
        {
            extremePoint = this.Point;
            return true;
        }
        #endregion

        #region IBoundedGeometric implementation
        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker
        {
            get
            {
                return this.GetMoniker<IBoundedGeometric>(this.Context);
            }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        /// <summary>
        /// Always succeeds, returning a new point geometry built from Point.
        /// </summary>
        public bool TryGetBoundedGeometry(out OblaLio.Geometry.IBoundedSpatialWithExtremePointsAndSpan boundedGeom)
        {
            boundedGeom = new PointGeometryCurve(this.Point);
            return true;
        }
        #endregion
        /// <summary>
        /// Looked up from the name factory on each access rather than stored.
        /// </summary>
        public static string DefaultName => ObjectNameFactory.Instance.GetName(ObjectNameType.DatumPoint);
    }
}
