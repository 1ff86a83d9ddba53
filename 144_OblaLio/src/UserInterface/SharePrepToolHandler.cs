/*
 * Drives an interactive tool that cleans up selected bodies before topology sharing and highlights
 * the faces each run changed. Enabling the tool attaches four toggle commands, restores their
 * persistent values and hooks preselection so hovering a face picks its body. A click on two or
 * more bodies runs the clean-up command with the current flags and tolerance, stores the changed
 * faces, and Render draws them. Separate public helpers walk a part's component tree to collect
 * coincident problem areas and run the share-topology command, reporting results on the status
 * queue.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Properties;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    internal class SharePrepToolHandler : BaseToolHandler, IInterruptibleHandler
    {
        private readonly IPart rootPart;
        /// <summary>
        /// Changed only in optionsGroup_ValueChanged, so it keeps its last value until the panel
        /// raises ValueChanged with a valid entry; PrepareModelForShare and UpgradeToShare both
        /// read it.
        /// </summary>
        private double toleranceToBeUsed;
        private SharePrepOptionsPanelGroup optionsGroup;
        /// <summary>
        /// Faces returned by the last clean-up run; PrepareModelForShare refills it and Render
        /// draws from it.
        /// </summary>
        private HashSet<INominalFace> modifiedFaces;        
        private double maxTolerance;
        
        private readonly PersistentToolOption<bool> intersectBodies;
        private readonly PersistentToolOption<bool> removeShortEdges;
        private readonly PersistentToolOption<bool> removeSlivers;
        private readonly PersistentToolOption<bool> stitchBodies;

        public SharePrepToolHandler(IInteractionWindow window)
            : base(window)
        {
            rootPart = CurrentPartHelper.GetRootPartMaster(window);
            modifiedFaces = new HashSet<INominalFace>();
            intersectBodies = new PersistentToolOption<bool>("IntersectBodies", false, true);
            removeShortEdges = new PersistentToolOption<bool>("RemoveShortEdges", false, true);
            removeSlivers = new PersistentToolOption<bool>("RemoveSlivers", false, true);
            stitchBodies = new PersistentToolOption<bool>("StitchBodies", false, true);
        }

        public bool IsValid(IEvaluation target, bool preselection)
        {
            return IsValid(target, preselection, false);
        }

        /// <summary>
        /// An entry that fails Validate leaves the previous tolerance in place, but the warning
        /// check still runs on that kept value.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            if (optionsGroup.ToleranceInput.Validate())
                toleranceToBeUsed = optionsGroup.ToleranceInput.Value;

            // A warning only, not a rejection: 0.005 is still stored and used, while 0.002 is
            // stored without a warning.
            if (toleranceToBeUsed > 0.003)
            {
                Session.Current.StatusQueue.ReportStatus(Resources.BadInputTolerance, StatusMessageType.Warning);
            }

            ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes();
        }
        
        /// <summary>
        /// Visits every UI object under the window root and disables each one that is of one of the
        /// four problem-area types; ToList collects the matches before any are changed.
        /// </summary>
        public void DisableProblemAreas()
        {
            ((UIObject)Window.RootUIObject).WalkObjects().Where(obj => obj is CoincidentBeamVertexProblemArea ||
                                                           obj is CoincidentEdgeProblemArea ||
                                                           obj is CoincidentFaceProblemArea ||
                                                           obj is InternalBaffleProblemArea).ToList().ForEach(d => d.IsEnabled = false);
        }

        /// <summary>
        /// Always returns false, so every Update handler below leaves its command enabled.
        /// </summary>
        public bool HasLegacyShareTopology()
        {
            return false;
        }

        /// <summary>
        /// When the command reports ModelUpgraded, only a generic notice is shown; otherwise the
        /// message is built from the command's shared face, edge, vertex and internal baffle
        /// counts.
        /// </summary>
        public void UpgradeShareTopology(List<ICoincidentProblemArea> problemAreas, ShareTopoHandler handler)
        {
            var cmd = new ExecuteShareTopologyCommand(Window, problemAreas, true, true, !IncubatorOptions.ShareTopoGeometric);
            Session.Current.ExecuteCommand(cmd);

            if (cmd.ModelUpgraded)
            {
                Session.Current.StatusQueue.ReportStatus(Resources.UpgradedModelText, StatusMessageType.Information);
            }
            else
            {
                string message = ShareTopoDisplayHelper.PopulateDisplayMessage(ShareTopoMessageType.UpgradeMessage,
                    cmd.ShareExecuteStats.NumSharedFaces,
                    cmd.ShareExecuteStats.NumSharedEdges,
                    cmd.ShareExecuteStats.NumSharedVerts,
                    cmd.ShareExecuteStats.NumInternalBaffles,
                    0);

                Session.Current.StatusQueue.ReportStatus(message, StatusMessageType.Information);
            }
        }

        /// <summary>
        /// Recursive walk of parentPart's components. A source whose ShareTopology is Shared or
        /// InternalFaces has its bodies and beams imprinted against rootPart at toleranceToBeUsed,
        /// and the resulting coincident areas are collected; any other source is descended into.
        /// The foundBadShare flag set by the imprint call is dropped after each call.
        /// </summary>
        public List<ICoincidentProblemArea> UpgradeToShare(IPart parentPart, ShareTopoHandler handler)
        {
            var retval = new List<ICoincidentProblemArea>();
            foreach (IComponent component in parentPart.Components)
            {
                var source = component as IPart;
                if (component != null)
                    source = component.SourceOccurrence;
                if (source.ShareTopology == ShareTopologyType.Shared || source.ShareTopology == ShareTopologyType.InternalFaces)
                {
                    var nominalData = ShareTopologyHelper.PopulateBodiesAndBeamsFromPart(Window, source, true);
                    var foundBadShare = false;
                    retval.AddUnique(ShareTopologyHelper.PerformImprintAndPopulateCoincidentLocations(rootPart,
                                                                                                      nominalData.First,
                                                                                                      nominalData.Second,
                                                                                                      handler,
                                                                                                      toleranceToBeUsed,
                                                                                                      !IncubatorOptions.ShareTopoGeometric,
                                                                                                      ref foundBadShare));
                }
                else
                {
                    retval.AddUnique(UpgradeToShare(source, handler));
                }
            }
            return retval;
        }

        private bool IntersectBodies
        {
            get { return intersectBodies.CurrentValue; }
            set { intersectBodies.CurrentValue = value; }
        }

        private bool RemoveShortEdges
        {
            get { return removeShortEdges.CurrentValue; }
            set { removeShortEdges.CurrentValue = value; }
        }

        private bool RemoveSlivers
        {
            get { return removeSlivers.CurrentValue; }
            set { removeSlivers.CurrentValue = value; }
        }
        private bool StitchBodies
        {
            get { return stitchBodies.CurrentValue; }
            set { stitchBodies.CurrentValue = value; }
        }

        /// <summary>
        /// Disabling assumes an earlier enable built optionsGroup, since that branch dereferences
        /// it without a null check. The initial value is set before ValueChanged is subscribed.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new SharePrepOptionsPanelGroup(optionsPanel, this);
                optionsGroup.ToleranceInput.SetValue(1e-5);
                optionsGroup.ToleranceInput.MinimumValue = Accuracy.LengthAccuracy;
                optionsGroup.ToleranceInput.MaximumValue = maxTolerance;
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                optionsGroup.Dispose();
            }
        }

        /// <summary>
        /// Passing true attaches the execute and update handlers of the four clean-up commands and
        /// false detaches them; it is called only from the IsEnabled setter, which keeps attach and
        /// detach in pairs.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("CaeIntersectBodies",
                                               IntersectBodies_Execute, IntersectBodies_Update,
                                               add);
            UICommandHelper.SetCommandHandlers("CaeRemoveShortEdges",
                                              RemoveShortEdges_Execute, RemoveShortEdges_Update,
                                              add);
            UICommandHelper.SetCommandHandlers("CaeRemoveSlivers",
                                             RemoveSlivers_Execute, RemoveSlivers_Update,
                                             add);
            UICommandHelper.SetCommandHandlers("CaeStitchBodies",
                                             StitchBodies_Execute, StitchBodies_Update,
                                             add);
        }

        /// <summary>
        /// Each execute handler flips its persistent flag only while the tool is active, so a
        /// command raised for an inactive tool changes nothing.
        /// </summary>
        private void IntersectBodies_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            IntersectBodies = !IntersectBodies;
        }

        /// <summary>
        /// Unlike the other three toggles, this command's visibility is not set here.
        /// </summary>
        private void IntersectBodies_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = IntersectBodies;
            ((UICommand)sender).Enabled = !HasLegacyShareTopology();

        }

        private void RemoveShortEdges_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            RemoveShortEdges = !RemoveShortEdges;
        }
        
        /// <summary>
        /// Checked mirrors the stored flag, and the command is shown only when
        /// IncubatorOptions.ShareTopoWithFPQ is set; the slivers and stitch handlers follow the
        /// same pattern.
        /// </summary>
        private void RemoveShortEdges_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = RemoveShortEdges;
            ((UICommand)sender).Enabled = !HasLegacyShareTopology();
            ((UICommand)sender).Visible = IncubatorOptions.ShareTopoWithFPQ;
        }

        private void RemoveSlivers_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            RemoveSlivers = !RemoveSlivers;
        }

        private void RemoveSlivers_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = RemoveSlivers;
            ((UICommand)sender).Enabled = !HasLegacyShareTopology();
            ((UICommand)sender).Visible = IncubatorOptions.ShareTopoWithFPQ;
        }

        private void StitchBodies_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            StitchBodies = !StitchBodies;
        }

        private void StitchBodies_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = StitchBodies;
            ((UICommand)sender).Enabled = !HasLegacyShareTopology();
            ((UICommand)sender).Visible = IncubatorOptions.ShareTopoWithFPQ;
        }


        /// <summary>
        /// Reports the session's interrupt flag so long operations that take this handler as
        /// IInterruptibleHandler can stop early.
        /// </summary>
        public bool CheckInterrupt()
        {
            return Session.Current.Interrupted;
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }

            set
            {
                // Returning on an unchanged value stops the command handlers and the preselection
                // event from being attached twice or detached when never attached.
                if (value == IsEnabled)
                {
                    return;
                }

                // The four persistent options are transferred before base.IsEnabled changes, so
                // the flags are in place by the time the tool reports its new state.
                intersectBodies.TransferValue(this, value);
                removeShortEdges.TransferValue(this, value);
                removeSlivers.TransferValue(this, value);
                stitchBodies.TransferValue(this, value);

                SetCommandHandlers(value);

                if (value)
                {
                    Window.PreselectionHitListChanged += window_PreselectionHitListChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= window_PreselectionHitListChanged;
                }
                base.IsEnabled = value;                
            }
        }

        /// <summary>
        /// Raised only while the tool is enabled, since the IsEnabled setter adds and removes this
        /// handler.
        /// </summary>
        void window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // when hovering over a face, upselect to the containing body
            ToolHelper.UpselectFacesToBodies(e);
        }

        /// <summary>
        /// The window processes the click into a selection first, then only nominal bodies are read
        /// from it; one body or none does nothing, because the clean-up needs at least two bodies.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            ((IHostWindow)Window).HandleSelection();
            var selectedNomBodies = ((IHasSelection)CurrentContext).Selection.OfType<INominalBody>().ToList();
            if (selectedNomBodies.Count > 1)
            {
                PrepareModelForShare(selectedNomBodies);
            }
        }       
                
        /// <summary>
        /// Restricts picking to nominal bodies, which pairs with the face-to-body upselect during
        /// preselection.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            return target is INominalBody;
        }

        public override string Hint
        {
            get { return Properties.HintResources.SharePrep; }
        }

        /// <summary>
        /// Clearing first means Render shows only the faces changed by this run, not those of
        /// earlier runs.
        /// </summary>
        public void PrepareModelForShare(IList<INominalBody> selectedNomBodies)
        {
            modifiedFaces.Clear();
            var command = new ModelCleanUpForShareCommand(Window,
                                                          selectedNomBodies,
                                                          IntersectBodies,
                                                          RemoveShortEdges,
                                                          RemoveSlivers,
                                                          StitchBodies,
                                                          toleranceToBeUsed);
            Session.Current.ExecuteCommand(command);
            modifiedFaces.AddRange(command.GetChangedFaces);
        }

        /// <summary>
        /// Returns true even when no scene is found, in which case nothing is drawn.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            GraphicsScene scene = GraphicsScene.GetScene(graphics);
            if (scene == null)
            {
                return true;
            }

            Color color = (Color)ColorValue.Mix((ColorValue)Color.Fuchsia, (ColorValue)Color.White, 0.4f);
            var selectionStyle = new SelectionStyle(SelectionType.Deleting, color);
            if (modifiedFaces.Count > 0)
            {
                foreach (INominalFace face in modifiedFaces)
                {
                    // Faces recorded by an earlier run may no longer exist after later edits, so
                    // each is checked before drawing.
                    if (face.IsAlive())
                    {
                        scene.DrawFace(face, selectionStyle, false, true);
                    }
                }
            }
            return true;
        }
    }
}
