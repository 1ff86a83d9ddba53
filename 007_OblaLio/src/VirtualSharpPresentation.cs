/*
 * Builds the displayable form of a virtual sharp between two annotation views and caches the
 * results until its inputs change. Its geometry comes from the referenced virtual sharp's two
 * items, the parent plane, the views' transforms, the left and right offsets and the detail
 * settings, and RecalcLineChains turns it into solid and extension line chains plus a line-style
 * render item. Getters call CheckUpdate before using a cache and refill a cleared cache on demand.
 * Update clears every computed field, and RecordUpdateState lists the objects whose changes count
 * as updates. Layer, locking, visibility, colour and line weight are stored on the definition.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.Drawing;

using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;

#endregion
namespace OblaLio
{
    public class VirtualSharpPresentation : Evaluation, IVirtualSharpPresentation
    {
        /// <summary>
        /// Builds a definition under the parent's definition with the virtual sharp and both view
        /// monikers, then evaluates it in the parent's context; a null parent is rejected before
        /// anything is created.
        /// </summary>
        public static IVirtualSharpPresentation Create(IEvaluation parent, IMoniker<IVirtualSharp> virtualSharpMoniker, IMoniker<IAnnotationView> viewMonikerA, IMoniker<IAnnotationView> viewMonikerB)
        {
            Argument.IsNotNull("parent", parent);
            return new VirtualSharpPresentationDef(parent.Definition, virtualSharpMoniker, viewMonikerA, viewMonikerB).GetEvaluation(parent.Context);
        }

        #region Constructors

        protected internal VirtualSharpPresentation(IEvalContext context, IVirtualSharpPresentationDef def) : base(context, def)
        {
        }

        #endregion

        #region Methods

        sealed public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gives the same moniker as GetTargetMoniker called with this object's own context.
        /// </summary>
        public IMoniker<IVirtualSharpPresentation> Moniker => GetMoniker<IVirtualSharpPresentation>(Context);

        public IMoniker<IVirtualSharpPresentation> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IVirtualSharpPresentation>(sourceContext);
        }

        /// <summary>
        /// Hides the base Definition with the typed one; the constructor accepts only an
        /// IVirtualSharpPresentationDef, so the cast matches what was passed in.
        /// </summary>
        new public IVirtualSharpPresentationDef Definition => (IVirtualSharpPresentationDef)base.Definition;

        public bool IsLayerReadOnly => false;

        ILayer cachedLayer;

        public ILayer Layer
        {
            get
            {
                // Every read passes the cached layer through the helper and stores the result, so
                // reading Layer also refreshes the cache.
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // The equality shortcut applies only when the definition already names a layer;
                // otherwise the helper always assigns the value. The comparison reads Layer, which
                // refreshes the cache first.
                if (Definition.LayerId.IsEmpty == false)
                    if (Layer == value) //same layer
                        return;

                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        /// <summary>
        /// Reading gives the effective locking, which may come from the layer, while writing sets
        /// only the definition's own flag; a value read back can therefore differ from the value
        /// just written.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get => ((IHasLocking)this).EffectiveLocking;
            set => ((IHasLayerDef)Definition).IsLocked = value;
        }

        ILineStyle IHasLayer.LineStyle
        {
            get => null;
            set { }
        }

        /// <summary>
        /// Reading gives the effective weight, which falls back to a default, while writing stores
        /// an override on the definition.
        /// </summary>
        LineWeight IHasLayer.LineWeight
        {
            get => ((IHasLineWeight)this).EffectiveLineWeight;
            set => ((IHasLayerDef)IVirtualSharpPresentation.Definition).LineWeight = value;
        }

        /// <summary>
        /// Returns this object typed as the interface, so code in the class can reach explicitly
        /// implemented members such as OverrideLineWeight and the interface's Definition.
        /// </summary>
        protected IVirtualSharpPresentation IVirtualSharpPresentation =>
            this;

        bool? IHasModifiableMasterVisibility.MasterOverrideVisibility
        {
            get => MasterOverrideVisibility;
            set => MasterOverrideVisibility = value;
        }

        bool? IHasMasterVisibility.MasterOverrideVisibility => MasterOverrideVisibility;

        /// <summary>
        /// Both explicit MasterOverrideVisibility members route here, so the value lives only on
        /// the definition.
        /// </summary>
        private bool? MasterOverrideVisibility
        {
            get => Definition.MasterOverrideVisibility;
            set => Definition.MasterOverrideVisibility = value;
        }

        /// <summary>
        /// Visibility is linked through the object itself, and there is no special parent to
        /// inherit it from.
        /// </summary>
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType =>
            VisibilityLinkageType.Object;

        bool IHasLinkedVisibility.HasSpecialVisibilityParent => false;

        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent => null;

        bool? IHasLocking.OverrideLocking
        {
            get => Definition.OverrideLocking;
            set => Definition.OverrideLocking = value;
        }

        bool IHasLocking.EffectiveLocking
        {
            get
            {
                // The definition's flag wins, then the layer's, then false: with no flag on the
                // definition and a locked layer this gives true, and with neither it gives false.
                return Definition.IsLocked ?? Layer?.IsLocked ?? false;
            }
        }

        Color? IHasMasterColor.MasterOverrideColor
        {
            get => Definition.MasterOverrideColor;
            set => Definition.MasterOverrideColor = value;
        }

        /// <summary>
        /// A valid override is used as it stands; otherwise the default for the annotation type is
        /// taken from the detail settings.
        /// </summary>
        LineWeight IHasLineWeight.EffectiveLineWeight
        {
            get
            {
                if (IVirtualSharpPresentation.OverrideLineWeight.IsValid)
                    return IVirtualSharpPresentation.OverrideLineWeight;

                return LineWeight.GetDefaultLineweight(DetailSettingsHelper.GetSettings(this), UserDetailSettings.AnnotationType);
            }
        }

        LineWeight IHasLineWeight.OverrideLineWeight
        {
            get => IVirtualSharpPresentation.Definition.OverrideLineWeight;
            set => IVirtualSharpPresentation.Definition.OverrideLineWeight = value;
        }

        bool IHasLineWeight.IsReadOnly => false;

        #endregion

        #region CachedDataState

        /// <summary>
        /// Holds the update state that CheckUpdate compares against before any cached geometry or
        /// line chain is trusted.
        /// </summary>
        CachedDataStateInDefAndEval cachedDataState;

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Adds the update states of the referenced virtual sharp, each view and the effective
        /// detail settings, so a change in any of them counts as a change of this presentation.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            IVirtualSharp virtualSharpDimension = VirtualSharp;
            if (virtualSharpDimension != null)
            {
                state.AddState(virtualSharpDimension.UpdateState);
            }

            // Views can hold the same view twice when one moniker does not resolve, and a null
            // entry is skipped.
            foreach (var view in Views)
            {
                if (view != null)
                {
                    state.AddState(view.UpdateState);
                }
            }

            var detailSettings = DetailSettingsHelper.GetEffectiveDetailSettingsEval(this);
            if (detailSettings != null)
            {
                state.AddState(detailSettings.UpdateState);
            }
        }

        /// <summary>
        /// Clears every lazily computed field so the next read recomputes it. The three list
        /// proxies stay, since they read through to the definition on each access.
        /// </summary>
        public void Update()
        {
            base.Update();
            solidLineChains = null;
            lineStyleRenderItem = null;
            cachedIsValid = null;
            geometry = null;
            endExtensionLineChains = null;
            startExtensionLineChains = null;
        }

        #endregion

        #region Map

        public IMoniker<IVirtualSharp> VirtualSharpMoniker => Definition.VirtualSharpMoniker;

        /// <summary>
        /// Null when no moniker is set or it does not resolve in this context.
        /// </summary>
        public IVirtualSharp VirtualSharp => VirtualSharpMoniker?.Resolve(Context);

        public double? LeftOffset
        {
            get => Definition.LeftOffset;
            set => Definition.LeftOffset = value;
        }

        public double? RightOffset
        {
            get => Definition.RightOffset;
            set => Definition.RightOffset = value;
        }

        /// <summary>
        /// Whether rendering adds extension lines.
        /// </summary>
        public bool HasExtensionLines
        {
            get
            {
                var detailSettings = DetailSettingsHelper.GetSettings(this);
                // Only these three rendering types produce extension lines; any other value
                // returns false.
                if (detailSettings.VirtualSharpRendering == VirtualSharpRenderingType.SpaceLine ||
                    detailSettings.VirtualSharpRendering == VirtualSharpRenderingType.FixFlushLine ||
                    detailSettings.VirtualSharpRendering == VirtualSharpRenderingType.FixPoints)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// When the virtual sharp presentation is rendered and shows extension lines and needs to show
        /// the start extension line record the line points into an argument reference.
        /// </summary>
        /// <param name="startExtLine">point array reference, will be replaced with new points when referenced</param>
        /// <returns>True if the rendering shows extension lines and the start extension line list has been filled with a new polyline</returns>
        public bool TryGetStartExtensionLine(out Point3D[] startExtLine)
        {
            // The out value starts as the shared empty array, so callers get a non-null array even
            // when false is returned.
            startExtLine = EmptyArray<Point3D>.Default;

            CheckUpdate();

            // An empty list is rebuilt as well as a missing one, so a presentation without
            // extension lines runs RecalcLineChains again on each call.
            if ((startExtensionLineChains == null) ||
                (startExtensionLineChains != null && startExtensionLineChains.Count == 0))
            {
                RecalcLineChains();
            }

            // Only the first chain is handed out, although the list may hold more.
            if (startExtensionLineChains != null && startExtensionLineChains.Count > 0)
            {
                startExtLine = startExtensionLineChains[0];
                return true;
            }

            return false;
        }

        /// <summary>
        /// When the virtual sharp presentation is rendered and shows extension lines and needs to show
        /// the end extension line record the line points into an argument reference.
        /// </summary>
        /// <param name="endExtLine">point array reference, will be replaced with new points when referenced</param>
        /// <returns>True if the rendering shows extension lines and the end extension line list has been filled with a new polyline</returns>
        public bool TryGetEndExtensionLine(out Point3D[] endExtLine)
        {
            // Mirrors TryGetStartExtensionLine for the end side, with the same empty-array default
            // and the same recalculation of a missing or empty list.
            endExtLine = EmptyArray<Point3D>.Default;

            CheckUpdate();

            if ((endExtensionLineChains == null) ||
                (endExtensionLineChains != null && endExtensionLineChains.Count == 0))
            {
                RecalcLineChains();
            }

            if (endExtensionLineChains != null && endExtensionLineChains.Count > 0)
            {
                endExtLine = endExtensionLineChains[0];
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the extension handles and extension point handles to the base children when the
        /// requested type can hold them; the base children come first in the combined list.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            IList<TChild> result = EmptyList<TChild>.Default;
            // The test is whether TChild is assignable from the handle interface, so asking for
            // the interface itself or one of its base types includes these handles.
            if (typeof(TChild).IsAssignableFrom(typeof(IVirtualSharpExtensionHandle)))
                result = CompoundList<TChild>.Create(result, VirtualSharpExtensionHandle.GetVirtualSharpExtensionHandles<TChild>(this));
            if (typeof(TChild).IsAssignableFrom(typeof(IVirtualSharpExtensionPointHandle)))
                result = CompoundList<TChild>.Create(result, VirtualSharpExtensionPointHandle.GetVirtualSharpExtensionHandles<TChild>(this));

            IList<TChild> baseChildren = base.GetChildren<TChild>();
            return CompoundList<TChild>.Create(baseChildren, result);
        }

        /// <summary>
        /// Deleting either kind of handle deletes the whole presentation, and true reports the
        /// deletion as handled; any other child is left to the caller.
        /// </summary>
        public bool HandleChildDeletion(IEvaluation child)
        {
            if(child is IVirtualSharpExtensionHandle || child is IVirtualSharpExtensionPointHandle)
            {
                Delete();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Index 0 is the start view and 1 the end view; any other index throws, which fixes every
        /// list proxy below at length 2.
        /// </summary>
        private IMoniker<IAnnotationView> GetViewMoniker(int index)
        {
            switch (index)
            {
                case 0:
                    return Definition.StartViewMoniker;
                case 1:
                    return Definition.EndViewMoniker;
                default:
                    throw new IndexOutOfRangeException();
            }
        }

        private void SetViewMoniker(int index, IMoniker<IAnnotationView> value)
        {
            switch (index)
            {
                case 0:
                    Definition.StartViewMoniker = value;
                    break;
                case 1:
                    Definition.EndViewMoniker = value;
                    break;
                default:
                    throw new IndexOutOfRangeException();
            }

            // A new moniker changes the views the geometry uses, so the caches are cleared.
            Update();
        }

        /// <summary>
        /// Falls back to the other view when this one cannot be resolved: if only the end view
        /// resolves, both index 0 and index 1 give the end view. With neither resolved the result
        /// is null.
        /// </summary>
        private IAnnotationView GetView(int index)
        {
            var viewMoniker = GetViewMoniker(index);
            var view = viewMoniker?.Resolve(Context);
            if (view == null)
            {
                viewMoniker = GetViewMoniker(1 - index);
                view = viewMoniker?.Resolve(Context);
            }

            return view;
        }

        private void SetView(int index, IAnnotationView view)
        {
            SetViewMoniker(index, view?.Moniker);
        }

        /// <summary>
        /// An unresolved view gives the identity matrix, so the geometry is still given two
        /// transforms.
        /// </summary>
        private Matrix GetViewTransform(int index)
        {
            IAnnotationView view = GetView(index);
            return view != null ? view.Transform : Matrix.Identity;
        }

        private void SetViewTransform(int index, Matrix matrix)
        {
            throw Error.NotImplementedException(this);
        }

        /// <summary>
        /// Each proxy is created once and reads or writes through the indexed methods on every
        /// access, so it shows the definition's current monikers.
        /// </summary>
        public IList<IMoniker<IAnnotationView>> ViewMonikers
        {
            get
            {
                if (viewMonikers == null)
                {
                    viewMonikers = new FixedLengthListProxy<IMoniker<IAnnotationView>>(GetViewMoniker, SetViewMoniker, 2);
                }

                return viewMonikers;
            }
        }

        public IList<IAnnotationView> Views
        {
            get
            {
                if (views == null)
                {
                    views = new FixedLengthListProxy<IAnnotationView>(GetView, SetView, 2);
                }

                return views;
            }
        }

        public IList<Matrix> ViewTransforms
        {
            get
            {
                if (viewTransforms == null)
                {
                    viewTransforms = new FixedLengthListProxy<Matrix>(GetViewTransform, SetViewTransform, 2);
                }

                return viewTransforms;
            }
        }

        #endregion

        #region Interpretation
        /// <summary>
        /// Filled only by a completed RecalcLineChains and cleared by Update.
        /// </summary>
        List<Point3D[]> startExtensionLineChains;
        List<Point3D[]> endExtensionLineChains;

        FixedLengthListProxy<IMoniker<IAnnotationView>> viewMonikers;
        FixedLengthListProxy<IAnnotationView> views;
        FixedLengthListProxy<Matrix> viewTransforms;

        /// <summary>
        /// Null means not yet computed; a failed calculation is stored as the invalid instance
        /// instead.
        /// </summary>
        IVirtualSharpGeometry geometry;
        bool? cachedIsValid;

        // Utility method.
        private bool TryCalculateGeometry(
            BuildVersion.MajorReleaseVersions createdInVersion,
            bool forcePaperSpace,
            bool useVersionCheck,
            out IVirtualSharpGeometry vsGeometry)
        {
            // Starts as the invalid instance so the out value is never null on an early return.
            vsGeometry = InvalidVirtualSharpData.Instance;
            IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(this);

            IPlane testBasePlane;
            if (!TryGetPlane(out testBasePlane))
            {
                return false;
            }

            Matrix viewATransf = null;
            Matrix viewBTransf = null;

            // With the version check on and a virtual sharp created before the 2018 release, both
            // transforms come from the first view and the annotation frame transforms are not
            // applied.
            if (useVersionCheck && this.VirtualSharp.Definition.CreatedInVersion < BuildVersion.MajorReleaseVersions.v2018)
            {
                viewATransf = ViewTransforms[0];
                viewBTransf = ViewTransforms[0];
            }
            else
            {
                viewATransf = ViewTransforms[0];
                viewBTransf = ViewTransforms[1];
                // May adjust both transforms by reference, based on the virtual sharp's parent.
                Dimension.TryApplyViewAnnotationFrameTransforms(this.VirtualSharp.Parent, ref viewATransf, ref viewBTransf);
            }

            vsGeometry = OblaLio.VirtualSharp.CalculateGeometry(Context, this.VirtualSharp.Definition.Is2009SP2Behavior, this.VirtualSharp.ItemA,
                this.VirtualSharp.ItemB, testBasePlane, LeftOffset, RightOffset, viewATransf, viewBTransf, detailSettings, forcePaperSpace);
            // Succeeds only when the calculation returns a non-null geometry that reports itself
            // valid.
            return vsGeometry != null && vsGeometry.IsValid;
        }

        /// <summary>
        /// Virtual Sharp specific information about the used points, view references etc., 
        /// which are calculated together with various parameters of the detail settings.
        /// </summary>
        public IVirtualSharpGeometry Geometry
        {
            get
            {
                CheckUpdate();

                if (geometry == null)
                {
                    // The invalid instance is stored before the calculation, so a failure is
                    // cached until Update and not retried on each read.
                    geometry = InvalidVirtualSharpData.Instance;
                    IVirtualSharpGeometry tempGeometry;
                    // Calculates without the version check, so both views and the frame transforms
                    // are always used here.
                    if (TryCalculateGeometry(this.VirtualSharp.Definition.CreatedInVersion, this.VirtualSharp.ForcePaperSpace, false, out tempGeometry))
                    {
                        geometry = tempGeometry;
                    }

                    return geometry;
                }

                return geometry;
            }
        }

        /// <summary>
        /// Determines if all parameters are available so it can be built.
        /// </summary>
        public bool IsValid
        {
            // Caches the result in cachedIsValid until Update. It is false when no virtual sharp
            // resolves or the geometry cannot be calculated with the version check on, which for
            // older items differs from the transforms Geometry uses.
            get
            {
                CheckUpdate();

                if (cachedIsValid == null)
                {
                    IVirtualSharpGeometry tempGeometry;
                    if (this.VirtualSharp == null || !TryCalculateGeometry(this.VirtualSharp.Definition.CreatedInVersion, this.VirtualSharp.ForcePaperSpace, true, out tempGeometry))
                    {
                        cachedIsValid = false;
                        return false;
                    }

                    cachedIsValid = true;
                }

                return (bool)cachedIsValid;
            }
        }
        #endregion

        #region IFramedEvaluation Members
        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => GetMoniker<IFramedEvaluation>(Context);

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        #endregion

        #region IHasMoniker<IFramedEvaluation> Members
        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker => GetMoniker<IFramedEvaluation>(Context);

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        #endregion

        #region IFramedEvaluation Members
        /// <summary>
        /// Gives whatever the helper leaves in its out value, whether or not a parent frame was
        /// found.
        /// </summary>
        public IFrame Frame
        {
            get
            {
                DimensionHelper.TryGetParentFrame(this, out var parentFrame);
                return parentFrame;
            }
        }

        #endregion

        #region Graphics Features
        ILineStyleRenderItem lineStyleRenderItem;
        List<Point3D[]> solidLineChains;

        public ILineStyleRenderItem LineStyleRendering
        {
            get
            {
                CheckUpdate();

                // A null item means the cache was cleared; RecalcLineChains always sets at least
                // the empty render item, so a failed recalculation is not repeated on each read.
                if (lineStyleRenderItem == null)
                {
                    RecalcLineChains();
                }

                return lineStyleRenderItem;
            }
        }
        /// <summary>
        /// Plane-based 2d array representation of the defined contour. Will be recalculated when the plane changes.
        /// Includes all points of all contours with the same visual settings. Null if the object cannot create a plane.
        /// </summary>
        /// <value>array which describes all basic contour lines</value>
        public IList<Point3D[]> SolidLineChains
        {
            get
            {
                CheckUpdate();

                if (solidLineChains == null)
                {
                    RecalcLineChains();
                }

                return solidLineChains;
            }
        }

        /// <summary>
        /// The plane comes from the parent; without one neither geometry nor line chains can be
        /// built.
        /// </summary>
        public bool TryGetPlane(out IPlane plane)
        {
            return DimensionHelper.TryGetParentPlane(this, out plane);
        }

        /// <summary>
        /// Set during RecalcLineChains so a nested call from the validity or geometry checks
        /// returns at once.
        /// </summary>
        bool recalcInProgress;
        /// <summary>
        /// Calculates the contour chain for presentation of this virtual sharp.
        /// </summary>
        private void RecalcLineChains()
        {
            if (recalcInProgress) return;
            try
            {
                recalcInProgress = true;
                // Publishes an empty render item first, so every early return leaves a non-null
                // item while the chain lists stay as they were.
                this.lineStyleRenderItem = EmptyLineStyleRenderItem.Instance;

                if (!IsValid)
                {
                    return;
                }

                // New lists are built and assigned to the fields only after every step succeeds,
                // so a failure never leaves partly filled chains.
                List<Point3D[]> solChains = new List<Point3D[]>();
                List<Point3D[]> startExlChains = new List<Point3D[]>();
                List<Point3D[]> endExlChains = new List<Point3D[]>();

                IPlane testBasePlane;

                if (!TryGetPlane(out testBasePlane))
                {
                    return;
                }

                IDetailSettings detailSettings = DetailSettingsHelper.GetSettings(this);

                if (!VirtualSharpHelper.TryMakeVirtualSharpDisplay(detailSettings, this.Geometry,
                    solChains, startExlChains, endExlChains))
                {
                    return;
                }

                IEvaluation parent = this.Parent;

                // Works out the effective line weight, override line style and scale from this
                // object and the parent's visual overrides, with a thin line as the base weight;
                // the chains are dropped if this fails.
                if (!LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, this, parent as IHasVisualOverride,
                    0.00035, false, out double effectiveLineWeight, out var overrideLineStyle, out double scale))
                {
                    return;
                }

                // The solid chains are turned into render data on the plane's normal, using the
                // effective weight, scale, style and detail settings.
                lineStyleRenderItem = LineStyleHelper.GetLineChainsByLineType(testBasePlane.DirZ, solChains, effectiveLineWeight, scale, overrideLineStyle, detailSettings, UserDetailSettings.AnnotationType);

                solidLineChains = solChains;
                startExtensionLineChains = startExlChains;
                endExtensionLineChains = endExlChains;
            }
            finally
            {
                // Cleared in the finally block so an early return or an exception does not block
                // later recalculations.
                recalcInProgress = false;
            }
        }

        #endregion Graphics Features

        #region IBounded Members

        public Box GetBoundingBox(Matrix transf, double extension)
        {
            if (!IsValid)
            {
                return Box.Empty;
            }

            return Box.Empty;
        }

        #endregion

        /// <summary>
        /// Cosmetic values are measured in the plane.
        /// </summary>
        public CosmeticSpaceType CosmeticSpace => CosmeticSpaceType.Plane;

        public void ScaleViewSpaceValues(double scale, bool force)
        {
        }

        /// <summary>
        /// Reports view-space values as independent, which matches ScaleViewSpaceValues doing
        /// nothing.
        /// </summary>
        public bool AreViewSpaceValuesIndependent => true;

        public bool Editable => true;

        public Box GetBoundingBox(Matrix transf) => GetBoundingBox(transf, 0d);

        public bool RenderingIsClipped => true;

        /// <summary>
        /// Gives the bounding box for the transform with no extension.
        /// </summary>
        public Box GetSceneBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0d);
        }
    }
}
