/*
 * Picks the mini toolbar for the current selection and active handle, draws extra overlays,
 * answers selection, comparer and tree-click queries, and exposes tool completion for the pull
 * tool. Most answers come from SelectionCache, InteractionHandler or ActiveHandle, PullSelectMode
 * and the active puller, so they change as those change. The nested PullModeManager keeps one
 * cached puller of each kind. Each getter builds its puller on first use and builds a new one once
 * the cached instance reports IsDisposed.
 */
namespace OblaLio.UserInterface
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using Collections;
	using Geometry;
	using Numeric;
	using Properties;
	using Commands;
	using Modeler;
	using SheetMetal;
	using UICommands;
	using RalvoLio.ViewModels.Immersive;

	internal partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState>, ICustomSelectionType, IHasRulerDimension, IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo
	{
		/// <summary>
		/// Checks run in a fixed order: the sheet-metal branch, a selection made only of points,
		/// fillet or chamfer handles, then edge handles or edge-only selections, and finally the
		/// general toolbar. The first match wins, so moving a check changes which toolbar appears.
		/// </summary>
		public override MiniToolbarBase MiniToolbarInstance
		{
			get
			{
				//Sheet metal pull tool personality for smt part.
                bool isSheetHandleEdge = false;
                
                if (LegacyHelper.SheetMetalTabRework || (smtPersonality != null && smtPersonality.IsSheetMetal))
				{
					if (SelectionCache.IsSheetMetalPart)
					{
						MiniToolbarBase sheetMetalMiniToolbar = SmtToolHelper.HandleMiniToolbar(CurrentContext);
						if (sheetMetalMiniToolbar != null)
							return sheetMetalMiniToolbar;

						bool isEndEdge;
						// The end-edge toolbar appears only when TryGetCommonValue succeeds and
						// the value it reports is true. Each edge is tested for a sheet parent
						// part and for being an end edge.
						if (CurrentContext.Selection.Filter<INominalEdge>()
						    .TryGetCommonValue(nomEdge => ((IEvaluation)nomEdge).GetParent<IPart>().Type == PartType.Sheet &&
						                                  SheetMetalGeometry.IsEndEdge(nomEdge), out isEndEdge) && isEndEdge)
							return new SmtPullEndEdgeMiniToolbar();

						bool isEndFace;
						// The face checks are skipped while a fillet or chamfer setback handle is
						// active. Those handles then reach the side-edge test below.
						if (InteractionHandler as PullFilletHandle == null && InteractionHandler as PullChamferSetbackEdgeHandle == null &&
                            CurrentContext.Selection.Filter<INominalFace>()
                            .TryGetCommonValue(nomFace => ((IEvaluation)nomFace).GetParent<IPart>().Type == PartType.Sheet &&
                                                          SheetMetalGeometry.IsEndFace(nomFace), out isEndFace) && isEndFace)
							return new SmtPullSideFaceMiniToolbar();

						bool isWallFace;
						if (InteractionHandler as PullFilletHandle == null && InteractionHandler as PullChamferSetbackEdgeHandle == null &&
                            CurrentContext.Selection.Filter<INominalFace>()
							.TryGetCommonValue(nomFace => ((IEvaluation)nomFace).GetParent<IPart>().Type == PartType.Sheet &&
														  SheetMetalHelper.IsWallFace(nomFace, null, true), out isWallFace) && isWallFace)
							return new SmtPullWallFaceMiniToolbar();

						object interactionHandler = InteractionHandler;
                        // The side-edge toolbar is considered only for fillet or chamfer setback
                        // handles, or for the CopyEdge and PivotEdge actions.
                        if (interactionHandler as PullFilletHandle != null || interactionHandler as PullChamferSetbackEdgeHandle != null ||
                            Action == PullAction.CopyEdge || Action == PullAction.PivotEdge)
                        {
                            // Starts true, so an empty edge collection also counts as side edges
                            // only. Any deleted edge or non-side edge clears it and ends the loop.
                            bool isOnlySideEdge = true;
                            
                            foreach (INominalEdge edge in this.SelectionCache.SelectedOrPreselectedEdges)
                            {
                                if (edge.IsDeleted || !SheetMetalGeometry.IsSideEdge(edge))
                                {
                                    isOnlySideEdge = false;
								    break;
                                }
                            }
                            
                            if (isOnlySideEdge)
							    isSheetHandleEdge = true;
                        }
                        
                        // On a sheet-metal part, no toolbar is shown unless one of the checks
                        // above returned or this is the side-edge case.
                        if (!isSheetHandleEdge)
                            return null;
					}
				}
				//Sheet metal pull tool personality for smt part ends.

				if ((SelectionCache.SelectedPoints.Count > 0) && (SelectionCache.SelectedPoints.Count == SelectionCache.Selection.Count))
				{
					return new PullPointMiniToolbar();
				}
				object interactionHandler2 = InteractionHandler;

				if (interactionHandler2 as PullFilletHandle != null || interactionHandler2 as PullChamferSetbackEdgeHandle != null)
				{
					IList<double> values;
					
                    // The helper fills values from the handle and selection. Four entries are read
                    // as two distances and then two angles for an asymmetric chamfer.
                    PullToolHelper.GetValueForMiniToolbar(InteractionHandler, SelectionCache, out values);
					
					if (values.Count == 4)
					{
						// Both distances are formatted with the context's length settings and a
						// forced space fraction separator. The angles use the context units.
						var dis1 = Length.Format(values[0], CurrentContext, Length.FormatOptions.DefaultForceSpaceFractionSeparator);
						var dis2 = Length.Format(values[1], CurrentContext, Length.FormatOptions.DefaultForceSpaceFractionSeparator);
						var ang1 = Angle.Format(values[2], CurrentContext.Units);
						var ang2 = Angle.Format(values[3], CurrentContext.Units);
						bool isFirstLeft = true;
						PullChamferSetbackEdgeHandle chamferHandle = interactionHandler2 as PullChamferSetbackEdgeHandle;
						// The first distance is treated as the left one unless the handle is a
						// chamfer setback handle on the right setback edge.
						if (chamferHandle != null && chamferHandle.IsOnRightSetbackEdge)
							isFirstLeft = false;
						return new PullAsymChamferMiniToolbar(this, ChamferDistanceDistanceMode, dis1, dis2, ang1, ang2, isFirstLeft);
					}
					// A first value of zero length means a plain edge toolbar, or the sheet-metal
					// side-edge one, instead of a fillet toolbar.
					if (values[0].LengthIsZero())
					{
					    return (isSheetHandleEdge) ? new SmtPullSideEdgeMiniToolbar() : (MiniToolbarBase)new PullEdgeMiniToolbar();
					}
					// Otherwise the single formatted value is the fillet size shown in the
					// toolbar.
					return new PullFilletMiniToolbar(Length.Format(values[0], CurrentContext, Length.FormatOptions.DefaultForceSpaceFractionSeparator));
				}
				else if (InteractionHandler as PullEdgeHandle != null || (!SelectionCache.HasSelectedOrPreselectedFaces &&
				         SelectionCache.HasSelectedOrPreselectedEdges))
				{
					return (isSheetHandleEdge) ? new SmtPullSideEdgeMiniToolbar() : (MiniToolbarBase)new PullEdgeMiniToolbar();
				}

				return new PullToolMiniToolbar();
			}
		}

		/// <summary>
		/// Shows on selection only when not dragging. Then it shows if an edge handle is active, if
		/// the object is an IEvaluation, or if it is a chamfer setback handle whose handle is
		/// selected. The tests run in that order.
		/// </summary>
		public override bool DisplayedOnSelection(object selectedObject)
		{
			if (IsDragging)
			{
				return false;
			}
			if (ActiveHandle as PullEdgeHandle != null)
			{
				return true;
			}
			if (selectedObject as IEvaluation != null)
			{
				return true;
			}
			PullChamferSetbackEdgeHandle pullChamferSetbackEdgeHandle = selectedObject as PullChamferSetbackEdgeHandle;
			if (pullChamferSetbackEdgeHandle != null && pullChamferSetbackEdgeHandle.IsHandleSelected)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Draws the base tool first and then each overlay renderer that exists. The offset
		/// baseline is left out while the root context uses a pick-rendering mode, so it is drawn
		/// only in normal display passes.
		/// </summary>
		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			base.Render(render, pixelSize, highLight);
			if (mirrorRenderer != null)
			{
				mirrorRenderer.Render(render, pixelSize, highLight);
			}
			if (compositeRelationshipRenderer != null)
			{
				compositeRelationshipRenderer.Render(render, pixelSize, highLight);
			}
			if (offsetBaselineRenderer != null && !Window.RootContext.EffectiveRenderingMode.IsPickRendering())
			{
				offsetBaselineRenderer.Render(render, pixelSize, highLight);
			}
			return true;
		}

		/// <summary>
		/// Runs after selection drawing. It draws the base tool again and then the active puller,
		/// if there is one, so the puller appears over the selection.
		/// </summary>
		bool ICustomRenderAfterSelection.RenderAfterSelection(IGraphics render, double pixelSize, bool highLight)
		{
			base.Render(render, pixelSize, highLight);
            ActivePuller?.Render(render, pixelSize, highLight);
            return true;
		}

		/// <summary>
		/// In dynamic plane mode the plugin decides first, and a null answer falls through to the
		/// later checks. Profile groups are allowed when the legacy check passes or the tool is in
		/// up-to mode; every other type defers to the base class.
		/// </summary>
		public override bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
		{
			if (DynamicPlaneMode)
			{
				bool? isSelectionAllowed = DynamicPlanePlugin.IsSelectionAllowed(customSelectionType);
				if (isSelectionAllowed.HasValue)
				{
					return isSelectionAllowed;
				}
			}
			if (customSelectionType == CustomSelectionType.ProfileGroups && (LegacyBehavior.IsCurrent(1.274) || PullSelectMode == PullSelectMode.UpTo))
			{
				return true;
			}
			return base.IsSelectionAllowed(customSelectionType);
		}

		public bool HandlingSelectionChanged => handlingSelectionChanged.Value;

		/// <summary>
		/// Clears the window's internal round data through the window's InternalRound object.
		/// </summary>
		private void CleanRoundData()
		{
			Window.InternalRound.ClearInternalRoundData(Window);
		}

		/// <summary>
		/// Builds new options on each access. The third flag is the negation of isOnlyPreselection,
		/// so it is false while only a preselection is in play.
		/// </summary>
		public GeometryCommandOptions DefaultGeometryCommandOptions => new GeometryCommandOptions(CurrentContext.ModificationOptions.MaintainMirrorRelationships, Options.KeepLayoutSurfaces, !isOnlyPreselection);
        
		/// <summary>
		/// When the legacy check is true, the explicit flag is forced to false, so hunting is not
		/// suppressed. Otherwise an explicit section site request returns without starting hunting.
		/// A missing plugin also means no hunting.
		/// </summary>
		public override void StartDynamicPlaneHunting(bool explicitSectionSite)
		{
			if (LegacyBehavior.IsLegacy(1.156))
				explicitSectionSite = false;
			if (explicitSectionSite)
				return;
			if (DynamicPlanePlugin != null)
			{
				DynamicPlanePlugin.StartDynamicPlaneHunting();
			}
		}

		/// <summary>
		/// Reports the current select mode only while the host window's NextSelectionAlt is set;
		/// otherwise null.
		/// </summary>
		public object NextSelectionType => ((IHostWindow)Window).NextSelectionAlt ? (object)PullSelectMode : null;

        string IHasToolHints.Hint => statusLabelText; // Hints that are displayed

        /// <summary>
        /// Returns a bucket only when NextSelectionAlt is set and the active puller is a
        /// VariableSweepPuller. The direction, sweep and rotate modes map to their buckets; every
        /// other mode gives null.
        /// </summary>
        public SelectionBucket NextSelectionBucket
        {
            get
            {
                if (!((IHostWindow)Window).NextSelectionAlt)
                {
                    return null;
                }

                if (!(ActivePuller is VariableSweepPuller))
                {
                    return null;
                }

                switch (PullSelectMode)
                {
                    case PullSelectMode.SelectDirection:
                        return SelectionBucket.Direction;
                    case PullSelectMode.Sweep:
                        return SelectionBucket.Sweep;
                    case PullSelectMode.SelectRotate:
                        return SelectionBucket.Rotate;
                    default:
                        return null;
                }
            }
        }


        /// <summary>
        /// Always null, the default of bool?.
        /// </summary>
        public bool? ControlSelection => default;
        
		/// <summary>
		/// Uses the same condition as Complete, so Complete does nothing whenever CanComplete is
		/// false.
		/// </summary>
		bool ISupportToolComplete.CanComplete => activePuller != null && activePuller.IsFullPullEnabled;

		void ISupportToolComplete.Complete()
		{
			if (activePuller != null && activePuller.IsFullPullEnabled)
			{
				activePuller.TryFullPull();
			}
		}

		/// <summary>
		/// An empty string is returned as the completion command name.
		/// </summary>
		string ISupportToolComplete.CompleteCommandName => string.Empty;

		/// <summary>
		/// False when the pickbox plugin has a non-default sticky selection method. Otherwise
		/// hold-to-activate applies only when the tool has no handles.
		/// </summary>
		public override bool MultiTouchHoldToActivate
		{
			get
			{
				PickboxPlugin pluginByType = GetPlugin<PickboxPlugin>();
				if (pluginByType != null && pluginByType.StickySelectionMethod != default)
					return false;

				return Handles.Count == 0;
			}
		}

		/// <summary>
		/// The first touch is independent only when something is selected and the left mouse button
		/// is pressed.
		/// </summary>
		public override bool MultiTouchIsFirstTouchIndependent => CurrentContext.Selection.Count > 0 && ButtonHelper.IsPressed(MouseButtons.Left);

		public override bool SkipMouseFastMove => true;

        /// <summary>
        /// A LoftPuller takes every tree click by returning true before any other check. Without a
        /// native design context, or while dragging, the click is refused.
        /// </summary>
        bool ITreeHandler.TreeClicked(IEvaluation obj)
		{
			if (ActivePuller is LoftPuller)
			{
				return true;
			}
            IDesignContext nativeContextFromSelection = NativeContextHelper.GetNativeContextFromSelection<IDesignContext>(base.Window.RootContext);
            if (nativeContextFromSelection == null)
            {
                return false;
            }
            if (IsDragging)
            {
                return false;
            }
            // In up-to mode a valid object starts an up-to pull right away, and that pull's result
            // becomes the return value.
            if (PullSelectMode == PullSelectMode.UpTo && IsValid(obj, false))
            {
                return TryPullUpto();
            }
            if (PullSelectMode == PullSelectMode.Draft)
            {
                // In draft mode, a body with exactly one face is replaced by that face before
                // validation. Picking such a body therefore works like picking its face.
                INominalBody singleFaceBody = obj as INominalBody;
                if (singleFaceBody != null && singleFaceBody.Faces.Count == 1)
                {
                    obj = CollectionHelper.GetFirstMember<INominalFace>(singleFaceBody.Faces);
                }
                // A valid object becomes the whole secondary selection of the design context,
                // replacing what was there before.
                if (IsValid(obj, false))
                {
                    ((IHasSelection)nativeContextFromSelection).SecondarySelection = CollectionHelper.Create<IEvaluation>(new IEvaluation[]
                    {
                        obj
                    });
                    return true;
                }
            }
            return false;
		}

		/// <summary>
		/// Only a SheetMetalEdgePuller supplies end points, and both are taken from its extrude
		/// info. For any other puller both outputs stay null and the method returns false.
		/// </summary>
		public bool TryGetEndPoints(out Point3D? start, out Point3D? end)
		{
			start = default(Point3D?);
			end = default(Point3D?);
			SheetMetalEdgePuller sheetMetalPuller = ActivePuller as SheetMetalEdgePuller;
			if (sheetMetalPuller != null)
			{
				start = sheetMetalPuller.GetExtrudeInfo().StartPoint;
				end = sheetMetalPuller.GetExtrudeInfo().EndPoint;
				return true;
			}
			
			return false;
		}

        /// <summary>
        /// In up-to mode, selection hits are ordered by the midpoints-in-front comparer. In other
        /// modes no comparer is given and the caller keeps its own ordering.
        /// </summary>
        public virtual bool TryGetComparer(out IComparer<SelectionHit> comparer)
		{
			if (PullSelectMode == PullSelectMode.UpTo)
			{
				comparer = ToolSelectionMidpointsInFrontComparer.Instance;
				return true;
			}
			comparer = null;
			return false;
		}

		Image IHasMinimalInfo.MinimalToolImage => ImageResources.x_PullTool32;

		/// <summary>
		/// The guide command list is built on first access and cached in a field, so later calls
		/// return the same list.
		/// </summary>
		IList<UICommand> IHasMinimalInfo.MinimalToolGuideCommands
		{
			get
			{
				if (minimalToolGuideCommands == null)
				{
					minimalToolGuideCommands = new List<UICommand>()
					{
						UICommandManager.Instance.GetUICommand("ToolGuidePullSelect"),
                        UICommandManager.Instance.GetUICommand("ToolGuidePullDirection"),
						UICommandManager.Instance.GetUICommand("ToolGuideRotate"),
						UICommandManager.Instance.GetUICommand("ToolGuidePullDraft"),
                        UICommandManager.Instance.GetUICommand("ToolGuideSweep"),
                        UICommandManager.Instance.GetUICommand("ScaleBody"),
                        UICommandManager.Instance.GetUICommand("ToolGuideUpTo"),
                        UICommandManager.Instance.GetUICommand("ToolGuideFull"),
                    };
				}
				return minimalToolGuideCommands;
			}
		}

		/// <summary>
		/// Unlike the guide commands, this list is built again on every access.
		/// </summary>
		IList<UICommand> IHasMinimalInfo.MinimalToolAuxHudCommands => new List<UICommand>()
		{
			UICommandManager.Instance.GetUICommand("PullAdd"),
			UICommandManager.Instance.GetUICommand("PullCut"),
			UICommandManager.Instance.GetUICommand("PullIndependent"),
			UICommandManager.Instance.GetUICommand("PullSymmetric"),
			UICommandManager.Instance.GetUICommand("CreateRulerDimension"),
			UICommandManager.Instance.GetUICommand("PullFilletEdge")
		};

		/// <summary>
		/// A sticky selection always allows hold-to-activate. Otherwise it needs no handles, no
		/// preselection and an empty selection.
		/// </summary>
		private bool IsMultiTouchHoldToActivate(bool isSticky)
		{
			if (isSticky)
			{
				return true;
			}
			if (Handles.Count > 0)
			{
				return false;
			}
			return CurrentContext.Preselection == null && CurrentContext.Selection.Count == 0;
		}

		/// <summary>
		/// Holds the select mode and anchor point that undo restores for the tool. The name is
		/// fixed and does not depend on either value.
		/// </summary>
		public class HandlerUndoState : IUIState
		{
			private PullSelectMode pullSelectMode;
			private AnchorPoint anchorPoint;

			public HandlerUndoState(PullSelectMode pullSelectMode, AnchorPoint anchorPoint)
			{
				this.pullSelectMode = pullSelectMode;
				this.anchorPoint = anchorPoint;
			}
			internal AnchorPoint AnchorPoint { get => anchorPoint; set => anchorPoint = value; }
			internal PullSelectMode PullSelectMode { get => pullSelectMode; set => pullSelectMode = value; }

            public string Name => "PullToolUndoState";
        }

		private partial class PullModeManager
		{
			private readonly PullTool tool;
			private readonly Session _session;

			private BasePuller blendPuller;
			private RevolvePuller revolvePuller;
			private HelixPuller helixPuller;
			private FilletPuller filletPuller;
			private SweepPuller sweepPuller;
			private ModifyThinPuller thinPuller;
			private ExtrudePuller extrudePuller;
			private OffsetPuller offsetPuller;
			private ThickenPuller thickenPuller;
			private DraftPuller draftPuller;
			private OffsetEdgePuller offsetEdgePuller;
			private ExtrudeLaminarEdgePuller extrudeLaminarEdgePuller;
			private DrapePuller drapePuller;
			private ExtendCurvePuller extendCurvePuller;
            private SheetMetalEdgePuller sheetMetalPuller;

			private PullSelectionCache SelectionCache => tool.SelectionCache;

			/// <summary>
			/// A loft is needed only when neither tangent surfacing nor point blend mode is on. The
			/// cached puller is replaced when it is null, disposed, or the wrong kind: switching to
			/// point blend while a LoftPuller is cached gives needLoft false against a loft, so a
			/// new BlendPuller is made.
			/// </summary>
			private BasePuller BlendPuller
			{
				get
				{
					var needLoft = !tool.IsTangentSurfacingMode() && !tool.IsPointBlendMode();
					if (blendPuller == null || blendPuller.IsDisposed || needLoft != blendPuller is LoftPuller)
					{
						if (needLoft)
							blendPuller = new LoftPuller(tool);
                        else
							blendPuller = new OblaLio.UserInterface.BlendPuller(tool);
					}
					return blendPuller;
				}
			}

			/// <summary>
			/// This getter and those below follow one pattern: build on first use or after the
			/// cached instance is disposed, otherwise return the cached one.
			/// </summary>
			private RevolvePuller RevolvePuller
			{
				get
				{
					if (revolvePuller == null || revolvePuller.IsDisposed)
						revolvePuller = new RevolvePuller(tool);
					return revolvePuller;
				}
			}

			private HelixPuller HelixPuller
			{
				get
				{
					if (helixPuller == null || helixPuller.IsDisposed)
						helixPuller = new HelixPuller(tool);
					return helixPuller;
				}
			}

			private FilletPuller FilletPuller
			{
				get
				{
					if (filletPuller == null || filletPuller.IsDisposed)
						filletPuller = new FilletPuller(tool);
					return filletPuller;
				}
			}

			private SweepPuller SweepPuller
			{
				get
				{
					if (sweepPuller == null || sweepPuller.IsDisposed)
						sweepPuller = new SweepPuller(tool);
					return sweepPuller;
				}
			}

			private ModifyThinPuller ModifyThinPuller
			{
				get
				{
					if (thinPuller == null || thinPuller.IsDisposed)
						thinPuller = new ModifyThinPuller(tool);
					return thinPuller;
				}
			}

			internal ExtrudePuller ExtrudePuller
			{
				get
				{
					if (extrudePuller == null || extrudePuller.IsDisposed)
						extrudePuller = new ExtrudePuller(tool);
					return extrudePuller;
				}
			}

			private OffsetPuller OffsetPuller
			{
				get
				{
					if (offsetPuller == null || offsetPuller.IsDisposed)
						offsetPuller = new OffsetPuller(tool);
					return offsetPuller;
				}
			}

			/// <summary>
			/// Sets Direction on every call. The shared instance therefore keeps the direction from
			/// the most recent request.
			/// </summary>
			private ThickenPuller GetThickenPuller(bool direction)
			{
				if (thickenPuller == null || thickenPuller.IsDisposed)
					thickenPuller = new ThickenPuller(tool);
				thickenPuller.Direction = direction;
				return thickenPuller;
			}

			private DraftPuller DraftPuller
			{
				get
				{
					if (draftPuller == null || draftPuller.IsDisposed)
						draftPuller = new DraftPuller(tool);
					return draftPuller;
				}
			}

			private OffsetEdgePuller OffsetEdgePuller
			{
				get
				{
					if (offsetEdgePuller == null || offsetEdgePuller.IsDisposed)
						offsetEdgePuller = new OffsetEdgePuller(tool);
					return offsetEdgePuller;
				}
			}

			private ExtrudeLaminarEdgePuller ExtrudeLaminarEdgePuller
			{
				get
				{
					if (extrudeLaminarEdgePuller == null || extrudeLaminarEdgePuller.IsDisposed)
						extrudeLaminarEdgePuller = new ExtrudeLaminarEdgePuller(tool);
					return extrudeLaminarEdgePuller;
				}
			}

			private DrapePuller DrapePuller
			{
				get
				{
					if (drapePuller == null || drapePuller.IsDisposed)
						drapePuller = new DrapePuller(tool);
					return drapePuller;
				}
			}

			private ExtendCurvePuller ExtendCurvePuller
			{
				get
				{
					if (extendCurvePuller == null || extendCurvePuller.IsDisposed)
						extendCurvePuller = new ExtendCurvePuller(tool);
					return extendCurvePuller;
				}
			}

            private SheetMetalEdgePuller SheetMetalEdgePuller
            {
                get
                {
                    if (sheetMetalPuller == null || sheetMetalPuller.IsDisposed)
                        sheetMetalPuller = new SheetMetalEdgePuller(tool);
                    return sheetMetalPuller;
                }
            }
            
			/// <summary>
			/// Stores the owning tool, which every puller built here receives, and the session. No
			/// puller is created until its getter is first read.
			/// </summary>
			public PullModeManager(PullTool tool, Session session)
			{
				this.tool = tool;
				_session = session;
			}
		}
	}
}
