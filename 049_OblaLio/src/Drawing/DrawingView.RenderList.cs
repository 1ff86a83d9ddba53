/*
 * Keeps a drawing view's cached render list current and exposes it to rendering, sketch display,
 * section hatching and layer/visibility queries. GetUpdateStates takes a snapshot of the update
 * states of the families, tables, section data and orientation the view depends on.
 * UpdateRenderListNeedsUpdateBasedOnFamilyUpdateState compares that snapshot with the one stored
 * in the last* fields and may clear the render list's NeedUpdate flag. GetRenderList and
 * TryGetUpToDateRenderList rebuild the list through DrawingViewHelper and record in
 * renderListState where the build data came from. The body-section walks rely on the renderList
 * field that GetRenderList has just refreshed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Drawing
{
	public partial class DrawingView : TransformInstance, IAbstractView, IDeleteStateProvider, IHasVisualOverrideProvider, IDrawingView, IDeleteParent, IEvaluation, IHasMoniker<IEvaluation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IAnnotationView, IComponent, ITransformInstance, IInstance, IHasMoniker<IInstance>, IHasMoniker<ITransformInstance>, IHasMoniker<IComponent>, OblaLio.Geometry.IBounded, IHasMoniker<IAnnotationView>, IHasViewScale, ISpinnable, IHasMoniker<IDrawingView>, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IConfigurable, ISelectable, IHighlightable, ISelectionHitComparable, IImplicitAnnotationContainerParent
	{
		/// <summary>
		/// Returns null when the parent has no stored selection table, so "no table" can be told
		/// apart from a table with an empty update state.
		/// </summary>
		private ObjectId? GetCurrentStoredSelectionTableUpdateState()
		{
			var table = StoredSelectionHelper.GetStoredSelectionTable(Parent);
			if (table == null)
			{
				return null;
			}

			return table.Definition.UpdateState;
		}

		/// <summary>
		/// Gives the update state of the section info only when the view has single-region section
		/// data; otherwise null, which SkipRebuild compares by reference.
		/// </summary>
		private IUpdateState GetSectionInfoUpdateState()
		{
			if (this.GetSingleRegionSectionData(out _, out var info))
			{
				return info.UpdateState;
			}

			return null;
		}

		/// <summary>
		/// Returns the orientation element's update state, or null when the view has no orientation
		/// element.
		/// </summary>
		private IUpdateState GetOrientationElementUpdateState()
		{
			var element = this.Orientation;
			if (element != null)
			{
				return element.UpdateState;
			}

			return null;
		}

		/// <summary>
		/// Fills every out value first with ObjectId.Empty or null, so a dependency that is absent
		/// always reports the same value and compares equal to an earlier snapshot where it was
		/// also absent.
		/// </summary>
		private void GetUpdateStates(
			out ObjectId currentDrawingFamilyUpdateState,
			out ObjectId? currentAttributeTableUpdateState,
			out ObjectId? currentStoredSelectionTableUpdateState,
			out ObjectId currentSourceFamilyUpdateState,
			out IUpdateState currentXsecUpdateState,
			out ObjectId currentPresentationFamilyUpdateState,
			out ObjectId currentDocSettingsFamilyUpdateState,
			out IUpdateState currentOrientationUpdateState)
		{
			currentPresentationFamilyUpdateState = ObjectId.Empty;
			currentDocSettingsFamilyUpdateState = ObjectId.Empty;
			currentDrawingFamilyUpdateState = ObjectId.Empty;
			currentSourceFamilyUpdateState = ObjectId.Empty;
			currentOrientationUpdateState = null;
			currentXsecUpdateState = null;

			var presDef = Presentation.GetPresentationDef(Context.Document);
			if (presDef != null)
			{
				var currentPresentationFamily = presDef.Family;
				if (currentPresentationFamily != null)
				{
					currentPresentationFamilyUpdateState = currentPresentationFamily.UpdateState;
				}
			}

			var docSettingsDef = DocumentSettings.GetDocumentSettingsDef(Context.Document);
			if (docSettingsDef != null)
			{
				var currentDocSettingsFamily = docSettingsDef.Family;
				if (currentDocSettingsFamily != null)
				{
					currentDocSettingsFamilyUpdateState = currentDocSettingsFamily.UpdateState;
				}
			}

			// The drawing family is the one on the nearest IDrawingDef ancestor of this view's
			// definition; with no such ancestor the state stays Empty.
			var currentDrawingFamily = Definition.GetParent<IDrawingDef>()?.Family;
			if (currentDrawingFamily != null)
			{
				currentDrawingFamilyUpdateState = currentDrawingFamily.UpdateState;
			}

			var source = this.Source;
			if (source != null)
			{
				currentSourceFamilyUpdateState = source.Definition.Family.UpdateState;
			}

			currentAttributeTableUpdateState = this.GetCurrentAttributeTableUpdateState();
			currentStoredSelectionTableUpdateState = this.GetCurrentStoredSelectionTableUpdateState();
			currentXsecUpdateState = this.GetSectionInfoUpdateState();
			currentOrientationUpdateState = this.GetOrientationElementUpdateState();
		}

		/// <summary>
		/// A missing design display counts as not dirty.
		/// </summary>
		private bool IsCurrentDesignDisplayDirty()
		{
			var designDisplay = this.GetCurrentDesignDisplay();
			return designDisplay != null && designDisplay.IsDirty;
		}

		/// <summary>
		/// DemandResult on the session table gets the clipped body display for this view, which may
		/// mean computing it.
		/// </summary>
		private ClippedDesignDisplay GetCurrentDesignDisplay()
		{
			return SessionClippedBodyDisplayTable.Instance.DemandResult(this);
		}

		/// <summary>
		/// Discards every state from the snapshot and keeps only the decision.
		/// </summary>
		private bool SkipRebuild()
		{
			return SkipRebuild(out _, out _, out _, out _, out _, out _, out _, out _);
		}

		private bool SkipRebuild(
			out ObjectId currentDrawingFamilyUpdateState,
			out ObjectId? currentAttributeTableUpdateState,
			out ObjectId? currentStoredSelectionTableUpdateState,
			out ObjectId currentSourceFamilyUpdateState,
			out IUpdateState currentXsecUpdateState,
			out ObjectId currentPresentationFamilyUpdateState,
			out ObjectId currentDocSettingsFamilyUpdateState,
			out IUpdateState currentOrientationUpdateState)
		{
			GetUpdateStates(
				out currentDrawingFamilyUpdateState,
				out currentAttributeTableUpdateState,
				out currentStoredSelectionTableUpdateState,
				out currentSourceFamilyUpdateState,
				out currentXsecUpdateState,
				out currentPresentationFamilyUpdateState,
				out currentDocSettingsFamilyUpdateState,
				out currentOrientationUpdateState);

			// True only when the drawing family's state has changed while all seven other states
			// match the stored ones. For example, an edit that moves only the drawing family gives
			// true, but any change to the source family or the attribute table gives false. The
			// section and orientation states are compared by reference, not by value.
			return this.lastDrawingFamilyUpdateState != currentDrawingFamilyUpdateState
				   && this.lastAttributeTableUpdateState == currentAttributeTableUpdateState
				   && this.lastStoredSelectionTableUpdateState == currentStoredSelectionTableUpdateState
				   && this.lastSourceFamilyUpdateState == currentSourceFamilyUpdateState
				   && ReferenceEquals(currentXsecUpdateState, this.lastXSecInfoUpdateState)
				   && currentPresentationFamilyUpdateState == this.lastPresentationFamilyUpdateState
				   && currentDocSettingsFamilyUpdateState == this.lastDocSettingsFamilyUpdateState
				   && ReferenceEquals(this.lastOrientationUpdateState, currentOrientationUpdateState);
		}

		private void UpdateRenderListNeedsUpdateBasedOnFamilyUpdateState()
		{
			// Returns at once during a rebuild, so states read while the list is being built are
			// never stored as the baseline.
			if (this.inRenderListUpdate)
			{
				return;
			}

			// On the first pass, or when the view is not yet marked up to date, the current
			// snapshot only becomes the baseline and NeedUpdate is left as it is.
			if (!this.viewUpToDate || this.lastDrawingFamilyUpdateState.IsEmpty)
			{
				this.viewUpToDate = true;

				this.GetUpdateStates(
					out this.lastDrawingFamilyUpdateState,
					out this.lastAttributeTableUpdateState,
					out this.lastStoredSelectionTableUpdateState,
					out this.lastSourceFamilyUpdateState,
					out this.lastXSecInfoUpdateState,
					out this.lastPresentationFamilyUpdateState,
					out this.lastDocSettingsFamilyUpdateState,
					out this.lastOrientationUpdateState);
			}
			else
			{
				// Only a list already flagged for update is checked, and never while the clipped
				// design display is dirty, because then the list has to be rebuilt anyway.
				if (this.renderList != null && this.renderList.NeedUpdate && !IsCurrentDesignDisplayDirty())
				{
					ObjectId currentDrawingFamilyUpdateState;
					ObjectId? currentAttributeTableUpdateState;
					ObjectId? currentStoredSelectionTableUpdateState;
					ObjectId currentSourceFamilyUpdateState;
					IUpdateState currentXsecUpdateState;
					ObjectId currentPresentationFamilyUpdateState;
					ObjectId currentDocSettingsFamilyUpdateState;
					IUpdateState currentOrientationUpdateState;
					if (this.SkipRebuild(out currentDrawingFamilyUpdateState, out currentAttributeTableUpdateState,
						    out currentStoredSelectionTableUpdateState, out currentSourceFamilyUpdateState,
						    out currentXsecUpdateState, out currentPresentationFamilyUpdateState,
						    out currentDocSettingsFamilyUpdateState, out currentOrientationUpdateState))
					{
						// When only the drawing family has moved on, the pending rebuild is
						// cancelled and the existing list is kept.
						this.renderList.NeedUpdate = false;
					}
					else
					{
						// Otherwise NeedUpdate stays set, and the new states become the baseline
						// for the next comparison.
						this.lastAttributeTableUpdateState = currentAttributeTableUpdateState;
						this.lastStoredSelectionTableUpdateState = currentStoredSelectionTableUpdateState;
						this.lastSourceFamilyUpdateState = currentSourceFamilyUpdateState;
						this.lastXSecInfoUpdateState = currentXsecUpdateState;
						this.lastPresentationFamilyUpdateState = currentPresentationFamilyUpdateState;
						this.lastDocSettingsFamilyUpdateState = currentDocSettingsFamilyUpdateState;
						this.lastOrientationUpdateState = currentOrientationUpdateState;
					}

					// The drawing family state is stored in both branches. Without this, every
					// later check would see it as changed again.
					this.lastDrawingFamilyUpdateState = currentDrawingFamilyUpdateState;
				}
			}
		}

		/// <summary>
		/// Runs under a read traversal lock, with update checking suspended until the finally block
		/// puts back the state saved in active. The family-state check is skipped when the caller
		/// has already applied the update hack or the hack applies now.
		/// </summary>
		private RenderList GetRenderList(RenderListBuildData data, bool oldUpdateHackApplied)
		{
			using (new Document.TraversalLock(LockType.Read))
			{
				var source = this.Source;
				if (source != null)
				{
					// The source's configurable root is pointed at this view before the build
					// reads it.
					source.ConfigurableRoot = this;
				}

				var active = this.CheckUpdateIsActive;
				try
				{
					this.CheckUpdateAndSuspend();
					if (!oldUpdateHackApplied && !UpdateRenderListNeedsUpdateHack())
					{
						UpdateRenderListNeedsUpdateBasedOnFamilyUpdateState();
					}

					// Partial build data is merged with the data the current list was built from,
					// so that values it does not supply come from the previous build.
					if (data.HasPartialData && this.renderList != null && this.renderList.BuildData != null)
					{
						data = RenderListBuildData.CreateCombined(data, this.renderList.BuildData);
					}

					// Data without overrides is wrapped with the parent and the view-to-sheet
					// transform.
					if (data.Overrides == null)
					{
						data = new RenderListBuildData(data, Parent, this.TransformToSheet);
					}

					// The helper takes both fields by reference, so it can replace renderList and
					// set inRenderListUpdate while it builds.
					DrawingViewHelper.RebuildRenderList(Document, data, PersistentId, ref this.renderList,
						ref this.inRenderListUpdate);

					// Records whether the list came from merged leftover data or only from the
					// caller's data.
					this.renderListState = data.HasPartialData
						? DrawingView.RenderListState.UpdatedFromLeftoverBuildData
						: DrawingView.RenderListState.UpdatedFromDirectlyProvidedBuildData;

					return renderList;
				}
				finally
				{
					this.RestoreCheckUpdate(active);
				}
			}
		}

		/// <summary>
		/// The public entry point always runs the family-state check unless the update hack
		/// applies.
		/// </summary>
		public RenderList GetRenderList(RenderListBuildData data)
		{
			return GetRenderList(data, false);
		}

		public void CacheRenderListBuildData(RenderListBuildData data)
		{
			// not used for drawing views
		}

		/// <summary>
		/// Returns the cached list when it is neither invalidated nor flagged for update. Otherwise
		/// it tries a rebuild from the list's own build data. It fails when there is no list or
		/// build data, when the data holds disposed objects, when a rebuild is already running, or
		/// when the root part is missing or deleted.
		/// </summary>
		private bool TryGetUpToDateRenderList(out RenderList newRenderList)
		{
			var active = this.CheckUpdateIsActive;
			try
			{
				// The hack result is passed on, so the rebuild below does not run the family-state
				// check a second time.
				var hackWasApplied = this.UpdateRenderListNeedsUpdateHack();

				if (this.renderListState != DrawingView.RenderListState.Invalidated &&
				    this.renderList != null && !this.renderList.NeedUpdate)
				{
					newRenderList = this.renderList;
					return true;
				}

				if (this.renderList != null && this.renderList.BuildData != null &&
				    !this.renderList.BuildData.ContainsDisposedData
				    && !this.inRenderListUpdate)
				{
					var data = new RenderListBuildData(this.renderList.BuildData, this.Parent, this.TransformToSheet);
					var rootPart = data.RootPartOccurrence;

					if (rootPart == null || rootPart.IsDeleted)
					{
						return TryGetHelper.Failed(out newRenderList);
					}

					newRenderList = this.GetRenderList(data, hackWasApplied);

					// Set after the rebuild, so the state is UpdatedFromLeftoverBuildData even
					// though the data passed in had no partial flag.
					this.renderListState = DrawingView.RenderListState.UpdatedFromLeftoverBuildData;
					return true;
				}

				return TryGetHelper.Failed(out newRenderList);
			}
			finally
			{
				this.RestoreCheckUpdate(active);
			}
		}

		/// <summary>
		/// The list is only flagged and kept, not discarded, so its build data stays available for
		/// TryGetUpToDateRenderList.
		/// </summary>
		public void ClearRenderList()
		{
			if (this.renderList != null)
			{
				this.renderList.NeedUpdate = true;
			}

			this.renderListState = DrawingView.RenderListState.Invalidated;
		}

		public bool IsLayerReadOnly => false;

		/// <summary>
		/// The explicit line style is always null, and assigning it is ignored.
		/// </summary>
		ILineStyle IHasLayer.LineStyle
		{
			get { return null; }
			set { }
		}

		/// <summary>
		/// The view never reports itself as locked, and assigning the lock is ignored.
		/// </summary>
		bool IHasLayer.IsLocked
		{
			get { return false; }
			set { }
		}

		/// <summary>
		/// The cached layer is refreshed through LayerHelper on every read. When the view has no
		/// layer id of its own and the cached layer is null or deleted, the first presentation
		/// layer visible in the parent is used.
		/// </summary>
		public ILayer Layer
		{
			get
			{
				if (this.cachedLayer == null || this.cachedLayer.IsDeleted)
				{
					if (this.Definition.LayerId.IsEmpty)
					{
						var presentation = Presentation.GetPresentation(this);
						this.cachedLayer = null;
						foreach (var layer in presentation.Layers)
						{
							if (AppearanceHelper.IsVisible(layer, Parent))
							{
								this.cachedLayer = layer;
								break;
							}
						}

						// If no layer is visible, LayerHelper is asked for a layer starting from
						// null.
						if (this.cachedLayer == null)
						{
							this.cachedLayer = LayerHelper.GetUpdatedLayer(this.cachedLayer, this);
						}
					}
					else
					{
						this.cachedLayer = LayerHelper.GetUpdatedLayer(this.cachedLayer, this);
					}
				}
				else
				{
					this.cachedLayer = LayerHelper.GetUpdatedLayer(this.cachedLayer, this);
				}

				return this.cachedLayer;
			}
			set
			{
				// Reading Layer here also refreshes the cache. Assigning the same layer is skipped
				// only when the definition already names a layer explicitly.
				if (!this.Definition.LayerId.IsEmpty && this.Layer == value)
				{
					return;
				}

				this.cachedLayer = LayerHelper.AssignLayer(value, this);
			}
		}

		/// <summary>
		/// Line weight is read from and written to the view definition.
		/// </summary>
		LineWeight IHasLayer.LineWeight
		{
			get { return this.Definition.LineWeight; }
			set { this.Definition.LineWeight = value; }
		}

		bool? IHasModifiableMasterVisibility.MasterOverrideVisibility
		{
			get { return MasterOverrideVisibility; }
			set { MasterOverrideVisibility = value; }
		}

		bool? IHasMasterVisibility.MasterOverrideVisibility => MasterOverrideVisibility;

		/// <summary>
		/// The setter stores the override on the definition, then applies the same value to every
		/// note that references this view and to every cross-section arrow in the parent whose
		/// arrow view or cross-section view is this view.
		/// </summary>
		private bool? MasterOverrideVisibility
		{
			get { return this.Definition.MasterOverrideVisibility; }

			set
			{
				this.Definition.MasterOverrideVisibility = value;
				foreach (var note in Note.GetNotesReferencingThis(this, this.Parent))
				{
					AppearanceHelper.SetVisible(note, value, this.Parent);
				}

				foreach (var arrow in this.Parent.GetChildren<ICrossSectionArrow>())
				{
					if (ReferenceEquals(arrow.ArrowView, this) || ReferenceEquals(arrow.CrossSectionView, this))
					{
						AppearanceHelper.SetVisible(arrow, value, this.Parent);
					}
				}
			}
		}

		/// <summary>
		/// Aligned section sub-views have visibility linked in reverse to a master; every other
		/// view reports no linkage.
		/// </summary>
		VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType =>
			IsAlignedSectionSubView ? VisibilityLinkageType.MasterReverse : VisibilityLinkageType.Undefined;

		bool IHasLinkedVisibility.HasSpecialVisibilityParent => true;
		/// <summary>
		/// The special visibility parent is the aligned principal view.
		/// </summary>
		IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent => this.AlignedPrincipalView;

		#region IAbstractRenderingSource

		/// <summary>
		/// This is an iterator, so the render list is fetched only when enumeration starts, not
		/// when the method is called.
		/// </summary>
		public IEnumerable<IDesignBody> WalkVisibleBodies(RenderListBuildData renderListBuildData, IPart part)
		{
			var renderList = GetRenderList(renderListBuildData);
			foreach (var body in GraphicsWindow.WalkVisibleBodies(part, renderList))
			{
				yield return body;
			}
		}

		/// <summary>
		/// If the sectional rendering parameters cannot be obtained, the section is treated as the
		/// clip plane and no clip plane is used. Layout datum sketches are visited only when the
		/// section is the clip plane.
		/// </summary>
		public void VisitVisibleSketchDisplays(IHostWindow window, RenderListBuildData renderListBuildData,
			bool visitPartSketches, bool visitLayoutDatumSketches, bool forceAll,
			VisibleSketchDisplayMethod method)
		{
			var renderList = GetRenderList(renderListBuildData);
			IPlane clipPlane;
			bool xsecIsClipPlane;
			bool checkElementClip;
			if (
				!DrawingScene.GetDrawingSectionalViewSketchRendingParameters(this, out clipPlane, out xsecIsClipPlane,
					out checkElementClip))
			{
				xsecIsClipPlane = true;
				clipPlane = null;
			}

			IPlane masterSectionPlane = null;
			// A master section plane is passed only while a drawing window shows a section and is
			// sketching on this view's root part.
			if (window is DrawingWindow dw && dw.ShowSection && dw.SketchingOnPart &&
			    ReferenceEquals(dw.ActiveContext.Object, this.RootPart))
			{
				masterSectionPlane = dw.SectionPlaneInSectionSpace;
			}

			GraphicsScene.VisitVisibleSketchDisplays(window, renderList, visitPartSketches,
				xsecIsClipPlane && visitLayoutDatumSketches,
				forceAll, clipPlane, masterSectionPlane, method);
		}

		// IAbstractRenderingSource
		public IEnumerable<Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>> WalkVisibleSketchCurves(
			IHostWindow window, RenderListBuildData renderListBuildData, bool forceAll)
		{
			// VisitVisibleSketchDisplays runs eagerly, so the list already holds one pair per
			// visited sketch item when it is returned. The construction-curve setting is read once
			// from the window's object and shared by all pairs.
			var sketches = new LazyList<Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>>();
			var showConstructionCurvesOffPlane =
				DetailSettingsHelper.GetSettings(window.Object).ShowConstructionCurvesOffPlane;
			VisitVisibleSketchDisplays(window, renderListBuildData, true, true, forceAll,
				delegate(RenderPartItem item, RenderSketchItem sketchItem, Matrix lastTransformToMaster, IPlane masterSectionalViewPlane, IPlane masterSketchPlane)
				{
					sketches.Add(new Pair<ISketchCurveContainer, IEnumerable<ISketchCurve>>(sketchItem.SketchCurveContainer,
						new VisibleSketchCurves(window, item, sketchItem, masterSketchPlane,
							showConstructionCurvesOffPlane, forceAll)));
				});

			return sketches;
		}

		#endregion

		#region IAbstractView

		public PersistentId PersistentId => this.Definition.PersistentId;

		public IDocument Document => Definition.Document;

		public IPart RenderListRootPart => RootPartMaster;

		public IComponent[] RenderListRootPath => new IComponent[] {this};

		public DrawingHiddenLineContext HiddenLineContext
		{
			get
			{
				var targetId = new TargetId<PersistentId>(Document, PersistentId);
				HiddenLineContext hiddenLineContext;
				if (!GraphicsSceneContext.HiddenLines.TryGetValue(targetId, out hiddenLineContext))
				{
					hiddenLineContext = new DrawingHiddenLineContext(this);
					HiddenLineData hiddenLineData;
					if (GraphicsSceneContext.IncompleteHiddenLines.TryGetValue(targetId, out hiddenLineData))
					{
						hiddenLineContext.SetHiddenLineData(hiddenLineData);
						GraphicsSceneContext.IncompleteHiddenLines.Remove(targetId);
					}

					GraphicsSceneContext.HiddenLines[targetId] = hiddenLineContext;
				}

				return hiddenLineContext as DrawingHiddenLineContext;
			}
		}

		public IPostProcessingRenderingContext GetPostProcessingContext(bool has3drotation)
		{
			if (has3drotation && !HasBrokenOutSections)
			{
				return null; // This context applies to specialty views that don't have a 3D rotation.
			}

			if (!HasBrokenViewCuts && !HasBrokenOutSections)
			{
				return null; // We only bother creating the post processing rendering context if there are broken view cuts or broken-out sections
			}

			var targetId = new TargetId<PersistentId>(Document, PersistentId);
			IPostProcessingRenderingContext postProcessingRenderingContext;
			if (!GraphicsSceneContext.PostProcessing.TryGetValue(targetId, out postProcessingRenderingContext))
			{
				postProcessingRenderingContext = new DrawingPostProcessingRenderingContext(this);
				GraphicsSceneContext.PostProcessing[targetId] = postProcessingRenderingContext;
			}

			return postProcessingRenderingContext as DrawingPostProcessingRenderingContext;
		}

		public DrawingWireFrameContext WireFrameContext
		{
			get
			{
				var targetId = new TargetId<PersistentId>(Document, PersistentId);
				WireFrameContext wireFrameContext;
				if (!GraphicsSceneContext.WireFrames.TryGetValue(targetId, out wireFrameContext))
				{
					wireFrameContext = new DrawingWireFrameContext(this);
					GraphicsSceneContext.WireFrames[targetId] = wireFrameContext;
				}

				return wireFrameContext as DrawingWireFrameContext;
			}
		}

		HiddenLineContext IAbstractView.HiddenLineContext => HiddenLineContext;

		IPostProcessingRenderingContext IAbstractView.GetPostProcessingContext(bool has3drotation)
		{
			return GetPostProcessingContext(has3drotation);
		}

		WireFrameContext IAbstractView.WireFrameContext => WireFrameContext;

		/// <summary>
		/// Returns the displayed body sections together with their cross sections.
		/// </summary>
		public IEnumerable<Pair<IBodySection, ICrossSection>> WalkVisibleBodySections(
			RenderListBuildData renderListBuildData, bool includeExcluded)
		{
			// Colours are not requested (wantColor is false), so each pair holds only the section
			// and its own cross section.
			foreach (var pair in WalkDisplayedBodySectionsAndColor(renderListBuildData, null, includeExcluded, false))
			{
				yield return new Pair<IBodySection, ICrossSection>(pair.First, pair.First.CrossSection);
			}
		}

		/// <summary>
		/// Includes every displayed section (no predicate) and computes colours.
		/// </summary>
		private IEnumerable<Pair<DrawingBodySection, System.Drawing.Color>> WalkDisplayedBodySections(
			DrawingWindow window, bool includeExcluded)
		{
			return WalkDisplayedBodySectionsAndColor(window, null, includeExcluded);
		}

		private IEnumerable<Pair<DrawingBodySection, System.Drawing.Color>> WalkDisplayedBodySectionsAndColor(
			DrawingWindow window, Predicate<INominalBody> predicate, bool includeExcluded)
		{
			// Build data is made from this view and the window before the walk starts.
			var data = new RenderListBuildData(this, window);
			return WalkDisplayedBodySectionsAndColor(data, predicate, includeExcluded, true);
		}

		private IEnumerable<Pair<DrawingBodySection, System.Drawing.Color>> WalkDisplayedBodySectionsAndColor(
			RenderListBuildData data, Predicate<INominalBody> predicate, bool includeExcluded, bool wantColor)
		{
			// Because this is an iterator, the root part check and the render list refresh run
			// only when enumeration starts.
			if (RootPartMaster == null)
			{
				yield break;
			}

			// The returned list is discarded. The call is needed because it refreshes the
			// renderList field that InnerWalkDisplayedBodySectionsAndColor reads.
			GetRenderList(data);

			// Composite aligned cross-section views yield only the sections of each region's own
			// cross section, without its broken-out zones.
			var skipBrokenOut = IsCompositeAlignedCrossSectionView;
			foreach (var region in WalkViewRegions(false))
			{
				// Find the cross section for this region.
				foreach (var bodySection in InnerWalkDisplayedBodySectionsAndColor(region.CrossSection, includeExcluded,
					         predicate,
					         wantColor))
				{
					yield return bodySection;
				}

				if (!skipBrokenOut)
				{
					// Broken-out sections of this region
					foreach (var zone in region.BrokenOutSectionsList)
					{
						foreach (var brokenOutBodySection in InnerWalkDisplayedBodySectionsAndColor(zone.Subject,
							         includeExcluded, predicate, wantColor))
						{
							yield return brokenOutBodySection;
						}
					}
				}
			}
		}

		/// <summary>
		/// Yields nothing for a null cross section or an empty section set. Only items that are
		/// DrawingBodySection instances and pass the predicate are returned.
		/// </summary>
		private IEnumerable<Pair<DrawingBodySection, System.Drawing.Color>>
			InnerWalkDisplayedBodySectionsAndColor(ICrossSection xsec, bool includeExcluded,
				Predicate<INominalBody> predicate, bool wantColor)
		{
			if (xsec == null)
			{
				yield break;
			}

			var sections = DrawingSectionDatabase.Instance.DemandResult(this, xsec);
			if (sections != null && !sections.IsEmpty)
			{
				foreach (var pair in renderList.WalkVisibleBodySectionItems(sections,
					RenderPasses.BackgroundSections, includeExcluded))
				{
					var section = pair.Second;
					var renderingItem = pair.First;
					if (predicate == null || predicate(section.Body))
					{
						// When colour is not wanted, Color.Empty is returned in its place.
						System.Drawing.Color color =
							wantColor ? renderingItem.GetWireColor(Visibility.All) : System.Drawing.Color.Empty;
						if (section is DrawingBodySection drawingBodySection)
						{
							yield return new Pair<DrawingBodySection, System.Drawing.Color>(drawingBodySection, color);
						}
					}
				}
			}
		}

		#endregion

		#region Private

		/// <summary>
		/// Collects the hatch curves of every displayed body section and rotates them by the view's
		/// rotation to sheet. Curves on the system hidden line style are sorted into the hidden
		/// batch; all other curves go into the thin batch. A batch with no curves is left null.
		/// </summary>
		private RenderingBatch GetHatchRendering(DrawingWindow drawingWindow, Predicate<INominalBody> predicate)
		{
			try
			{
				LazyList<IRenderingCurve> hatchCurvesHidden = new LazyList<IRenderingCurve>();
				LazyList<IRenderingCurve> hatchCurvesThick = new LazyList<IRenderingCurve>();
				LazyList<IRenderingCurve> hatchCurvesThin = new LazyList<IRenderingCurve>();
				Matrix rotation = this.TransformToSheet.RotationElement;
				foreach (Pair<DrawingBodySection, System.Drawing.Color> bodySection in
				         WalkDisplayedBodySectionsAndColor(drawingWindow, predicate, false))
				{
					foreach (RenderingCurveExplicit curveExplicit in bodySection.First.GetHatchRendering(
						         bodySection.Second))
					{
						ITrimmedCurve tc = TrimmedCurve.Create(curveExplicit.Curve, rotation);
						if (curveExplicit.LineStyleId == SystemLineStyleId.SystemHiddenId)
						{
							AreaCrossSectionCurve item =
								new AreaCrossSectionCurve(Visibility.Hidden, curveExplicit.Color, tc);
							hatchCurvesHidden.Add(item);
						}
						else
						{
							AreaCrossSectionCurve item =
								new AreaCrossSectionCurve(Visibility.All | Visibility.Thin, curveExplicit.Color, tc);
							hatchCurvesThin.Add(item);
						}
					}
				}

				return new RenderingBatch
				{
					VisibleThick = hatchCurvesThick.Count == 0
						? null
						: new SectionBorderRendering(this, Visibility.All, Parent.Plane, hatchCurvesThick.List),
					VisibleThin = hatchCurvesThin.Count == 0
						? null
						: new SectionBorderRendering(this, Visibility.Visible | Visibility.Thin, Parent.Plane, hatchCurvesThin.List),
					Hidden = hatchCurvesHidden.Count == 0
						? null
						: new SectionBorderRendering(this, Visibility.AllHidden, Parent.Plane, hatchCurvesHidden.List),
				};
			}
			catch (Exception)
			{
				// Any exception during collection gives an empty batch instead of a partial one.
				return RenderingBatch.Empty;
			}
		}

		#endregion
	}
}
