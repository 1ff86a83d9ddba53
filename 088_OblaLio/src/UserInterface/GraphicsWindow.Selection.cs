/*
 * Handles selection, preselection and the drawing of on-screen handlers for a graphics window.
 * DrawHandlers renders the interaction handler, the handles and both UI object trees under
 * temporary device states. The click handlers turn the context's preselection point into a new
 * primary or secondary selection and raise a cancellable changing event before assigning it.
 * Preselection and the current hit live in the window context, and CurrentHit is checked again
 * only when the context's preselection update state changes. CheckUpdateSelectionStyleCache keeps
 * a table of selection types per master type, and Selected and PreselectionSelectionType refresh
 * that table before returning.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Geometry;
using DxWrapper;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsWindow : AbstractControl, IHostWindow
    {
        #region IWindow implementation

        /// <summary>
        /// Draws, in this order: the interaction handler's line rendering, each handle, the
        /// interaction handler's custom rendering, then the root and persistent root UI object
        /// trees. Each handler draws once per pair from GetTransformedGraphics, using that pair's
        /// graphics and its own PixelSize. When showHandlers is false, nothing is drawn but the
        /// device states are still set and restored.
        /// </summary>
        public void DrawHandlers( OblaLio.IGraphics graphics, bool showHandlers )
        {
            // SetDepthState and SetBlendState return the states they replace, so both can be put
            // back at the end.
            int z = Gx.Device.SetDepthState( Device.DepthState0 );
            int b = Gx.Device.SetBlendState( Device.BlendStateDoBlendDoWrite );
            try
            {
                if( showHandlers )
                {
                    if( InteractionHandler != null )
                    {
                        // The line rendering is drawn only when it has at least one polyline,
                        // using the appearance that GetRendering returns.
                        foreach( Pair<IList<IInstance>, OblaLio.IGraphics> p in NativeContextHelper.GetTransformedGraphics( InteractionHandler.CurrentContext, graphics ) )
                        {
                            ICollection<OblaLio.Geometry.Point3D[]> lines = InteractionHandler.GetRendering( p.Second, p.Second.PixelSize, out LineAppearance appearance );
                            if( lines.Count > 0 )
                            {
                                p.Second.DrawLines( lines, appearance );
                            }
                        }
                    }
                    foreach( IInteractionHandler h in Handles )
                    {
                        bool isUIObject = h is UIObject;
                        bool isPreview = h is IPreviewRender;
                        // UIObject handles that are not preview renderers are skipped here
                        // entirely.
                        if( !isUIObject || isPreview )
                        {
                            // A UIObject that is also a preview renderer only draws its preview,
                            // and only while IsPreview is true. Its custom rendering is not called
                            // in this loop.
                            if( isUIObject && isPreview )
                            {
                                foreach( Pair<IList<IInstance>, OblaLio.IGraphics> p in NativeContextHelper.GetTransformedGraphics( h.CurrentContext, graphics ) )
                                {
                                    if( h is IPreviewRender previewRender && previewRender.IsPreview )
                                    {
                                        previewRender.RenderPreview( p.Second, p.Second.PixelSize );
                                    }
                                }
                            }
                            else
                            {
                                // Any other handle draws its preview first, when it has one, and
                                // then its custom rendering on top. The last argument tells the
                                // renderer whether this handle is the selected handle.
                                foreach( Pair<IList<IInstance>, OblaLio.IGraphics> p in NativeContextHelper.GetTransformedGraphics( h.CurrentContext, graphics ) )
                                {
                                    if( h is IPreviewRender previewRender && previewRender.IsPreview )
                                    {
                                        previewRender.RenderPreview( p.Second, p.Second.PixelSize );
                                    }
                                    if( h is ICustomRender render )
                                    {
                                        render.Render( p.Second, p.Second.PixelSize, h == SelectedHandle );
                                    }
                                }
                            }
                        }
                    }
                    // UIObject interaction handlers are left out here.
                    if( InteractionHandler is ICustomRender handlerRender && ! ( InteractionHandler is UIObject ) )
                    {
                        foreach( Pair<IList<IInstance>, OblaLio.IGraphics> p in NativeContextHelper.GetTransformedGraphics( InteractionHandler.CurrentContext, graphics ) )
                        {
                            handlerRender.Render( p.Second, p.Second.PixelSize, InteractionHandler == SelectedHandle );
                        }
                    }
                    RootUIObject.Render( graphics, graphics.PixelSize, false );
                    PersistentRootUIObject.Render( graphics, graphics.PixelSize, false );
                }
            }
            catch( Exception )
            {
                // don't let exceptions in rendering escape.
            }
            // The states are restored after the catch, so they are put back even when rendering
            // throws.
            Gx.Device.SetBlendState( b );
            Gx.Device.SetDepthState( z );
        }

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only in DEBUG
        /// builds. It walks the root tree and then the persistent root tree, comparing each object
        /// by reference with the one passed in.
        /// </summary>
        [System.Diagnostics.Conditional( "DEBUG" )]
        private void EnsureUIObjectIsChildOfRootUIObject( UIObject testUiObject )
        {
            bool found = false;
            foreach( UIObject uio in RootUIObject.WalkObjects())
            {
                if( uio == testUiObject )
                {
                    found = true;
                    break;
                }
            }
            foreach( UIObject uio in PersistentRootUIObject.WalkObjects() )
            {
                if( uio == testUiObject )
                {
                    found = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the interaction handler's rendering bounds under the given transform, or
        /// Box.Empty when there is no interaction handler.
        /// </summary>
        public Box GetRubberBandingBoundBox(Matrix trans)
        {
            Box bbox = Box.Empty;
            IInteractionHandler handler = this.InteractionHandler;
            if ( handler != null )
            {
                bbox = handler.GetRenderingBoundBox( trans );
            }
            return bbox;
        }

        /// <summary>
        /// Obtain an appropriate plane for View onto Section, querying the selection and sketch plane
        /// </summary>
        public static IPlane GetPlaneForViewOntoSection(IInteractionWindow window, out bool orientAxes, out Point3D? spinCenter)
        {
            // The out values are set first, so every early return leaves orientAxes false and
            // spinCenter null unless a later branch sets them.
            orientAxes = false;
            spinCenter = null;
            // working plane selected
            if ( window == null) return null;
            // Sources are tried in a fixed priority: the sketching plane, then a plane from the
            // primary and secondary selection, the active datum, the raw section plane of the
            // window object, and last a selected camera position or target proxy. The first plane
            // found wins.
            IPlane plane = window.RootContext.SketchingPlane;
            if (plane != null) return plane;

            // Selection-based plane
            plane = OblaLio.Commands.ToolPlaneFactory.TryGetSectionPlaneWithSecondarySelection(window.RootContext.SelectionPoints, window.RootContext.SecondarySelectionPoints);
            if (plane != null)
            {
                // Only a single selected point gives a spin center, namely its refined point. With
                // two or more selection points the plane is returned with spinCenter left null.
                if (window.RootContext.SelectionPoints.Count == 1)    // we selected just a point
                {
                    spinCenter = window.RootContext.SelectionPoints.GetFirstMember().RefinedPoint;
                }
                return plane;
            }

            // Selected datum plane
            plane = window.ActiveDatum == null ? null : ((OblaLio.IPlanarEvaluation)window.ActiveDatum).Plane;
            if (plane != null)
            {
                orientAxes = true;
                return plane;
            }
            
            //Raw sketch plane
            plane = OblaLio.Commands.ToolPlaneFactory.GetRawSectionPlane((IEvaluation)window.Object, null);
            if (plane != null)
            {
                orientAxes = true;
                return plane;
            }
            // Camera proxies are looked at only when the selected view has a camera scene, and
            // only as the single selection.
            if ( window.SelectedView != null && window.SelectedView.CameraScene != null )
            {
                //Focus onto camera position/target
                CameraPositionProxy posProxy = window.RootContext.SingleSelection as CameraPositionProxy;
                if ( posProxy != null )
                {
                    orientAxes = true;
                    return posProxy.Plane;
                }
                if ( window.RootContext.SingleSelection is CameraTargetProxy targetProxy )
                {
                    orientAxes = true;
                    return targetProxy.Plane;
                }
            }
            return null;
        }
        #endregion

        public bool HandleMouseWheel(MouseEventArgs e)
        {
            // The pattern test fails both when there is no active handler and when it does not
            // handle the wheel, and in both cases the event is reported as not handled.
            if (!(this.GetActiveHandler<IInteractionHandler>() is IMouseWheelHandler handler))
                return false; // not handled

            MouseHandlerEventArgs args = new MouseHandlerEventArgs(e);
            return handler.OnMouseWheel(args);
        }

        public bool NeedWheelWhenMouseDown
        {
            get
            {
                // False when no active handler asks for wheel events while a mouse button is down.
                IMouseWheelWithMouseDownHandler handler = this.GetActiveHandler<IInteractionHandler>() as IMouseWheelWithMouseDownHandler;
                return handler != null && handler.NeedWheelWhenMouseDown;
            }
        }

        #region Results Animation
        public void OnStartSpecialResultsAnimation()
        {
            // Clears updateSceneNow while a special results animation runs, and
            // OnStopSpecialResultsAnimation sets it again.
            updateSceneNow = false;
        }

        public void OnStopSpecialResultsAnimation()
        {
            updateSceneNow = true;
        }
        #endregion

        #region Coordinate System Dialog Layout
        public void SetCoordSysDlgLayout(float scale, GraphicsScene.HorizontalAlignment hAlign, GraphicsScene.VerticalAlignment vAlign,
                                        int lMargin, int tMargin, int rMargin, int bMargin, bool update)
        {
            // Applies the same layout to every scene of the window.
            foreach (GraphicsScene scene in scenes)
                scene.SetCoordSysDlgLayout(scale, hAlign, vAlign, lMargin, tMargin, rMargin, bMargin, update);
        }
        #endregion

        #region Selection Drawing

        public bool DrawSelection
        {
            get { return drawSelection; }
        }

        /// <summary>
        /// Returns the previous value so a caller can restore it later. A repaint is asked for only
        /// when the value really changes and repaint is true.
        /// </summary>
        public bool SetDrawSelection(bool drawSelection, bool repaint)
        {
            bool oldDrawSelection = this.drawSelection;
            if (this.drawSelection != drawSelection)
            {
                this.drawSelection = drawSelection;
                if (repaint)
                    UpdateScenes(UpdateSceneType.UpdateAndRepaintAll, false, false);
            }
            return oldDrawSelection;
        }

        public void SetColorPreview(ICollection<OblaLio.IEvaluation> evals, Color? color, bool useColorAlpha, FaceColorTarget faceTarget, EdgeColorTarget edgeTarget)
        {
            // Turns off selection drawing until ClearColorPreview turns it back on. Neither method
            // asks for a repaint.
            drawSelection = false;
            ColorPreviewHelper colorHelper = new ColorPreviewHelper(color, null, useColorAlpha, faceTarget, edgeTarget);
            colorHelper.SetColorPreview(evals, true);
        }

        public void SetOpacityPreview(ICollection<OblaLio.IEvaluation> evals, int alpha)
        {
            // Selection drawing is turned off here as well, and ClearColorPreview is again what
            // turns it back on.
            drawSelection = false;
            ColorPreviewHelper.SetOpacityPreview(evals, alpha, null, true);
        }

        public void UpdateColorPreview(Color? preview) { }

        public void ClearColorPreview()
        {
            drawSelection = true;
        }

        #endregion Selection Drawing

        #region IHostWindow Members

        SubDivProportionalDistancesInfo IHostWindow.SubDivProportionalDistancesInfo
        {
            get { return subDivProportionalDistancesInfo; }
        }

        void IHostWindow.SetSubDivProportionalDistancesInfo(Dictionary<OblaLio.INominalBody, List<Pair<OblaLio.Modeler.IVertex, double>>> set, bool repaint)
        {
            // The previous info is disposed before it is replaced. Passing a null set simply
            // clears it.
            if (subDivProportionalDistancesInfo != null)
                subDivProportionalDistancesInfo.Dispose();

            subDivProportionalDistancesInfo = set == null ? null : SubDivProportionalDistancesInfo.Create(set);

            // The repaint uses UpdateAll, whereas SetDrawSelection uses UpdateAndRepaintAll.
            if (repaint)
                UpdateScenes(UpdateSceneType.UpdateAll, false, false);
        }
        #endregion
    
        public bool DrawPreselection
        {
            get { return drawPrehighlightEnabled; }
            set { drawPrehighlightEnabled = value; }
        }

        public SelectionStyle PreSelectionStyleOverride
        {
            get
            {
                return preSelectionStyleOverride;

            }
            set
            {
                preSelectionStyleOverride = value;
            }
        }

        /// <summary>
        /// Filter settings for the current WIndow
        /// </summary>
        public FilterSettings FilterSettings
        {
            get
            {
                // Returns the shared legacy filter settings when either legacy behavior check
                // picks the older behavior, and the window's own settings otherwise.
                if (OblaLio.LegacyBehavior.IsLegacy(1.181) || !OblaLio.LegacyBehavior.IsCurrent(1.331))
                    return globalLegacyFilterSettings;
                else 
                    return filterSettings;

            }
        }

        /// <summary>
        /// Check if a given object is currently filterable based on the window's selection filter and the current VisualOverride.
        /// </summary>
        public bool IsValidSelection(OblaLio.IEvaluation eval)
        {
            // IsOverObject sets overrideValidSelectionCheck while it queries hits, so during that
            // query every object passes regardless of the filter.
            if (overrideValidSelectionCheck)
                return true;
            if (OblaLio.LegacyBehavior.IsLegacy(1.178))
                return true;
            return OblaLio.UserInterface.FilterSettings.IsObjectAllowedByFilter(this.FilterSettings, eval, this.VisualOverrides);
        }
        public IList<SelectionHit> CurrentHitList
        {
            get
            {
                // Callers get a read-only view and cannot change the window's hit list.
                return ListHelper.AsReadOnly<SelectionHit>(currentHitList);
            }
        }

        /// <summary>
        /// Returns the next hit with the lowest DistanceAlong in the list of Hits or zero if no hits are availible; Loops back to the beginning of the list
        /// </summary>
        public SelectionHit GetNextHit(SelectionHit oldHit)
        {
            // Returns SelectionHit.Empty before any hit list exists. Otherwise the list picks the
            // next hit, applying the current post filter and the active tool.
            if (currentHitList == null)
                return SelectionHit.Empty;
            return currentHitList.GetNextHit(oldHit, CurrentSelectionPostFilter, ActiveTool);
        }
        /// <summary>
        /// Returns the previous hit with the highest DistanceAlong in the list of currentHitList or zero if no hits are availible; Loops back to the beginning of the list
        /// </summary>
        public SelectionHit GetPreviousHit(SelectionHit oldHit)
        {
            if (currentHitList == null)
                return SelectionHit.Empty;
            return currentHitList.GetPreviousHit(oldHit, CurrentSelectionPostFilter, ActiveTool);
        }
        public SelectionHit PreselectionHit
        {
            get { return windowContext.PreselectionHit; }
            // Null is ignored, and writing an empty hit over an empty one does nothing. The
            // context is updated only while watchScenePreselection is set. It stores a new
            // SelectionHit built from the value's approximate point and distance, then refreshes
            // the preselection list from the filtered current hit list.
            private set
            {
                if (value == null)
                    return;
                if (value.IsEmpty && PreselectionHit.IsEmpty)
                    return; // nothing to do
                if (watchScenePreselection)
                {
                    // The context update runs inside a SetFlag scope over
                    // watchContextPreselection, which ends when the using block is left.
                    using (new SetFlag(watchContextPreselection, false, true))
                    {
                        windowContext.SetPreselectionHitValue(new SelectionHit(value, value.ApproximatePoint, value.DistanceAlong));
                        windowContext.SetPreselectionList(currentHitList.GetSelectionEnumerator(CurrentSelectionPostFilter));
                    }
                }
            }
        }
        public SelectionPoint PreselectionPoint
        {
            get { return windowContext.PreselectionPoint; }
        }
        public SelectionHit CurrentHit
        {
            // With singleton selectionhit, we need a way to recalculate anything not associated with the Evaluation, like the currentHit.ApproximatePoint
            get
            {
                // The check runs only when the context's preselection update state differs from
                // the one recorded at the last check or set, and the hit is not empty.
                SelectionUpdateState stateUpdate = windowContext.PreselectionUpdateState;
                if (stateUpdate != currentHitSelectionUpdateState && currentHit != null && !currentHit.IsEmpty)
                {
                    //Check if we need to reset currentHit to SelectionHit.Empty, as currentHit rarely gets updated we need to update check these things:
                    IEvaluation eval = currentHit.TargetEvaluation;
                    if (eval != null)
                    {
                        // A deleted target, or having no preselection at all, clears the hit.
                        if (eval.IsDeleted) //If our current hit has been deleted, we must remove it
                            currentHit = SelectionHit.Empty;
                        else if (Preselection == null)
                            currentHit = SelectionHit.Empty; //If we're not preselecting anything we definitely have to cleare the currentHit
                        // The state is recorded only when the hit has a target evaluation. A hit
                        // without one is checked again on every read.
                        currentHitSelectionUpdateState = stateUpdate;
                    }
                }
                return currentHit; 
            }
            private set
            {
                // Recording the current update state means the next read does not check this new
                // hit again until the context's state changes.
                currentHit = value;
                currentHitSelectionUpdateState = windowContext.PreselectionUpdateState;
            }
        }
        public bool PreSelectionChanged
        {
            get { return preSelectionChanged; }
        }
        private ICollection<OblaLio.IEvaluation> Selection
        {
            get { return SelectionPoint.Evaluations(Selections); }
        }
        private OblaLio.IEvaluation Preselection
        {
            get { return windowContext.Preselection; }
            set
            {
                // Clearing the preselection also clears a current hit that still points at an
                // evaluation. This happens before the equality check, so it runs even when the
                // preselection is already null.
                if (value == null && CurrentHit.TargetEvaluation != null)
                    CurrentHit = SelectionHit.Empty;
                if (value == Preselection)
                    return;
                // Setting a different preselection marks preSelectionChanged, even when
                // watchScenePreselection is off and the context is left unchanged.
                preSelectionChanged = true;

                if (watchScenePreselection)
                {
                    using (new SetFlag(watchContextPreselection, false, true))
                    {
                        windowContext.Preselection = value;
                        windowContext.SetPreselectionList(currentHitList.GetSelectionEnumerator(CurrentSelectionPostFilter));
                    }
                }
            }
        }
        public SelectionByType Selected
        {
            get
            {
                // The cache is refreshed before the table is returned, so callers see the latest
                // selection and preselection.
                CheckUpdateSelectionStyleCache();
                return selected;
            }
        }
        public SelectionType PreselectionSelectionType
        {
            get
            {
                CheckUpdateSelectionStyleCache();
                return preselectionSelectionType;
            }
        }
        private ICollection<SelectionPoint> Selections
        {
            get
            {
                // Until the window is complete, both selection lists read as empty arrays rather
                // than the context's lists.
                if (!IsComplete)
                    return EmptyArray<SelectionPoint>.Default;
                return WindowContext.SelectionPoints;
            }
        }
        private ICollection<SelectionPoint> SecondarySelections
        {
            get
            {
                if (!IsComplete)
                    return EmptyArray<SelectionPoint>.Default;
                return WindowContext.SecondarySelectionPoints;
            }
        }
        public void UpdateSelectionStyleCache()
        {
            this.CheckUpdateSelectionStyleCache();
        }
        /// <summary>
        /// Returns true only when the cache was updated. Nothing is done until IsComplete. A change
        /// in the combined selection list update state throws the tables away and rebuilds them,
        /// and a change of preselection alone patches the PreSelected bits.
        /// </summary>
        private bool CheckUpdateSelectionStyleCache()
        {
            // We can't cache anything appropriately until a Window is fully initialized with both a VisualOverrides and Object
            if (IsComplete )
            {
                OblaLio.IEvaluation preselect = Preselection;
                SelectionUpdateState stateUpdate = InternalWindowContext.CombinedSelectionListUpdateState;
                if (oldSelectionListUpdateState != stateUpdate || preselection != preselect)
                {
                    // Any graphics held by each table are disposed before the tables are cleared.
                    // preselection is cleared too, so the preselection step below always runs
                    // against the rebuilt tables.
                    if (oldSelectionListUpdateState != stateUpdate)
                    {
                        preselection = null;
                        foreach (var kvp in selected )
                        {
                            kvp.Value.DisposeGraphics();
                        }
                        selected.Clear();
                        selected.updateGraphics = true;
                    }
                    SelectionType selectType = SelectionType.None;
                    preselectionType = null;
                    // Even when only the preselection changed, the buckets are added again.
                    // Because each type is OR-ed in, entries that are already present stay the
                    // same.
                    foreach (KeyValuePair<SelectionBucket, ICollection<OblaLio.IEvaluation>> kvp in  WindowContext.BucketSelections )
                    {
                        // SelectionType.ToolPreSelected is a fake tool so we'll ignore it and not cache it.
                        if (kvp.Key.SelectionType == SelectionType.ToolPreSelected && kvp.Key != SelectionBucket.SketchMirror)
                            continue;
                        foreach (OblaLio.IEvaluation masterEval in kvp.Value)
                        {
                            //The type we're preselecting could be a component or instance so I need the masterEval in order for the typing to be correct.
                            Type masterType = masterEval.GetMaster().GetType();

                            //Add the contents into the cache, combine the contents if needed
                            SelectedByEvalType evalTable;
                            if (!selected.TryGetValue(masterType, out evalTable))
                            {
                                evalTable = new SelectedByEvalType();
                                selected[masterType] = evalTable;
                            }
                            // An evaluation found in several buckets collects all their types. For
                            // example, one in a bucket of type A and then one of type B is stored
                            // as A | B.
                            if (evalTable.TryGetValue(masterEval, out selectType))
                                selectType |= kvp.Key.SelectionType;
                            else
                                selectType = kvp.Key.SelectionType;
                            evalTable[masterEval] = selectType;
                        }
                    }
                    selectType = SelectionType.None;
                    if (preselection != preselect)
                    {
                        // The PreSelected bit is cleared from the previous preselection's entry,
                        // if it has one, before a new one is marked.
                        if (preselection != null)//Remove the SelectionTyoe.PreSelected from preselect before we overwrite it.
                        {
                            preselectionType = preselection.GetMaster().GetType();
                            SelectedByEvalType evalTable = null;
                            if (selected.TryGetValue(preselectionType, out evalTable) && evalTable.ContainsKey(preselection))
                            {
                                SelectionType preType = evalTable[preselection];
                                evalTable[preselection] = preType & ~SelectionType.PreSelected;
                            }
                        }
                        if (preselect != null && !preselect.IsDeleted)
                        {
                            bool isKnownEval = false;
                            preselectionType = preselect.GetMaster().GetType();
                            SelectedByEvalType evalTable;
                            // A new preselection that is not deleted first looks for its own entry
                            // in its master type's table.
                            if (selected.TryGetValue(preselectionType, out evalTable))
                                isKnownEval = evalTable.TryGetValue(preselect, out selectType);
                            //If we couldn't find the evalulation and our preselect object can possibly derivate from the actual evaluation try and get it.
                            if (!isKnownEval)
                            {
                                //Meshbody corners/edges/mid-NOT-face point can derive from the meshbody (NOTE: Faces are their own evaluation!)
                                if (evalTable != null && preselect is OblaLio.IMeshPoint mp)
                                {
                                    foreach (KeyValuePair<OblaLio.IEvaluation, SelectionType> kvp in evalTable)
                                    {
                                        // A mesh point without its own entry takes the type of an
                                        // entire-body mesh point in the same table whose facets
                                        // include its facet index, and it gets PreSelectedBody as
                                        // well.
                                        if (kvp.Key is OblaLio.IMeshPoint meshPoint && meshPoint.Code == MeshPointCode.EntireBody && meshPoint.Facets.Contains(mp.FacetIndex))
                                        {
                                            selectType = kvp.Value;
                                            isKnownEval = true;
                                            selectType |= SelectionType.PreSelectedBody; // Checking if we are preselecting a single face FUS:50194
                                            break;
                                        }
                                    }
                                }
                                else if (!( preselect is IPhysicsConditionMarker) )
                                {
                                    //Everything else can directly derive from the parent evaluation
                                    OblaLio.IEvaluation preParent = preselect.GetParent<OblaLio.IEvaluation>();
                                    if (preParent != null)
                                    {
                                        preselectionType = preParent.GetMaster().GetType();
                                        if (selected.TryGetValue(preselectionType, out evalTable) && evalTable.TryGetValue(preParent, out selectType))
                                        {
                                            isKnownEval = true;
                                            selectType |= SelectionType.PreSelectedBody; // Checking if we are preselecting a single face FUS:50194
                                        }
                                    }
                                }
                            }
                            // PreSelected is added to the type that was found. It is written back
                            // only when the preselection has its own entry, so a type taken from a
                            // parent or mesh body ends up only in preselectionSelectionType.
                            if (isKnownEval)//Subselection type (PreSelectedBody for mp) remains untouched
                            {
                                selectType |= SelectionType.PreSelected;
                                if (evalTable.ContainsKey(preselect))
                                    evalTable[preselect] = selectType;
                            }
                            else 
                            {
                                //We're unaware of this, however sometimes valid objects like a new component/drawnloop that isn't part of any bucket won't ever cache
                                //but is a valid object (It's preselectable, highlight them so the user is aware of what that can select and preselect).
                                selectType = SelectionType.PreSelected;
                            }
                        }
                    }
                    // If there is no preselection, the stored preselection type is None.
                    preselection = preselect;
                    preselectionSelectionType = selectType;
                    oldSelectionListUpdateState = stateUpdate;
                    return true;
                }
            }

            return false;
        }
        public void SetSkipDrawSelection(OblaLio.IEvaluation eval, bool set)
        {
            // Sets or clears SkipAppearance only for evaluations already in the cache, and other
            // evaluations are ignored. Selected refreshes the cache first. A later rebuild starts
            // again from the buckets, so the flag does not survive a change of the selection list
            // state.
            System.Type evalType = eval.GetMaster().GetType();
            SelectedByEvalType evalTable;
            SelectionType selectType;
            if (Selected.TryGetValue(evalType, out evalTable) && evalTable.TryGetValue(eval, out selectType))
            {
                selectType = set ? selectType | SelectionType.SkipAppearance : selectType & ~ SelectionType.SkipAppearance;
                evalTable[eval] = selectType;
            }
        }
        public LoopSelectionState LoopSelectionState
        {
            get { return loopSelectionState; }
        }
        public bool MultiTouchIgnoreHandleSelection
        {
            get { return multiTouchIgnoreHandleSelection; }
            set { multiTouchIgnoreHandleSelection = value; }
        }

        public void ResetPreselectionPoint()
        {
            // Forgets the last preselection point and clears the preselection. Through the
            // Preselection setter, this also clears a current hit that has a target.
            if (!(lastPreselection.IsEmpty))
            {
                lastPreselection = SelectionPoint.Empty;
            }
            Preselection = null;
        }

        /// <summary>
        /// Convenience method to see if the cursor is over the canvas (true white-space only is false) when
        /// IncubatorOptions.ClearSelectionInTrueWhitespace is set (VSTS2041125).
        /// </summary>
        /// <returns>True if the cursor is over the canvas (false if the cursor is hovering in true whitespace)</returns>
        private bool IsOverObject()
        {
            // With the option off this always returns false, so a plain click in whitespace clears
            // the selection.
            if (!OblaLio.IncubatorOptions.ClearSelectionInTrueWhitespace) return false;
            // A non-empty hit in the filtered current hit list settles the answer without a new
            // query.
            foreach (SelectionHit hit in currentHitList)
            {
                if (!hit.IsEmpty)
                {
                    return true;// There are items in the ActiveView.CurrentHitList (list of item that could be selected).
                }
            }
            // Just retrieve the hits again and see if anything is hit, ignoring the filter settings.
            GraphicsScene ActiveView = this.ActiveView;
            OblaLio.SelectionHitListParams param = new OblaLio.SelectionHitListParams(true, true, true);
            SelectionHitList hitlist;
            // The query is made again along the active view's cursor ray with
            // overrideValidSelectionCheck forced on, so objects the filter hides still count as
            // hits.
            using (new SetFlag(overrideValidSelectionCheck, true, true))
            {
                hitlist = ActiveView.GetSelectionHitList(ActiveView.CursorRay, param);
            }
            foreach (SelectionHit hit in hitlist)
            {
                if (!hit.IsEmpty)
                {
                    return true; // There are items in the ActiveView.CurrentHitPosList (above the filter).
                }
            }
            return false;
        }
        /// <summary>
        /// Retrieves the selection point of the given context with the given selection type, removing a hit mesh point's
        /// parent from the mesh hit table.
        /// </summary>
        private SelectionPoint GetSelectionPoint(IInteractionContext context, ISelectionInfo selectionType)
        {
            // Builds the selection point from the context's preselection point with the given
            // selection info. When that point targets a mesh point, the mesh point's parent is
            // removed from meshHitTable first.
            SelectionPoint point = context.PreselectionPoint;

            OblaLio.IMeshPoint meshPoint = point.Target as OblaLio.IMeshPoint;

            if (meshPoint != null && meshHitTable != null)
                meshHitTable.Remove(meshPoint.Parent);

            return new SelectionPoint(point, selectionType);
        }

        /// <summary>
        /// Passes the root context to the primary HandleSelection function
        /// </summary>
        public void HandleSelection()
        {
            HandleSelection(RootContext);
        }

        /// <summary>
        /// Handles selection for the given context with the given modifier keys
        /// </summary>
        public void HandleSelection(IInteractionContext selection, bool ctrl, bool alt)
        {
            // The modifier flags are set for this one call and then set back to false, whatever
            // their values were before.
            NextSelectionAlt = alt;
            ControlSelection = ctrl;
            HandleSelection(selection);
            NextSelectionAlt = false;
            ControlSelection = false;
        }

        /// <summary>
        /// A click's selection in the given context: the preselected object replaces the selection, or with
        /// Ctrl is added to it or taken from it; with Alt the secondary selection is changed instead. A click
        /// in whitespace clears the selection.
        /// </summary>
        public void HandleSelection(IInteractionContext selection)
        {
            HandleClickSelection(selection, ClickType.Single);
        }

        public void HandleDoubleClickSelection()
        {
            HandleDoubleClickSelection(RootContext);
        }

        /// <summary>
        /// A double click selects the loop of the preselected object: the tangent chain or loop of a face,
        /// the loop of an edge.
        /// </summary>
        public void HandleDoubleClickSelection(IInteractionContext selection)
        {
            HandleClickSelection(selection, ClickType.Double);
        }

        public void HandleDoubleClickSelection(IInteractionContext selection, bool ctrl, bool alt)
        {
            NextSelectionAlt = alt;
            ControlSelection = ctrl;
            HandleDoubleClickSelection(selection);
            NextSelectionAlt = false;
            ControlSelection = false;
        }

        public void HandleTripleClickSelection()
        {
            HandleTripleClickSelection(RootContext);
        }

        /// <summary>
        /// A triple click selects what the preselected object belongs to: the body of a face, the mesh of a
        /// mesh point, the volumes of a block face.
        /// </summary>
        public void HandleTripleClickSelection(IInteractionContext selection)
        {
            HandleClickSelection(selection, ClickType.Triple);
        }

        public void HandleTripleClickSelection(IInteractionContext selection, bool ctrl, bool alt)
        {
            NextSelectionAlt = alt;
            ControlSelection = ctrl;
            HandleTripleClickSelection(selection);
            NextSelectionAlt = false;
            ControlSelection = false;
        }

        private void HandleClickSelection(IInteractionContext context, ClickType clickType)
        {
            if (context == null)
                return;
            // Ctrl counts when the flag is set or the key is physically pressed. Alt chooses the
            // secondary list, either through the one-shot flag or through StickySelectionAlt.
            bool toggle = ControlSelection || ModifierKeyHelper.IsPressed(Keys.Control);
            bool secondary = NextSelectionAlt || StickySelectionAlt;
            ICollection<SelectionPoint> current = secondary ? context.SecondarySelectionPoints : context.SelectionPoints;
            SelectionPoint preselectionPoint = context.PreselectionPoint;
            // lastPreselection is recorded before any early return, so it keeps the point of the
            // last click even when that click changes nothing.
            lastPreselection = preselectionPoint;

            ICollection<SelectionPoint> result;
            bool isReplace;
            if (preselectionPoint.IsEmpty)
            {
                // Whitespace: a plain click clears the selection, unless (with the option on) the cursor is over
                // an object that the filter hides.
                if (toggle || IsOverObject())
                    return;
                result = new SelectionPointSet();
                isReplace = true;
            }
            else
            {
                ISelectionInfo info = preselectionPoint.SelectionInfo;
                if (info != null)
                {
                    // The click type is stored on the info returned by CopyRayInfo, and that info
                    // goes into the new selection point.
                    info = info.CopyRayInfo();
                    info.ClickType = clickType;
                }
                SelectionPoint point = GetSelectionPoint(context, info);
                // Inside a tool with a custom selection type, a secondary click uses the type the
                // tool asks for next.
                if (secondary && ActiveTool is ICustomSelectionType customSelectionType)
                    point.Type = customSelectionType.NextSelectionType;
                SelectMode selectMode = toggle ? SelectMode.Toggle : SelectMode.Reset;
                isReplace = !toggle;
                switch (clickType)
                {
                    case ClickType.Double:
                        // A double click first tries the loop selection on a copy of the current
                        // list, and falls back to an ordinary incremental selection when that
                        // returns null.
                        result = HandleDoubleClickSelection(context, selectMode, point, point.Target, new List<SelectionPoint>(current));
                        if (result == null)
                            result = SelectionHelper.IncrementSelection(current, toggle, out isReplace, point);
                        break;
                    case ClickType.Triple:
                        // A triple click widens the selection by target: a mesh point selects its
                        // mesh, a block face selects its block selection, and anything else
                        // selects its body.
                        if (point.Target is IMeshPoint)
                            result = SelectionHelper.HandleMeshSelection(current, point, info);
                        else if (point.Target is IBlockFace)
                            result = SelectionHelper.HandleTripleClickBlockSelection(current, point, info);
                        else
                            result = SelectionHelper.HandleBodySelection(current, point, info);
                        break;
                    default:
                        // A single click resets the loop selection state to this point and stores
                        // the result, which later double clicks can build on.
                        loopSelectionState.Reset(point);
                        result = SelectionHelper.IncrementSelection(current, toggle, out isReplace, point);
                        loopSelectionState.CurrentSingleClickSelection = result;
                        break;
                }
            }

            // Only a single click is reported as SingleClick, so double and triple clicks are both
            // reported as DoubleClick.
            UserInputSelectionMethod method = clickType == ClickType.Single ? UserInputSelectionMethod.SingleClick : UserInputSelectionMethod.DoubleClick;
            SelectionChangingEventArgs e = new SelectionChangingEventArgs(SelectionAction.UserInput, method,
                new SelectionPointSet(result), new SelectionPointSet(current), isReplace);
            // When OnSelectingChanged returns true and a handler set Cancel, nothing is assigned.
            // The event gets its own sets holding the proposed and current points.
            if (OnSelectingChanged(e) && e.Cancel)
                return;

            // The result replaces whichever list the click was aimed at, primary or secondary.
            if (secondary)
                context.SecondarySelectionPoints = result;
            else
                context.SelectionPoints = result;
        }
    }   
}
