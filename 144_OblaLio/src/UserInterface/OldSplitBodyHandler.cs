/*
 * Interactive split-body tool in which the user picks faces or edges of a body as cutting tools.
 * Faces run SliceBodyByFacesCommand, with or without face extension. Edges run SplitBodyCommand,
 * but only after its closed-loop check passes. Both kinds go through ExecuteCommandInStages with
 * an undo state taken before targets and tools change. State comes from a forced state when there
 * is one, otherwise from the target count and the Ctrl key. It decides which picks are valid and
 * whether tools and the preview surface are drawn, while toolbar commands force the state and
 * toggle extension.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class OldSplitBodyHandler : SplitIntersectBaseHandler
    {
        #region UI

        /// <summary>
        /// The preview surface belongs to this handler and draws on the same window.
        /// </summary>
        public OldSplitBodyHandler(IInteractionWindow window)
            : base(window)
        {
            this.previewSurface = new PreviewSurface(window);
        }

        private void UpdatePreview()
        {
            // The preview appears only when a face is preselected, extension is on and the tool is
            // selecting cutters; any other case clears it so no stale preview stays up.
            if (((IHasSelection)this.CurrentContext).Preselection is INominalFace nomFace &&
                this.extendFaces &&
                this.State == ToolState.SelectingTool)
            {
                this.previewSurface.Update(this.TargetBodies, nomFace);
            }
            else
            {
                this.previewSurface.Clear();
            }
        }

        #endregion

        #region Command control

        protected override void SetCommandHandlers(bool add)
        {
            // add true registers the handlers and false removes them; base handlers are set in the
            // same call.
            base.SetCommandHandlers(add);

            UICommandHelper.SetCommandHandlers("ToolGuideSplitBodyCutter",
                new UICommandEventHandler(this.toolGuideSplitBodyCutter_Execute),
                new EventHandler(this.toolGuideSplitBodyCutter_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitBodyRegion",
                new UICommandEventHandler(this.toolGuideSplitBodyRegion_Execute),
                new EventHandler(this.toolGuideSplitBodyRegion_Update), add);
            UICommandHelper.SetCommandHandlers("SplitBodyExtendFaces",
                new UICommandEventHandler(this.ExecuteExtendFaces),
                new EventHandler(this.UpdateExtendFaces), add);
        }

        private void toolGuideSplitBodyCutter_Execute(object sender, EventArgs e)
        {
            // Handlers are registered by command name, so each one checks IsActive and does
            // nothing for an inactive handler.
            if (!this.IsActive)
                return;
            ForcedToolState = ForcedToolState.SelectingTool;
        }

        private void toolGuideSplitBodyCutter_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            UICommand command = (UICommand)sender;
            command.Checked = this.State == ToolState.SelectingTool;
        }

        private void toolGuideSplitBodyRegion_Execute(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            // Sets the forced state to None rather than to RemoveRegion; the region button's
            // Update handler checks it while State reports RemoveRegion.
            ForcedToolState = ForcedToolState.None;
        }

        private void toolGuideSplitBodyRegion_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
                return;
            UICommand command = (UICommand)sender;
            // Enabled only with more than one target, matching State, which reports RemoveRegion
            // only when there are at least two targets.
            command.Enabled = this.TargetBodies.Count > 1;
            command.Checked = this.State == ToolState.RemoveRegion;
        }

        private void ExecuteExtendFaces(object sender, EventArgs e)
        {
            if (!IsActive) return;
            // Takes effect on the preview right away and on the next split, since both read this
            // flag.
            extendFaces = !extendFaces;
            this.UpdatePreview();
        }

        private void UpdateExtendFaces(object sender, EventArgs e)
        {
            if (!IsActive) return;
            ((UICommand)sender).Checked = extendFaces;
        }

        #endregion

        #region Components

        protected override void PreselectionChanged(object sender, EventArgs eventArgs)
        {
            base.PreselectionChanged(sender, eventArgs);
            this.UpdatePreview();
        }

        /// <summary>
        /// Overridden empty without calling base, so changes to the preselection hit list are
        /// ignored here.
        /// </summary>
        protected override void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        { }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Repeated sets of the same value return early; disabling also clears the preview.
                if (value == this.IsEnabled)
                    return;
                base.IsEnabled = value;
                if (!value)
                    this.previewSurface.Clear();
            }
        }

        #endregion

        #region SplitIntersectBaseHandler

        protected override string InvalidMixedRootPartErrorMessage
        {
            get { return Resources.CannotSplitBodiesInDifferentRootParts; }
        }

        protected override bool InitFromSelectionCore(ICollection<IEvaluation> selection)
        {
            // process selection captured from geo select tool
            ICollection<INominalFace> nomFaces = new List<INominalFace>(Walk.Filter<INominalFace>(selection));
            ICollection<INominalEdge> nomEdges = new List<INominalEdge>(Walk.Filter<INominalEdge>(selection));

            // oldState is captured before any target or tool is added, so undo returns to the
            // state before the selection was applied.
            Cursor.Current = Cursors.WaitCursor;
            HandlerUndoState oldState = this.GetState();
            // selecting faces
            if (nomFaces.Count > 0)
            {
                // All faces must share one body; otherwise nothing is changed and false is
                // returned.
                if (!NominalHelper.TryGetCommonNominalBody(nomFaces, out INominalBody body))
                {
                    return false;
                }

                this.AddTarget(body);
                this.Tools.AddRange<IEvaluation>(new CollectionConverter<INominalFace, IEvaluation>(nomFaces));

                // The face split uses only the common body, not any earlier targets.
                bool didExecute = this.DoSplitBodyByFaces(
                    CollectionHelper.Create<INominalBody>(new INominalBody[] { body }), nomFaces, oldState);
                if (!didExecute)
                {
                    // A failed split resets the handler, discarding the target and tools just
                    // added.
                    this.Reset();
                }
                return didExecute;

                // selecting edges
            }
            else if (nomEdges.Count > 0)
            {
                if (!NominalHelper.TryGetCommonNominalBody(nomEdges, out INominalBody body))
                {
                    return false;
                }

                this.AddTarget(body);
                this.Tools.AddRange<IEvaluation>(new CollectionConverter<INominalEdge, IEvaluation>(nomEdges));

                bool didExecute = this.DoSplitBodyByEdges(body, nomEdges, oldState);
                if (!didExecute)
                {
                    this.Reset();
                }
                return didExecute;
            }

            // A selection with neither faces nor edges is rejected; faces take priority when both
            // are present.
            return false;

        }

        protected override void SelectTargets(ICollection<IEvaluation> selection)
        { }

        protected override void MergeRegions(ICollection<IEvaluation> selection)
        {}

        protected override void SelectTools(ICollection<IEvaluation> evals)
        {
            // Only the first evaluation is used, and anything other than a face or edge is
            // ignored.
            if (evals.Count == 0) return;

            IEvaluation eval = CollectionHelper.GetFirstMember<IEvaluation>(evals);
            INominalFace nomFace = eval as INominalFace;
            INominalEdge nomEdge = eval as INominalEdge;

            if (nomFace == null && nomEdge == null) return;

            bool ctrlPressed = ModifierKeyHelper.IsPressed(Keys.Control);
            Cursor.Current = Cursors.WaitCursor;
            this.previewSurface.Clear();

            HandlerUndoState oldState = this.GetState();
            if (nomFace != null)
            {
                INominalBody body = nomFace.Parent;
                this.AddTarget(body);

                // Ctrl keeps earlier tools and adds the new pick. Example: face A is a tool, and
                // Ctrl-picking face B splits with both A and B.
                if (!ctrlPressed) this.Tools.Clear();
                this.Tools.Add(nomFace);

                // Tools may mix faces and edges after Ctrl picks, so each path filters for its own
                // type.
                ICollection<INominalFace> toolFaces = new List<INominalFace>(Walk.Filter<INominalFace>(Tools));
                if (toolFaces.Count == 0) return;
            
                // Faces split every target body, while edges split only the picked edge's body;
                // tools are cleared only on success.
                if (this.DoSplitBodyByFaces(this.TargetBodies, toolFaces, oldState))
                {
                    this.Tools.Clear();
                }
            }
            else if (nomEdge != null)
            {
                INominalBody body = nomEdge.Parent;
                this.AddTarget(body);

                if (!ctrlPressed) this.Tools.Clear();
                this.Tools.Add(nomEdge);

                ICollection<INominalEdge> nomEdges = new List<INominalEdge>(Walk.Filter<INominalEdge>(Tools));
                if (nomEdges.Count == 0) return;

                if (this.DoSplitBodyByEdges(body, nomEdges, oldState))
                {
                    this.Tools.Clear();
                }
            }
        }

        public override ToolState State
        {
            get
            {
                for (; ; )
                {
                    ToolState? forcedState = this.GetForcedState();
                    if (forcedState.HasValue)
                    {
                        return forcedState.Value;
                    }
                    // Example: one target gives SelectingTool; two targets give RemoveRegion, or
                    // SelectingTool while Ctrl is held.
                    if (this.TargetBodies.Count < 2 || ModifierKeyHelper.IsPressed(Keys.Control))
                    {
                        return ToolState.SelectingTool;
                    }
                    return ToolState.RemoveRegion;
                }
            }
        }

        protected override void UpdateHighlighting()
        {
            // Overlay appearances are cleared before the base redraws highlighting, so earlier
            // overlays do not remain.
            this.Window.ClearAllOverlayAppearances();

            base.UpdateHighlighting();
        }
        #endregion

        #region Slicer operations

        private bool DoSplitBodyByFaces(ICollection<INominalBody> nomBodies,
            ICollection<INominalFace> nomFaces, HandlerUndoState oldState)
        {
            CommandResults results = new CommandResults();
            ICommand command = SliceBodyByFacesCommand.Create(
                Window.Document, nomBodies, nomFaces, extendFaces, results, false);
            // The result is whatever ExecuteCommandInStages reports for the staged command, undo
            // state and results.
            if (!ExecuteCommandInStages(command, oldState, results))
                return false;
            return true;
        }

        private bool DoSplitBodyByEdges(INominalBody nomBody, ICollection<INominalEdge> nomEdges,
            HandlerUndoState oldState)
        {
            // If the edges fail the closed-loop condition, no command is built; SelectTools then
            // keeps the tools for further Ctrl picks.
            if (!SplitBodyCommand.IsClosedLoopsConditionMet(
                nomBody, nomEdges, out _)) return false;

            CommandResults results = new CommandResults();
            // Only edges are passed; the face collection is empty.
            ICommand command = new SplitBodyCommand(Window.RootContext,
                nomBody, nomEdges, EmptyCollection<INominalFace>.Default, results);
            if (!ExecuteCommandInStages(command, oldState, results))
                return false;
            return true;
        }

        #endregion

        #region Helper functions

        protected override bool IsValidCore(IInteractionContext nativeContext, IEvaluation target,
            bool preselection)
        {
            INominalFace nomFace = target as INominalFace;
            INominalEdge nomEdge = target as INominalEdge;

            if (nomFace == null && nomEdge == null) return false;

            // In SelectingTool, faces and edges are each tested as splitters; RemoveRegion accepts
            // any face and no edges; every other state accepts nothing.
            switch (this.State)
            {
                case ToolState.SelectingTool:
                    if (nomFace != null)
                        return IsSelectableSplitterFace(nomFace);
                    if (nomEdge != null)
                        return IsSelectableSplitterEdge(nomEdge);
                    break;
                case ToolState.RemoveRegion:
                    return nomFace != null;
            }
            return false;
        }

        private static bool IsSelectableSplitterFace(INominalFace nomFace)
        {
            for (; ; )
            {
                INominalBody master = nomFace.Parent;
                // A single-face body is never cut by its own face.
                if (master.Faces.Count == 1)
                {
                    return false;
                }

                // An open body is also rejected when it has fewer than two faces or IsPlanarSet
                // holds for its faces; closed bodies with two or more faces pass.
                if (!((IBodyWithFacesInternal)nomFace.Parent.Form.Body).IsClosedBody &&
                    (master.Faces.Count < 2 || NominalFaceHelper.IsPlanarSet(master.Faces)))
                {
                    return false;
                }
                return true;
            }
        }

        private static bool IsSelectableSplitterEdge(INominalEdge nomEdge)
        {
            for (; ; )
            {
                // Any edge of a closed body qualifies; on an open body, the master edge must have
                // more than one fin.
                if (((IBodyWithFacesInternal)nomEdge.Parent.Form.Body).IsClosedBody)
                {
                    return true;
                }

                nomEdge = Occurrence.GetMaster<INominalEdge>(nomEdge);
                return nomEdge.ModelerEdge.Fins.Count > 1;
            }
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            for (; ; )
            {
                // Tools and preview are drawn only while selecting cutters; deleted tools are
                // skipped, and true is returned in every state.
                if (this.State == ToolState.SelectingTool)
                {
                    foreach (IEvaluation toolTarget in this.Tools)
                    {
                        INominalFace nomFace = toolTarget as INominalFace;
                        if (nomFace != null && !nomFace.IsDeleted)
                        {
                            this.Window.ActiveView.DrawFace(nomFace, SelectionStyle.Primary, false, true);
                        }
                        INominalEdge nomEdge = toolTarget as INominalEdge;
                        if (nomEdge != null && !nomEdge.IsDeleted)
                        {
                            this.Window.ActiveView.DrawEdge(nomEdge, SelectionStyle.Primary);
                        }
                    }
                    this.previewSurface.Render(render, pixelSize, highLight);
                }
                return true;
            }
        }
        #endregion

        #region MouseMessageFilter

        public override bool DoubleClick(MouseEventArgs e)
        {
            for (; ; )
            {
                // The window handles the double click first, and the edges it leaves selected
                // become the cutters.
                this.Window.HandleDoubleClickSelection(this.CurrentContext);

                ICollection<INominalEdge> nomEdges = new List<INominalEdge>(((IHasSelection)this.CurrentContext).FilterSelection<INominalEdge>());
                // No selected edges means nothing to split, but the click still counts as handled.
                if (nomEdges.Count == 0)
                {
                    return true;
                }

                HandlerUndoState oldState = this.GetState();
                if (!NominalHelper.TryGetCommonNominalBody(nomEdges, out INominalBody nominalBody))
                {
                    return false;
                }

                this.AddTarget(nominalBody);
                this.Tools.AddRange<IEvaluation>(new CollectionConverter<INominalEdge, IEvaluation>(nomEdges));

                if (this.DoSplitBodyByEdges(nominalBody, nomEdges, oldState))
                {
                    // On success the selection is cleared as well as the tools, so the used edges
                    // are not picked again.
                    this.Tools.Clear();
                    ((IHasSelection)this.CurrentContext).ClearSelection();
                }
                return true;
            }
        }

        #endregion
		#region Old properties, fields and functions for reference

        private readonly PreviewSurface previewSurface;
        /// <summary>
        /// Starts on; the SplitBodyExtendFaces command toggles it.
        /// </summary>
        private bool extendFaces = true;

        #endregion
	}
}
