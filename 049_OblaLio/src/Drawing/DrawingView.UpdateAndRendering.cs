/*
 * Builds a drawing view's sheet-space rendering and keeps its cached derived state current.
 * GetRendering picks section, hatch, body and clip batches from the view's section kind and its
 * effective rendering mode. It pulls curves from the hidden-line context, the wireframe context
 * and the displayed body sections. Update runs a chain of helpers that null cached boxes,
 * orientation values, monikers and the render list so later reads rebuild them, and CheckUpdate is
 * gated by the doCheckUpdate flag. The file also covers deletion, child enumeration, transform
 * edits sent through view tasks, and clipping of trimmed curves against the view's clipping
 * volume.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
	public partial class DrawingView : TransformInstance, IAbstractView, IDeleteStateProvider, IHasVisualOverrideProvider, IDrawingView, IDeleteParent, IEvaluation, IHasMoniker<IEvaluation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IAnnotationView, IComponent, ITransformInstance, IInstance, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, IBounded, IHasMoniker<IAnnotationView>, IHasViewScale, ISpinnable, IHasMoniker<IDrawingView>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IConfigurable, ISelectable, IHighlightable, ISelectionHitComparable, IImplicitAnnotationContainerParent
	{
		/// <summary>
		/// Per-type cache of this view's own children; GetExplicitChildren and GetChildren both
		/// read it, so both return the same personal children for a given type.
		/// </summary>
		private CachedChildren cachedChildren = new CachedChildren(true);
		/// <summary>
		/// When false, CheckUpdate returns at once. CheckUpdateAndSuspend clears it after one
		/// check, and RestoreCheckUpdate puts back a saved value.
		/// </summary>
		private bool doCheckUpdate = true;
		private BodyDisplayUpdateState untransformedUnclippedModelBoxUpdateState = BodyDisplayUpdateState.Empty;
		private BodyDisplayUpdateState untransformedClippedModelBoxUpdateState = BodyDisplayUpdateState.Empty;
		private WeakDictionary<ICrossSectionInfo, IViewCrossSectionInfo> implicitXsecInfoTable = new WeakDictionary<ICrossSectionInfo, IViewCrossSectionInfo>(CompactionPolicy.Periodic, 5);

		protected internal DrawingView(IEvalContext context, IDrawingViewDef def) : base(context, def) { }

		#region IInstance Implementation
		/// <summary>
		/// Both interface views share one cached moniker built lazily from Context, so each returns
		/// the same object after the first read.
		/// </summary>
		IMoniker<IInstance> IInstance.Moniker => cachedInstanceMoniker ?? (cachedInstanceMoniker = GetMoniker<IInstance>(Context));
		IMoniker<IInstance> IHasMoniker<IInstance>.Moniker => cachedInstanceMoniker ?? (cachedInstanceMoniker = GetMoniker<IInstance>(Context));

		IMoniker<ITransformInstance> ITransformInstance.Moniker => cachedTransformInstanceMoniker ?? (cachedTransformInstanceMoniker = GetMoniker<ITransformInstance>(Context));
		IMoniker<ITransformInstance> IHasMoniker<ITransformInstance>.Moniker => cachedTransformInstanceMoniker ?? (cachedTransformInstanceMoniker = GetMoniker<ITransformInstance>(Context));

		IMoniker<IComponent> IComponent.Moniker => cachedComponentMoniker ?? (cachedComponentMoniker = GetMoniker<IComponent>(Context));
		IMoniker<IComponent> IHasMoniker<IComponent>.Moniker => cachedComponentMoniker ?? (cachedComponentMoniker = GetMoniker<IComponent>(Context));
		#endregion

		#region IDrawingView Implementation

		/// <summary>
		/// Builds a fresh moniker for the given context each call, unlike Moniker, which caches the
		/// one for this view's own Context.
		/// </summary>
		public IMoniker<IDrawingView> GetTargetMoniker( IEvalContext sourceContext )
		{
			return GetMoniker<IDrawingView>( sourceContext );
		}

		public IMoniker<IDrawingView> Moniker
		{
			get
			{
				if( cachedDrawingViewMoniker == null )
				{
					cachedDrawingViewMoniker = GetMoniker<IDrawingView>( Context );
				}
				return cachedDrawingViewMoniker;
			}
		}

		public IDrawingViewDef Definition
		{
			get { return (IDrawingViewDef)base.Definition; }
		}

		public IDrawingSheet Parent
		{
			get { return (IDrawingSheet)base.Parent; }
			set { base.Parent = value; }
		}
		#endregion

		#region Rendering

		/// <summary>
		/// Sorts the curves of each displayed body section into hidden, thick visible and thin
		/// visible lists, filtered by predicate. A list left empty leaves its batch slot null. Any
		/// exception turns the whole result into RenderingBatch.Empty, so a failure never yields a
		/// partial batch.
		/// </summary>
		private RenderingBatch GetSectionRendering(DrawingWindow drawingWindow, Predicate<INominalBody> predicate)
		{
			try
			{
				var hiddenCurves = new LazyList<IRenderingCurve>();
				var visibleThickCurves = new LazyList<IRenderingCurve>();
				var visibleThinCurves = new LazyList<IRenderingCurve>();
				// Read once before the loop; it decides whether thread curves are drawn thick or
				// thin.
				ThreadDisplayStandard threadDisplayStandard = (ThreadDisplayStandard)((IUserDetailSettings)DetailSettingsHelper.GetSettings(this)).ThreadDisplayStandard;
				// Only the rotation part of TransformToSheet is applied to each curve, so no
				// translation is added here.
				Matrix rotation = TransformToSheet.RotationElement;
				foreach (Pair<DrawingBodySection, System.Drawing.Color> pair in WalkDisplayedBodySectionsAndColor(drawingWindow, predicate, false))
				{
					DrawingBodySection bodySection = pair.First;
					bool isThread = ((IBodySection)bodySection).Body is INominalThread;
					foreach (RenderingCurveExplicit renderingCurve in ((IBodySection)bodySection).GetRendering(pair.Second))
					{
						ITrimmedCurve sheetCurve = TrimmedCurve.Create(renderingCurve.Curve, rotation);
						// The hidden line style is tested first, so hidden curves of a thread
						// still go to the hidden list. Visible thread curves go thin unless the
						// standard is ISO conventional.
						if (renderingCurve.LineStyleId == SystemLineStyleId.SystemHiddenId)
							hiddenCurves.Add(new AreaCrossSectionCurve(OblaLio.Modeler.Visibility.Hidden, renderingCurve.Color, sheetCurve));
						else if (!isThread || threadDisplayStandard == ThreadDisplayStandard.IsoConventional)
							visibleThickCurves.Add(new AreaCrossSectionCurve(OblaLio.Modeler.Visibility.Visible, renderingCurve.Color, sheetCurve));
						else
							visibleThinCurves.Add(new AreaCrossSectionCurve(OblaLio.Modeler.Visibility.AnyVisibleOrThin, renderingCurve.Color, sheetCurve));
					}
				}

				var batch = new RenderingBatch();
				// Each border rendering lies in the parent sheet's plane, which requires Parent to
				// be an IPlanarEvaluation.
				batch.VisibleThick = visibleThickCurves.Count == 0 ? null : new SectionBorderRendering(this, OblaLio.Modeler.Visibility.AnyVisible, ((IPlanarEvaluation)Parent).Plane, visibleThickCurves.List);
				batch.VisibleThin = visibleThinCurves.Count == 0 ? null : new SectionBorderRendering(this, OblaLio.Modeler.Visibility.VisibleThin, ((IPlanarEvaluation)Parent).Plane, visibleThinCurves.List);
				batch.Hidden = hiddenCurves.Count == 0 ? null : new SectionBorderRendering(this, OblaLio.Modeler.Visibility.AnyHidden, ((IPlanarEvaluation)Parent).Plane, hiddenCurves.List);
				return batch;
			}
			catch (Exception)
			{
				return RenderingBatch.Empty;
			}
		}

		/// <summary>
		/// Area-section views return only section and hatch. Other views may add broken-out
		/// clipping and then fill body, clip, section and hatch according to the resolved mode.
		/// Contexts are refreshed only when checkUpdate is true. Otherwise whatever they last
		/// computed is read.
		/// </summary>
		public DrawingViewRendering GetRendering(bool checkUpdate, RenderingMode? defaultMode, DrawingScene drawingScene, bool includeBodyRendering)
		{
			DrawingWindow drawingWindow = (DrawingWindow)drawingScene.HostWindow;
			DrawingViewRendering rendering = new DrawingViewRendering();
			// Flags the existing render list for rebuild; when no list exists yet, nothing is
			// flagged.
			if (checkUpdate && (renderList != null))
				renderList.NeedUpdate = true;

			// Early return: area-section views skip the broken-out and rendering-mode paths
			// entirely.
			if (HasAreaSections)
			{
				rendering.Section = GetSectionRendering(drawingWindow, null);
				rendering.Hatch = GetHatchRendering(drawingWindow, null);
				return rendering;
			}

			if (HasBrokenOutSections)
			{
				// A null context leaves BrokenOutClipping unset; the rest of the rendering still
				// proceeds.
				IPostProcessingRenderingContext postProcessingContext = GetPostProcessingContext(false);
				if (postProcessingContext != null)
				{
					RenderList postProcessingRenderList = GetRenderList(new RenderListBuildData(this, drawingWindow));
					postProcessingContext.Update(postProcessingRenderList, OblaLio.Modeler.RenderingModeQualityFlags.None);
					rendering.BrokenOutClipping = new RenderingBatch { VisibleThick = ((IRenderingContext)postProcessingContext).GetRendering(OblaLio.Modeler.Visibility.AnyVisible) };
				}
			}

			// Example: the view's mode is Default and defaultMode is HiddenLine, so HiddenLine is
			// used. With defaultMode null, Default stays and falls to the default case, which adds
			// nothing beyond broken-out clipping.
			RenderingMode mode = UseParentRenderingMode ? (RenderingMode)drawingWindow.RenderingMode : this.RenderingMode;
			if ((mode == RenderingMode.Default || mode == RenderingMode.Undefined) && defaultMode.HasValue)
				mode = defaultMode.Value;

			switch (mode)
			{
				case RenderingMode.HiddenLine:
				case RenderingMode.HiddenLineRemoved:
				{
					DrawingHiddenLineContext hiddenLineContext = HiddenLineContext;
					// Rebuilds from a fresh render list only when asked to check and the context
					// reports itself invalid.
					if (checkUpdate && !hiddenLineContext.IsValid(OblaLio.Modeler.RenderingModeQualityFlags.None))
						hiddenLineContext.Update(GetRenderList(new RenderListBuildData(this, drawingWindow)), OblaLio.Modeler.RenderingModeQualityFlags.None, drawingScene, false);

					if (includeBodyRendering)
					{
						// Only HiddenLine fills the Hidden slot; HiddenLineRemoved leaves it null
						// and draws visible edges only.
						rendering.Body = new RenderingBatch
						{
							VisibleThick = hiddenLineContext.GetRendering(OblaLio.Modeler.Visibility.AnyVisible),
							Hidden = mode == RenderingMode.HiddenLine ? hiddenLineContext.GetRendering(OblaLio.Modeler.Visibility.AnyHidden) : null
						};
					}
					rendering.Clip = new RenderingBatch { VisibleThick = hiddenLineContext.GetRendering(OblaLio.Modeler.Visibility.Clipped) };
					// Composite cross-section and broken-out views show every section; other views
					// show thread sections only.
					rendering.Section = IsCompositeCrossSectionView || HasBrokenOutSections
						? GetSectionRendering(drawingWindow, null)
						: GetSectionRendering(drawingWindow, nomBody => nomBody is INominalThread);
					rendering.Hatch = GetHatchRendering(drawingWindow, null);
					break;
				}
				case RenderingMode.Wireframe:
				case RenderingMode.Shaded:
				case RenderingMode.ShadedWithEdges:
				{
					DrawingWireFrameContext wireFrameContext = WireFrameContext;
					// The flag is saved, forced true for this rendering, and restored in finally,
					// so an exception cannot leave it changed.
					bool computeSectionedWireframe = wireFrameContext.ComputeSectionedWireframe;
					try
					{
						wireFrameContext.ComputeSectionedWireframe = true;
						if (checkUpdate && !wireFrameContext.IsValid())
							wireFrameContext.Update(GetRenderList(new RenderListBuildData(this, drawingWindow)), Matrix.Identity, OblaLio.Geometry.Plane.PlaneXY);

						if (includeBodyRendering)
							rendering.Body = new RenderingBatch { VisibleThick = wireFrameContext.GetRendering(OblaLio.Modeler.Visibility.AnyVisible) };

						rendering.Section = HasBrokenOutSections
							? GetSectionRendering(drawingWindow, null)
							: GetSectionRendering(drawingWindow, nomBody => nomBody is INominalThread);
						rendering.Hatch = GetHatchRendering(drawingWindow, null);

						// Wireframe and shaded modes still take their Clip batch from the
						// hidden-line context, refreshing it under the same rule as above.
						DrawingHiddenLineContext hiddenLineContext = HiddenLineContext;
						if (checkUpdate && !hiddenLineContext.IsValid(OblaLio.Modeler.RenderingModeQualityFlags.None))
							hiddenLineContext.Update(GetRenderList(new RenderListBuildData(this, drawingWindow)), OblaLio.Modeler.RenderingModeQualityFlags.None, drawingScene, false);
						rendering.Clip = new RenderingBatch { VisibleThick = hiddenLineContext.GetRendering(OblaLio.Modeler.Visibility.Clipped) };
					}
					finally
					{
						wireFrameContext.ComputeSectionedWireframe = computeSectionedWireframe;
					}
					break;
				}
				// Any other mode leaves body, clip, section and hatch unset.
				default:
					break;
			}
			return rendering;
		}

		internal static bool DebugTotalCrossSections
		{
			get { return debugTotalCrossSections; }
		}
		#endregion

		#region IEvaluation Implementation

		/// <summary>
		/// Record the state of this evaluation
		/// </summary>
		public void RecordUpdateState( IUpdateState state )
		{
			// Base state first, then each view element's state. When a valid projection arrow with
			// a live arrow view is shown, that view's effective detail settings state is added
			// too, so changes to those settings count as changes to this view.
			base.RecordUpdateState(state);
			foreach (IViewElement child in this.Elements<IViewElement>())
				state.AddState( child.UpdateState );
			if( ShowProjectionArrow )
			{
				var projectionArrowData = this.projectionArrowData;
				if( projectionArrowData.HasValue && projectionArrowData.Value.IsValid )
				{
					IDrawingView arrowView = projectionArrowData.Value.ArrowView;
					if( arrowView != null )
					{
						if( !(arrowView as IDeleteStateProvider).IsDeleted )
						{
							IObjectDetailSettings effectiveDetailSettings = DetailSettingsHelper.GetEffectiveDetailSettingsEval( arrowView );
							if (effectiveDetailSettings != null)
								state.AddState( effectiveDetailSettings.UpdateState);
						}
					}
				}
			}
		}
		#endregion

		#region check updated reference counting
		/// <summary>
		/// Restore the previous state of the check update.
		/// </summary>
		private void RestoreCheckUpdate(bool old)
		{
			doCheckUpdate = old;
		}

		/// <summary>
		/// Returns true if checkupdate is currently active.
		/// </summary>
		private bool CheckUpdateIsActive
		{
			get { return doCheckUpdate;	}
		}

		/// <summary>
		/// Runs one check, then turns checking off until RestoreCheckUpdate is called. Read
		/// CheckUpdateIsActive beforehand and pass that value back; otherwise CheckUpdate stays
		/// disabled.
		/// </summary>
		protected void CheckUpdateAndSuspend()
		{
			CheckUpdate();
			doCheckUpdate = false;
		}
		#endregion

		#region update functions
		/// <summary>
		/// Check whether instance needs updating.
		/// Meant to be called at the top of all functions implementing IGeometry or ISession.
		/// </summary>
		protected void CheckUpdate()
		{
			if (!doCheckUpdate)
				return;
			cachedDataState.CheckUpdate(this);
		}

		/// <summary>
		/// This function updates geometric properties that depends on the active document.
		/// Only things in this function should affect voluminous::OnSessionChanged.
		/// </summary>
		private void UpdateDocumentDependentData()
		{
			// Nulls the cross-section info table and boundary type; these are the only values this
			// step touches.
			crossSectionInfoTable = null;
			boundaryType = null;
		}

		/// <summary>
		/// This function updates geometric properties that depends on the UI/Session state.
		/// Only things in this function should affect GetBoundingBox().
		/// </summary>
		private void UpdateSessionDependentData()
		{
			// Boxes survive only when the view is up to date and SkipRebuild agrees. Update sets
			// viewUpToDate false before calling here, so on that path the boxes are always
			// cleared.
			bool invalidateConstantData = true;
			if (viewUpToDate && SkipRebuild())
			{
				invalidateConstantData = false;
			}

			if (invalidateConstantData)
			{
				sheetBoundingBox = null;
				unclippedSheetBoundingBox = null;
				untransformedUnclippedModelBox = null;
				untransformedClippedModelBox = null;
				sheetClippingBox = null;
				modelClippingBox = null;
				modelSceneBox = null;
			}
			// The render list is always marked invalidated, but the list object is dropped only
			// when its build data holds disposed data.
			renderListState = RenderListState.Invalidated;
			if ((renderList != null)
				&& (renderList.BuildData != null)
				&& renderList.BuildData.ContainsDisposedData)
			{
				renderList = null;
			}
		}

		/// <summary>
		/// This function updates geometric properties that depends on evaluation state except that of owned cross-section-info evaluations.
		/// Only things in this function should affect OnUpdateStateChanged or DependeeCollector
		/// </summary>
		private void UpdateEvaluationUpdateStateDependentData()
		{
			// Base update runs before any of this view's caches are cleared.
			base.Update();

			RefreshProjectionArrowTexts();
			viewUpToDate = false;
			cachedTransformToSheet = null;
			// Uses the field, not the BendDimensionsContainer property, so no container is created
			// here; only an existing one is updated.
			if (bendDimensionsContainer != null)
				bendDimensionsContainer.Update();

			projectionArrowData = null;
			cachedCanHaveProjectionArrow = null;
			cachedCanHaveProjectionViewLabel = null;
			cachedOuterInwardSectionPlane = null;
			outerInwardSectionPlaneFound = null;
			cachedScale = null;

			// Session data is cleared before document data; together with the resets above, this
			// clears every box cache on each Update.
			UpdateSessionDependentData();
			UpdateDocumentDependentData();

			// Only tracelines that NominalHelper reports alive are updated; tracelines that are
			// not alive are skipped.
			if (TryGetPart(out IPart part))
			{
				foreach (ITraceline traceline in part.GetChildren<ITraceline>())
				{
					if (NominalHelper.IsAlive(traceline))
						traceline.Update();
				}
			}
			// Resets lazy caches and their companion flags so the detail source view,
			// configuration view and source part are looked up again on next read.
			detailSourceView = null;
			knowsItsDetailSourceView = null;
			configurationView = null;
			knowsItsConfigurationView = null;
			cachedSourcePart = null;
			UpdateConfigurableCache();
		}
		#endregion

		#region IEvaluationImplementation

		/// <summary>
		/// Update the DrawingView.
		/// </summary>
		public void Update()
		{
			UpdateEvaluationUpdateStateDependentData();
		}

		/// <summary>
		/// Get the children of certain kind from this drawing view.
		/// </summary>
		public TChild[] GetExplicitChildren< TChild >() where TChild : class, IEvaluation
		{
			// Returns cached personal children only, without cross-section infos or implicit
			// annotation containers.
			return cachedChildren.GetChildren<TChild>(this);
		}

		/// <summary>
		/// Merges three sources. Cross-section infos are included when the assignability helper
		/// allows them, then the implicit container at index 0 if it is a TChild. Personal children
		/// are placed ahead of both in the compound list.
		/// </summary>
		public override IList<TChild> GetChildren<TChild>()
		{
			LazyList<TChild> childList = new LazyList<TChild>();
			if (AssignabilityTypeHelper<TChild, IViewCrossSectionInfo>.IncludeChildrenOfType)
			{
				foreach (IViewCrossSectionInfo evaluation in WalkCrossSectionInfo)
				{
					if (evaluation is TChild t)
						childList.Add(t);
				}
			}
			// A null container fails the type pattern, so nothing is added.
			if (GetImplicitAnnotationContainer(0) is TChild t2)
				childList.Add(t2);
			var personalChildren = cachedChildren.GetChildren<TChild>(this);
			return CompoundList<TChild>.Create(personalChildren, childList.List);
		}

		/// <summary>
		/// Deletes sub-views first. Next it detaches other views' elements that this view
		/// determines and refreshes their notes. It then notifies the sheet and finally moves
		/// preserved explicit elements to the sheet's parent.
		/// </summary>
		private void PreDelete()
		{
			DrawingViewHelper.TryDeleteAllSubViews(this);

			// remove determinate from other drawing views
			foreach (IDrawingView view in GetParent<IDrawing>().Views)
			{
				if (view == this)
					continue;
				foreach (IViewElement child in view.Elements<IViewElement>())
				{
					if (child.DeterminedBy<IDrawingView>(this))
					{
						child.DetachFromDeterminant<IDrawingView>(this);
					}
				}
				DrawingViewHelper.RefreshDrawingViewNotes(view);
			}
			// Exceptions from the sheet notification are swallowed so the rest of deletion still
			// runs.
			try
			{
				Parent.OnDrawingViewDeleted(this, new SubjectEventArgs<IDrawingView>(this));
			}
			catch (Exception) { }

			foreach (IViewElement child in this.Elements<IViewElement>())
			{
				// Only explicit elements whose direct parent is this view, and whose definition
				// asks to be preserved, are moved; the rest go with the view.
				if (!child.IsImplicit
					&& (child.Parent == this)
					&& ViewElementDef.PreserveWhenViewIsDeleted(child.Definition))
				{
					child.Parent = Parent.Parent;
				}
			}
		}

		/// <summary>
		/// Delete this evaluation from its parent context.
		/// </summary>
		public override void Delete()
		{
			// PreDelete runs while the view is still attached, since it needs Parent and the
			// drawing's views.
			PreDelete();
			lastDrawingFamilyUpdateState = ObjectId.Empty;

			base.Delete();
		}
		#endregion

		#region IFramedEvaluation Implementation

		/// <summary>
		/// Unlike the other monikers in this region, this one is not cached and is rebuilt on every
		/// read.
		/// </summary>
		IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker => GetMoniker<IFramedEvaluation>(Context);

		IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IFramedEvaluation>(sourceContext);

		/// <summary>
		/// Origin is TransformToSheet applied to the model origin, and the axes are its DirX and
		/// DirY; the sheet's own frame plays no part.
		/// </summary>
		public IFrame Frame
		{
			get
			{
				// ignore the parent's frame and just use our orientation transform
				var transform = this.TransformToSheet;
				return new Frame(transform * Point3D.Origin, transform.DirX, transform.DirY);
			}
		}

		IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker => GetMoniker<IFramedEvaluation>(Context);
		IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IFramedEvaluation>(sourceContext);
		#endregion

		#region IIdentifiable Implementation
		/// <summary>
		/// Adds "View &lt;name&gt;", or "View &lt;seed number&gt;" when the name is null or empty;
		/// for example, an empty name with seed 3 gives "View 3". Deleted views and views in
		/// document update add nothing. An exception adds its message instead.
		/// </summary>
		protected override StringFormat StringFormat
		{
			get
			{
				StringFormat stringFormat = base.StringFormat;
				try
				{
					if (!IsDeleted && !InDocumentUpdate)
					{

						string txt = ViewName;
						if (string.IsNullOrEmpty(txt))
						{
							txt = StructureTreeSeedNumber.ToString();
						}
						if (txt != null)
							stringFormat.AddStatement(string.Format("View {0}", txt));
					}
				}
				catch (Exception ex)
				{
					stringFormat.AddStatement(ex.Message);
				}
				return stringFormat;
			}
		}
		#endregion

		#region IComponent Members
		IMoniker<IComponent> IHasMoniker<IComponent>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IComponent>(sourceContext);
		IMoniker<IComponent> IComponent.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IComponent>(sourceContext);

		IComponentDef IComponent.Definition => (IComponentDef)Definition;

		/// <summary>
		/// Cached on first read; the setter writes base and cache together. Update nulls the cache
		/// so it is read from base again.
		/// </summary>
		public IPart Source
		{
			get
			{
				if (cachedSourcePart == null)
					cachedSourcePart = (IPart)base.Source;
				return cachedSourcePart;
			}
			set => base.Source = cachedSourcePart = value;
		}

		/// <summary>
		/// Does not change Source directly. It asks the sheet's parent for a standard component for
		/// the part and assigns it to the orientation.
		/// </summary>
		public void SetSourceAndSeparate(IPart part)
		{
			IStandardComponent sharedComponent = Parent.Parent.DemandStandardComponent(part);
			Orientation.StandardComponent = sharedComponent;
		}

		/// <summary>
		/// Cached against the master part it was computed for, and recomputed whenever Source
		/// returns a different part. A null master yields null.
		/// </summary>
		public IPartOcc SourceOccurrence
		{
			get
			{
				IPart master = Source;
				if ((cachedSourceOccurrence != null) && (previousMasterSourcePart == master))
					return cachedSourceOccurrence;
				if (master == null)
					cachedSourceOccurrence = null;
				else
					cachedSourceOccurrence = (IPartOcc)GetOccurrence(master);
				previousMasterSourcePart = master;
				return cachedSourceOccurrence;
			}
		}

		/// <summary>
		/// delta compares the requested transform with the current one, and an identity delta does
		/// nothing. A pure translation is applied after its component along the sheet normal is
		/// removed. Any other change sets an absolute orientation from value's DirX and DirY if the
		/// view is reorientable; otherwise it is silently ignored.
		/// </summary>
		public override Matrix Transform
		{
			get { return TransformToSheet; }
			set
			{
				var delta = value * this.TransformToModel;
				if(delta.IsIdentity)
					return;
				if (delta.IsTranslation(true))
				{
					var translation = delta.Translation.RemoveComponent(((IPlanarEvaluation)Parent).Plane.DirZ);
					// Example: with the normal along Z, a delta of (10, 5, 3) moves the view by
					// (10, 5, 0); a move purely along Z becomes zero and does nothing.
					if (!translation.Direction.IsZero)
					{
						DrawingViewHelper.ChangeDrawingViewPropertySafely(this, (new MoveViewTask(translation)).Task,
							false, false, Properties.Resources.ChangeViewOrientation);
					}
				}
				else if (IsReorientable)
				{
					DrawingViewHelper.ChangeDrawingViewPropertySafely(this, (new SetAbsoluteOrientationTask(Matrix.CreateRotation(value.DirX, value.DirY))).Task, false, false, Properties.Resources.ChangeViewOrientation);
				}
			}
		}

		Matrix ITransformInstance.Transform
		{
			get { return Transform; }
			set { Transform = value; }
		}

		#endregion

		#region Trimmed Curve Clipping

		/// <summary>
		/// True when at least one explicit IViewRegion child exists.
		/// </summary>
		public bool HasTrimmedCurveClipping
		{
			get
			{
				return this.GetExplicitChildren<IViewRegion>().Length != 0;
			}
		}

		/// <summary>
		/// The transform to be applied to 3D bodies so that the drawing view's orientation is taken into account.
		/// </summary>
		public Matrix OrientationTransformation
		{
			get
			{
				var order = Orientation;
				// A view with no orientation gets the identity transform.
				return order == null
					? Matrix.Identity
					: order.Transform;
			}
		}

		/// <summary>
		/// This method takes a collection of trim-curves (sharing the same embedment) potentially from the
		/// ToolMarkerLink of a thread and tries to cut them with all the clipping we can find, which is the
		/// model box clipping and regional clipping.
		/// The output is a set of collections of trim-curves. Most of the time the output sets of curves
		/// are singletons, except if a curve gets split by clipping.
		/// </summary>
		/// <param name="trimCurves"> trim-curves to clip. This parameter can't be null and is assumed not to be empty</param>
		/// <param name="clippedCurves">The clipped output curves.</param>
		/// <returns>true if the output can be used, false otherwise.</returns>
		public bool TryClipTrimmedCurves( IList<ITrimmedCurve> trimCurves, out IList<ICollection<ITrimmedCurve>> clippedCurves )
		{
			// Null or empty input fails before any clipping volume is fetched.
			if( (trimCurves == null) || (trimCurves.Count < 1) )
				return TryGetHelper.Failed( out clippedCurves );

			// the boolean is there to tell whether the deriving view has clipping or not
			if( !ViewRegionHelper.GetDrawingViewClippingVolume( this, out OblaLio.Modeler.ISolidBody clippingVolume, out bool volumeIsEmpty ) )
				return TryGetHelper.Failed( out clippedCurves );

			if( volumeIsEmpty ) // Yuck. no volume to clip with.
				return TryGetHelper.Failed( out clippedCurves );

			// Output entries line up with input indices; each entry is set below and is never left
			// null.
			clippedCurves = new ICollection<ITrimmedCurve>[ trimCurves.Count ];
			for( int i = 0, count = trimCurves.Count; i < count; i++ )
			{
				// Curves are clipped in model space and the pieces are mapped back to sheet space
				// with TransformToSheet.
				var modelTrimCurves = TrimmedCurve.Create( trimCurves[ i ], TransformToModel );
				var curve = modelTrimCurves.GetCurve<IPointCurve>();
				// Point curves are passed through unclipped, as the single original sheet-space
				// curve.
				if( curve != null )
					clippedCurves[ i ] = new[] { trimCurves[ i ] };
				else
				{
					// here for other curve types: do actual clipping
					var ok = ((OblaLio.Modeler.ISolidBodyInternal)clippingVolume).IntersectCurve( modelTrimCurves );
					// A curve lying wholly outside the volume gets an empty collection, not null.
					if( (ok == null) || (ok.Count < 1))
						clippedCurves[ i ] = EmptyCollection<ITrimmedCurve>.Default;
					else
					{
						// One output per intersection piece; for example, a line that enters and
						// leaves the volume twice yields two pieces.
						var outputArray = new ITrimmedCurve[ ok.Count ];
						int j = 0;
						foreach( var c in ok )
							outputArray[ j++ ] = TrimmedCurve.Create( c, TransformToSheet );
						clippedCurves[ i ] = outputArray;
					}
				}
			}
			return true;
		}
		#endregion

		#region IAnnotationView Implementation

		IMoniker<IAnnotationView> IAnnotationView.Moniker => GetMoniker<IAnnotationView>(Context);
		IMoniker<IAnnotationView> IAnnotationView.GetTargetMoniker( IEvalContext sourceContext ) => GetMoniker<IAnnotationView>(sourceContext);

		IMoniker<IAnnotationView> IHasMoniker<IAnnotationView>.Moniker => GetMoniker<IAnnotationView>(Context);
		IMoniker<IAnnotationView> IHasMoniker<IAnnotationView>.GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<IAnnotationView>(sourceContext);

		/// <summary>
		/// Walks up the occurrence chain until an evaluation that lives in model space is found.
		/// </summary>
		/// <param name="eval"></param>
		/// <returns></returns>
		public IEvaluation GetSelectionInViewSpace(IEvaluation eval)
		{
			// Follows Original links until Part.GetModelSpace finds a model space. A null start,
			// or a chain that runs out, returns null.
			while ((eval != null) && (Part.GetModelSpace(eval) == null))
				eval = ((IOccurrence)eval).Original;

			return eval;
		}
		#endregion

		#region IReorientable Implementation

		public bool IsReorientable => Orientation.IsIndependent;

		/// <summary>
		/// The getter reads the orientation transform; the setter goes through UpdateProjection
		/// with redrawNow false.
		/// </summary>
		OblaLio.Geometry.Matrix ISpinnable.Projection
		{
			get
			{
				return this.Orientation.Transform;
			}
			set
			{
				((ISpinnable)this).UpdateProjection(value, false);
			}
		}

		/// <summary>
		/// Sets the view's orientation to the projection's rotation, as DrawingViewSpinProxy does for
		/// a spun view; a view that is not reorientable refuses. redrawNow is not used.
		/// </summary>
		void ISpinnable.UpdateProjection(OblaLio.Geometry.Matrix projection, bool redrawNow)
		{
			// Unlike the Transform setter, which ignores the change, this throws for a view that
			// is not reorientable.
			if (!IsReorientable)
				throw new NotSupportedException(Properties.Resources.SettingDependentViewMatrixException);
			DrawingViewHelper.ChangeDrawingViewPropertySafely(this, (new SetAbsoluteOrientationTask(Matrix.CreateRotation(projection.DirX, projection.DirY))).Task, false, false, Properties.Resources.ChangeViewOrientation);
		}
		#endregion

		public double LineStyleScale { get => Scale; }

		/// <summary>
		/// Succeeds only for single-region area-section views; the plane then comes from the outer
		/// outward section plane lookup.
		/// </summary>
		public bool IsAreaSectionView(out IPlane planeInRootPartMasterSpace)
		{
			if( !IsSingleRegionAreaSectionView )
			{
				return TryGetHelper.Failed( out planeInRootPartMasterSpace );
			}
			return TryGetOuterOutwardSectionPlane( out planeInRootPartMasterSpace );
		}

		public bool RenderBodiesOnly => IsCompositeAlignedCrossSectionView;

		/// <summary>
		/// For ISendData Support.
		/// </summary>
		public IHasVisualOverride VisualOverrides => Parent;

		#region Create
		/// <summary>
		/// Create default drawing view on a part.  No frames are created.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="refObject"></param>
		/// <returns></returns>
		public static IDrawingView Create(IDrawingSheet parent, IPart refObject)
		{
			// Both arguments are checked before anything is created. The orientation element
			// belongs to the sheet's parent, and the view starts in Default rendering mode in the
			// sheet's context.
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("refObject", refObject);

			IOrientationElement orientation = OrientationElement.Create(parent.Parent, refObject);
			IDrawingView obj = new DrawingViewDef(parent.Definition,
				orientation.Moniker,
				RenderingMode.Default,
				true
				).GetEvaluation(parent.Context);
			// give the view a unique seed within the document
			if (DrawingViewNameHelper.TryGetUniqueDrawingViewSeedNumber(obj, out int nextSeedNumber))
				obj.StructureTreeSeedNumber = nextSeedNumber;

			// create the implicit annotation frame if it is expected based on settings
			AnnotationFrameHelper.DemandAnnotationFrame(parent.Parent, obj);

			return obj;
		}

		/// <summary>
		/// Acts only on a live DrawingView whose sheet is the object of the active DrawingWindow.
		/// It builds the render list when it is missing, has no build data or holds disposed data.
		/// </summary>
		public static void PostCreateDrawingViewPerformanceHack(IDrawingView iView)
		{
			if (!(iView is DrawingView drawingView) || drawingView.IsDeleted)
				return;

			var drawing = drawingView.Parent;

			var window = InteractionWindow.ActiveWindow;
			if (window != null && window is DrawingWindow && ((IHostWindow)window).Object == drawingView.Parent)
			{
				if ((drawingView.renderList == null) ||
					(drawingView.renderList.BuildData == null) ||
					drawingView.renderList.BuildData.ContainsDisposedData)
				{
					DrawingViewHelper.InitializeRenderList(drawing.Context.Document,
						new RenderListBuildData(drawingView, window),
						drawingView.PersistentId,
						ref drawingView.renderList);
				}
			}
		}
		#endregion

		#region IImplicitAnnotationContainerParent Members
		IMoniker<IImplicitAnnotationContainerParent> IImplicitAnnotationContainerParent.GetTargetMoniker( IEvalContext sourceContext )
		{
			return GetMoniker<IImplicitAnnotationContainerParent>( sourceContext );
		}

		/// <summary>
		/// Exists only for a sheet-metal root part with ShowBendDimensionNotes on; otherwise any
		/// cached container is dropped and null returned. When allowed, it is created once and
		/// reused.
		/// </summary>
		IDrawingViewImplicitAnnotationContainer BendDimensionsContainer
		{
			get
			{
				var part = RootPartMaster;
				if( (part == null) || (part.Type != PartType.Sheetmetal) || !ShowBendDimensionNotes )
				{
					if( bendDimensionsContainer != null )
					{
						bendDimensionsContainer = null;
					}
					return null;
				}
				if( bendDimensionsContainer == null )
				{
					bendDimensionsContainer = new DrawingViewImplicitAnnotationContainer( this );
				}
				return bendDimensionsContainer;
			}
		}

		public IImplicitAnnotationContainer GetImplicitAnnotationContainer( int index )
		{
			// Indices that match no known ContainerType return null.
			switch( (ContainerType)index )
			{
				case ContainerType.BendDimensions:
					return BendDimensionsContainer;
				case ContainerType.ProjectionArrow:
					return ProjectionArrow;
				default:
					return null;
			}
		}
		#endregion
	}
}
