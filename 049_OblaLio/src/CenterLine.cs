/*
 * Evaluates a center line annotation on a drawing sheet. It resolves the referenced geometry,
 * which is converted into dimension space unless the definition is older than R16_1. From that
 * reference, the sheet plane and the offset table it computes the center line geometry, then turns
 * it into solid polylines and line-style render items used for drawing and hit testing. The
 * geometry, solidLineChains and renderedLineChains fields cache these results: Update clears them,
 * and each accessor calls CheckUpdate before rebuilding on demand. Child extension handles come
 * from a cache that brings this instance up to date before serving them.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Drawing;
using System;
using SystemPoint3D = System.Drawing.Point;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Collections;
using System.Linq;
using System.Drawing;

namespace OblaLio
{
    /// <summary>
    /// Deleting any child deletes the center line itself. The IHasLayer members report no layer, no
    /// line style, LineWeight.None and unlocked, and ignore assignments.
    /// </summary>
    public class CenterLine : Evaluation, ICenterLine, IDeleteParent
    {
        #region Fields
        /// <summary>
        /// Update-state tracker consulted by CheckUpdate and by the handle cache before cached
        /// values are used.
        /// </summary>
        private CachedDataStateInDefAndEval cachedDataState;

        // Parent provider
        private readonly CenterLineHandlesChildCache extensionHandleCache;

        // Geometry
        ICenterLineGeometry geometry;

        // Line style and geometry output
        private ILineStyleRenderItem renderedLineChains;
        /// <summary>
        /// Null means not yet computed; once RecalcLineChains has run it holds either the real
        /// chains or an empty list, never null.
        /// </summary>
        private IList<Point3D[]> solidLineChains;
        /// <summary>
        /// Reentry guard for RecalcLineChains: a nested call during a recalculation returns at
        /// once, leaving the empty values the outer call set at its start.
        /// </summary>
        private bool recalcInProgress;
        #endregion

        #region Factory method
        /// <summary>
        /// Builds a definition with no annotation view moniker and a reference moniker taken in the
        /// parent's context, then returns that definition's evaluation in the same context; both
        /// arguments must be non-null.
        /// </summary>
        public static ICenterLine Create(IEvaluation parent, IGeometric referenceGeometry)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("referenceGeometry", referenceGeometry);

            IMoniker<IGeometric> referenceMoniker = referenceGeometry.GetTargetMoniker(parent.Context);
            CenterLineDef def = new CenterLineDef(parent.Definition, (IMoniker<IDrawingView>)null, referenceMoniker);
            return def.GetEvaluation(parent.Context);
        }
        #endregion

        #region Constructors
        protected internal CenterLine(IEvalContext context, ICenterLineDef def) : base(context, def)
        {
            // The nested subclass makes the handle cache refresh this center line's cached data
            // state before it hands out children.
            extensionHandleCache = new CenterLineHandlesChildCacheExplicit(this);
        }
        #endregion

        #region Methods
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Center lines never produce an occurrence, for any instance.
            return null;
        }

        /// <summary>
        /// Called when a child is deleted.
        /// The dimension will be deleted (this).
        /// </summary>
        /// <param name="child">The child object that's deleted.</param>
        /// <returns>Returns true to stop traversal, especially for IList children.</returns>
        public bool HandleChildDeletion(IEvaluation child)
        {
            // Any deleted child removes the whole center line, and returning true stops the
            // traversal over the remaining children.
            this.Delete();
            return true;
        }
        #endregion

        #region Properties
        public IMoniker<ICenterLine> Moniker
        {
            get
            {
                // Moniker in this evaluation's own context; GetTargetMoniker below builds one
                // relative to a caller's context instead.
                return this.GetMoniker<ICenterLine>(this.Context);
            }
        }

        public IMoniker<ICenterLine> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ICenterLine>(sourceContext);
        }
      
        public new ICenterLineDef Definition
        {
            get
            {
                return (ICenterLineDef)base.Definition;
            }
        }

        /// <summary>
        /// Always read-only, matching the IHasLayer setters below, which discard what they are
        /// given.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get
            {
                return true;
            }
        }

        ILayer IHasLayer.Layer
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        bool IHasLayer.IsLocked
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return LineWeight.None;
            }
            set
            {
            }
        }

        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Adds the update states of the effective detail settings, the drawing view and the
        /// reference geometry, so a change in any of them marks this center line out of date; each
        /// dependency is skipped when null.
        /// </summary>
        public new void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);

            var settingsEval = DetailSettingsHelper.GetEffectiveDetailSettingsEval(this);
            if (settingsEval != null)
            {
                state.AddState(settingsEval.UpdateState);
            }

            var drawingView = this.DrawingView;
            if (drawingView != null)
            {
                state.AddState(drawingView.UpdateState);
            }

            var reference = ReferenceGeometry;
            if (reference != null)
            {
                state.AddState(reference.UpdateState);
            }
        }

        /// <summary>
        /// After the base update, drops every cached result so the next read of Geometry,
        /// SolidLineChains or RenderedLineChains recomputes it, and invalidates the extension
        /// handle children.
        /// </summary>
        public new void Update()
        {
            base.Update();

            this.extensionHandleCache.Invalidate();
            this.solidLineChains = null;
            this.renderedLineChains = null;
            this.geometry = null;
        }
        #endregion

        #region ISelectable Members

        /// <summary>
        /// Without a drawing view this is the identity; otherwise it combines the view's sheet
        /// transform with the transform from the reference geometry's master, which stays identity
        /// when there is no reference.
        /// </summary>
        public Matrix TransformToSheet
        {
            get
            {
                var dv = DrawingView;
                if (dv == null)
                    return Matrix.Identity;

                Matrix transformToParent = Matrix.Identity;
                var reference = ReferenceGeometry;
                if (reference != null)
                {
                    transformToParent = TransformOcc.GetTransformFromMaster(reference);
                }

                return dv.TransformToSheet * transformToParent;
            }
        }


        /// <summary>
        /// Lists the offset types that apply to the current geometry: East, West, South and North
        /// for a cross, NorthFree and SouthFree otherwise, and an empty list when the geometry is
        /// null or invalid.
        /// </summary>
        public static ICollection<CenterLineOffsetType> GetFixedEvaluations(ICenterLine parent)
        {
            IDetailSettings settings = DetailSettingsHelper.GetSettings(parent);

            var geometry = parent.Geometry;

            if (geometry == null || !geometry.IsValid)
            {
                return EmptyList<CenterLineOffsetType>.Default;
            }

            var evals = new List<CenterLineOffsetType>();

            if (geometry.IsCross)
            {
                evals.Add(CenterLineOffsetType.East);
                evals.Add(CenterLineOffsetType.West);
                evals.Add(CenterLineOffsetType.South);
                evals.Add(CenterLineOffsetType.North);
            }
            else
            {
                evals.Add(CenterLineOffsetType.NorthFree);
                evals.Add(CenterLineOffsetType.SouthFree);
            }

            return evals;
        }

        #endregion

        #region IEvaluation members

        /// <summary>
        /// Only a TChild that ICenterLineExtensionHandle can be assigned to, such as that interface
        /// itself or a base type of it, receives the handle array; every other type gets an empty
        /// list. The cast through object relies on array covariance, so the cache's Children must
        /// be an array whose runtime element type fits TChild.
        /// </summary>
        public override IList<TChild> GetChildren<TChild>()
        {
            // Throws when this center line is already deleted.
            EvalArgument.IsNotDeleted("this", this);

            if (typeof(TChild).IsAssignableFrom(typeof(ICenterLineExtensionHandle)))
            {
                return (TChild[])(object)extensionHandleCache.Children;
            }

            return EmptyList<TChild>.Default;
        }

        #endregion

        #region IDimension Members

        public ICenterLineGeometry Geometry
        {
            get
            {
                // Refresh first, so a pending Update has cleared the stale geometry before the
                // null check.
                CheckUpdate();

                if (geometry == null)
                {
                    var settings = DetailSettingsHelper.GetSettings(this);
                    var plane = GetPlane();

                    // A missing sheet plane or reference caches the shared invalid instance, so
                    // later reads return it without retrying until Update clears it.
                    if (plane == null || ReferenceGeometry == null)
                    {
                        // Empty invalid object.
                        this.geometry = InvalidCenterLineData.Instance;
                        return this.geometry;
                    }

                    // Passes the reference, offset table, context, drawing view, settings, plane
                    // and the definition's creation version to the helper that computes the
                    // geometry.
                    geometry = CenterLineHelper.CalculateCenterLineGeometry(ReferenceGeometry, this.OffsetTable, this.Context, DrawingView, settings, plane, Definition.CreatedInVersion);
                }

                return geometry;
            }
        }

        public IDictionary<ExtensibleEnum<CenterLineOffsetType>, double?> OffsetTable
        {
            get
            {
                return Definition.OffsetTable;
            }
        }

        public ILineStyleRenderItem RenderedLineChains
        {
            get
            {
                CheckUpdate();
                // RecalcLineChains fills both chain caches together; if the field is still null
                // afterwards, the shared empty render item is returned rather than null.
                if (renderedLineChains == null)
                {
                    RecalcLineChains();
                    if (renderedLineChains == null)
                        return EmptyLineStyleRenderItem.Instance;
                }
                return renderedLineChains;
            }
        }

        public IList<Point3D[]> SolidLineChains
        {
            get
            {
                CheckUpdate();
                // A single recalculation also fills renderedLineChains, so the two caches always
                // come from the same pass.
                if (solidLineChains == null)
                    RecalcLineChains();
                return solidLineChains;
            }
        }

        public IPlane Plane
        {
            get
            {
                return GetPlane();
            }
        }

        /// <summary>
        /// Get plane of parent sheet.
        /// </summary>
        /// <returns></returns>
        private IPlane GetPlane()
        {
            // Plane of the nearest IDrawingSheet ancestor, or null when the center line is not on
            // a sheet; a null plane makes Geometry invalid and line chains empty.
            var sheet = GetParent<IDrawingSheet>();

            if (sheet != null)
            {
                return sheet.Plane;
            }
            else
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// The reference geometry mapped into the drawing view through its occurrence, the
        /// reference itself when there is no view, and null when there is no reference.
        /// </summary>
        public IGeometric PaperSpaceReferenceGeometry
        {
            get
            {
                var refGeometry = ReferenceGeometry;
                if (refGeometry == null)
                    return null;

                var view = DrawingView;
                if (view == null)
                    return refGeometry;

                return view.GetOccurrence(refGeometry);
            }
        }

        /// <summary>
        /// Converts the raw reference into dimension space relative to Parent and succeeds only
        /// when both the conversion succeeds and its result is IGeometric. The view output can
        /// still be set when the result is not IGeometric, but callers use it only on success.
        /// </summary>
        private bool TryGetDimensionSpaceReferenceGeometryAndView(IGeometric refGeometry, out IGeometric geometric, out IDrawingView view)
        {
            geometric = null;
            view = null;

            if (refGeometry == null)
            {
                return false;
            }

            IEvaluation dimensionSpaceReferenceGeometry;
            IEvaluation dimensionSpaceReferenceEvalParent;
            Matrix dimensionSpaceToReferenceAssemblySpace;

            if (!DrawingViewHelper.TryConvertToDimensionSpace(refGeometry, Parent, out dimensionSpaceReferenceGeometry, out dimensionSpaceReferenceEvalParent, out dimensionSpaceToReferenceAssemblySpace, out view))
            {
                return false;
            }

            geometric = dimensionSpaceReferenceGeometry as IGeometric;
            return geometric != null;
        }

        /// <summary>
        /// Gets the raw reference geometry without any conversions into Dimension Space or a Drawing View.
        /// 
        /// This is the geometry directly referenced by this dimension instance. 
        /// The raw geometry associated with this object.
        /// </summary>
        private IGeometric RawRefGeometry
        {
            get
            {
                IMoniker<IGeometric> refMoniker = Definition.ReferenceGeometry;
                if (refMoniker == null)
                {
                    return null;
                }

                // Resolved in this evaluation's own context; a missing moniker or an unresolvable
                // one gives null.
                IGeometric geometry = refMoniker.Resolve(base.Context);
                if (geometry == null)
                {
                    return null;
                }

                // return the associated geometry.
                return geometry;
            }
        }

        /// <summary>
        /// (Dimension Space) Reference geometry. If DrawingView is not null, it's a drawing geometry 
        /// even for geometries from designs otherwise it might be master space geometry.
        /// </summary>
        public IGeometric ReferenceGeometry
        {
            get
            {
                var referenceGeometry = RawRefGeometry;
                // Older definitions keep the raw reference. Newer ones go through dimension-space
                // conversion, and a failed conversion yields null rather than the raw reference.
                if (WasCreatedBeforeR5)
                {
                    return referenceGeometry;
                }
                
                IDrawingView drawingView;
                IGeometric dimSpaceReferenceGeometry;
                if (TryGetDimensionSpaceReferenceGeometryAndView(referenceGeometry, out dimSpaceReferenceGeometry, out drawingView))
                {
                    return dimSpaceReferenceGeometry;
                }
                return null;
            }
        }

        private bool WasCreatedBeforeR5
        {
            get
            {
                // Compares the definition's creation version with R16_1; this decides both how
                // ReferenceGeometry is found and where DrawingView comes from.
                return Definition.CreatedInVersion < BuildVersion.MajorReleaseVersions.R16_1;
            }
        }
        
        /// <summary>
        /// Get associated drawing view.
        /// </summary>
        public IDrawingView DrawingView
        {
            get
            {
                //check for and resolve old moniker if necessary
                if (WasCreatedBeforeR5)
                {
                    IMoniker<IDrawingView> oldMoniker = this.Definition.AnnotationViewMoniker;
                    if (oldMoniker == null) return null;
                    return oldMoniker.Resolve(this.Context);
                }
                IDrawingView dimensionDrawingView;
                IGeometric referenceGeometry;
                if (TryGetDimensionSpaceReferenceGeometryAndView(RawRefGeometry, out referenceGeometry, out dimensionDrawingView))
                {
                    return dimensionDrawingView;
                }
                return null;
            }
        }

        /// <summary>
        /// Recalculate line chains.
        /// </summary>
        private void RecalcLineChains()
        {
            if (recalcInProgress)
                return;

            try
            {
                recalcInProgress = true;

                // Set to empty in case of failure.
                this.renderedLineChains = EmptyLineStyleRenderItem.Instance;
                this.solidLineChains = EmptyList<Point3D[]>.Default;

                // Geometry invalid.
                if (!this.IsValid)
                    return;

                // Chains are collected in a local list and stored only after the render item is
                // built, so a failure midway leaves the empty results in place.
                var lineChains = new List<Point3D[]>();

                var plane = GetPlane();
                if (plane == null)
                    return;

                // Add chains.
                var geometry = Geometry;

                if (!geometry.IsValid)
                    return;

                var settings = DetailSettingsHelper.GetSettings(this);

                // The helper fills lineChains with the polylines of the center line display; if it
                // fails, the empty results stay.
                if (!CenterLineHelper.TryCreateCenterLineDisplay(geometry, lineChains))
                {
                    return;
                }

                // Get effective line weight. Drawing is done in paper space.
                LineStyleHelper.GetEffectiveLineWeightByObjectType(
                    this, UserDetailSettings.CenterLinesType, LineWeight.Thin, 0.00035, out double effectiveLineWeightInMeters, out double? effectiveExplicitLineWeightInMeters, out double lineWeightDimension);

                // Handle center lines that are not lines (we'll use a zigzag pattern).
                DashedLineEndType dashedEndType = DashedLineEndType.EndsWithLineGap;
                LineStyleAssignmentPair lineStyleAssignment;
                // Only a cross whose assigned center-line style is the known system ZigZag type
                // gets dashes at both ends; in every other case, including unknown style values,
                // the dashing ends with a gap.
                if (geometry.IsCross && settings.TryGetLineStyleAssignment(UserDetailSettings.CenterLinesType, out lineStyleAssignment))
                {
                    var systemStyleId = lineStyleAssignment.GetLineStyleId() as SystemLineStyleId;
                    if (systemStyleId != null)
                    {
                        ExtensibleEnum<SystemLineStyleId.SystemLineStyleType> lineStyleType = systemStyleId.ExtensibleType;
                        if (lineStyleType.HasUnknownValue == false)
                        {
                            if (lineStyleType.Value == SystemLineStyleId.SystemLineStyleType.ZigZag)
                            {
                                dashedEndType = DashedLineEndType.StartsAndEndsWithLineDash;
                            }
                        }
                    }
                }

                // The last argument is EndsWithLineGap for a cross and null for other geometry,
                // alongside the end type chosen above.
                this.renderedLineChains = LineStyleHelper.GetLineChainsByLineType(
                    plane.DirZ,
                    lineChains,
                    effectiveLineWeightInMeters,
                    lineWeightDimension,
                    effectiveExplicitLineWeightInMeters,
                    settings,
                    UserDetailSettings.CenterLinesType,
                    dashedEndType,
                    geometry.IsCross ? DashedLineEndType.EndsWithLineGap : (DashedLineEndType?)null
                    );
                // The undashed polylines are kept for hit testing.
                this.solidLineChains = lineChains;
            }
            finally
            {
                // Runs even when an exception is thrown, so a failed pass does not block later
                // recalculations.
                recalcInProgress = false;
            }
        }

        /// <summary>
        /// Reading Geometry here can trigger its lazy computation.
        /// </summary>
        public bool IsValid
        {
            get
            {
                var geometry = this.Geometry;
                return geometry != null && geometry.IsValid;
            }
        }

        public Box GetBoundingBox(Matrix transf, double extension)
        {
            if (!IsValid)
                return Box.Empty;

            try
            {
                return Box.Empty;
            }
            catch (Exception)
            {
                // Unable to measure.
                return Box.Empty;
            }
        }

        public Box GetSceneBox(Matrix transf)
        {
            return GetBoundingBox(transf, 0);
        }

        public CosmeticSpaceType CosmeticSpace
        {
            get
            {
                return CosmeticSpaceType.DrawingSpace;
            }
        }

        public void ScaleViewSpaceValues(double scale, bool force)
        {
            return;
        }

        public bool AreViewSpaceValuesIndependent
        {
            get
            {
                return true;
            }
        }

        public bool Editable
        {
            get
            {
                return true;
            }
        }
        #region ISelectable Members

        public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf)
        {
            // Same as the two-argument overload with zero extension.
            return GetBoundingBox(transf, 0);
        }

        /// <summary>
        /// Returns the first selection in the dimension shape. Used for 
        /// ray intersection purposes.
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="cursorRay"></param>
        /// <returns></returns>
        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Takes the first hit from a list that may be null.
            return SelectionHitList.GetFirstHit(this.GetHitListOrNull(renderer, cursorRay));
        }

        /// <summary>
        /// Provide optimized selection logic when the selection hit count is 1.
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="hit"></param>
        /// <param name="cursorRay"></param>
        /// <returns></returns>
        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Returns selection hits. Points are in sheet coords.
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="cursorRay"></param>
        /// <returns></returns>
        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            // Unlike GetHitListOrNull, never returns null: no hits give an empty list.
            return this.GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
        }

        /// <summary>
        /// Returns items hit by the cursor ray from the Annotation
        /// 
        /// Items being tested for hits may be:
        /// - Entire Annotation itself, if its border was hit
        /// - Annotation elements, such as dimension lines etc.
        /// </summary>
        /// <param name="renderer"></param>
        /// <param name="cursorRay"></param>
        /// <returns></returns>
        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            // The ray must be a CursorRay; any other ICursorRay implementation makes this cast
            // throw InvalidCastException.
            GraphicsScene renderingScene = ((CursorRay)cursorRay).View;
            // The view faces the sheet when the screen Z direction is parallel to the global Z
            // direction, which is the case the weighted polyline test requires.
            var facing = renderingScene.ScreenDirZ.IsParallelTo(Direction.DirZ);

            var plane = Plane;

            SelectionHitList hitList = null;

            LineStyleHelper.GetEffectiveLineWeightByObjectType(
                this, UserDetailSettings.CenterLinesType, LineWeight.Thin, null, out double effectiveLineWeightInMeters, out double? _, out double _);
            bool isLineWeightRendering = renderingScene.IsLineWeightEnabled;

            // A zero effective line weight turns off weighted hit testing, so the plain polyline
            // test below is used.
            if (Accuracy.LengthIsZero(effectiveLineWeightInMeters))
            {
                isLineWeightRendering = false;
            }

            // Invalid geometry, or a parent that is not a drawing sheet, gives a null list,
            // meaning no hits.
            if (!IsValid)
            {
                return hitList;
            }

            IEvaluation hitAnnotationElement = this;

            var sheet = Parent as IDrawingSheet;
            if (sheet == null)
            {
                return hitList;
            }
            var centerLinesTable = sheet.CenterLinesTable;

            var face = PaperSpaceReferenceGeometry as INominalFace;
            if (face != null)
            {
                // For a non-cross center line on a face that the sheet's center lines table
                // records, the hit is reported against a datum axis created from that face, or
                // against this center line if no axis could be created.
                if (!Geometry.IsCross && centerLinesTable.GeometricHasCenterLine(face))
                {
                    hitAnnotationElement = DatumAxisHelper.CreateAxis(face);
                    if (hitAnnotationElement == null)
                    {
                        hitAnnotationElement = this;
                    }
                }
                
            }

            // With line weights rendered and a facing view, the polylines are tested as thick
            // strokes; otherwise each solid polyline is tested on its own, stopping at the first
            // hit.
            if (isLineWeightRendering && facing)
            {
                var selectionHit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(hitAnnotationElement, SolidLineChains, cursorRay, plane, effectiveLineWeightInMeters);
                if (selectionHit != null)
                    SelectionHitList.AddHit(ref hitList, selectionHit);
            }
            else
            {
                foreach (var polyline in this.SolidLineChains)
                {
                    Point3D hitPoint;
                    if (CursorRay.IsSelectPolyline(cursorRay, polyline, out hitPoint))
                    {
                        // Projecting the hit point onto the ray gives the ray parameter and the
                        // distance stored in the hit.
                        var rayEval = ((IHasCurve)cursorRay.Ray).ProjectPoint(hitPoint);
                        SelectionHitList.AddHit(ref hitList, new SelectionHit(hitAnnotationElement, hitPoint, rayEval.Param, (hitPoint - rayEval.Point).Magnitude));
                        break;
                    }
                }
            }
            return hitList;
        }

        /// <summary>
        /// Highlight shape.
        /// </summary>
        /// <param name="graphicsScene"></param>
        /// <param name="selectionStyle"></param>
        public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle)
        {
            (graphicsScene as DrawingScene).DrawCenterLine(this, selectionStyle, Color.Black);
        }
        #endregion

        #region Specialied child caches

        /// <summary>
        /// A cache overriden to ensure all the instance is fully update with
        /// its latest geometry before considering its child caches. 
        /// </summary>
        class CenterLineHandlesChildCacheExplicit : CenterLineHandlesChildCache
        {
            public CenterLineHandlesChildCacheExplicit(CenterLine parent) : base(parent)
            {
            }

            /// <summary>
            /// The handle cache is created with this CenterLine, so the cast holds; the update
            /// state is checked directly because the parent's CheckUpdate is protected.
            /// </summary>
            protected override void CheckUpdateParent(ICenterLine parent)
            {
                CenterLine d = (CenterLine)parent;
                d.cachedDataState.CheckUpdate(d);
            }
        }
        #endregion

        public bool RenderingIsClipped
        {
            get
            {
                return true;
            }
        }
    }
}
