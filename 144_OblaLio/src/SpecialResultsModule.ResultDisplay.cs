/*
 * Keeps the module's cutting-plane result display in step with the active interaction window's
 * section and with the user's on/off choices for each visualization tool. ResultProxy subscribes
 * to global window, settings and session events in SetEventHandlers, and to the active window's
 * own events in SetActiveWindowEventHandlers. Most of these handlers end in
 * SyncCuttingPlaneWithScSectionPlane, which in slice or cut mode copies the window's section frame
 * onto Result, and otherwise may take the frame from the cut-plane datum. ResultDisplay derives
 * each display flag from the module's tool proxies. Every setter snapshots the prior flags with
 * SetOldDisplayState before changing proxies, and the matching On...DisplayChanged method compares
 * against that snapshot to raise its event, resolve tool conflicts and refresh transparency and
 * mesh edges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation;
using OblaLio.VisualizationTool;

#pragma warning disable 1591
namespace OblaLio
{
    internal partial class SpecialResultsModule : BaseModule, UserInterface.ISpecialResultsModule
    {
        internal partial class ResultProxy : VisToolProxy, ISrResultProxy
        {
            /// <summary>
            /// In slice or cut mode this forces a full sync, so the result's cut plane and frame
            /// are reapplied even when nothing changed. In any other mode the proxy takes the
            /// cut-plane datum's frame, and a null datum leaves Frame as it is.
            /// </summary>
            public void EnsureSrPlaneLocation()
            {
                UserInterface.IInteractionWindow window = UserInterface.InteractionWindow.ActiveWindow;
                if (window != null && (window.SectionMode == UserInterface.SectionMode.Slice ||
                    window.SectionMode == UserInterface.SectionMode.Cut))
                {
                    // forceUpdate true skips both the Result.CutPlaneOn test and the
                    // lastSectionFrame comparison inside the sync. showSectionChanged false is
                    // harmless here, because that branch is only reached when the slice/cut branch
                    // does not return.
                    SyncCuttingPlaneWithScSectionPlane(false, true);
                    return;
                }
                IDatum datum = CutPlaneDatum;
                if (datum != null)
                {
                    Frame = datum.Frame;
                }
            }

            /// <summary>
            /// The initialized guard hooks the current active window only once per set/unset cycle.
            /// The global handlers below are added on every call, so each call must be paired with
            /// one UnsetEventHandlers call, or each event reaches these handlers once per extra
            /// subscription.
            /// </summary>
            void SetEventHandlers()
            {
                // if our window is currently active, attaching our things now
                if (!initialized)
                {
                    // Hooks only the window that is active right now. Windows that become active
                    // later are hooked through WindowActiveWindowChanged.
                    SetActiveWindowEventHandlers();
                    initialized = true;
                }

                // upon window change
                UserInterface.InteractionWindow.ActiveWindowChanged += WindowActiveWindowChanged;
                // Every graphics window receives the projection handler when it is created, not
                // only the active one. The removal handler takes it off again.
                UserInterface.GraphicsWindow.WindowAdded += GraphicsWindowOnWindowAdded;
                UserInterface.GraphicsWindow.WindowRemoved += GraphicsWindowOnWindowRemoved;

                UserSettings.Default.PropertyChanged += Preferences_PropertyChanged;
                // Both session handlers go through CutPlaneUpdateOnSessionEvents and return early
                // while the proxy is inactive.
                UserInterface.Session.Current.Updated += SessionUpdated;
                UserInterface.Session.Current.CommandCompleted += SessionCommandCompleted;
            }

            /// <summary>
            /// Must remove exactly the handlers added in SetEventHandlers, and the per-window handlers
            /// of every window that is still open.
            /// </summary>
            void UnsetEventHandlers()
            {
                // upon window change
                UserInterface.InteractionWindow.ActiveWindowChanged -= WindowActiveWindowChanged;
                UserInterface.GraphicsWindow.WindowAdded -= GraphicsWindowOnWindowAdded;
                UserInterface.GraphicsWindow.WindowRemoved -= GraphicsWindowOnWindowRemoved;

                UserSettings.Default.PropertyChanged -= Preferences_PropertyChanged;
                UserInterface.Session.Current.Updated -= SessionUpdated;
                UserInterface.Session.Current.CommandCompleted -= SessionCommandCompleted;

                // Runs every unhook lambda combined into the multicast delegate, and each lambda
                // also drops its own Disposed handler. Clearing the field keeps a second unset
                // from running them again.
                unhookWindows?.Invoke();
                unhookWindows = null;
                // Also removes the projection handler that GraphicsWindowOnWindowAdded gave each
                // remaining window. Removing a delegate that was never added is a no-op for C#
                // events.
                foreach (var graphicsWindow in UserInterface.GraphicsWindow.AllWindows)
                    graphicsWindow.ActiveViewProjectionChanged -= WindowOnActiveViewProjectionChanged;
                // Resetting the flag lets the next SetEventHandlers hook the active window again.
                initialized = false;
            }

            /// <summary>
            /// Removes the per-window handlers of each window hooked by SetActiveWindowEventHandlers.
            /// </summary>
            private Action unhookWindows;

            /// <summary>
            /// Each window gets its own handlers, detached again when that window or this proxy is
            /// disposed. A window made active twice receives the handlers twice, so each event then
            /// syncs twice.
            /// </summary>
            void SetActiveWindowEventHandlers()
            {
                OblaLio.UserInterface.IInteractionWindow window = UserInterface.InteractionWindow.ActiveWindow;
                // With no active window nothing is hooked and unhookWindows is left unchanged.
                if (window == null)
                    return;
                // on window changes
                window.ActiveViewProjectionChanged += WindowOnActiveViewProjectionChanged;
                ((UserInterface.IHasSectionSiteReadOnly)window).ShowSectionChanged += WindowOnShowSectionChanged;
                window.SectionPlaneChanged += WindowOnSectionPlaneChanged;

                // Declared as null first so the unhook lambda can capture the variable and
                // unsubscribe it. It is assigned before it is subscribed, so unhook always sees
                // the real handler.
                EventHandler onDisposed = null;
                Action unhook = () =>
                    {
                        // on window changes
                        window.ActiveViewProjectionChanged -= WindowOnActiveViewProjectionChanged;
                        ((UserInterface.IHasSectionSiteReadOnly)window).ShowSectionChanged -= WindowOnShowSectionChanged;
                        window.SectionPlaneChanged -= WindowOnSectionPlaneChanged;
                        window.Disposed -= onDisposed;
                    };
                // When the window is disposed, all three section and projection handlers and this
                // handler itself are removed.
                onDisposed = (object o, EventArgs args) => unhook();
                window.Disposed += onDisposed;
                // The lambda stays in the multicast delegate even after its window is disposed.
                // Running it again then only removes handlers that are already gone.
                unhookWindows += unhook;
            }

            private void WindowActiveWindowChanged(object sender, UserInterface.ActiveWindowChangedEventArgs e)
            {
                // Events that do not switch to a different window leave the hooks as they are.
                if (!e.WindowChanged)
                    return;
                SetActiveWindowEventHandlers();
            }

            private void GraphicsWindowOnWindowAdded(object sender1, SubjectEventArgs<UserInterface.GraphicsWindow> subjectEventArgs)
            {
                subjectEventArgs.Subject.ActiveViewProjectionChanged += WindowOnActiveViewProjectionChanged;
            }

            private void GraphicsWindowOnWindowRemoved(object sender1, SubjectEventArgs<UserInterface.GraphicsWindow> subjectEventArgs)
            {
                subjectEventArgs.Subject.ActiveViewProjectionChanged -= WindowOnActiveViewProjectionChanged;
            }

            /// <summary>
            /// A moved section plane syncs without forcing. Result.Frame is then reassigned only
            /// when CompareFrames does not report SameOrientation against lastSectionFrame.
            /// </summary>
            private void WindowOnSectionPlaneChanged(object sender, ValueChangedEventArgs<OblaLio.Geometry.IPlane> valueChangedEventArgs)
            {
                SyncCuttingPlaneWithScSectionPlane(false, false);
            }

            /// <summary>
            /// Showing or hiding the section forces an update and also enables the
            /// showSectionChanged branch used outside slice/cut mode.
            /// </summary>
            private void WindowOnShowSectionChanged(object sender, EventArgs e)
            {
                SyncCuttingPlaneWithScSectionPlane(true, true);
            }

            /// <summary>
            /// The projection matters because the sync orients a clipping plane against the view's
            /// screen Z direction.
            /// </summary>
            private void WindowOnActiveViewProjectionChanged(object sender, EventArgs e)
            {
                UserInterface.IInteractionWindow window = UserInterface.InteractionWindow.ActiveWindow;
                if (window == null ||
                  window.SectionMode == UserInterface.SectionMode.Off) return;

                // The sync reads window.ActiveView.ScreenDirZ for clipping planes, so a window
                // without an active view is skipped.
                if (window.ActiveView == null) return;
                SyncCuttingPlaneWithScSectionPlane(false, false);
            }

            void Preferences_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                // Settings changes are ignored while the main form closes. Only ClipSceneWithGrid
                // is handled, because it is one of the conditions for showing the plane in slice
                // or cut mode.
                if (MainForm.IsClosing) return;
                if (e.PropertyName != "ClipSceneWithGrid")
                    return;
                SyncCuttingPlaneWithScSectionPlane(true, true);
            }

            void SessionUpdated(object sender, SessionCore.UpdatedEventArgs e)
            {
                if (!IsActive)
                    return;
                CutPlaneUpdateOnSessionEvents();
            }

            void SessionCommandCompleted(object sender, CommandCommittedEventArgs e)
            {
                // Only commands that added an undo step trigger a refresh, and inactive proxies
                // ignore them.
                if (!e.UndoStepAdded)
                    return;
                if (!IsActive)
                    return;
                CutPlaneUpdateOnSessionEvents();
            }

            void CutPlaneUpdateOnSessionEvents()
            {
                // The plane is only repositioned while at least one solution body is active.
                if (SrBodyManagerHelper.AnyActiveBodies)
                    EnsureSrPlaneLocation();
            }

            public VisualizationTool.RayCasterMode RayCasterMode
            {
                get { return Result.RayCasterMode; }
                // After the ray caster mode changes, visibility is reapplied. The proxy is hidden
                // while the surface animation tool is visible, otherwise it copies ResultData's
                // visibility if that data is alive, and otherwise Visible stays as it was.
                set
                {
                    Result.RayCasterMode = value;
                    if (SrSurfaceAnimationTool.Instance.Visible)
                        this.Visible = false;
                    else if (ResultData.IsAlive())
                        Visible = ResultData.Visible;
                }
            }

            /// <summary>
            /// Returns at once without an active window or a current solution. In slice or cut
            /// mode, with the proxy visible and either its cut plane or ClipSceneWithGrid on, it
            /// turns Result's cut plane on, orients and caches the frame, and returns. In every
            /// other case it acts only when showSectionChanged is true and the proxy is visible.
            /// </summary>
            void SyncCuttingPlaneWithScSectionPlane(bool showSectionChanged = false, bool forceUpdate = false)
            {
                UserInterface.IInteractionWindow window = UserInterface.InteractionWindow.ActiveWindow;
                if (window == null || this.SpecialResults.SolutionManager.CurrentSolution == null)
                {
                    return;
                }

                // Consistency verification
                if (window.SectionMode == UserInterface.SectionMode.Slice ||
                    window.SectionMode == UserInterface.SectionMode.Cut)
                {
                    if (Visible && (CutPlaneOn || UserSettings.Default.ClipSceneWithGrid))
                    {
                        // Without forceUpdate, the cut plane and slice display are set only when
                        // Result's cut plane is currently off, so repeated syncs do not re-run
                        // SetSlicePlaneDisplay.
                        if (forceUpdate || !Result.CutPlaneOn)
                        {
                            Result.CutPlaneOn = true;
                            if (IsSlicePlane)
                                Result.SetSlicePlaneDisplay();
                        }

                        // Get OblaLio section frame
                        OblaLio.Geometry.IFrame srFrame =
                          window.SectionPlane.Frame;

                        // A clipping plane's normal is turned to face the viewer. For example,
                        // screen Z (0,0,1) against section DirZ (0,0,1) gives a dot product of 1,
                        // so the frame is rebuilt at the same origin with DirZ (0,0,-1). A dot
                        // product of exactly 0 keeps the frame, and slice planes are never
                        // flipped.
                        if (!IsSlicePlane && OblaLio.Geometry.Vector.Dot(window.ActiveView.ScreenDirZ, srFrame.DirZ) > 0.0)
                        {
                            srFrame = new OblaLio.Geometry.Frame(srFrame.Origin, -srFrame.DirZ);
                        }

                        // lastSectionFrame holds the last frame given to Result. It is null before
                        // the first assignment, which forces that assignment, and afterwards an
                        // unchanged orientation skips the reassignment.
                        if (forceUpdate || lastSectionFrame == null || !Geometry.FrameBase.CompareFrames(lastSectionFrame, srFrame).Equals(OblaLio.Geometry.GeometryComparison.SameOrientation))
                        {
                            Result.Frame = srFrame;
                            lastSectionFrame = srFrame;
                        }
                        // Returning here means that, while the section plane is displayed, the
                        // datum frame used below never overrides the window's frame.
                        return;
                    }
                }

                // Sync SpecialResults section frame
                if (showSectionChanged)
                {
                    if (Visible)
                    {
                        if (CutPlaneOn)
                        {
                            IDatum datum = CutPlaneDatum;
                            if (datum != null)
                            {
                                // Unlike the slice/cut path, this assigns the proxy's own Frame
                                // from the datum, not Result.Frame, and a null datum changes
                                // nothing.
                                Frame = datum.Frame;
                            }
                        }
                        else
                        {
                            // Result's cut plane is switched off to match the proxy's CutPlaneOn
                            // being false. A hidden proxy leaves Result untouched.
                            Result.CutPlaneOn = false;
                        }
                    }
                }
            }

            /// <summary>
            /// The form the display settings call with a named flag (always false there): the cutting
            /// plane follows the window's section as above; the flag hands on as showSectionChanged.
            /// </summary>
            void SyncCuttingPlaneWithScSectionPlane(bool syncScWithCuttingPlane)
            {
                SyncCuttingPlaneWithScSectionPlane(showSectionChanged: syncScWithCuttingPlane, forceUpdate: false);
            }
        }

        internal partial class ResultDisplay : IDisposable
        {
            /// <summary>
            /// The owning module. Every display property returns false or does nothing while it is
            /// null.
            /// </summary>
            SpecialResultsModule specialResults;

            MainForm mainForm;

            /// <summary>
            /// The display of the module's results in the main form; it follows the module's
            /// solver state until disposed.
            /// </summary>
            public ResultDisplay(SpecialResultsModule specialResults)
            {
                this.specialResults = specialResults;
                this.mainForm = MainForm.Instance;
                // The subscription lasts until Dispose, which removes exactly this handler.
                this.specialResults.SolverStateChanged += this.SpecialResults_SolverStateChanged;
            }

            SpecialResultsModule SpecialResults { get { return specialResults; } }
            OblaLio.SpecialResultsFoundation.ISpecialResultsSolutionManager SolutionManager { get { return specialResults.SolutionManager; } }
            UserInterface.IInteractionWindow ActiveWindow { get { return UserInterface.InteractionWindow.ActiveWindow; } }

            /// <summary>
            /// Each of these events is raised by its On...DisplayChanged method, and only when the
            /// live value differs from oldDisplaySnapShot.
            /// </summary>
            public event EventHandler ResultDisplayChanged;
            public event EventHandler CutPlaneDisplayChanged;
            public event EventHandler StreamlineDisplayChanged;
            public event EventHandler ParticleDisplayChanged;
            public event EventHandler VectorDisplayChanged;
            public event EventHandler LICDisplayChanged;
            public event EventHandler DeformationDisplayChanged;

            public void Dispose()
            {
                this.SpecialResults.SolverStateChanged -= this.SpecialResults_SolverStateChanged;
            }

            private void SpecialResults_SolverStateChanged(object sender, EventArgs e)
            {
                // Visibility is rebuilt from tool data only when the solver UI state becomes
                // Running; every other state is ignored.
                if (this.SpecialResults.solverUIState == UISolverState.Running)
                    this.RestoreVisibilityFromToolData();
            }

            /// <summary>
            /// Read by the streamline, particle, vector and LIC change handlers, which skip turning
            /// off deformation and hiding results while it is set.
            /// </summary>
            public Flag IsRestoringVisibility { get; set; }

            void RestoreVisibilityFromToolData()
            {
                // The restore runs inside a SetFlag using block on IsRestoringVisibility, so
                // turning several tools back on does not make them switch each other off.
                using (new SetFlag(this.IsRestoringVisibility, true, true))
                {
                    bool anyVisible = false;
                    // Each tool type is turned on if at least one of its proxies has visible tool
                    // data. The break stops the inner scan early because the setter already
                    // applies to all proxies of that type. For example, with three streamline
                    // proxies where only the second is visible, StreamlinesOn becomes true and all
                    // three are shown.
                    foreach (System.Collections.Generic.KeyValuePair<VisualizationToolType, System.Collections.Generic.ICollection<VisualizationTool.IVisualizationToolProxy>> allToolProxy in this.SpecialResults.allToolProxies)
                    {
                        foreach (VisualizationTool.IVisualizationToolProxy proxy in allToolProxy.Value)
                        {
                            VisualizationTool.IHasVisToolData hasVisToolData = proxy as VisualizationTool.IHasVisToolData;
                            if (hasVisToolData != null && hasVisToolData.ToolData.Visible)
                            {
                                anyVisible = true;
                                SetResultDispByType(allToolProxy.Key, true);
                                break;
                            }
                        }
                    }
                    // When no tool data is visible at all, the cut-plane result is shown by
                    // default.
                    if (!anyVisible)
                        this.ResultShown = true;
                }
            }

            /// <summary>
            /// CutPlane maps to ResultShown, not to CutPlaneOn. Tool types without a case here are
            /// ignored.
            /// </summary>
            void SetResultDispByType(VisualizationToolType visToolType, bool isOn)
            {
                switch (visToolType)
                {
                    case VisualizationToolType.CutPlane:
                        ResultShown = isOn;
                        break;
                    case VisualizationToolType.Streamlines:
                        StreamlinesOn = isOn;
                        break;
                    case VisualizationToolType.Particles:
                        ParticlesOn = isOn;
                        break;
                    case VisualizationToolType.Vectors:
                        VectorsOn = isOn;
                        break;
                    case VisualizationToolType.Lic:
                        LICOn = isOn;
                        break;
                    case VisualizationToolType.Deformation:
                        DeformationOn = isOn;
                        break;
                }
            }

            /// <summary>
            /// Flag values captured just before the latest setter changed any proxies.
            /// UpdateMeshEdgeDisplay also reads it to tell whether any display was on before.
            /// </summary>
            ResultDisplaySnapShot oldDisplaySnapShot;

            ResultDisplaySnapShot GetCurrentDisplaySnapShot()
            {
                // Each argument is read live from the tool proxies, in the same order as the
                // snapshot's fields.
                return new ResultDisplaySnapShot(
                  ResultShown, CutPlaneOn, StreamlinesOn, ParticlesOn,
                  VectorsOn, LICOn, DeformationOn);
            }

            /// <summary>
            /// Filled by TurnOffAllDisplay. RestoreDisplayState re-enables the display only once it
            /// has been set, and only its presence is tested there.
            /// </summary>
            ResultDisplaySnapShot? backupState = null;
            /// <summary>
            /// The user's own mesh-edge setting, saved when the first display turns on and restored
            /// when the last one turns off.
            /// </summary>
            bool userShowMeshEdges = false;
            bool? lastKnownDeformationOnValue = null;

            /// <summary>
            /// Every setter calls this before touching proxies, so the Is...DisplayChanged
            /// properties compare the new state with the state just before that change.
            /// </summary>
            void SetOldDisplayState()
            {
                oldDisplaySnapShot = GetCurrentDisplaySnapShot();
            }

            /// <summary>
            /// Each of these compares a live value with the snapshot, so it is only meaningful
            /// right after a setter took a snapshot.
            /// </summary>
            public bool IsResultShownDisplayChanged { get { return ResultShown != oldDisplaySnapShot.ResultShown; } }
            public bool IsCutPlaneDisplayChanged { get { return CutPlaneOn != oldDisplaySnapShot.CutPlaneOn; } }
            public bool IsStreamlinesDisplayChanged { get { return StreamlinesOn != oldDisplaySnapShot.StreamlinesOn; } }
            public bool IsParticlesDisplayChanged { get { return ParticlesOn != oldDisplaySnapShot.ParticlesOn; } }
            public bool IsVectorDisplayChanged { get { return VectorsOn != oldDisplaySnapShot.VectorsOn; } }
            public bool IsLICDisplayChanged { get { return LICOn != oldDisplaySnapShot.LICOn; } }
            public bool IsDeformationDisplayChanged { get { return DeformationOn != oldDisplaySnapShot.DeformationOn; } }

            /// <summary>
            /// The snapshot is taken before the display is disabled. The legend is hidden only when
            /// the solution manager holds at least one solution.
            /// </summary>
            public void TurnOffAllDisplay()
            {
                backupState = GetCurrentDisplaySnapShot();
                SpecialResults.DisableApolloDisplay();
                if (this.SolutionManager.AllSolutions.Any())
                    this.SpecialResults.ShowLegend(false);
            }

            /// <summary>
            /// The legend comes back whenever solutions exist, even if TurnOffAllDisplay never ran.
            /// </summary>
            public void RestoreDisplayState()
            {
                if (this.SolutionManager.AllSolutions.Any())
                    this.SpecialResults.ShowLegend(true);
                if (backupState != null)
                    SpecialResults.EnableApolloDisplay();
            }

            void OnResultsDisplayChanged()
            {
                // Nothing happens, not even a transparency or edge refresh, when the setter left
                // ResultShown unchanged.
                if (IsResultShownDisplayChanged)
                {
                    if (ResultDisplayChanged != null)
                        ResultDisplayChanged(this, EventArgs.Empty);
                    UpdateTransparency();
                    UpdateMeshEdgeDisplay();
                }
            }

            void OnCutPlaneDisplayChanged()
            {
                // Uses the same compare, raise and refresh pattern as the result display, keyed on
                // CutPlaneOn.
                if (IsCutPlaneDisplayChanged)
                {
                    if (CutPlaneDisplayChanged != null)
                        CutPlaneDisplayChanged(this, EventArgs.Empty);
                    UpdateTransparency();
                    UpdateMeshEdgeDisplay();
                }
            }

            void OnStreamlineDisplayChanged()
            {
                if (IsStreamlinesDisplayChanged)
                {
                    // Only a user turning streamlines on, and not a restore, resolves conflicts:
                    // deformation is turned off, and the cut-plane result is hidden when
                    // DisableResultsOnToolChange allows it. ResultShown's setter takes a new
                    // snapshot, so the later mesh-edge update compares against the state after
                    // that change.
                    if (!IsRestoringVisibility && StreamlinesOn)
                    {
                        if (DeformationOn)
                            DeformationOn = false;
                        if (DisableResultsOnToolChange())
                            ResultShown = false;
                    }
                    if (StreamlineDisplayChanged != null)
                        StreamlineDisplayChanged(this, EventArgs.Empty);
                    UpdateTransparency();
                    UpdateMeshEdgeDisplay();
                }
            }

            void OnParticleDisplayChanged()
            {
                if (IsParticlesDisplayChanged)
                {
                    // Same conflict rule as for streamlines: turning particles on turns off
                    // deformation and may hide the cut-plane result.
                    if (!IsRestoringVisibility && ParticlesOn)
                    {
                        if (DeformationOn)
                            DeformationOn = false;

                        if (DisableResultsOnToolChange())
                            ResultShown = false;
                    }
                    if (ParticleDisplayChanged != null)
                        ParticleDisplayChanged(this, EventArgs.Empty);
                    UpdateTransparency();
                    UpdateMeshEdgeDisplay();
                }
            }

            void OnVectorDisplayChanged()
            {
                if (IsVectorDisplayChanged)
                {
                    // Same conflict rule as for streamlines, applied when vectors turn on.
                    if (!IsRestoringVisibility && VectorsOn)
                    {
                        if (DeformationOn)
                            DeformationOn = false;
                        if (DisableResultsOnToolChange())
                            ResultShown = false;
                    }
                    if (VectorDisplayChanged != null)
                        VectorDisplayChanged(this, EventArgs.Empty);
                    UpdateTransparency();
                    UpdateMeshEdgeDisplay();
                }
            }

            void OnLICDisplayChanged()
            {
                if (IsLICDisplayChanged)
                {
                    // Same conflict rule as for streamlines, applied when LIC turns on.
                    if (!IsRestoringVisibility && LICOn)
                    {
                        if (DeformationOn)
                            DeformationOn = false;
                        if (DisableResultsOnToolChange())
                            ResultShown = false;
                    }
                    if (LICDisplayChanged != null)
                        LICDisplayChanged(this, EventArgs.Empty);
                    UpdateTransparency();
                    UpdateMeshEdgeDisplay();
                }
            }

            void OnDeformationDisplayChanged()
            {
                // Deformation has no conflict step of its own. The other tools turn it off
                // instead.
                if (IsDeformationDisplayChanged)
                {
                    if (DeformationDisplayChanged != null)
                        DeformationDisplayChanged(this, EventArgs.Empty);
                    UpdateTransparency();
                    UpdateMeshEdgeDisplay();
                }
            }


            /// <summary>
            /// Delegates to the shared static VisToolProxy update, so every tool's transparency is
            /// refreshed together.
            /// </summary>
            static void UpdateTransparency()
            {
                VisToolProxy.UpdateTransparency();
            }

            /// <summary>
            /// Mesh edges are hidden while any result or tool display is on, and the user's own
            /// setting is restored once all are off. The user value is saved only when the first
            /// display turns on, so the value saved before displays turned on is what gets restored. Skipped
            /// when no active solution body is a mesh.
            /// </summary>
            void UpdateMeshEdgeDisplay()
            {
                // Both ActiveWindow reads below depend on this check, because the property is
                // re-read from InteractionWindow each time.
                if (ActiveWindow is null)
                    return;

                if (!SrBodyManagerHelper.ActiveBodyManager.ActiveSolutionBodies.Any(b => b is IMesh))
                    return;

                var edgeDisplayOptions = ActiveWindow.EdgeDisplayOptions;

                // CutPlaneOn is left out, matching AnyDisplayOn, so switching only the cut plane
                // never changes the mesh edges.
                bool wasAnyDisplayOn = oldDisplaySnapShot.ResultShown || oldDisplaySnapShot.StreamlinesOn || oldDisplaySnapShot.ParticlesOn ||
                  oldDisplaySnapShot.VectorsOn || oldDisplaySnapShot.LICOn || oldDisplaySnapShot.DeformationOn;
                bool showMesh = false;
                // For example, with mesh edges on and every display off, turning streamlines on
                // makes AnyDisplayOn true while wasAnyDisplayOn is false. The saved value becomes
                // true and showMesh stays false, so the edges are hidden. When the last display
                // turns off again, showMesh is the saved true and the edges return.
                if (!AnyDisplayOn)
                {
                    showMesh = userShowMeshEdges;
                }
                else if (!wasAnyDisplayOn)
                    this.userShowMeshEdges = edgeDisplayOptions.ShowMeshEdges;

                // The options are rebuilt with every flag copied unchanged except ShowMeshEdges.
                ActiveWindow.EdgeDisplayOptions =
                  new UserInterface.EdgeDisplayOptions(
                    edgeDisplayOptions.ShowRegularEdges,
                    edgeDisplayOptions.ShowLaminarEdges,
                    edgeDisplayOptions.ShowTangentEdges,
                    edgeDisplayOptions.ShowSilhouetteEdges,
                    edgeDisplayOptions.ShowSoftEdges,
                    showMesh,
                    edgeDisplayOptions.ShowMeshOpenEdges,
                    edgeDisplayOptions.ShowMeshNonManifoldEdges);
            }

            /// <summary>
            /// Returns true only when the result is shown, a cut-plane proxy exists, the cut plane
            /// is either off or a clipping plane, and the render method is not Edges, Points or
            /// PointsAndEdges. Any missing condition keeps the result visible next to the newly
            /// enabled tool.
            /// </summary>
            bool DisableResultsOnToolChange()
            {
                if (ResultShown)
                {
                    ResultsRenderMethod renderMethod;
                    if (!TryGetRenderMethod(out renderMethod))
                        return false;
                    // IsClippingPlane is false both for a slice plane and when there is no active
                    // result proxy, so either case keeps the result.
                    if (CutPlaneOn && !IsClippingPlane)
                        return false;
                    if (renderMethod == ResultsRenderMethod.Edges ||
                       renderMethod == ResultsRenderMethod.Points ||
                       renderMethod == ResultsRenderMethod.PointsAndEdges)
                        return false;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// AnyVisToolDisplayOn leaves out ResultShown, and neither property counts CutPlaneOn.
            /// </summary>
            public bool AnyVisToolDisplayOn { get { return StreamlinesOn || ParticlesOn || VectorsOn || LICOn || DeformationOn; } }
            public bool AnyDisplayOn { get { return ResultShown || StreamlinesOn || ParticlesOn || VectorsOn || LICOn || DeformationOn; } }

            public bool ResultShown
            {
                get
                {
                    if (SpecialResults == null)
                        return false;
                    // True when any cut-plane proxy is visible; an empty proxy list gives false.
                    return SpecialResultsModule.GetToolProxies(VisualizationToolType.CutPlane).Any(d => d.Visible);
                }
                set
                {
                    if (this.SpecialResults == null)
                        return;

                    SetOldDisplayState();

                    System.Collections.Generic.ICollection<VisualizationTool.IVisualizationToolProxy> collection = null;
                    // With no cut-plane proxies, turning on creates tool data at the initial frame
                    // with an empty box and calls UpdateProxies if the dictionary still lacks the
                    // key. The indexer below throws KeyNotFoundException if the key is still
                    // missing after that. Turning off with no proxies returns below without
                    // raising any event.
                    if (!this.SpecialResults.allToolProxies.TryGetValue(VisualizationToolType.CutPlane, out collection) ||
                      !collection.Any())
                    {
                        //If value is not there, calling UpdateProxies to get created proxies
                        if (value)
                        {
                            this.SpecialResults.CreateToolDataEval(SolutionManager.CurrentSolution, SpecialResultsModule.ResultProxy.GetInitialFrame(), Box.Empty, VisualizationToolType.CutPlane, true);
                            if (!this.SpecialResults.allToolProxies.ContainsKey(VisualizationToolType.CutPlane))
                            {
                                SpecialResults.UpdateProxies();
                            }

                            collection = this.SpecialResults.allToolProxies[VisualizationToolType.CutPlane];
                        }
                    }

                    if (collection == null || !collection.Any())
                        return;

                    // Disposed proxies keep their state, and all others receive the new
                    // visibility.
                    foreach (VisualizationTool.IVisualizationToolProxy proxy in collection)
                    {
                        if (!proxy.IsDisposed)
                            proxy.Visible = value;
                    }

                    OnResultsDisplayChanged();
                }
            }

            public bool CutPlaneOn
            {
                get
                {
                    if (SpecialResults == null)
                        return false;
                    // Needs a cut-plane proxy that is both visible and has its cut plane on, so a
                    // hidden proxy with its cut plane on reads as false.
                    return SpecialResultsModule.GetToolProxies(VisualizationToolType.CutPlane).OfType<ISrResultProxy>().Any(d => d.Visible && d.CutPlaneOn);
                }
                set
                {
                    if (this.SpecialResults == null)
                        return;

                    SetOldDisplayState();

                    System.Collections.Generic.ICollection<VisualizationTool.IVisualizationToolProxy> collection = null;
                    if (!this.SpecialResults.allToolProxies.TryGetValue(VisualizationToolType.CutPlane, out collection) ||
                        !collection.Any())
                    {
                        //If value is not there, calling UpdateProxies to get created proxies
                        if (value)
                        {
                            // Same creation path as in ResultShown, using the initial frame and an
                            // empty box.
                            this.SpecialResults.CreateToolDataEval(SolutionManager.CurrentSolution, SpecialResultsModule.ResultProxy.GetInitialFrame(), Box.Empty, VisualizationToolType.CutPlane, true);
                            if (!this.SpecialResults.allToolProxies.ContainsKey(VisualizationToolType.CutPlane))
                            {
                                SpecialResults.UpdateProxies();
                            }

                            collection = this.SpecialResults.allToolProxies[VisualizationToolType.CutPlane];
                        }
                    }

                    if (collection == null || !collection.Any())
                        return;

                    // The foreach casts every element to ISrResultProxy, so a cut-plane proxy of
                    // any other type throws InvalidCastException.
                    foreach (VisualizationTool.ISrResultProxy proxy in collection)
                    {
                        if (!proxy.IsDisposed)
                            proxy.CutPlaneOn = value;
                    }

                    OnCutPlaneDisplayChanged();
                }
            }

            public bool IsClippingPlane
            {
                get
                {
                    var resultProxy = SpecialResults.ActiveResultProxy;
                    // Returns false when there is no active result proxy.
                    return resultProxy != null && !resultProxy.IsSlicePlane;
                }
            }

            bool TryGetRenderMethod(out ResultsRenderMethod renderMethod)
            {
                renderMethod = ResultsRenderMethod.None;
                // The render method comes from the first cut-plane proxy only, and returns false
                // when none exists, which leaves renderMethod as None.
                var resultProxy = SpecialResultsModule.GetToolProxies(VisualizationToolType.CutPlane).OfType<VisualizationTool.ISrResultProxy>().FirstOrDefault();
                if (resultProxy == null)
                    return false;
                renderMethod = (ResultsRenderMethod)resultProxy.RenderMethod;
                return true;
            }

            public bool StreamlinesOn
            {
                get
                {
                    if (SpecialResults == null)
                        return false;
                    // True when any streamline proxy is visible.
                    return SpecialResultsModule.GetToolProxies(VisualizationToolType.Streamlines).Any(d => d.Visible);
                }
                set
                {
                    if (this.SpecialResults == null)
                        return;

                    SetOldDisplayState();

                    var collection = SpecialResultsModule.GetToolProxies(VisualizationToolType.Streamlines);
                    if (!collection.Any())
                    {
                        //If value is not there, calling UpdateProxies to get created proxies
                        if (value)
                        {
                            bool turnOn = false;
                            // For fluid solutions, streamlines are first seeded at all inlets. If
                            // that reports success, collection keeps the value read before, and
                            // the loop below shows whatever it now holds.
                            if (SolutionManager.IsFluidSolution())
                            {
                                /// Turn on streamlines for inlets when supported
                                System.Collections.Generic.ICollection<ISrVisualizationToolData> toolDatas;
                                turnOn = this.SpecialResults.AddStreamlinesToAllInlets(true, out toolDatas);
                            }
                            if (!turnOn)
                            {
                                /// If inlets are not supported, use the regular behavior.
                                var initialFrameAndBox = StreamlineToolProxy.GetInitialFrame();
                                // Unlike the cut plane, the initial streamline tool uses both a
                                // frame and a bounding box from StreamlineToolProxy.
                                this.SpecialResults.CreateToolDataEval(SolutionManager.CurrentSolution, initialFrameAndBox.Item1, initialFrameAndBox.Item2, VisualizationToolType.Streamlines, true);
                                if (!this.SpecialResults.allToolProxies.ContainsKey(VisualizationToolType.Streamlines))
                                {
                                    SpecialResults.UpdateProxies();
                                }

                                collection = this.SpecialResults.allToolProxies[VisualizationToolType.Streamlines];
                            }
                        }
                    }

                    if (collection == null)
                        return;

                    // Disposed proxies are skipped, and OnStreamlineDisplayChanged then compares
                    // the result with the snapshot taken at the start of the setter.
                    foreach (VisualizationTool.IVisualizationToolProxy proxy in collection)
                    {
                        if (!proxy.IsDisposed)
                            proxy.Visible = value;
                    }

                    OnStreamlineDisplayChanged();
                }
            }
        }
    }
}
#pragma warning restore 1591
