using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A fictitious SketchCurve whose shape is determined by the IGeometry data
    /// used to construct it.
    /// </summary>
    public abstract class SketchCurveFactory : ISketchCurve
    {
        #region Construction

        /// <summary>
        /// Create a new instance on the given curve.
        /// </summary>
        /// <param name="curve">The trimmed curve defining the geometry.</param>
        public SketchCurveFactory(ITrimmedCurve curve)
            : this(curve, null)
        {
            // The chained constructor has already stored the curve and left the override color
            // null, so this assignment repeats it.
            this.curve = curve;
        }

        /// <summary>
        /// Create a new instance on the given curve.
        /// </summary>
        /// <param name="curve">The trimmed curve defining the geometry.</param>
        /// <param name="color">Color of the curve.</param>
        public SketchCurveFactory(ITrimmedCurve curve, Color? color)
        {
            // No null check is made here; a null curve makes IsDeleted report true and
            // TryGetTrimmedCurve report false, while members that dereference the curve throw.
            this.curve = curve;
            // Only this stored color is ever reported; the override color setters below discard
            // their value, so the color is fixed for the life of the object.
            this.masterOverrideColor = color;
        }

        #endregion

        #region IBounded Members

        /// <summary>
        /// Compute the smallest axis-aligned box enclosing this object.
        /// </summary>
        /// <param name="trans">The transform to apply before computing the bounding box.</param>
        /// <returns>The bounding box.</returns>
        public Box GetBoundingBox(Matrix trans) { return curve.GetBoundingBox(trans); }

        #endregion

        #region ISketchCurveAppearance Members
        /// <summary>
        /// Defined trimmed curve (never null).
        /// </summary>
        ITrimmedCurve ISketchCurve.TrimmedCurve
        {
            // This is the only writable part of the object's state; assigning null makes IsDeleted
            // report true.
            get => curve;
            set => curve = value;
        }

        /// <summary>
        /// Attempt to get trimmed curve.
        /// </summary>
        /// <param name="trimCurve">Returned curve or null.</param>
        /// <returns>true if succeeded, false if failed.</returns>
        public bool TryGetTrimmedCurve(out ITrimmedCurve trimCurve)
        {
            // Reads through the explicit interface property so that it returns the same field the
            // setter writes.
            trimCurve = ((ISketchCurve)this).TrimmedCurve;
            return trimCurve != null;
        }

        /// <summary>
        /// Is curve periodic.
        /// </summary>
        bool ISketchCurve.IsPeriodic => curve.IsPeriodic();

        /// <summary>
        /// Start point information.
        /// </summary>
        Point3D ISketchCurve.StartPoint => curve.StartPoint;

        /// <summary>
        /// End point information.
        /// </summary>
        Point3D ISketchCurve.EndPoint => curve.EndPoint;

        /// <summary>
        /// Returns ISketchCurve.IsLayerReadOnly value.
        /// </summary>
        public virtual bool IsLayerReadOnly => true;

        /// <summary>
        /// Returns ISketchCurve.Layer value.
        /// </summary>
        public virtual ILayer Layer
        {
            // No layer is ever reported and assignments are ignored, which is why IsLayerReadOnly
            // reports true.
            get => null;
            set { }
        }

        /// <summary>
        /// Returns ISketchCurve.IsLocked.
        /// </summary>
        public virtual bool IsLocked
        {
            // Assignments are ignored, so the curve never becomes locked.
            get => false;
            set { }
        }

        /// <summary>
        /// Returns ISketchCurve.LineStyle.
        /// </summary>
        public virtual ILineStyle LineStyle
        {
            // Line style and weight have no stored state here; callers must accept null and
            // LineWeight.None as the meaning of no style.
            get => null;
            set { }
        }

        /// <summary>
        /// Returns ISketchCurve.LineWeight.
        /// </summary>
        public virtual LineWeight LineWeight
        {
            get => LineWeight.None;
            set { }
        }

        /// <summary>
        /// Returns ISketchCurve.Color.
        /// </summary>
        public virtual Color? MasterOverrideColor
        {
            // The preview and the committed color both return the constructor's color, so a
            // preview never differs from what is shown afterwards.
            get => masterOverrideColor;
            set { }
        }

        /// <summary>
        /// Returns ISketchCurve.Color.
        /// </summary>
        public virtual Color? MasterOverrideColorPreview
        {
            get => masterOverrideColor;
            set { }
        }
        
        /// <summary>
        /// This implementation is empty.
        /// </summary>
        public ICollection<IEvaluation> AdditionalVisibilityDeterminants
            => EmptyCollection<IEvaluation>.Default;

        /// <summary>
        /// Returns ISketchCurve.IsOccurrenceVisible.
        /// </summary>
        public virtual bool? MasterOverrideVisibility
        {
            // Null means no visibility override, so visibility is left to whatever the scene uses
            // by default.
            get => null;
            set { }
        }

        /// <summary>
        /// No linked visibility and no special visibility parent, so the visibility of this object
        /// is never derived from another one.
        /// </summary>
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
            => VisibilityLinkageType.None;

        bool IHasLinkedVisibility.HasSpecialVisibilityParent => false;

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent => null;

        /// <summary>
        /// Returns OverrideLineStyle.
        /// </summary>
        public virtual ILineStyle OverrideLineStyle
        {
            get => null;
            set { }
        }

        /// <summary>
        /// Returns EffectiveLineStyle.
        /// </summary>
        public virtual ILineStyle EffectiveLineStyle => null;

        /// <summary>
        /// Returns OverrideLineWeight.
        /// </summary>
        public virtual LineWeight OverrideLineWeight
        {
            get => LineWeight.None;
            set { }
        }

        /// <summary>
        /// Returns EffectiveLineWeight.
        /// </summary>
        public virtual LineWeight EffectiveLineWeight => LineWeight.None;

        /// <summary>
        /// This implementation always returns true.
        /// </summary>
        public virtual bool IsReadOnly => true;

        #endregion

        #region ISketchCurve Members

        /// <summary>
        /// Curve points, end points, sub-curves and monikers throw; callers that need them must
        /// only be given objects whose subclasses override them or avoid these calls.
        /// </summary>
        ICurvePoint ISketchCurve.GetCurvePoint(Point3D point) { throw new NotImplementedException(); }

        ICurvePoint ISketchCurve.GetCurvePoint(ITrimmedCurveEvaluation curveEval) { throw new NotImplementedException(); }

        ICollection<ICurvePoint> ISketchCurve.GetEndPoints() { throw new NotImplementedException(); }

        ISubSketchCurve ISketchCurve.GetSubSketchCurve(SubSketchCurveIndex index) { throw new NotImplementedException(); }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public ICurveControlPoint GetControlPoint(int index) { throw new NotImplementedException(); }

        IMoniker<ISketchCurve> ISketchCurve.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        IMoniker<ISketchCurve> ISketchCurve.Moniker => throw new NotImplementedException();

        #endregion

        #region ISketchCurveDef Members
        
        /// <summary>
        /// No definition or parent exists, so code that walks from a sketch curve up to its
        /// container throws on these objects.
        /// </summary>
        ISketchCurveDef ISketchCurve.Definition => throw new NotImplementedException();

        ISketchCurveContainer ISketchCurve.Parent
        {
            // Reading the parent throws while writing it is silently ignored, so a caller that
            // sets then reads the parent still fails.
            get => throw new NotImplementedException();
            set { }
        }

        #endregion

        #region IHasMoniker<SketchCurve> Members

        IMoniker<ISketchCurve> IHasMoniker<ISketchCurve>.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        IMoniker<ISketchCurve> IHasMoniker<ISketchCurve>.Moniker => throw new NotImplementedException();

        #endregion

        #region IHasIntersectingSiblings Members

        /// <summary>
        /// Intersection lookups against sibling curves throw here.
        /// </summary>
        IIntersectionTable IHasIntersectingSiblings.IntersectionTable => throw new NotImplementedException();

        #endregion

        #region IHasCurveProxy Members

        /// <summary>
        /// Not implemented.
        /// </summary>
        public IGenericCurveProxy CurveProxy(IDatum datum) { throw new NotImplementedException(); }

        /// <summary>
        /// Not implemented.
        /// </summary>
        public IList<IGenericCurveProxy> CurveProxies => throw new NotImplementedException();

        /// <summary>
        /// Not implemented.
        /// </summary>
        public ITrimmedCurve ProxyTrimmedCurve
        {
            // Reading the proxy curve throws, but assignment is accepted and dropped.
            get => throw new NotImplementedException();
            set { }
        }

        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker => throw new NotImplementedException();

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker => throw new NotImplementedException();

        #endregion

        #region ISegment Members
        
        /// <summary>
        /// ISegment versions throw as well; they are separate explicit members from the
        /// ISketchCurve ones above.
        /// </summary>
        ISegmentPoint ISegment.GetCurvePoint(Point3D point) { throw new NotImplementedException(); }

        ISegmentPoint ISegment.GetCurvePoint(ITrimmedCurveEvaluation curveEval) { throw new NotImplementedException(); }

        ICollection<ISegmentPoint> ISegment.GetEndPoints() { throw new NotImplementedException(); }

        IMoniker<ISegment> IHasMoniker<ISegment>.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        IMoniker<ISegment> IHasMoniker<ISegment>.Moniker => throw new NotImplementedException();

        IMoniker<ISegment> ISegment.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        IMoniker<ISegment> ISegment.Moniker => throw new NotImplementedException();

        #endregion

        #region IGeometric Members

        /// <summary>
        /// Gets the geometry (if any) for this part.
        /// </summary>
        /// <param name="geometry">The returned curve or null.</param>
        /// <returns>true if the geometry could be retrieved.</returns>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            // A null curve, or one that does not implement IHasCurve, yields null and false.
            geometry = (curve as IHasCurve)?.Curve;
            return geometry != null;
        }

        /// <summary>
        /// Gets the geometry for this part, if possible.
        /// </summary>
        /// <typeparam name="TGeometry">The expected geometry type.</typeparam>
        /// <returns>The geometry or null.</returns>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            // Assumes the trimmed curve also implements IHasGeometry; the same cast failure
            // applies to IsGeometry.
            return ((IHasGeometry)curve).GetGeometry<TGeometry>();
        }

        /// <summary>
        /// Gets the geometry is of the specified type.
        /// </summary>
        /// <typeparam name="TGeometry">The geometry type to test.</typeparam>
        /// <returns>True if the geometry is of the correct type.</returns>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return ((IHasGeometry)curve).IsGeometry<TGeometry>();
        }

        /// <summary>
        /// Whether this Geometric goes in a direction different from the original direction marked by its moniker.
        /// </summary>
        bool IGeometric.IsReversed => false;

        /// <summary>
        /// Gets the typed moniker for this object in a specific context.
        /// </summary>
        /// <param name="sourceContext">The context this object is in, and the context that the
        /// returned moniker will refer to. Cannot be null.</param>
        /// <returns>The typed moniker.</returns>
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        /// <summary>
        /// Gets the typed moniker for this object.
        /// This moniker will refer to the eval context this object is in.
        /// </summary>
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => throw new NotImplementedException();

        /// <summary>
        /// Gets the typed moniker for this object in a specific context.
        /// </summary>
        /// <param name="sourceContext">The context this object is in, and the context that the
        /// returned moniker will refer to. Cannot be null.</param>
        /// <returns>The typed moniker.</returns>
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        /// <summary>
        /// Returns the source moniker for this object.
        /// This moniker will refer to the eval context this object is in.
        /// </summary>
        IMoniker<IGeometric> IGeometric.Moniker => throw new NotImplementedException();

        #endregion

        #region IBoundedGeometric Members

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker => throw new NotImplementedException();

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker => throw new NotImplementedException();

        /// <summary>
        /// Gets the bounded geometry of this curve.
        /// </summary>
        /// <param name="boundedGeometry">The trimmed curve or null.</param>
        /// <returns>true if the geometry could be retrieved.</returns>
        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeometry)
        {
            // The trimmed curve itself serves as the bounded geometry, so the result is false only
            // when the curve is null.
            boundedGeometry = curve;
            return boundedGeometry != null;
        }

        /// <summary>
        /// Gets the extreme point of the curve in the given directions.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // The out value is set to the origin first so callers see a defined point even when
            // false is returned.
            extremePoint = Point3D.Origin;
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            if (!TryGetBoundedGeometry(out boundedGeometry))
                return false;
            return BoundedSpatialHelper.TryGetExtremePoint(boundedGeometry, dir1, dir2, dir3, out extremePoint);
        }

        /// <summary>
        /// Gets the extreme point of the curve in the given directions using the given modeler behavior.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            extremePoint = Point3D.Origin;
            IBoundedSpatialWithExtremePointsAndSpan boundedGeometry;
            if (!TryGetBoundedGeometry(out boundedGeometry))
                return false;
            return BoundedSpatialHelper.TryGetExtremePoint(boundedGeometry, dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        /// <summary>
        /// Projects a point onto the curve.
        /// </summary>
        public Point3D ProjectPoint(Point3D point) { return BoundedGeometricHelper.ProjectPoint(this, point); }

        /// <summary>
        /// Whether the point lies on the curve.
        /// </summary>
        public bool ContainsPoint(Point3D point) { return BoundedGeometricHelper.ContainsPoint(this, point); }

        #endregion

        #region ITransformable Members

        /// <summary>
        /// Transformation throws; a new instance on a transformed curve is needed to move the
        /// shape.
        /// </summary>
        void ITransformable.Transform(Matrix trans) { throw new NotImplementedException(); }

        #endregion

        #region IEvaluation Members

        IEvalContext IEvaluation.Context => throw new NotImplementedException();

        /// <summary>
        /// Reported as implicit, the only IEvaluation identity member that does not throw.
        /// </summary>
        bool IEvaluation.IsImplicit => true;

        IDefinition IEvaluation.Definition => throw new NotImplementedException();

        ObjectId IEvaluation.Id => throw new NotImplementedException();

        IEvaluation IEvaluation.Parent
        {
            get => throw new NotImplementedException();
            set => throw new NotImplementedException();
        }

        bool IEvaluation.IsParentOf(IEvaluation child) { throw new NotImplementedException(); }

        bool IEvaluation.IsImmediateParentOf(IEvaluation child) { throw new NotImplementedException(); }

        TParent IEvaluation.GetParent<TParent>() { throw new NotImplementedException(); }

        TParent IEvaluation.GetParentOrSelf<TParent>() { throw new NotImplementedException(); }

        /// <summary>
        /// Always an empty list: this object has no child evaluations.
        /// </summary>
        IList<TChild> IEvaluation.GetChildren<TChild>() { return EmptyList<TChild>.Default; }

        void IEvaluation.ReorderChildren<TChild>(IList<TChild> children) { throw new NotImplementedException(); }

        void IEvaluation.AdoptChildren(IEnumerable<IEvaluation> children) { throw new NotImplementedException(); }

        void IEvaluation.Delete() { throw new NotImplementedException(); }

        /// <summary>
        /// The curve has been deleted.
        /// </summary>
        bool IDeleteStateProvider.IsDeleted => curve == null;

        /// <summary>
        /// Only IsDeleted is answered; the document-removed variant throws.
        /// </summary>
        bool IDeleteStateProvider.IsDeletedOrDocumentRemoved => throw new NotImplementedException();

        /// <summary>
        /// Delete and be able to undo the deletion later.
        /// </summary>
        /// <returns>Data for recovery.</returns>
        public RecoveryData DeleteRecoverably() { throw new NotImplementedException(); }

        /// <summary>
        /// Recover deleted item.
        /// </summary>
        /// <param name="data">Data from DeleteRecoverably() method.</param>
        public void Recover(RecoveryData data) { throw new NotImplementedException(); }

        ICollection<IEvaluation> IEvaluation.Survivors => throw new NotImplementedException();

        /// <summary>
        /// An enumeration of 'this' and all survivors. Skips deleted objects.
        /// </summary>
        public IEnumerable<IEvaluation> WalkSelfOrSurvivors { get => EvaluationHelper.WalkSelfOrSurvivors<IEvaluation>(this); }

        void IEvaluation.Update() { throw new NotImplementedException(); }

        void IEvaluation.SetModified(ChangeState change) { throw new NotImplementedException(); }

        void IEvaluation.SetModified() { throw new NotImplementedException(); }

        IUpdateState IEvaluation.UpdateState => throw new NotImplementedException();

        void IEvaluation.RecordUpdateState(IUpdateState state) { throw new NotImplementedException(); }

        IOccurrence IEvaluation.CreateOccurrence(IInstance instance) { throw new NotImplementedException(); }

        IMoniker<IEvaluation> IHasMoniker<IEvaluation>.GetTargetMoniker(IEvalContext sourceContext) { throw new NotImplementedException(); }

        IMoniker<IEvaluation> IHasMoniker<IEvaluation>.Moniker => throw new NotImplementedException();

        #endregion

        #region Public Members

        /// <summary>
        /// Returns true if this is a planned feature (a cut edge for a solid or similar), or false if this is a reality
        /// (such as an actual region or edge of a body).
        /// </summary>
        public bool IsGeneratedCurve => false;

        /// <summary>
        /// Change our definition to re-model the output of the given based on the input.
        /// </summary>
        /// <param name="oldDef">The original input data. 
        /// Never null, but may be deleted or document removed.</param>
        public void AssumeIdentityInPlace(IEvaluation oldDef) { }

        #endregion

        #region Private Members

        /// <summary>
        /// The only geometric state; every shape query is delegated to it.
        /// </summary>
        private ITrimmedCurve curve;
        private Color? masterOverrideColor;

        #endregion


        /// <summary>
        /// Always reported as finite and not construction geometry; attempts to change either
        /// throw.
        /// </summary>
        bool ISketchCurve.IsInfinite
        {
            get => false;
            set => throw new NotImplementedException();
        }

        bool ISketchCurve.IsConstruction
        {
            get => false;
            set => throw new NotImplementedException();
        }

        /// <summary>
        /// No original trimmed curve is kept, so both reading and writing it throw.
        /// </summary>
        ITrimmedCurve ISketchCurve.OriginalTrimmedCurve
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Suppression is never offered for these curves.
        /// </summary>
        public bool CanSuppress => false;
    }
}
