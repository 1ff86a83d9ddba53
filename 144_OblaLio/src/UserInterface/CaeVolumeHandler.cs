/*
 * Runs an interactive tool that builds a volume body from picked geometry: the user picks sealing
 * edge loops, sealing faces, cap faces and seed points, and the handler filters and validates each
 * pick against the current mode. It then runs CreateVolumeExtractBodyCommand, either to create the
 * volume or to produce preview graphics. Enabling the handler subscribes its window, session, key,
 * slider and UI-command handlers; disabling removes them, stops any running animation and clears
 * overlays. While the pointer is over an edge of a closed body, a cached loop lookup adds a
 * whole-loop proxy to the preselection hits, and the handler's own comparer ranks that proxy ahead
 * of plain edges. The preview is a shell that grows with a 0–1000 slider, which a Forms timer can
 * animate and Render reads on every redraw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Commands.Script;
using OblaLio.Collections;
using OblaLio.Disco;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;
using Line = OblaLio.Geometry.Line;
using Matrix = OblaLio.Geometry.Matrix;
using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The class serves as its own selection-hit comparer, handed out by TryGetComparer. It also
    /// chooses the selection bucket for each pick and draws the preview on top of the scene through
    /// ICustomRender.
    /// </summary>
    internal class CaeVolumeHandler : AbstractClickInteractionHandler, IToolGuide, IComparer<SelectionHit>, ICustomSelectionBucket, ICustomRender
    {
        /// <summary>
        /// These option flags are toggled by the CaeVolume* UI commands. They are passed unchanged
        /// to CreateVolumeExtractBodyCommand.Create on every preview and every completion, so a
        /// change takes effect on the next run.
        /// </summary>
        private bool mergeCreatedVolume;
        private bool createShareTopology;
        private bool imprintCappingEdges;
        /// <summary>
        /// While this is true, StartClick and IsValid reject picks, the preview slider is enabled,
        /// and Render draws the preview shell.
        /// </summary>
        private bool previewInsideFaces;
        /// <summary>
        /// This holds the preview data kept from the last preview run. Readers prefer the body
        /// graphics when both fields are set. DisposeBodyDisplay releases both and sets them to
        /// null, and the null checks elsewhere use that to mean no preview.
        /// </summary>
        private VolumeExtractBodyGraphics volumeExtractGraphics;
        private VolumeExtractMeshGraphics volumeExtractMeshGraphics;

        private readonly CaeVolumeTool tool;

        public CaeVolumeHandler(IInteractionWindow window, CaeVolumeTool tool)
            : base(window)
        {
            this.tool = tool;
        }

        public enum ToolMode { PickingSealingLoops, PickingSealingFaces, PickingCapFaces, PickingSeed }
        private ToolMode mode;

        /// <summary>
        /// The cache maps each hovered edge to its loop occurrences, or to null when no valid loop
        /// exists. It is never cleared here, so an entry stays for the life of the handler.
        /// </summary>
        private readonly IDictionary<IEvaluation, ICollection<INominalEdge>> loopCache = new Dictionary<IEvaluation, ICollection<INominalEdge>>();
        /// <summary>
        /// The tracker holds the transparent overlays put on involved bodies after a run. They are
        /// cleared on a new click, on every mode switch, on a session roll and when the handler is
        /// disabled.
        /// </summary>
        private readonly OverlayAppearanceTracker overlayAppearanceTracker = new OverlayAppearanceTracker();

        /// <summary>
        /// animateCount is a fractional position measured in preview steps and is advanced by
        /// animateStep on each 60 ms tick. animatingOnce makes a run stop at the last step instead
        /// of holding there for a replay.
        /// </summary>
        private Timer animator;
        private bool animating;
        private bool animatingOnce;
        private double animateStep;
        private double animateCount;

        public bool Animating
        {
            get { return this.animating; }
        }

        /// <summary>
        /// Both images are stored in static fields on first use, so every handler instance shares
        /// the same image objects.
        /// </summary>
        private static Image stopImage;
        private Image StopImage
        {
            get
            {
                if (stopImage == null)
                {
                    stopImage = ImageResources.TransportStop;
                }
                return stopImage;
            }
        }

        private static Image playImage;
        private Image PlayImage
        {
            get
            {
                if (playImage == null)
                {
                    playImage = ImageResources.TransportPlay;
                }
                return playImage;
            }
        }

        /// <summary>
        /// Selection state lives in the tool's context, not in the handler, so every selection read
        /// and write below goes through the tool.
        /// </summary>
        public override IInteractionContext CurrentContext
        {
            get { return this.tool.CurrentContext; }
        }

        /// <summary>
        /// Holding Alt switches to seed picking for as long as the key is down without changing the
        /// stored mode. Every reader of Mode, including hints, buckets and validation, sees this
        /// override.
        /// </summary>
        private ToolMode Mode
        {
            get
            {
                return ModifierKeyHelper.IsPressed(Keys.Alt) ? ToolMode.PickingSeed : this.mode;
            }
            set { this.mode = value; }
        }

        public bool PreviewInsideFaces
        {
            get { return this.previewInsideFaces; }
        }

        /// <summary>
        /// The hint follows Mode, so the seed hint shows while Alt is held.
        /// </summary>
        public string Hint()
        {
            switch (this.Mode)
            {
            case ToolMode.PickingSealingLoops:
                return HintResources.CaeVolumeSelectEdgeLoops;
            case ToolMode.PickingSealingFaces:
                return HintResources.CaeVolumeSelectFaces;
            case ToolMode.PickingCapFaces:
                return HintResources.CaeVolumeSelectCapFaces;
            case ToolMode.PickingSeed:
                return HintResources.CaeVolumeSelectSeedFace;
            }
            return null;
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning early on an unchanged value stops the handlers below from being
                // subscribed twice, or from being unsubscribed when they were never added.
                if (value == this.IsEnabled)
                    return;

                base.IsEnabled = value;

                SetCommandHandlers(value);
                if (value)
                {
                    this.Window.PreselectionHitListChanged += this.Window_PreselectionHitListChanged;
                    Session.Current.Rolled += this.Current_Rolled;
                    this.Window.KeyDown += this.Window_KeyDown;
                    UICommandManager.Instance.GetUICommand("PlayVolumeExtractPreview").Execute +=
                        this.PlayPreview_Execute;
                    UICommandManager.Instance.GetUICommand("PlayVolumeExtractPreview").Update +=
                        this.PlayPreview_Update;
                }
                else
                {
                    this.Window.PreselectionHitListChanged -= this.Window_PreselectionHitListChanged;
                    Session.Current.Rolled -= this.Current_Rolled;
                    this.Window.KeyDown -= this.Window_KeyDown;
                    UICommandManager.Instance.GetUICommand("PlayVolumeExtractPreview").Execute -=
                        this.PlayPreview_Execute;
                    UICommandManager.Instance.GetUICommand("PlayVolumeExtractPreview").Update -=
                        this.PlayPreview_Update;

                    // The timer is stopped on disable so its ticks no longer drive the slider once
                    // the tool is inactive, and the scenes are then redrawn.
                    if (this.animating)
                    {
                        this.animating = false;
                        this.animator.Stop();
                        this.Window.UpdateScenes(UpdateSceneType.All, false, false);
                    }
                }

                // The options panel may not exist yet. In that case the slider hookup is skipped,
                // and UpdatePreviewSlider does nothing either.
                CaeVolumeToolOptionsPanel panel = this.tool.optionsPanel;
                if (panel != null)
                {
                    if (value)
                    {
                        // initialize the slider if not
                        this.UpdatePreviewSlider(false);
                        ((IValueOption<int>)panel.PreviewSlider).ValueChanged += this.PreviewSlider_ValueChanged;
                        panel.PreviewSlider.ValueChanging += this.PreviewSlider_ValueChanging;
                    }
                    else
                    {
                        ((IValueOption<int>)panel.PreviewSlider).ValueChanged -= this.PreviewSlider_ValueChanged;
                        panel.PreviewSlider.ValueChanging -= this.PreviewSlider_ValueChanging;
                    }
                }

                if (!value)
                    this.overlayAppearanceTracker.Clear(this.Window);
            }
        }

        /// <summary>
        /// Play is enabled only in preview mode while preview data exists. Its image shows stop
        /// during a run and play otherwise, which matches what the next click will do.
        /// </summary>
        private void PlayPreview_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            uiCommand.Enabled = previewInsideFaces && (this.volumeExtractGraphics != null || this.volumeExtractMeshGraphics != null);
            uiCommand.Image = this.animating ? this.StopImage : this.PlayImage;
        }

        private void PlayPreview_Execute(object sender, UICommandEventArgs e)
        {
            PlayStop(false);
        }

        /// <summary>
        /// This toggles the animation. A start needs more than two preview steps and no journal
        /// running. With once set, it rewinds both sliders to 0 and plays to the end. Without it,
        /// the run resumes from animateCount and restarts from 0 only when the last run ended
        /// exactly at the final step.
        /// </summary>
        private void PlayStop(bool once)
        {
            int count = 0;
            if (this.animating)
            {
                this.animating = false;
                this.animator.Stop();
            }
            else if (!Session.Current.IsJournalRunning)
            {
                // speed is proportional to the number of sub-steps (30 here)
                if (this.volumeExtractGraphics != null)
                    count = this.volumeExtractGraphics.Count;
                else if (this.volumeExtractMeshGraphics != null)
                    count = this.volumeExtractMeshGraphics.Count;

                if (count > 2)
                {
                    // With 90 steps, animateStep is 90 / 30 = 3, so 30 ticks of 60 ms (about 1.8
                    // s) cover the whole preview whatever the step count.
                    this.animateStep = count / 3.0 / 10.0;
                    // The timer is created once and reused, and its Tick handler is attached only
                    // here, so it never fires twice per tick.
                    if (this.animator == null)
                    {
                        this.animator = new System.Windows.Forms.Timer();
                        this.animator.Tick += this.Animator_Tick;
                        this.animator.Interval = 60;
                    }
                    this.animating = true;
                }
            }
            // After a stop, animating is false, so nothing below runs and count stays 0.
            if (this.animating)
            {
                this.animatingOnce = once;
                // In a once-run, the position and both sliders start at 0. In a normal run, an
                // animateCount equal to count means the last run was clamped at the end by
                // Animator_Tick, so playback wraps back to the start.
                if (once)
                {
                    this.animateCount = 0;
                    ((IValueOption<int>)this.tool.optionsPanel.PreviewSlider).Value = 0;
                    if (this.tool.previewHudSlider != null)
                    {
                        ((IValueOption<int>)this.tool.previewHudSlider).Value = 0;
                    }
                }
                else if (this.animateCount == count)
                {
                    // next run from the start            
                    this.animateCount = 0;
                }
                this.animator.Start();
            }
        }

        /// <summary>
        /// Shift+F5 toggles play in the same way as the command. Escape only stops a running
        /// animation and leaves the preview shown.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == (Keys.F5 | Keys.Shift))
            {
                this.PlayStop(false);
            }
            else if (e.KeyData == Keys.Escape && this.animating)
            {
                this.animating = false;
                this.animator.Stop();
            }
        }

        /// <summary>
        /// The tick converts the step position to the 0–1000 slider scale. For example, with 90
        /// steps and animateCount 45.0, step 45 becomes 45 / 90 * 1000 = 500. Past the end, the
        /// position clamps to 90, giving 1000, and a once-run then stops.
        /// </summary>
        private void Animator_Tick(object sender, EventArgs e)
        {
            if (this.animating)
            {
                bool done = false;
                this.animateCount += this.animateStep;
                int value = -1;
                CaeVolumeToolOptionsPanel panel = this.tool.optionsPanel;
                if (this.volumeExtractGraphics != null)
                {
                    value = (int)this.animateCount;
                    if (value >= this.volumeExtractGraphics.Count)
                    {
                        // Clamping animateCount to exactly Count lets PlayStop and Render detect
                        // the end by equality.
                        this.animateCount = value = this.volumeExtractGraphics.Count;
                        if (this.animatingOnce)
                            done = true;
                    }
                    value = (int)(value / (double)this.volumeExtractGraphics.Count * 1000.0);
                }
                else if (this.volumeExtractMeshGraphics != null)
                {
                    value = (int)this.animateCount;
                    if (value >= this.volumeExtractMeshGraphics.Count)
                    {
                        this.animateCount = value = this.volumeExtractMeshGraphics.Count;
                        if (this.animatingOnce)
                            done = true;
                    }
                    value = (int)(value / (double)this.volumeExtractMeshGraphics.Count * 1000.0);
                }
                // value stays -1 when no preview data exists, and the sliders are then left
                // untouched.
                if (value != -1)
                {
                    ((IValueOption<int>)panel.PreviewSlider).Value = value;
                    // The explicit redraw here is issued only when a HUD slider exists.
                    if (this.tool.previewHudSlider != null)
                    {
                        ((IValueOption<int>)this.tool.previewHudSlider).Value = value;
                        this.Window.UpdateScenes();
                    }
                }

                if (done)
                {
                    this.animating = false;
                    this.animator.Stop();
                }
            }
        }

        /// <summary>
        /// A session roll drops all overlays set by the last run.
        /// </summary>
        private void Current_Rolled(object sender, EventArgs e)
        {
            this.overlayAppearanceTracker.Clear(this.Window);
        }

        /// <summary>
        /// Both slider events only redraw, so Render picks up the new slider value while the user
        /// drags and after release.
        /// </summary>
        private void PreviewSlider_ValueChanged(object sender, EventArgs e)
        {
            this.Window.UpdateScenes();
        }

        private void PreviewSlider_ValueChanging(object sender, EventArgs e)
        {
            this.Window.UpdateScenes();
        }

        /// <summary>
        /// This works only in edge-loop mode. It takes the first edge hit, requires the edge to be
        /// on a closed body, looks up its loop (computing and caching it on a miss), and appends a
        /// loop proxy hit at the same point and depth. The comparer then sorts that proxy ahead of
        /// plain edges.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (e.Hitlist.Count == 0)
                return;
            if (this.Mode != ToolMode.PickingSealingLoops)
                return;

            SelectionHit hit = null;
            INominalEdge nomEdge = null;
            foreach (var h in e.Hitlist)
            {
                nomEdge = h.Target as INominalEdge;
                if (nomEdge != null)
                {
                    hit = h;
                    break;
                }
            }
            if (nomEdge == null)
                return;

            if (!nomEdge.Parent.Form.Body.IsClosedBody)
                return;

            ICollection<INominalEdge> loop;
            // A cached null means no valid loop was found. TryGetValue still succeeds in that
            // case, so the costly planar and containment test is not repeated for that edge.
            if (!loopCache.TryGetValue(nomEdge, out loop))
                loop = GetLoopFromEdge(nomEdge);

            if (loop != null)
            {
                ILoopEdgesProxy loopProxy = LoopEdgesProxy.Create(nomEdge, loop, 0);
                e.Hitlist.Add(new SelectionHit(loopProxy, hit.ApproximatePoint, hit.DistanceAlong));
            }
        }

        /// <summary>
        /// This works on the master edge and tries both loop sides, 0 and 1. It keeps the last side
        /// that passes IsValidLoop, so side 1 wins when both pass. The chosen loop is mapped back
        /// to the occurrences equivalent to the hovered edge, and null is returned and cached when
        /// neither side passes.
        /// </summary>
        private ICollection<INominalEdge> GetLoopFromEdge(INominalEdge nomEdge)
        {
            INominalEdge masterEdge = Occurrence.GetMaster(nomEdge);

            ICollection<INominalEdge> validLoop = null;

            ICollection<INominalEdge> loop = ConnectivityHelper.GetLoopEdges(masterEdge, 0);
            if (IsValidLoop(masterEdge.Parent, loop))
                validLoop = loop;

            ICollection<INominalEdge> loop2 = ConnectivityHelper.GetLoopEdges(masterEdge, 1);
            if (IsValidLoop(masterEdge.Parent, loop2))
                validLoop = loop2;

            ICollection<INominalEdge> equivalentLoop =
                validLoop != null ? Occurrence.GetEquivalentOccurrences(nomEdge, validLoop) : null;

            // Add throws on an existing key; its one caller reaches this line only after a cache
            // miss. Null results are cached as well.
            loopCache.Add(nomEdge, equivalentLoop);
            return equivalentLoop;
        }

        /// <summary>
        /// This collects the edges of the face's inner loops that pass IsLoopEdge. It needs at
        /// least two inner loops with such an edge. It returns null when fewer qualify, or when any
        /// collected edge is already in the selection.
        /// </summary>
        private ICollection<INominalEdge> GetAllLoopEdgesForFace(INominalFace nomFace)
        {
            INominalFace masterFace = Occurrence.GetMaster(nomFace);
            {
                int goodLoops = 0;

                // get all face edges
                LazyList<IEdge> edges = new LazyList<IEdge>();
                // Outer loops are skipped, so only holes in the face contribute edges.
                foreach (ILoop loop in masterFace.ModelerFace.Loops)
                {
                    if (!loop.IsOuter)
                    {
                        bool goodLoop = false;
                        foreach (IEdge edge in loop.Edges)
                        {
                            if (IsLoopEdge(masterFace, edge))
                            {
                                edges.Add(edge);
                                goodLoop = true;
                            }
                        }

                        if (goodLoop)
                            goodLoops++;
                    }
                }

                if (goodLoops < 2)
                    return null;

                // convert modeler edges to nominal edges

                ICollection<INominalEdge> nomEdges = NominalHelper.GetNominalEdges(nomFace.Parent, edges.List);
                if (CurrentContext.Selection.ContainsAny(new CollectionConverter<INominalEdge, IEvaluation>(nomEdges)))
                    return null;

                return nomEdges;
            }
        }

        /// <summary>
        /// A sharp edge counts when it is not concave. A smooth edge counts only when its design
        /// edge exists, the face across the edge exists, and that face is a fillet that is not
        /// concave.
        /// </summary>
        private static bool IsLoopEdge(INominalFace masterNomFace, IEdge edge)
        {
            if (edge.IsSmooth)
            {
                // an edge between a fillet face and other faces does not count

                INominalEdge nomEdge = masterNomFace.Parent.Form.GetDesignEdge(edge);
                if (nomEdge == null)
                    return false;

                INominalFace nomFace1 = NominalHelper.GetAdjacentFace(nomEdge, masterNomFace);
                if (nomFace1 == null)
                    return false;

                FilletFace filletFace;
                if (Fillet3DHelper.GetFilletFace(nomFace1, out filletFace) && !filletFace.IsConcave)
                    return true;
            }
            else
            {
                if (edge.IsConcave == false)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// A loop is accepted only on a non-lightweight body, with at least two edges whose curves
        /// lie in one plane. The region the curves enclose must also be buildable as a surface and
        /// have at least one sample point, with no sample point inside the body.
        /// </summary>
        private static bool IsValidLoop(INominalBody nomBody, ICollection<INominalEdge> nomEdges)
        {
            if (nomBody.IsLightweight)
                return false;

            if (nomEdges.Count < 2)
                return false;

            List<ITrimmedCurve> edgeCurves = new List<ITrimmedCurve>(nomEdges.Count);
            foreach (INominalEdge edge in nomEdges)
            {
                edgeCurves.Add(TrimmedCurve.Create(edge.TrimmedCurve, Matrix.Identity));
            }

            IPlane plane;
            if (!TrimmedCurve.IsPlanarSet(edgeCurves, out plane))
                return false;

            {
                // test if the region of the curves is empty

                Box edgeBox = default(Box);
                foreach (ITrimmedCurve edgeCurve in edgeCurves)
                {
                    edgeBox += edgeCurve.GetBoundingBox(Matrix.Identity);
                }

                IMultiValueDictionary<ITrimmedCurve, IEdge> curveDict;
                // The inexact partition applies only inside this using block, which covers the
                // surface build and the sampling.
                using (new SetPartition(Partition.Inexact))
                {
                    ISolidBody modelerBody = OblaLio.Commands.SubdivideSketchHelper.CreateModelerLayoutSurface(plane, edgeBox,
                            edgeCurves, out curveDict);
                    // A null body means no region could be formed from the curves, so the loop is
                    // rejected.
                    if (modelerBody == null)
                        return false;

                    ICollection<ILine> samplePoints =
                        OffsetRelationshipHelper.GetInternalSamplingPoints(
                            modelerBody.Faces.GetFirstMember());
                    // The temporary body is disposed right after sampling, before the containment
                    // tests, which use only the sampled origins.
                    modelerBody.Dispose();
                    if (samplePoints.Count == 0)
                        return false;
                    // A single sample inside the body rejects the loop, so the enclosed region
                    // must lie outside the material at every sampled point.
                    foreach (ILine sample in samplePoints)
                    {
                        if (nomBody.Form.Body.ContainsPoint(sample.Origin))
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true if any hit under the mouse is not empty.
        /// </summary>
        private bool IsOverObject()
        {
            foreach (var hit in this.Window.CurrentHitList)
            {
                if (!hit.IsEmpty)
                    return true;
            }

            return false;
        }

        public override void StartClick(ILine cursorRay)
        {
            // Clicks do nothing while the preview is shown.
            if (this.previewInsideFaces)
                return;
            this.overlayAppearanceTracker.Clear(this.Window);

            // With this option off and nothing preselected, a click on empty space prunes the
            // current mode's picks, and a click over an object does nothing here. In every other
            // case the window handles the click as a normal selection.
            if (!IncubatorOptions.ClearSelectionInTrueWhitespace && this.CurrentContext.Preselection == null)
            {
                //remove selection unless body is under mouse
                if (!IsOverObject())
                    CleanUpSelection();
            }
            else
            {
                //hitlist does not take into account body is selectable and visible
                this.Window.HandleSelection(CurrentContext);
            }
        }

        public override bool DoubleClick(MouseEventArgs e)
        {
            // Double and triple clicks are passed to the window only for edge-loop picking over a
            // preselected item. Returning true marks the click as handled.
            if (Mode == ToolMode.PickingSealingLoops && CurrentContext.Preselection != null)
            {
                this.Window.HandleDoubleClickSelection(CurrentContext);
                return true;
            }
            return false;
        }

        public override bool TripleClick(MouseEventArgs e)
        {
            if (Mode == ToolMode.PickingSealingLoops && CurrentContext.Preselection != null)
            {
                this.Window.HandleTripleClickSelection(CurrentContext);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each mode removes its own kind of pick plus any volume bodies and keeps the rest.
        /// Sealing-face mode drops faces of closed bodies. Cap mode drops bodies and faces of open
        /// bodies. Seed mode also clears the secondary selection, where the seeds are held.
        /// </summary>
        private void CleanUpSelection()
        {
            switch (this.Mode)
            {
            case ToolMode.PickingSealingLoops:
                ICollection<IEvaluation> sealingLoopSel = new List<IEvaluation>(CurrentContext.Selection);
                sealingLoopSel.RemoveItems(eval => eval is INominalEdge);
                sealingLoopSel.RemoveItems(eval => eval is INominalVolumeBody);
                CurrentContext.Selection = sealingLoopSel;
                break;
            case ToolMode.PickingSealingFaces:
                ICollection<IEvaluation> sealingFaceSel = new List<IEvaluation>(CurrentContext.Selection);
                sealingFaceSel.RemoveItems(eval => eval is INominalFace && ((INominalFace)eval).Parent.Form.Body.IsClosedBody);
                sealingFaceSel.RemoveItems(eval => eval is INominalVolumeBody);
                CurrentContext.Selection = sealingFaceSel;
                break;
            case ToolMode.PickingCapFaces:
                ICollection<IEvaluation> cappingFaceSel = new List<IEvaluation>(CurrentContext.Selection);
                cappingFaceSel.RemoveItems(eval => eval is INominalBody || eval is INominalFace && !((INominalFace)eval).Parent.Form.Body.IsClosedBody);
                cappingFaceSel.RemoveItems(eval => eval is INominalVolumeBody);
                CurrentContext.Selection = cappingFaceSel;
                break;
            case ToolMode.PickingSeed:
                ICollection<IEvaluation> seedPointsSel = new List<IEvaluation>(CurrentContext.Selection);
                seedPointsSel.RemoveItems(eval => eval is INominalVolumeBody);
                CurrentContext.Selection = seedPointsSel;
                CurrentContext.ClearSecondarySelection();
                break;
            }
        }

        /// <summary>
        /// This leaves preview mode only when IsDisco holds, and it returns false in every case.
        /// </summary>
        public bool ProcessEscape()
        {
            if (ApplicationHelper.Instance.IsDisco)
            {
                this.SetPreviewInsideFaces(false);
            }
            return false;
        }

        /// <summary>
        /// If 'initializing' == true, check to see if the selection was enough to enable the command.
        /// If false, check to see if the selection is final or can be modified with additional clicks.
        /// </summary>
        public bool IsValid(IEvaluation selection, bool initializing)
        {
            // No pick is valid while the preview is shown.
            if (this.previewInsideFaces)
                return false;

            // The initial check is looser than the per-mode checks: any face passes, an edge
            // passes only on a closed body, and a mesh point passes only with the AdditiveMfg
            // license.
            if (initializing)
            {
                INominalEdge edge = selection as INominalEdge;
                if (edge != null)
                {
                    return edge.Parent.Form.Body.IsClosedBody;
                }
                if (selection is INominalFace)
                {
                    return true;
                }
                IMeshPoint meshPoint = selection as IMeshPoint;
                if (License.Instance.AdditiveMfg && meshPoint != null)
                {
                    return true;
                }
            }
            else
            {
                switch (this.Mode)
                {
                // Edge-loop mode accepts closed-body edges, loop proxies from the preselection
                // handler, and, with the license, mesh points with one of the four listed codes.
                case ToolMode.PickingSealingLoops:
                    INominalEdge edge = selection as INominalEdge;
                    if (edge != null)
                    {
                        return edge.Parent.Form.Body.IsClosedBody;
                    }
                    if (selection is ILoopEdgesProxy)
                    {
                        return true;
                    }
                    IMeshPoint meshPoint = selection as IMeshPoint;
                    if (License.Instance.AdditiveMfg && meshPoint != null)
                    {
                        if (meshPoint.Code == MeshPointCode.Boundary || meshPoint.Code == MeshPointCode.Crease ||
                            meshPoint.Code == MeshPointCode.Corner || meshPoint.Code == MeshPointCode.Border)
                        {
                            return true;
                        }
                    }
                    break;
                case ToolMode.PickingSealingFaces:
                    INominalFace closedFace = selection as INominalFace;
                    if (closedFace != null)
                    {
                        return closedFace.Parent.Form.Body.IsClosedBody;
                    }
                    IMeshPoint closedMeshPoint = selection as IMeshPoint;
                    if (License.Instance.AdditiveMfg && closedMeshPoint != null)
                    {
                        return true;
                    }
                    break;
                case ToolMode.PickingCapFaces:
                    // Caps come only from open bodies, the opposite of the closed-body rule in the
                    // other modes.
                    INominalFace openFace = selection as INominalFace;
                    if (openFace != null)
                    {
                        return !openFace.Parent.Form.Body.IsClosedBody;
                    }
                    break;
                case ToolMode.PickingSeed:
                    // Seeds are faces of closed bodies or, with the license, any mesh point.
                    INominalFace seedFace = selection as INominalFace;
                    if (seedFace != null)
                    {
                        return seedFace.Parent.Form.Body.IsClosedBody;
                    }
                    IMeshPoint seedMeshPoint = selection as IMeshPoint;
                    if (License.Instance.AdditiveMfg && seedMeshPoint != null)
                    {
                        return true;
                    }
                    break;
                }
            }
            return false;
        }

        public bool TryGetComparer(out IComparer<SelectionHit> comparer)
        {
            // The handler always supplies itself as the comparer.
            comparer = this;
            return true;
        }

        /// <summary>
        /// Only loop proxies and plain edges are ordered, with the proxy first. Every other pair
        /// compares equal (0), which leaves their order to the caller.
        /// </summary>
        int IComparer<SelectionHit>.Compare(SelectionHit a, SelectionHit b)
        {
            if (a.Target is ILoopEdgesProxy && b.Target is INominalEdge)
                return -1;
            if (b.Target is ILoopEdgesProxy && a.Target is INominalEdge)
                return 1;
            return 0;
        }

        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Face and edge picking share one button group. Caps, seed and completion each get
            // their own button.
            dialog.AddButtonGroup(new UICommand[] {
                UICommandManager.Instance.GetUICommand("ToolGuideCaeVolumeExtractSelectFaces"),
                UICommandManager.Instance.GetUICommand("ToolGuideCaeVolumeExtractSelectEdges") });
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCaeVolumeExtractSelectCapFaces"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCaeVolumeExtractSeed"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCaeVolumeExtractComplete"));
        }

        public bool Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;

        /// <summary>
        /// Listeners of Reset are raised only when at least one is attached.
        /// </summary>
        public void OnReset()
        {
            if (this.Reset != null)
                this.Reset(this, EventArgs.Empty);
        }

        /// <summary>
        /// The same add flag is used for all nine commands, so they are attached and detached
        /// together with IsEnabled.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideCaeVolumeExtractSelectEdges", new UICommandEventHandler(ToolGuideVolumeExtractSelectEdges_Execute), new EventHandler(ToolGuideVolumeExtractSelectEdges_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeVolumeExtractSelectFaces", new UICommandEventHandler(ToolGuideVolumeExtractSelectFaces_Execute), new EventHandler(ToolGuideVolumeExtractSelectFaces_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeVolumeExtractSelectCapFaces", new UICommandEventHandler(ToolGuideVolumeExtractSelectCapFaces_Execute), new EventHandler(ToolGuideVolumeExtractSelectCapFaces_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeVolumeExtractSeed", new UICommandEventHandler(ToolGuideVolumeExtractSeed_Execute), new EventHandler(ToolGuideVolumeExtractSeed_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideCaeVolumeExtractComplete", new UICommandEventHandler(ToolGuideVolumeExtractComplete_Execute), new EventHandler(ToolGuideVolumeExtractComplete_Update), add);

            UICommandHelper.SetCommandHandlers("CaeVolumeMergeCreatedVolume", new UICommandEventHandler(CaeVolumeMergeCreatedVolume_Execute), new EventHandler(CaeVolumeMergeCreatedVolume_Update), add);
            UICommandHelper.SetCommandHandlers("CaeVolumeImprintCappingEdges", new UICommandEventHandler(CaeVolumeImprintCappingEdges_Execute), new EventHandler(CaeVolumeImprintCappingEdges_Update), add);
            UICommandHelper.SetCommandHandlers("CaeVolumePreviewInsideFaces", new UICommandEventHandler(CaeVolumePreviewInsideFaces_Execute), new EventHandler(CaeVolumePreviewInsideFaces_Update), add);
            UICommandHelper.SetCommandHandlers("CaeVolumeCreateShareTopology", new UICommandEventHandler(CaeVolumeCreateShareTopology_Execute), new EventHandler(CaeVolumeCreateShareTopology_Update), add);
        }

        // commands
        private void CaeVolumeMergeCreatedVolume_Execute(object sender, UICommandEventArgs e)
        {
            // Each command handler returns at once unless the handler is active, so commands
            // shared with other tools are not toggled here.
            if (!this.IsActive) return;

            this.mergeCreatedVolume = !this.mergeCreatedVolume;
        }

        private void CaeVolumeMergeCreatedVolume_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ((UICommand)sender).Checked = this.mergeCreatedVolume;
        }

        private void CaeVolumeCreateShareTopology_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive) return;

            this.createShareTopology = !this.createShareTopology;
        }

        private void CaeVolumeCreateShareTopology_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ((UICommand)sender).Checked = this.createShareTopology;
        }

        private void CaeVolumeImprintCappingEdges_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive) return;

            this.imprintCappingEdges = !this.imprintCappingEdges;
        }

        private void CaeVolumeImprintCappingEdges_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            UICommand uiCommand = (UICommand)sender;

            uiCommand.Checked = this.imprintCappingEdges;
            // Imprinting capping edges can be changed only while merging is on, but its checked
            // state is kept either way.
            uiCommand.Enabled = this.mergeCreatedVolume;
        }

        private void CaeVolumePreviewInsideFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.SetPreviewInsideFaces(!this.previewInsideFaces);
        }

        /// <summary>
        /// Turning the preview on sets the slider to its maximum and runs the command in preview
        /// mode. Turning it off stops the animation, frees the preview data and redraws. The flag
        /// must be set before the slider update, because UpdatePreviewSlider enables the slider
        /// from it.
        /// </summary>
        private void SetPreviewInsideFaces(bool preview)
        {
            // set the value
            this.previewInsideFaces = preview;
            this.UpdatePreviewSlider(previewInsideFaces);

            // preview reaction
            if (previewInsideFaces)
            {
                this.CreateVolumeOrPreview(false);
            }
            else
            {
                if (this.animating)
                {
                    this.animating = false;
                    this.animator.Stop();
                }
                // get rid of the preview data
                if (this.volumeExtractGraphics != null || this.volumeExtractMeshGraphics != null)
                    this.DisposeBodyDisplay();

                // update the final window
                this.Window.UpdateScenes();
            }
        }

        private void CaeVolumePreviewInsideFaces_Update(object sender, EventArgs e)
        {
            if (!this.IsActive) return;

            UICommand uiCommand = (UICommand)sender;
            uiCommand.Checked = this.previewInsideFaces;            
            // Preview can be toggled only when the selection could also be completed.
            uiCommand.Enabled = this.CanComplete();
        }

        /// <summary>
        /// The slider is enabled only in preview mode. With reset set, it jumps to its maximum so
        /// the full shell shows first.
        /// </summary>
        private void UpdatePreviewSlider(bool reset)
        {
            CaeVolumeToolOptionsPanel panel = this.tool.optionsPanel;
            if (panel == null)
                return; // no panel or slider

            // initialize with a value
            ((IOption)panel.PreviewSlider).Enabled = this.previewInsideFaces;
            if (reset)
            {
                ((IValueOption<int>)panel.PreviewSlider).Value = panel.PreviewSlider.Maximum;
            }
        }

        private void ToolGuideVolumeExtractSelectEdges_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            // The preview is left before edge or face picking starts, because StartClick and
            // IsValid ignore picks while it is on.
            if (previewInsideFaces)
                SetPreviewInsideFaces(false);
            
            this.Mode = ToolMode.PickingSealingLoops;
            this.overlayAppearanceTracker.Clear(this.Window);
        }

        private void ToolGuideVolumeExtractSelectEdges_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand uiCommand = (UICommand)sender;
            uiCommand.Checked = this.Mode == ToolMode.PickingSealingLoops;
            uiCommand.Enabled = true;
        }

        private void ToolGuideVolumeExtractSelectFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            if (previewInsideFaces)
                SetPreviewInsideFaces(false);

            this.Mode = ToolMode.PickingSealingFaces;
            this.overlayAppearanceTracker.Clear(this.Window);
        }

        private void ToolGuideVolumeExtractSelectFaces_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand uiCommand = (UICommand)sender;
            uiCommand.Checked = this.Mode == ToolMode.PickingSealingFaces;
            uiCommand.Enabled = true;
        }

        /// <summary>
        /// No preview exit happens here, because this button is disabled while the preview is shown
        /// (see the Update handler).
        /// </summary>
        private void ToolGuideVolumeExtractSelectCapFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.Mode = ToolMode.PickingCapFaces;
            this.overlayAppearanceTracker.Clear(this.Window);
        }

        private void ToolGuideVolumeExtractSelectCapFaces_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand uiCommand = (UICommand)sender;
            uiCommand.Checked = this.Mode == ToolMode.PickingCapFaces;
            uiCommand.Enabled = !this.previewInsideFaces;
        }

        private void ToolGuideVolumeExtractSeed_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            this.Mode = ToolMode.PickingSeed;
            this.overlayAppearanceTracker.Clear(this.Window);
        }

        private void ToolGuideVolumeExtractSeed_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            UICommand uiCommand = (UICommand)sender;
            uiCommand.Checked = this.Mode == ToolMode.PickingSeed;
            uiCommand.Enabled = !this.previewInsideFaces;
        }

        private void ToolGuideVolumeExtractComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
                return;

            // The mode to return to after completion depends on LegacyBehavior.IsCurrent.
            this.Mode = LegacyBehavior.IsCurrent(1.261) ? ToolMode.PickingSealingFaces : ToolMode.PickingSealingLoops;
            
            // The preview state is torn down directly, not through SetPreviewInsideFaces. That way
            // the slider is not reset and no preview run or extra redraw happens before the real
            // creation.
            if (this.previewInsideFaces)
            {
                if (this.animating)
                {
                    this.animating = false;
                    this.animator.Stop();
                    this.Window.UpdateScenes(UpdateSceneType.All, false, false);
                }

                this.previewInsideFaces = false;
                this.DisposeBodyDisplay();
            }

            CreateVolumeOrPreview(true);
        }

        private void ToolGuideVolumeExtractComplete_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;

            ((UICommand)sender).Enabled = this.CanComplete();
        }

        /// <summary>
        /// Completion is possible when any secondary selection point targets a face or mesh point
        /// (a seed). Otherwise it needs at least one edge in the primary selection, so faces alone
        /// without a seed are not enough.
        /// </summary>
        private bool CanComplete()
        {
            ICollection<INominalEdge> nomEdges = this.CurrentContext.FilterSelection<INominalEdge>();
            bool isOpen = false;
            foreach (SelectionPoint selPoint in this.CurrentContext.SecondarySelectionPoints)
            {
                if (selPoint.Target is INominalFace)
                {
                    isOpen = true;
                    break;
                }
                if (selPoint.Target is IMeshPoint)
                {
                    isOpen = true;
                    break;
                }
            }
            if (isOpen)
                return true;
            if (nomEdges.Count == 0)
                return false;

            return true;
        }

        /// <summary>
        /// This builds the command from both selections and the three option flags. Nothing happens
        /// when no command can be built. A successful preview with graphics keeps them and returns
        /// early. Otherwise visible involved bodies and meshes get overlays, and a completed run
        /// hands the result to the tool.
        /// </summary>
        private void CreateVolumeOrPreview(bool createVolume)
        {
            bool prompted;
            CreateVolumeExtractBodyCommand command = CreateVolumeExtractBodyCommand.Create(
                this.Window, this.CurrentContext.SelectionPoints, this.CurrentContext.SecondarySelectionPoints,
                 this.mergeCreatedVolume, this.imprintCappingEdges, this.createShareTopology, true, createVolume, out prompted, null, null);
            if (command != null)
            {
                // Old preview data is released only once a command exists, so a failed build
                // leaves the previous preview in place.
                if (this.volumeExtractGraphics != null || this.volumeExtractMeshGraphics != null)
                    this.DisposeBodyDisplay();
                if (Session.Current.ExecuteCommand(command))
                {
                    INominalVolumeBody volumeBody = command.ResultVolumeBody;
                    if (!createVolume)
                    {
                        // A preview that yields no graphics falls through to the overlay step,
                        // just as a completed run does.
                        if (command.VolumeExtractGraphics != null || command.VolumeExtractMeshGraphics != null)
                        {
                            this.volumeExtractGraphics = command.VolumeExtractGraphics;
                            this.volumeExtractMeshGraphics = command.VolumeExtractMeshGraphics;
                            return;
                        }
                    }

                    IDesignContext designContext = this.Window.GetActiveContext<IDesignContext>();
                    foreach (IEvaluation obj in command.ResultInvolvedBodies)
                    {
                        INominalBody involveBody = obj as INominalBody;
                        if (involveBody != null)
                        {
                            // Hidden bodies and meshes, and objects that are neither, get no
                            // overlay.
                            if (!AppearanceHelper.IsVisible(involveBody, this.Window.VisualOverrides))
                                continue;
                        }
                        else
                        {
                            IMesh mesh = obj as IMesh;
                            if (mesh == null || !AppearanceHelper.IsVisible(mesh, this.Window.VisualOverrides))
                                continue;
                        }

                        // The resulting volume body itself gets no overlay. Meshes are tinted sea
                        // green, and bodies get no color override.
                        if (!ReferenceEquals(obj, volumeBody))
                        {
                            Color? color = null;

                            if (obj is IMesh)
                                color = Color.SeaGreen;

                            OverlayAppearance appearance = new OverlayAppearance(FillStyle.TransparentWithWireframe, color);
                            this.overlayAppearanceTracker.SetOverlayAppearance(this.Window, obj, appearance);
                            continue;
                        }
                    }
                    if (createVolume)
                    {
                        // The tool is notified only on completion, never after a preview.
                        tool.OverrideVolumeBodyCreationComplete(volumeBody);
                    }
                }
            }
        }

        public bool TreeClicked(IEvaluation obj)
        {
            // Clicks on non-body tree items are accepted without changing the selection.
            INominalBody nomBody = obj as INominalBody;
            if (nomBody == null)
                return true;
            
            bool isValid;
            switch (this.Mode)
            {
            case ToolMode.PickingSealingLoops:
            case ToolMode.PickingSealingFaces:
            case ToolMode.PickingCapFaces:
                // In every mode except seed picking, a clicked body is added to the primary
                // selection through SelectionHelper. In seed mode the click is ignored but still
                // reported as handled.
                ICollection<SelectionPoint> incSelection = SelectionHelper.IncrementSelection(this.CurrentContext.SelectionPoints, true, out isValid, nomBody);
                this.CurrentContext.SelectionPoints = incSelection;
                break;
            case ToolMode.PickingSeed:
                break;
            }
            return true;
        }

        public SelectionBucket NextSelectionBucket
        {
            get
            {
                // Seed picks go to the secondary bucket, which CanComplete and the command read as
                // seeds. All other picks go to the primary bucket.
                return this.Mode == ToolMode.PickingSeed ? SelectionBucket.Secondary : SelectionBucket.Primary;
            }
        }

        public bool? ControlSelection
        {
            // In seed mode, a click without Control replaces the seeds. In every other mode picks
            // always accumulate.
            get
            {
                //clear secondary selection without control
                return (this.Mode == ToolMode.PickingSeed) ? ModifierKeyHelper.IsPressed(Keys.Control) : true;
            }
        }

        /// <summary>
        /// Render always returns true. It draws only while the preview is shown with data, dimming
        /// the scene and then drawing the first slider-chosen number of steps in translucent red.
        /// </summary>
        public bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            GraphicsScene graphicsScene = GetScene(graphics);
            if (graphicsScene == null)
                return true;
            if (previewInsideFaces)
            {
                if (this.volumeExtractGraphics != null || this.volumeExtractMeshGraphics != null)
                {
                    // dim the whole scene
                    graphicsScene.DimScene(100);

                    // show the preview of the selected faces evolution as a transparent shell
                    if (this.volumeExtractGraphics != null)
                    {
                        // This maps the slider back to steps: with 90 steps, a slider value of 500
                        // gives 500 * 90 / 1000 = 45, and a value of 0 draws nothing.
                        int value = ((IValueOption<int>)this.tool.optionsPanel.PreviewSlider).Value * this.volumeExtractGraphics.Count / 1000;
                        if (value > 0)
                        {
                            using (PushGraphicsTransform.Create(graphics))
                            {
                                graphicsScene.DrawVolumeExtractPreview(this.volumeExtractGraphics, value,
                                    Color.FromArgb(50, Color.Red), Color.FromArgb(150, Color.Red));
                            }
                        }
                        // In a looping run, once Animator_Tick has clamped to the last step, this
                        // reset makes the next tick start over. A once-run has already stopped by
                        // then, so it stays at the end.
                        if (this.animating && this.animateCount == this.volumeExtractGraphics.Count)
                        {
                            this.animateCount = 0;
                        }
                    }
                    else if (this.volumeExtractMeshGraphics != null)
                    {
                        int value = ((IValueOption<int>)this.tool.optionsPanel.PreviewSlider).Value * this.volumeExtractMeshGraphics.Count / 1000;
                        if (value > 0)
                        {
                            using (PushGraphicsTransform.Create(graphics))
                            {
                                graphicsScene.DrawVolumeExtractPreview(this.volumeExtractMeshGraphics, value,
                                    Color.FromArgb(50, Color.Red), Color.FromArgb(150, Color.Red));
                            }
                        }
                        if (this.animating && this.animateCount == this.volumeExtractMeshGraphics.Count)
                        {
                            this.animateCount = 0;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// This unwraps transformed graphics to reach the underlying scene and returns null for any
        /// other graphics type, in which case Render draws nothing.
        /// </summary>
        public static GraphicsScene GetScene(IGraphics graphics)
        {
            GraphicsScene scene = graphics as GraphicsScene;
            if (scene != null)
                return scene;
            TransformedGraphics transformed = graphics as TransformedGraphics;
            if (transformed == null)
                return null;
            return transformed.OriginalScene as GraphicsScene;
        }

        #region Cleanup

        public void Cleanup()
        {
            this.DisposeBodyDisplay();
        }

        /// <summary>
        /// Both preview objects are disposed and set to null, so Render, play and tick see that no
        /// preview exists.
        /// </summary>
        private void DisposeBodyDisplay()
        {
            if (this.volumeExtractGraphics != null)
            {
                this.volumeExtractGraphics.Dispose();
                this.volumeExtractGraphics = null;
            }
            if (this.volumeExtractMeshGraphics != null)
            {
                this.volumeExtractMeshGraphics.Dispose();
                this.volumeExtractMeshGraphics = null;
            }
        }

        #endregion
    }
}
