/*
 * Computes and draws the deviation and clearance between two objects picked in an interaction
 * window: a mesh and a solid body, two meshes or two bodies. Enabling the tool hooks window and
 * session events, creates deviation data from the shared options panel and stores it in a static
 * per-window table. Disabling restores how both objects are drawn and disposes the data. Selection
 * changes and swaps queue UpdateDeviation, which rebuilds source and target from the current
 * selection, hides the source, styles the target and creates the deviation. Session updates
 * recompute when either object's master definition update state changes.
 */
using System.Linq;
using Melmedex;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Nominal;
using OblaLio.Numeric;
using OblaLio.SessionCore;
using OblaLio.Tools;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    public class AnalysisMeshClearanceTool : WindowTool, IHasToolOptions, ISelectionPostFilter, IRenderAnalysisTool, IHasToolHints, ITreeHandler
    {

        /// <summary>
        /// Static, so one panel is shared by every instance; its current settings seed each new
        /// deviation data, and only the active window refreshes it.
        /// </summary>
        private static AnalysisToolsOptionsPanel options = new AnalysisToolsOptionsPanel();
        
        public UserControl OptionsPanel
        {
            get { return options; }
        }

        public string OptionsPanelName
        {
            get { return Properties.Resources.AnalysisToolsOptionsTitle; }
        }

        public event EventHandler PanelChanged = (sender, e) => { };

        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null)
                PanelChanged(this, EventArgs.Empty);
        }

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
        }
        /// <summary>
        /// The body for which deviations are computed
        /// </summary>
        public IEvaluation Target
        {
            get
            {
                return deviationData.Target;
            }
        }

        /// <summary>
        /// Keyed by the chosen source and target, or by a clicked target; IsValid uses it to reject
        /// picking an object, or a face of a body, that is already chosen.
        /// </summary>
        private Dictionary<IEvaluation, SelectionPoint> selection = new Dictionary<IEvaluation, SelectionPoint>();

        /// <summary>
        /// Static and keyed by window, so each window has at most one deviation data across all
        /// tool instances. Entries are added on enable and removed on disable or when a disposed
        /// window is found after an active-window change.
        /// </summary>
        private static Dictionary<IInteractionWindow, AnalysisDeviationData> deviationDataTable = new Dictionary<IInteractionWindow, AnalysisDeviationData>();

        /// <param name="window">
        /// Interaction window associated with the tool.
        /// </param>
        public bool TryGetAnalysisDeviationData(IInteractionWindow window, out AnalysisDeviationData data)
        {
            return deviationDataTable.TryGetValue(window, out data);
        }

        private AnalysisDeviationData deviationData;

        private AnalysisMeshClearanceToolHandler handler;

        public AnalysisMeshClearanceTool(IInteractionWindow window)
            : base(window)
        {
            handler = new AnalysisMeshClearanceToolHandler(window, this);
        }

        
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning when the value is unchanged keeps events from being hooked twice. It
                // also stops Dictionary.Add from throwing on a window that already has an entry.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;
                EnableHandler(handler, value);

                IInteractionWindow window = Window;
                if (value)
                {
                    // Hook up
                    window.PushSelectionPostFilter(this);
                    window.SelectionChanged += SelectionChanged;
                    window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                    window.ActiveToolChanged += window_ActiveToolChanged;
                    InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
                    Session.Current.Updated += SessionUpdated;

                    deviationData = new AnalysisDeviationData(options.DeviationSamplingMode,
                        options.DeviationSamplingPercentage,
                        options.DeviationSamplingLength,
                        options.DeviationTolerance,
                        options.DeviationDefaultNegColor,
                        options.DeviationDefaultPosColor,
                        options.DeviationEqlColor,
                        options.ShowSamplingPoints,
                        options.ShowTarget,
                        options.TransparentTarget);

                    deviationDataTable.Add(window, deviationData);

                    // Computes straight away from whatever is already selected in the window.
                    UpdateDeviation();
                }
                else
                {
                    // Unhook
                    if (deviationDataTable.TryGetValue(window, out deviationData))
                    {
                        deviationDataTable.Remove(window);

                        if (deviationData.Source != null)
                        {
                            window.SetSkipDrawSelection(deviationData.Source, false);
                            SetInvisible(deviationData.Source, false);
                        }
                        if (deviationData.Target != null)
                        {
                            window.SetSkipDrawSelection(deviationData.Target, false);
                            UpdateTargetAppearance(deviationData.Target, true, false);
                        }

                        deviationData.Dispose();
                        deviationData = null;
                    }
                    selection.Clear();
                    window.SelectionChanged -= SelectionChanged;
                    window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                    window.ActiveToolChanged -= window_ActiveToolChanged;
                    InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
                    Session.Current.Updated -= SessionUpdated;
                    window.PopSelectionPostFilter(this);
                }
            }
        }

        /// <summary>
        /// Re-applies the target style and hides the source only when this window is active, its
        /// active tool is this kind of tool, and the data holds objects.
        /// </summary>
        void window_ActiveToolChanged(object sender, ToolChangedEventArgs e)
        {
            IInteractionWindow window = Window;

            if (window == InteractionWindow.ActiveWindow
                && window.ActiveTool is AnalysisMeshClearanceTool
                && deviationData != null
                && !deviationData.IsEmpty)
            {
                UpdateTargetAppearance(deviationData.Target, deviationData.ShowTarget, deviationData.TransparentTarget);
                if (deviationData.Source != null)
                    SetInvisible(deviationData.Source, true);
            }
        }

        /// <summary>
        /// Every enabled instance handles this event. The field is cleared and then reloaded from
        /// the table for this tool's own window, so it follows the table entry.
        /// </summary>
        void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            deviationData = null;

            IInteractionWindow window = Window;
            if (window != null)
            {
                deviationDataTable.TryGetValue(window, out deviationData);
                if (window == InteractionWindow.ActiveWindow)
                {
                    // Only the active window refreshes the shared options panel, so the panel
                    // shows that window's data.
                    options.Update(window, this);
                    options.UpdateDeviationControls(deviationData);
                }

                if (deviationData != null)
                {
                    if (deviationData.Target != null)
                    {
                        UpdateTargetAppearance(deviationData.Target, deviationData.ShowTarget, deviationData.TransparentTarget);
                    }
                    if (deviationData.Source != null)
                    {
                        SetInvisible(deviationData.Source, true);
                    }
                }
            }

            // Remove dispose window.
            if (deviationDataTable.Count > 0)
            {
                // The keys are copied into an array first, because removing entries while
                // enumerating the dictionary's Keys would throw.
                IInteractionWindow[] windows = new IInteractionWindow[deviationDataTable.Count];
                deviationDataTable.Keys.CopyTo(windows, 0);
                foreach (IInteractionWindow w in windows)
                {
                    if (w.IsDisposed)
                    {
                        deviationDataTable[w].Dispose();

                        deviationDataTable.Remove(w);
                    }
                }
            }
        }

        /// <summary>
        /// Returns early unless both objects are set and still alive. A recompute happens only when
        /// the stored update states differ from the current master definitions. The appearance is
        /// re-applied on every session update.
        /// </summary>
        private void SessionUpdated(object sender, EventArgs eventArgs)
        {
            if (deviationData == null)
                return;
            if (deviationData.IsEmpty)
                return;
            if (!NominalHelper.IsAlive(deviationData.Target))
                return;
            if (!NominalHelper.IsAlive(deviationData.Source))
                return;

            ObjectId targetUpdateState = deviationData.Target.GetMaster().Definition.UpdateState;
            ObjectId sourceUpdateState = deviationData.Source.GetMaster().Definition.UpdateState;
            if (deviationData.TargetUpdateState != targetUpdateState || deviationData.SourceUpdateState != sourceUpdateState)
            {
                // The stored states are cleared while the recompute runs and are written back
                // afterwards even if it fails, so the same definitions will not trigger another
                // recompute.
                deviationData.SourceUpdateState = ObjectId.Empty;
                deviationData.TargetUpdateState = ObjectId.Empty;
                UpdateDeviationData();
                IUnits originalUnits = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
                // The min/max controls are shown in the units of the active window.
                options.UpdateDeivationMinMaxControls(deviationData, originalUnits);
                deviationData.SourceUpdateState = sourceUpdateState;
                deviationData.TargetUpdateState = targetUpdateState;
            }

            UpdateTargetAppearance(deviationData.Target, deviationData.ShowTarget, deviationData.TransparentTarget);
            if (deviationData.Source != null)
                SetInvisible(deviationData.Source, true);
        }

        /// <summary>
        /// If the source's path to its master starts with an abstract view, the source lives in a
        /// drawing view. In that case the target is converted to model space and replaced by its
        /// occurrence in the same drawing view, so both objects share one context. Otherwise the
        /// target is returned unchanged.
        /// </summary>
        private IEvaluation GetNewTarget(IEvaluation source, IEvaluation target)
        {
            IEvaluation newTarget = target;
            // The path is taken from the source parameter.
            IList<IInstance> path = source.GetPathToMaster();
            if (path.Count > 0 && path[0] is IAbstractView)
            {
                IDrawingView dsView = DrawingSheetHelper.TryGetViewOfOccurrence(source, true);
                newTarget = DrawingViewHelper.ConvertToModelSpace(target);
                newTarget = dsView.GetOccurrence<IEvaluation>(newTarget);
            }

            return newTarget;
        }

        private bool CreateDeviationData()
        {
            IEvaluation target = GetNewTarget(deviationData.Source, deviationData.Target);
            return deviationData.Create(deviationData.Source,
                                               deviationData.TmpBodyDisplay,
                                               target,
                                               Length,
                                               options.DeviationGraphics);
        }

        /// <summary>
        /// Does nothing unless data with objects exists. A false result from Create is turned into
        /// an exception, so both failure paths reset the deviation, clearing source, target and
        /// selection, and report the message on the status queue.
        /// </summary>
        internal void UpdateDeviationData()
        {
            if (deviationData != null && !deviationData.IsEmpty)
            {

                deviationData.Reset();
                UpdateSourceBodyDisplay();
                using (new SetWaitCursor(true))
                {
                    try
                    {
                        if (!CreateDeviationData())
                            throw new Exception(Properties.Resources.ComputeDeviationFailed);
                    }
                    catch (Exception e)
                    {
                        ResetDeviation();
                        Session.Current.StatusQueue.ReportStatus(e.Message, StatusMessageType.Standard);
                    }
                }
            }
        }

        /// <summary>
        /// The sign tells Create which sampling mode is used. Length mode with 2.5 gives 2.5,
        /// Percent mode with 25 gives -25, and any other mode, such as Off, gives 0.
        /// </summary>
        private double Length
        {
            get
            {
                double length = 0;
                if (options.DeviationSamplingMode == AnalysisDeviationSamplingMode.Length)
                {
                    length = options.DeviationSamplingLength;
                }
                else if (options.DeviationSamplingMode == AnalysisDeviationSamplingMode.Percent)
                {

                    length = -options.DeviationSamplingPercentage;
                }
                return length;
            }
        }

        public override ToolSectionRequirement SectionRequirement { get { return ToolSectionRequirement.Graphical; } }

        /// <summary>
        /// Accepts faces, bodies, mesh points and meshes that are not chosen already and whose
        /// parent is not chosen either. For example, a face of a chosen body is rejected through
        /// target.Parent. The target is also mapped into the context of each chosen object, and the
        /// mapped occurrence must not be chosen either.
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            bool valid = target is INominalFace || target is INominalBody || target is IMeshPoint || target is IMesh ;
            if (valid)
            {
                valid = !(selection.ContainsKey(target) || selection.ContainsKey(target.Parent));
                if (valid)
                {
                    foreach (IEvaluation eval in selection.Keys)
                    {
                        IEvaluation newTarget = GetNewTarget(eval, target);
                        if (newTarget != target)
                        {
                            valid = !(selection.ContainsKey(newTarget) || selection.ContainsKey(newTarget.Parent));
                            if (!valid)
                                break;
                        }
                    }
                }
            }
            return valid;
        }
        bool IRenderAnalysisTool.Render(GraphicsScene scene, IAbstractView view, double pixelSize, bool highLight)
        {
            // Draws only when the deviation graphics are valid. The minimum distance is drawn only
            // when the distance and both locations are set. The method returns true in every case.
            if (deviationData != null && deviationData.IsGraphicsValid)
            {
                scene.DrawMeshToSolidDeviation(deviationData, view);
                if (deviationData.ClearanceDistance != null && deviationData.ClearanceLoc1 != null && deviationData.ClearanceLoc2 !=null)
                {
                    IUnits originalUnits = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);
                    scene.DrawMeshBodiesMinDistance(deviationData, view, originalUnits);
                }
            }
            return true;
        }
        bool IRenderAnalysisTool.IsRendered(IEvaluation eval)
        {
            return false;
        }

        /// <summary>
        /// Toggles the preselected object. The target is first mapped into the source's context. If
        /// the mapped target is already chosen, it is removed, and when no mapping took place the
        /// click is a deselect and ends there. Otherwise the picked point replaces the entry of its
        /// mapped occurrence. An empty preselection clears the whole selection.
        /// </summary>
        public void Click()
        {
            SelectionPoint p = CurrentContext.PreselectionPoint;
            if (!p.IsEmpty)
            {
                IEvaluation target = p.Target;
                if (deviationData.Source != null)
                    target = GetNewTarget(deviationData.Source, target);
                if (selection.ContainsKey(target))
                {
                    selection.Remove(target);
                    if (target == p.Target)
                        return;
                }
                selection[p.Target] = p;
                CurrentContext.SelectionPoints = selection.Values;
            }
            else
            {
                CurrentContext.ClearSelection();
            }
        }

        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            // A new selection is walked in its own order again, so an earlier swap does not carry
            // over. The update is queued through the journal on the application form rather than
            // run inline.
            deviationData.Reverse = false;
            JournalManager.Instance.JournalBeginInvoke(Application.Instance.ApplicationForm, (MethodInvoker)(() =>
                                              {
                                                  UpdateDeviation();
                                              }));
        }

        /// <summary>
        /// Reversing the walk order swaps the roles when the selection holds two meshes or two
        /// bodies, as traced in UpdateDeviation.
        /// </summary>
        public void SwapSourceTarget(bool reverse)
        {
            deviationData.Reverse = reverse;
            JournalManager.Instance.JournalBeginInvoke(Application.Instance.ApplicationForm, (MethodInvoker)(() =>
            {
                UpdateDeviation();
            }));
        }


        /// <summary>
        /// A lazy iterator; in the reverse case the collection is copied into an array first so it
        /// can be indexed from the end.
        /// </summary>
        static IEnumerable<SelectionPoint> WalkSelection(ICollection<SelectionPoint> selection, bool reverse)
        {
            if (reverse) // reverse the order
            {
                SelectionPoint[] points = selection.ToArray();
                for (int i = points.Length - 1; i >= 0; i--)
                {
                    yield return points[i];
                }
            }
            else    // keep the same order
            {
                foreach (SelectionPoint p in selection)
                {
                    yield return p;
                }
            }
        }

        /// <summary>
        /// The previous objects are kept so that any object that loses its role can have its
        /// appearance restored. Roles, update states and the selection dictionary are cleared and
        /// then rebuilt from the context's selection points.
        /// </summary>
        public void UpdateDeviation()
        {
            IEvaluation target = this.deviationData.Target;
            IEvaluation source = this.deviationData.Source;

            deviationData.Target = null;
            deviationData.Source = null;
            deviationData.SourceUpdateState = ObjectId.Empty;
            deviationData.TargetUpdateState = ObjectId.Empty;

            selection.Clear();
            bool result = false;
            deviationData.Reset();
            if (CurrentContext.SelectionPoints.Count > 0)
            {
                foreach (SelectionPoint p in WalkSelection(CurrentContext.SelectionPoints, deviationData.Reverse))
                {
                    // The first mesh becomes the source, and a later mesh pushes the current
                    // source into the target role. So with body B and mesh M, in either order, M
                    // is the source and B the target. With meshes M1 then M2, M2 is the source;
                    // reversed, M1 is the source.
                    if (p.Target is IMesh)
                    {
                        if (deviationData.Source != null)
                        {
                            deviationData.Target = deviationData.Source;
                            deviationData.Source = p.Target;
                        }
                        else
                        {
                            deviationData.Source = p.Target;
                        }
                    }
                    else
                    {
                        INominalBody body;

                        // A face stands for its parent body. The first body becomes the source and
                        // any later body overwrites the target, so with bodies B1 then B2, B1 is
                        // the source; reversed, B2 is the source.
                        INominalFace nominalFace = p.Target as INominalFace;
                        if (nominalFace != null)
                            body = nominalFace.Parent;
                        else
                            body = p.Target as INominalBody;
                        if(body != null)
                        {
                            if (deviationData.Source == null)
                                deviationData.Source = body;
                            else
                                deviationData.Target = body;
                        }
                    }
                }
            }

            IInteractionWindow window = Window;
            // An object that lost its role gets its selection drawing and normal appearance back.
            // If it moved to the other role, it is styled again below.
            if (target != deviationData.Target && target != null)
            {
                window.SetSkipDrawSelection(target, false);
                UpdateTargetAppearance(target, true, false);
            }
            if (source != deviationData.Source && source != null)
            {
                window.SetSkipDrawSelection(source, false);
                SetInvisible(source, false);
            }

            // Whole objects are stored with null selection info, which lets IsValid reject them
            // and their faces.
            if (deviationData.Source != null)
                selection[deviationData.Source] = new SelectionPoint(deviationData.Source, null);
            if (deviationData.Target != null)
                selection[deviationData.Target] = new SelectionPoint(deviationData.Target, null);

            // The computation runs only when both roles are filled. Their selection highlight is
            // switched off, the target follows the options and the source is hidden.
            if (deviationData.Target != null && deviationData.Source != null)
            {
                window.SetSkipDrawSelection(deviationData.Target, true);
                window.SetSkipDrawSelection(deviationData.Source, true);
                UpdateTargetAppearance(deviationData.Target, deviationData.ShowTarget, deviationData.TransparentTarget);
                if (deviationData.Source != null)
                    SetInvisible(deviationData.Source, true);

                UpdateSourceBodyDisplay();
                using (new SetWaitCursor(true))
                {
                    bool created;
                    try
                    {
                        created = CreateDeviationData();
                    }
                    catch (Exception e)
                    {
                        // Exceptions are only traced here and count as a failed creation, which
                        // resets the deviation and reports a standard status message.
                        Trace.WriteLine(e.Message);
                        created = false;
                    }

                    if (created) //if body deviation has been created, set the update state
                    {
                        // Update states are stored only on success; SessionUpdated compares
                        // against them to decide whether to recompute.
                        deviationData.SourceUpdateState = deviationData.Source.GetMaster().Definition.UpdateState;
                        deviationData.TargetUpdateState = deviationData.Target.GetMaster().Definition.UpdateState;
                    }
                    else
                    {
                        ResetDeviation();
                        Session.Current.StatusQueue.ReportStatus(Properties.Resources.ComputeDeviationFailed, StatusMessageType.Standard);
                    }
                    // Set whenever both objects were present, even if creation failed, so the
                    // scenes are redrawn after the reset.
                    result = true;
                }
            }
            options.UpdateDeviationControls(deviationData);
            if (result)
                window.UpdateScenes(UpdateSceneType.All, false, false);
        }

        /// <summary>
        /// Clears the computed data, gives both objects their selection drawing and normal
        /// appearance back, empties both roles and clears the window's selection.
        /// </summary>
        private void ResetDeviation()
        {
            deviationData.Reset();
            IInteractionWindow window = Window;
            if (deviationData.Source != null)
            {
                window.SetSkipDrawSelection(deviationData.Source, false);
                SetInvisible(deviationData.Source, false);
                deviationData.Source = null;
            }
            if (deviationData.Target != null)
            {
                window.SetSkipDrawSelection(deviationData.Target, false);
                UpdateTargetAppearance(deviationData.Target, true, false);
                deviationData.Target = null;
            }
            CurrentContext.SelectionPoints = EmptyCollection<SelectionPoint>.Default;
        }


        /// <summary>
        /// A temporary display of the source body's geometry is built only when sampling is not
        /// Off. The target's display comes from the scene context whether the target is a body or a
        /// mesh.
        /// </summary>
        private void UpdateSourceBodyDisplay()
        {
            INominalBody body = null;
            if (options.DeviationSamplingMode != AnalysisDeviationSamplingMode.Off)
            {
                if ((body = deviationData.Source as INominalBody) != null)
                    deviationData.TmpBodyDisplay = new BodyDisplayTmp(((IBodyForm)body.Form).Body);
            }
            if ((body = deviationData.Target as INominalBody) != null)
            {
                deviationData.TargetDisplay = GraphicsSceneContext.GetBodyDisplay(body);
            }
            else
            {
                IMesh mesh;
                if ((mesh = deviationData.Target as IMesh) != null)
                {
                    deviationData.TargetDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
                }
            }
        }


        /// <summary>
        /// Each hit on a mesh point is replaced in place by a hit on its parent mesh, and each hit
        /// on a face by a hit on its parent body. The approximate point and the distance along are
        /// kept, so preselection always offers whole objects.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
                return;
            for (int i = 0; i < e.Hitlist.Count; i++)
            {
                SelectionHit hit = e.Hitlist[i];
                IMeshPoint vertex;
                if ((vertex = hit.TargetEvaluation as IMeshPoint) != null)
                    e.Hitlist[i] = new SelectionHit(vertex.Parent, hit.ApproximatePoint, hit.DistanceAlong);
                INominalFace nominalFace;
                if ((nominalFace = hit.TargetEvaluation as INominalFace) != null)
                    e.Hitlist[i] = new SelectionHit(nominalFace.Parent, hit.ApproximatePoint, hit.DistanceAlong);
            }
        }

        public void SetTransparent(IEvaluation body, bool transparent)
        {
            if (transparent)
                Window.SetOverlayAppearance(body, new OverlayAppearance(OblaLio.FillStyle.Translucent), true);
            else
                Window.RemoveOverlayAppearance(body, true);
        }

        /// <summary>
        /// Adding the overlay hides the object. Removing the overlay brings back its normal
        /// appearance.
        /// </summary>
        public void SetInvisible(IEvaluation body, bool invisible)
        {
            if (invisible)
                Window.SetOverlayAppearance(body, new OverlayAppearance(null, null, false), true);
            else
                Window.RemoveOverlayAppearance(body, true);
        }
        /// <summary>
        /// Hidden takes priority over transparent; a visible, non-transparent target has its
        /// overlay removed.
        /// </summary>
        public void UpdateTargetAppearance(IEvaluation body, bool visible, bool transparent)
        {
            if (!visible)
                Window.SetOverlayAppearance(body, new OverlayAppearance(null, null, false), true);
            else if (transparent)
                Window.SetOverlayAppearance(body, new OverlayAppearance(OblaLio.FillStyle.Translucent), true);
            else
                Window.RemoveOverlayAppearance(body, true);
        }
        /// <summary>
        /// Clicking a chosen object in the tree clears the whole selection, which through
        /// SelectionChanged rebuilds an empty deviation. The method returns false in every case.
        /// </summary>
        public bool TreeClicked(IEvaluation obj)
        {
            if (selection.ContainsKey(obj))
            {
                CurrentContext.SelectionPoints = EmptyCollection<SelectionPoint>.Default;
            }
            return false;
        }

        /// <summary>
        /// The hint follows which roles are filled; when the source is a body or a mesh, the hint
        /// asks for a different kind of target.
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                if (deviationData.Source == null && deviationData.Target == null)
                    return Properties.HintResources.DeviationSelectSourceBody;
                if (deviationData.Target == null && deviationData.Source is INominalBody)
                    return Properties.HintResources.DeviationSelectMeshOrBody;
                if (deviationData.Target == null && deviationData.Source is IMesh)
                    return Properties.HintResources.DeviationSelectTargetBody;
                return Properties.HintResources.DeviationBothSelected;
            }
        }
    }
}
