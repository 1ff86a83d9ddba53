/*
 * Drives the interactive split-body tool. The user picks target bodies or meshes, then a cutter
 * such as a face, edge, edge loop, datum, datum pattern or transient plane, and the handler runs a
 * slicing command and moves on to region removal. The effective State comes from a forced
 * tool-guide state, or else from ToolStateHint, and the selection, validity and render paths all
 * branch on it. With local slicing on, a picked plane or cylinder is intersected with each target
 * to build LocalSlicePreviewUIObject previews held in slicePreviewObjects, which the user then
 * picks to slice locally. Persistent options are swapped in and out by IsEnabled, and undo or redo
 * rebuilds previews from the plane or cylinder saved in the handler state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;
using OblaLio.SessionCore;
using OblaLio.Commands;
using Point = OblaLio.Geometry.Point3D;
using Interval = OblaLio.Geometry.Interval;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    /// <summary>Handles interaction to define how to slice a body.</summary>
    internal class SplitBodyHandler : SplitIntersectBaseHandler
    {
        /// <summary>
        /// Holds the plane or cylinder taken from the last restored undo state. Session_Rolled
        /// rebuilds the local slice previews from it after an undo or redo, and nothing is rebuilt
        /// when the restored state held none.
        /// </summary>
        private ISurface localSlicePlaneCylinderFromUndoRedo;
        /// <summary>
        /// Shows how a preselected splitter face would be extended. UpdatePreview fills it only in
        /// the cutter stage with ExtendFaces on, and it is cleared when a cutter is picked or the
        /// tool is disabled.
        /// </summary>
        private readonly PreviewSurface previewSurface;
        /// <summary>
        /// Raised around the local slice command in SelectLocalSlices and lowered again before that
        /// method returns. The split-surface path lowers it before running its own command.
        /// </summary>
        internal bool suspendGraphics;
        /// <summary>
        /// Holds every live preview. Each one added here is also parented to the window's root UI
        /// object, so removal must also call Parent.Remove, as ClearSlicePreviewObjects does, to
        /// take it off screen.
        /// </summary>
        private readonly List<LocalSlicePreviewUIObject> slicePreviewObjects;

        /// <summary>
        /// The tool options persist under the names of their commands. Faces are extended (as the
        /// old split handler does), slicing is global, no split surfaces are made, and a mesh is
        /// split without caps (the first of the three exclusive mesh choices).
        /// </summary>
        public SplitBodyHandler(IInteractionWindow window)
            : base(window)
        {
            previewSurface = new PreviewSurface(window);
            slicePreviewObjects = new List<LocalSlicePreviewUIObject>();
            extendFaces = new PersistentToolOption<bool>("SplitBodyExtendFaces", true);
            localSlicing = new PersistentToolOption<bool>("IntersectLocalSlicing", false);
            createSplitSurfaces = new PersistentToolOption<bool>("IntersectCreateSplitSurfaces", false);
            // The defaults keep the three mesh options exclusive. Each mesh Execute handler below
            // then sets one option true and the other two false.
            splitMeshNoCap = new PersistentToolOption<bool>("SplitMeshNoCap", true);
            splitMeshCap = new PersistentToolOption<bool>("SplitMeshCap", false);
            splitMeshCapWithInteriorPoints = new PersistentToolOption<bool>("SplitMeshCapWithInteriorPoints", false);
        }

        /// <summary>Get the state of the handler.</summary>
        public override HandlerUndoState GetState()
        {
            // The base state is filled first. Then only the first of the unique planes and
            // cylinders is saved, so with two distinct slicing surfaces in the previews, only one
            // is rebuilt after an undo or redo.
            SplitBodyHandlerUndoState state = new SplitBodyHandlerUndoState();
            GetBaseState(state);
            ICollection<ISurface> planesAndCyl = GetUniquePlaneCylinders(slicePreviewObjects);
            if (planesAndCyl.Count > 0)
            {
                state.PlaneOrCylinder = planesAndCyl.GetFirstMember();
            }
            return state;
        }

        /// <summary>Restore the state of the handler.</summary>
        /// <param name="state">The state to restore.</param>
        public override void RestoreState(HandlerUndoState state)
        {
            base.RestoreState(state);
            // A state of any other type is restored by the base only, and the remembered plane or
            // cylinder keeps its old value.
            SplitBodyHandlerUndoState previousState = state as SplitBodyHandlerUndoState;
            if (previousState is null)
            {
                return;
            }
            // The surface is only remembered here. The previews themselves are rebuilt later in
            // Session_Rolled, once the session roll has put the bodies back.
            this.localSlicePlaneCylinderFromUndoRedo = previousState.PlaneOrCylinder;
        }

        /// <summary>Gets or sets whether to extend surfaces when slicing.</summary>
        private bool ExtendFaces
        {
            get { return extendFaces.CurrentValue; }
            set { extendFaces.CurrentValue = value; }
        }
        /// <summary>
        /// Each option field is a PersistentToolOption stored under its command name. The
        /// properties read and write CurrentValue, and IsEnabled transfers all six options on
        /// enable and on disable.
        /// </summary>
        private readonly PersistentToolOption<bool> extendFaces;

        /// <summary>Gets or sets whether to enable local slicing.</summary>
        public override bool LocalSlicing
        {
            get { return localSlicing.CurrentValue; }
            set { localSlicing.CurrentValue = value; }
        }
        private readonly PersistentToolOption<bool> localSlicing;

        /// <summary>Gets or sets whether to create split body surfaces.</summary>
        private bool CreateSplitSurfaces
        {
            get { return createSplitSurfaces.CurrentValue; }
            set { createSplitSurfaces.CurrentValue = value; }
        }
        private readonly PersistentToolOption<bool> createSplitSurfaces;

        /// <summary>Gets or sets whether to split a mesh without a cap.</summary>
        private bool SplitMeshNoCap
        {
            get { return splitMeshNoCap.CurrentValue; }
            set { splitMeshNoCap.CurrentValue = value; }
        }
        private readonly PersistentToolOption<bool> splitMeshNoCap;

        /// <summary>Gets or sets whether to split a mesh and add caps.</summary>
        private bool SplitMeshCap
        {
            get { return splitMeshCap.CurrentValue; }
            set { splitMeshCap.CurrentValue = value; }
        }
        private readonly PersistentToolOption<bool> splitMeshCap;

        /// <summary>Gets or sets whether to split a mesh and add caps including interior points.</summary>
        private bool SplitMeshCapWithInteriorPoints
        {
            get { return splitMeshCapWithInteriorPoints.CurrentValue; }
            set { splitMeshCapWithInteriorPoints.CurrentValue = value; }
        }
        private readonly PersistentToolOption<bool> splitMeshCapWithInteriorPoints;

        /// <summary>Gets the face to use to split the body.</summary>
        /// <param name="eval">The selected item to test.</param>
        /// <returns>The face to use for splitting or null</returns>
        public static INominalFace TryGetSplitterFace(IEvaluation eval)
        {
            // A face is returned as it is. An open body with exactly one face stands in for that
            // face. Anything else gives null, including a closed body or an open body with two
            // faces.
            while (true)
            {
                INominalFace face = eval as INominalFace;
                if (face is object)
                {
                    return face;
                }
                INominalBody body = eval as INominalBody;
                if (body is object && !body.Form.Body.IsClosedBody && body.Faces.Count == 1)
                {
                    return body.Faces.GetFirstMember();
                }
                return null;
            }
        }

        /// <summary>Update the preview surface.</summary>
        protected virtual void UpdatePreview()
        {
            // The extension ghost appears only when the preselection resolves to a splitter face,
            // extending is on and the tool is picking a cutter. Any other case clears it, so
            // moving off a face removes the ghost.
            INominalFace face = TryGetSplitterFace(CurrentContext.Preselection);
            if (face is object && ExtendFaces && State == ToolState.SelectingTool)
            {
                previewSurface.Update(TargetBodies, face);
            }
            else
            {
                previewSurface.Clear();
            }
        }

        /// <summary>A surface to preview how faces are extended.</summary>
        protected PreviewSurface PreviewSurface { get { return previewSurface; } }

        /// <summary>Subscribes or unsubscribes the command handlers.</summary>
        /// <param name="add">True to add the handlers, false - to remove</param>
        protected override void SetCommandHandlers(bool add)
        {
            // Each call ties a named UI command to its Execute and Update handler, and add chooses
            // between subscribing and unsubscribing. The same method therefore attaches and
            // detaches the whole set.
            base.SetCommandHandlers(add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitBodyTarget", new UICommandEventHandler(toolGuideSplitBodyTarget_Execute), new EventHandler(toolGuideSplitBodyTarget_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitBodyCutter", new UICommandEventHandler(toolGuideSplitBodyCutter_Execute), new EventHandler(toolGuideSplitBodyCutter_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideIntersectLocalSliceSelect", new UICommandEventHandler(toolGuideIntersectLocalSliceSelect_Execute), new EventHandler(toolGuideIntersectLocalSliceSelect_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSplitBodyRegion", new UICommandEventHandler(toolGuideSplitBodyRegion_Execute), new EventHandler(toolGuideSplitBodyRegion_Update), add);
            UICommandHelper.SetCommandHandlers("SplitBodyExtendFaces", new UICommandEventHandler(splitBodyExtendFaces_Execute), new EventHandler(splitBodyExtendFaces_Update), add);

            UICommandHelper.SetCommandHandlers("IntersectLocalSlicing", new UICommandEventHandler(intersectLocalSlicing_Execute), new EventHandler(intersectLocalSlicing_Update), add);
            UICommandHelper.SetCommandHandlers("IntersectCreateSplitSurfaces", new UICommandEventHandler(intersectCreateSplitSurfaces_Execute), new EventHandler(intersectCreateSplitSurfaces_Update), add);
            UICommandHelper.SetCommandHandlers("SplitMeshNoCap", new UICommandEventHandler(splitMeshNoCap_Execute), new EventHandler(splitMeshNoCap_Update), add);
            UICommandHelper.SetCommandHandlers("SplitMeshCap", new UICommandEventHandler(splitMeshCap_Execute), new EventHandler(splitMeshCap_Update), add);
            UICommandHelper.SetCommandHandlers("SplitMeshCapWithInteriorPoints", new UICommandEventHandler(splitMeshCapWithInteriorPoints_Execute), new EventHandler(splitMeshCapWithInteriorPoints_Update), add);
        }

        private void toolGuideSplitBodyTarget_Execute(object sender, EventArgs e)
        {
            // Every handler here starts with this check, so the shared UI commands do nothing
            // while this tool is inactive.
            if (!this.IsActive)
            {
                return;
            }
            // Forcing the target stage overrides ToolStateHint in State until the forced state is
            // cleared. Dimming is then refreshed for the new stage.
            ExecuteToolGuide(ForcedToolState.SelectingTarget);
            UpdateTransientDimming();
        }

        private void toolGuideSplitBodyTarget_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UpdateToolGuide((UICommand)sender, ToolState.SelectingTarget, ForcedToolState.SelectingTarget);
        }

        private void toolGuideSplitBodyCutter_Execute(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            ExecuteToolGuide(ForcedToolState.SelectingTool);
            UpdateTransientDimming();
        }

        private void toolGuideSplitBodyCutter_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            // The cutter guide is enabled only once at least one target exists, because every
            // cutter path below cuts the targets.
            command.Enabled = Targets.Count > 0;
            UpdateToolGuide(command, ToolState.SelectingTool, ForcedToolState.SelectingTool);
        }

        private void toolGuideIntersectLocalSliceSelect_Execute(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            // If forced local slice mode is already on and previews are selected, pressing this
            // guide first slices those selections. It then keeps or enters the forced local slice
            // stage.
            TryProcessSelectedSliceObjects();
            ExecuteToolGuide(ForcedToolState.SelectingLocalSlice);
            UpdateTransientDimming();
        }

        private void toolGuideIntersectLocalSliceSelect_Update(object sender, EventArgs e)
        {
            while (true)
            {
                if (!this.IsActive)
                {
                    return;
                }
                UICommand command = (UICommand)sender;
                // Enabled only when local slicing is on and at least one preview has been built.
                command.Enabled = LocalSlicing && slicePreviewObjects.Count > 0;
                UpdateToolGuide(command, ToolState.SelectingLocalSlice, ForcedToolState.SelectingLocalSlice);
                return;
            }
        }

        private void toolGuideSplitBodyRegion_Execute(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            // Any selected previews are sliced first. Clearing the forced state then lets State
            // fall back to ToolStateHint, which a successful slice sets to RemoveRegion.
            TryProcessSelectedSliceObjects();
            ForcedToolState = ForcedToolState.None;
            UpdateTransientDimming();
        }

        private void toolGuideSplitBodyRegion_Update(object sender, EventArgs e)
        {
            while (true)
            {
                if (!this.IsActive)
                {
                    return;
                }
                UICommand command = (UICommand)sender;
                command.Checked = State == ToolState.RemoveRegion;
                // Enabled when the hint already points at region removal, or when CanSliceGroup
                // finds selected previews that this guide would slice.
                command.Enabled = ToolStateHint == ToolState.RemoveRegion || CanSliceGroup();
                return;
            }
        }

        private void splitBodyExtendFaces_Execute(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            ExtendFaces = !ExtendFaces;
            // The preview is refreshed at once, so the extension ghost appears or vanishes without
            // waiting for the next preselection change.
            UpdatePreview();
        }

        private void splitBodyExtendFaces_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = ExtendFaces;
        }

        private void intersectLocalSlicing_Execute(object sender, EventArgs e)
        {
            while (true)
            {
                if (!this.IsActive)
                {
                    return;
                }
                LocalSlicing = !LocalSlicing;
                // Turning local slicing off while in the local slice stage turns its previews into
                // global cuts. Each unique plane among them splits all targets, and cylinders are
                // skipped. Any successful split moves the hint to RemoveRegion, and the previews
                // are cleared either way.
                if (!LocalSlicing)
                {
                    ForcedToolState = ForcedToolState.None;
                    if (ToolStateHint == ToolState.SelectingLocalSlice)
                    {
                        var planesAndCyl = GetUniquePlaneCylinders(slicePreviewObjects);
                        if (planesAndCyl.Count > 0)
                        {
                            bool splitted = false;
                            foreach (var item in planesAndCyl)
                            {
                                if (item is IPlane &&
                                    DoSplitBodyByPlane(TargetBodies, item as IPlane, GetState(), null))
                                {
                                    splitted = true;
                                }
                            }

                            if (splitted)
                            {
                                ToolStateHint = ToolState.RemoveRegion;
                            }
                        }
                    }
                    ClearSlicePreviewObjects();
                }
                return;
            }
        }

        private void intersectCreateSplitSurfaces_Execute(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            CreateSplitSurfaces = !CreateSplitSurfaces;
        }

        private void splitMeshNoCap_Execute(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            // The three mesh options act as radio choices. Each Execute sets its own option and
            // clears the other two, and DoSplitBodyByDatum reads them when it slices meshes.
            SplitMeshNoCap = true;
            SplitMeshCap = false;
            SplitMeshCapWithInteriorPoints = false;
        }

        private void splitMeshNoCap_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = SplitMeshNoCap;
        }

        private void splitMeshCap_Execute(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            SplitMeshNoCap = false;
            SplitMeshCap = true;
            SplitMeshCapWithInteriorPoints = false;
        }

        private void splitMeshCap_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = SplitMeshCap;
        }

        private void splitMeshCapWithInteriorPoints_Execute(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            SplitMeshNoCap = false;
            SplitMeshCap = false;
            SplitMeshCapWithInteriorPoints = true;
        }

        private void splitMeshCapWithInteriorPoints_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = SplitMeshCapWithInteriorPoints;
        }

        /// <summary>
        /// Builds a list of distinct slicing surfaces from the previews, in preview order. It keeps
        /// the first of any coincident forms and drops surfaces that are neither planes nor
        /// cylinders. Example: one plane cutting two targets gives previews on both bodies that
        /// share the plane, and the result holds a single entry.
        /// </summary>
        private static ICollection<ISurface> GetUniquePlaneCylinders(ICollection<LocalSlicePreviewUIObject> slicePreviews)
        {
            while (true)
            {
                List<ISurface> planesCyl = new List<ISurface>();
                foreach (var slicePreview in slicePreviews)
                {
                    ISurface planeOrCylinder = slicePreview.SlicePlaneOrCylinder;
                    if (planeOrCylinder is IPlane || planeOrCylinder is ICylinder)
                    {
                        if (!planesCyl.Any(eachPlaneOrCylinder => GeometryComparisonHelper.CoincidentForms(eachPlaneOrCylinder, planeOrCylinder)))
                        {
                            planesCyl.Add(planeOrCylinder);
                        }
                    }
                }
                return planesCyl;
            }
        }

        private void intersectLocalSlicing_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            // Always enabled, so local slicing can be toggled in any stage.
            command.Enabled = true;
            command.Checked = LocalSlicing;
        }

        private void intersectCreateSplitSurfaces_Update(object sender, EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            // Split surfaces are offered only with local slicing. They show unchecked while local
            // slicing is off, even if the stored option is true.
            command.Enabled = LocalSlicing;
            command.Checked = LocalSlicing && CreateSplitSurfaces;
        }
        /// <summary>
        /// True only when local slicing is on, the forced state is the local slice stage, and at
        /// least one preview is selected. TryProcessSelectedSliceObjects makes the same three
        /// checks before slicing.
        /// </summary>
        private bool CanSliceGroup()
        {
            while (true)
            {
                if (!LocalSlicing)
                {
                    return false;
                }
                if (GetForcedState() != ToolState.SelectingLocalSlice)
                {
                    return false;
                }
                return SelectedPreviewObjects.Any();
            }
        }

        private bool TryProcessSelectedSliceObjects()
        {
            while (true)
            {
                if (!LocalSlicing)
                {
                    return false;
                }
                if (GetForcedState() != ToolState.SelectingLocalSlice)
                {
                    return false;
                }
                ICollection<LocalSlicePreviewUIObject> selectedObjects = SelectedPreviewObjects;
                if (!selectedObjects.Any())
                {
                    return false;
                }

                SelectLocalSlices(selectedObjects);
                return true;
            }
        }

        private ICollection<LocalSlicePreviewUIObject> SelectedPreviewObjects
        {
            // A new list is built on each read. SelectLocalSlices can therefore remove previews
            // from slicePreviewObjects while it walks this list.
            get { return slicePreviewObjects.Where(slicePreview => slicePreview.Selected).ToList(); }
        }

        /// <summary>
        /// Handles the event raised when the preselection is changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">An EventArgs that contains no data.</param>
        protected override void PreselectionChanged(object sender, EventArgs eventArgs)
        {
            base.PreselectionChanged(sender, eventArgs);
            UpdatePreview();
            // In region removal, a preselected body gets a light red style: flash highlight on the
            // dark-region scheme and brighter regions otherwise. Every other case drops the
            // override.
            if (State == ToolState.RemoveRegion && CurrentContext.Preselection is INominalBody)
            {
                Window.PreSelectionStyleOverride = new SelectionStyle(GraphicsScene.HighlightColorScheme == HighlightColorScheme.DarkerRegionsDarkBackground ? SelectionType.FlashHighlight : SelectionType.BrighterRegions, Color.FromArgb(255, 120, 120));
            }
            else
            {
                Window.PreSelectionStyleOverride = null;
            }
        }

        /// <summary>
        /// Handles the event raised when the preselection hit list is changed.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e"></param>
        protected override void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // In the target and region stages, a face hit is raised to its body, so hovering or
            // clicking a face picks the whole body.
            switch (State)
            {
                case ToolState.SelectingTarget:
                    ToolHelper.UpselectFacesToBodies(e);
                    break;

                case ToolState.RemoveRegion:
                    ToolHelper.UpselectFacesToBodies(e);
                    break;
            }
        }

        /// <summary>Set to true to make the tool active and *display* its options bar UI, false to deactivate it and hide its options bar UI.</summary>
        /// <remarks>
        /// If a setter is implemented by the tool, it should always call base.IsEnabled = value even if 
        /// there is no change, because extra UI may be added to the options bar by the base class in response 
        /// to calls to the base class setter.  The base class setter must be called before and/or after 
        /// other theme changes as appropriate to get the desired effect in the options bar host (please see
        /// the documentation for DotNetBar WindowBar for a better understanding of this behaviour).
        /// </remarks>
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning early when the value is unchanged keeps the Rolled handler from being
                // subscribed twice. Unsubscribing with a new delegate works because delegates
                // compare by target and method.
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;

                if (value)
                {
                    Session.Current.Rolled += new EventHandler<SessionRollEventArgs>(this.Session_Rolled);
                }
                else
                {
                    Window.PreSelectionStyleOverride = null;
                    Session.Current.Rolled -= new EventHandler<SessionRollEventArgs>(this.Session_Rolled);
                }

                // Option values are handed over in both directions after base.IsEnabled is set. On
                // disable, the previews and the face ghost are cleared so nothing stays on screen.
                extendFaces.TransferValue(this, value);
                localSlicing.TransferValue(this, value);
                createSplitSurfaces.TransferValue(this, value);
                splitMeshNoCap.TransferValue(this, value);
                splitMeshCap.TransferValue(this, value);
                splitMeshCapWithInteriorPoints.TransferValue(this, value);

                if (!value)
                {
                    ClearSlicePreviewObjects();
                    this.previewSurface.Clear();
                }
            }
        }

        protected override void Reset()
        {
            base.Reset();
            // A reset also removes all previews, along with what the base clears.
            ClearSlicePreviewObjects();
        }

        private void ClearSlicePreviewObjects()
        {
            while (true)
            {
                foreach (var slicePreview in slicePreviewObjects)
                {
                    // Each preview is detached from its parent UI object before the list is
                    // emptied. Emptying the list alone would leave it drawn.
                    slicePreview.Parent.Remove(slicePreview);
                }
                slicePreviewObjects.Clear();
                return;
            }
        }

        private void ClearDeadSlicePreviewObjects()
        {
            while (true)
            {
                // Dead previews are gathered first and removed in a second pass, because removing
                // from slicePreviewObjects while enumerating it would throw.
                List<LocalSlicePreviewUIObject> removeList = new List<LocalSlicePreviewUIObject>();
                foreach (var slicePreview in slicePreviewObjects)
                {
                    if (!slicePreview.IsBodyAlive)
                    {
                        removeList.Add(slicePreview);
                    }
                }

                foreach (var slicePreview in removeList)
                {
                    slicePreview.Parent.Remove(slicePreview);
                    slicePreviewObjects.Remove(slicePreview);
                }

                return;
            }
        }

        /// <summary>Gets the error message to show when body and mesh evaluations in different root parts are selected.</summary>
        protected override string InvalidMixedRootPartErrorMessage
        {
            get { return Properties.Resources.CannotSplitBodiesInDifferentRootParts; }
        }

        /// <summary>Initializes the command with a given selection.</summary>
        /// <param name="selection">The selection to start from.</param>
        /// <returns>True if the command is in a valid state to execute from an initial state, otherwise false.</returns>
        protected override bool InitFromSelectionCore(ICollection<IEvaluation> selection)
        {
            // Faces win over edges. When the selection holds both, only the faces are used, and
            // edges are tried only when no face is selected.
            ICollection<INominalFace> selectedFaces = new List<INominalFace>(selection.Filter<INominalFace>());
            ICollection<INominalEdge> selectedEdges = new List<INominalEdge>(selection.Filter<INominalEdge>());
            Cursor.Current = Cursors.WaitCursor;
            // The state is captured before any target or tool is added, so it describes the
            // handler as it was before this initial selection.
            HandlerUndoState oldState = GetState();
            if (selectedFaces.Count > 0)
            {

                // All selected faces must lie on one body, which becomes the new target.
                if (!NominalHelper.TryGetCommonNominalBody(selectedFaces, out INominalBody body))
                {
                    return false;
                }

                AddTarget(body);
                Tools.AddRange(new CollectionConverter<INominalFace, IEvaluation>(selectedFaces));
                bool didSplit = DoSplitBodyByFaces(body.Collection(), selectedFaces, oldState);
                if (didSplit)
                {
                    ToolStateHint = ToolState.RemoveRegion;
                    return didSplit;
                }

                // A failed split resets the handler, so the target and tools added above do not
                // linger.
                Reset();
                return didSplit;

            }

            if (selectedEdges.Count > 0)
            {
                if (!NominalHelper.TryGetCommonNominalBody(selectedEdges, out INominalBody body))
                {
                    return false;
                }
                AddTarget(body);
                Tools.AddRange(new CollectionConverter<INominalEdge, IEvaluation>(selectedEdges));
                bool didSplit = DoSplitBodyByEdges(body, selectedEdges, oldState);
                if (didSplit)
                {
                    ToolStateHint = ToolState.RemoveRegion;
                    return didSplit;

                }

                Reset();
                return didSplit;
            }
            return false;
        }

        /// <summary>
        /// Selects the targets from the preselection.
        /// </summary>
        /// <param name="evals">The evaluations from the preselection.</param>
        protected override void SelectTargets(ICollection<IEvaluation> evals)
        {
            // With no valid items, the handler is reset. Otherwise AddOrRemoveTargets updates the
            // targets. The hint then moves to the cutter stage while any target remains, or back
            // to target selection when the last one was removed.
            ICollection<IEvaluation> validEvals = GetValidEvaluations(evals);
            if (validEvals.Count == 0)
            {
                Reset();
                return;
            }
            AddOrRemoveTargets(validEvals);
            if (Targets.Count == 0)
            {
                ToolStateHint = ToolState.SelectingTarget;
            }
            else
            {
                ToolStateHint = ToolState.SelectingTool;
            }
            UpdatePreview();
        }

        /// <summary>
        /// Start the tool by making a selection.
        /// </summary>
        /// <param name="cursorRay">A ray probing into the 3D scene from the cursor.</param>
        public override void StartClick(ILine cursorRay)
        {
            while (true)
            {
                // In the local slice stage, clicks act only on previews. With a forced state, a
                // click toggles the preview's selection for a later group slice. Without one, it
                // slices that preview at once. A click on empty space deselects every preview.
                if (this.State == ToolState.SelectingLocalSlice)
                {
                    LocalSlicePreviewUIObject slicePreview = ((IHandleSite)Window.ActiveTool).SelectedHandle as LocalSlicePreviewUIObject;
                    if (slicePreview is object)
                    {
                        // GetForcedState returns a nullable state, so this tests whether any
                        // forced state is set, not which one.
                        if (GetForcedState() is object)
                        {
                            slicePreview.Selected = !slicePreview.Selected;
                            return;
                        }
                        else
                        {
                            SelectLocalSlices(slicePreview.Collection());
                            return;
                        }
                    }
                    else
                    {
                        foreach (var preview in slicePreviewObjects)
                        {
                            preview.Selected = false;
                        }
                    }
                    return;
                }

                base.StartClick(cursorRay);
                // After the base click handling, previews whose body is no longer alive are
                // dropped.
                ClearDeadSlicePreviewObjects();
                return;
            }
        }

        private void SelectLocalSlices(ICollection<LocalSlicePreviewUIObject> slicePreviews)
        {
            while (true)
            {
                if (slicePreviews.Count == 0)
                {
                    return;
                }

                // Face previews contribute their face, graph, transform and nominal body.
                // Edge-group previews contribute edges, graph and transform only. Each graph is
                // added once, and the dictionaries are keyed by section body, so previews from the
                // same graph share one entry.
                ICollection<IFace> faces = new List<IFace>(slicePreviews.Count);
                List<IEdge> edges = new List<IEdge>();
                ICollection<IBodyIntersectionGraph> graphs = new List<IBodyIntersectionGraph>();
                Dictionary<ISolidBody, Matrix> transform = new Dictionary<ISolidBody, Matrix>();
                Dictionary<ISolidBody, INominalBody> sliceBodyToNominalBody = new Dictionary<ISolidBody, INominalBody>();

                foreach (var slicePreview in slicePreviews)
                {
                    if (slicePreview.SliceFace is object)
                    {
                        faces.Add(slicePreview.SliceFace);
                        graphs.AddUnique<IBodyIntersectionGraph>(slicePreview.Wrapper.Graph);
                        transform[slicePreview.Wrapper.Graph.Section] = slicePreview.Wrapper.Transform;
                        sliceBodyToNominalBody[slicePreview.Wrapper.Graph.Section] = slicePreview.NomBody;
                    }
                    else if (!slicePreview.SliceEdges.IsEmpty<IEdge>())
                    {
                        edges.AddRange(slicePreview.SliceEdges);
                        graphs.AddUnique<IBodyIntersectionGraph>(slicePreview.Wrapper.Graph);
                        transform[slicePreview.Wrapper.Graph.Section] = slicePreview.Wrapper.Transform;
                    }
                }

                if (faces.Count > 0 || edges.Count > 0)
                {
                    CommandResults results = new CommandResults();
                    HandlerUndoState oldState = GetState();
                    // If any edges were collected, the command is built from the edges alone and
                    // face previews in the same batch are ignored. The faces form is used only
                    // when there are no edges.
                    ICommand runCommand = edges.IsEmpty() ? new SliceBodyByPlanarLoopsCommand(TargetBodies, graphs, faces, results) : new SliceBodyByPlanarLoopsCommand(TargetBodies, graphs, edges, results);
                    suspendGraphics = true;
                    // Split surfaces are made only from faces. This path runs
                    // CreatSplitSurfacesCommand instead of slicing and removes the previews it
                    // used, leaving the others in place.
                    if (CreateSplitSurfaces && edges.IsEmpty())
                    {
                        suspendGraphics = false;
                        OblaLio.Commands.CreatSplitSurfacesCommand.Execute(Window, transform, sliceBodyToNominalBody, faces);
                        foreach (var slicePreview in slicePreviews)
                        {
                            slicePreviewObjects.Remove(slicePreview);
                            slicePreview.Parent.Remove(slicePreview);
                        }
                    }
                    else if (Session.Current.ExecuteCommandInStages(runCommand, delegate()
                            {
                                // After the command, the staged callback adds the result bodies as
                                // targets and makes sure their display is faceted. It then
                                // rebuilds previews from the same unique planes and cylinders
                                // against the new targets, and records a UI undo step from
                                // oldState to the current state.
                                AddTargets(results.NominalBodies);
                                foreach (var body in TargetBodies)
                                {
                                    IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay(Occurrence.GetMaster<INominalBody>(body));
                                    if (bodyDisplay is object)
                                    {
                                        bodyDisplay.EnsureBodyFaceting();
                                    }
                                }

                                ICollection<ISurface> planesCyl = GetUniquePlaneCylinders(slicePreviewObjects);
                                ClearSlicePreviewObjects();
                                foreach (var item in planesCyl)
                                {
                                    TryCreateSliceCurves(item);
                                }

                                UIStateChangeHelper.AddUIStateUndoAction<HandlerUndoState>(this, oldState, GetState());
                                return true;
                            }
                            ))
                    {
                        ToolStateHint = ToolState.RemoveRegion;
                    }
                    else if (slicePreviews.Count > 1 || slicePreviewObjects.Count > 0)
                    {
                        ICollection<ISurface> planesCyl = GetUniquePlaneCylinders(slicePreviewObjects);
                        ClearSlicePreviewObjects();
                        foreach (var item in planesCyl)
                        {
                            TryCreateSliceCurves(item);
                        }

                        oldState.ForcedToolState = ForcedToolState.SelectingLocalSlice;
                    }
                    suspendGraphics = false;
                    // Once split surfaces have used up every preview, the tool goes back to
                    // picking a cutter.
                    if (CreateSplitSurfaces && slicePreviewObjects.IsEmpty())
                    {
                        ToolStateHint = ToolState.SelectingTool;
                    }
                }
                return;
            }
        }

        #region Removeregion

        /// <summary>Removes the bodies from the targets.</summary>
        /// <param name="evals">The bodies to remove.</param>
        protected override void RemoveRegions(ICollection<IEvaluation> evals)
        {
            base.RemoveRegions(evals);
            // Goes back to the local slice stage when local slicing is on, fewer than two target
            // bodies remain and previews still exist, so the remaining previews can still be used.
            if (localSlicing.CurrentValue && TargetBodies.Count < 2 && slicePreviewObjects.Count > 0)
            {
                ToolStateHint = ToolState.SelectingLocalSlice;
            }
        }

        #endregion Removeregion

                #region Selecttools
        /// <summary>
        /// A datum gives its plane, a face gives its surface as a plane, and a transient plane
        /// gives its own plane. Any other item gives null.
        /// </summary>
        private IPlane GetPlaneFromSelection(IEvaluation eval)
        {
            while (true)
            {
                IDatum datum = eval as IDatum;
                if (datum is object)
                {
                    return datum.Plane;
                }
                INominalFace nominalFace = eval as INominalFace;
                if (nominalFace is object)
                {
                    return nominalFace.ModelerFace.GetSurface<IPlane>();
                }
                TransientPlane transientPlane = eval as TransientPlane;
                if (transientPlane is object)
                {
                    return transientPlane.Plane;
                }
                return null;
            }
        }
        private ICylinder GetCylinderFromSelection(IEvaluation eval)
        {
            // Only faces can give a cylinder. SelectTools and IsValidCore try the plane first and
            // then this.
            INominalFace plane = eval as INominalFace;
            if (plane is object)
            {
                return plane.ModelerFace.GetSurface<ICylinder>();
            }
            return null;
        }

        /// <summary>Selects tools from the preselection.</summary>
        /// <param name="evals">The items in the preselection.</param>
        protected override void SelectTools(ICollection<IEvaluation> evals)
        {
            // Holding Control keeps earlier tools in the face, edge and edge loop branches, so
            // several cutters can be combined. Without Control, each pick replaces them.
            bool isControlPressed = ModifierKeyHelper.IsPressed(Keys.Control);
            if (LocalSlicing)
            {
                if (!evals.Any())
                {
                    return;
                }
                // Only the first item is used. A plane wins over a cylinder, and items giving
                // neither are ignored.
                IEvaluation selection = evals.GetFirstMember<IEvaluation>();
                IPlane plane = GetPlaneFromSelection(selection);
                ICylinder cylinderFromSelection = GetCylinderFromSelection(selection);
                ISurface planeOrCyl = plane as ISurface ?? cylinderFromSelection;
                if (planeOrCyl is null)
                {
                    return;
                }

                // Previews from an earlier plane or cylinder are removed before new ones are
                // built. Warnings are shown for targets the surface gives no section on.
                if (slicePreviewObjects.Count > 0)
                {
                    ClearSlicePreviewObjects();
                }
                if (TryCreateSliceCurves(planeOrCyl, true))
                {
                    ToolStateHint = ToolState.SelectingLocalSlice;
                }
            }
            else
            {
                if (evals.Count == 0)
                {
                    return;
                }

                // The first item decides which kind of cutter is used. The branches below test in
                // this order: face, edge, edge loop, datum, transient plane, pattern.
                IEvaluation firstSelection = evals.GetFirstMember<IEvaluation>();
                INominalFace nomFace = TryGetSplitterFace(firstSelection);
                INominalEdge nomEdge = firstSelection as INominalEdge;
                ILoopEdgesProxy edgeLoop = firstSelection as ILoopEdgesProxy;
                IDatum datum = firstSelection as IDatum;
                TransientPlane transientPlane = firstSelection as TransientPlane;
                IEvaluationPattern pattern = firstSelection as IEvaluationPattern;

                if (nomFace is null && nomEdge is null && edgeLoop is null && datum is null && transientPlane is null && pattern is null)
                {
                    return;
                }
                Cursor.Current = Cursors.WaitCursor;
                this.previewSurface.Clear();
                // Captured before Tools changes, and passed to each split as the handler state
                // before this pick.
                HandlerUndoState oldState = GetState();

                if (nomFace is object)
                {
                    if (!isControlPressed)
                    {
                        this.Tools.Clear();
                    }

                    // Every item of the pick is turned into a splitter face and added. Only the
                    // faces among all tools are then passed to the split.
                    foreach (var item in evals)
                    {
                        this.Tools.Add(TryGetSplitterFace(item));
                    }

                    ICollection<INominalFace> nomFaces = (from x in this.Tools
                                                          where x is INominalFace
                                                          select x).Cast<INominalFace>().ToArray();
                    if (nomFaces.Count == 0)
                    {
                        return;
                    }

                    if (DoSplitBodyByFaces(TargetBodies, nomFaces, oldState))
                    {
                        // Success clears the tools, moves to region removal and forgets any datum
                        // held for a Shift range. The other branches end the same way.
                        this.Tools.Clear();
                        ToolStateHint = ToolState.RemoveRegion;
                        ShiftedDatum = null;
                    }
                }
                else if (nomEdge is object)
                {
                    if (!isControlPressed)
                    {
                        this.Tools.Clear();
                    }

                    // Only the first edge of the pick is added. With Control held, it joins
                    // earlier edges, so a path can be built one click at a time.
                    this.Tools.Add(nomEdge);
                    ICollection<INominalEdge> nomEdges = (from x in this.Tools
                                                          where x is INominalEdge
                                                          select x).Cast<INominalEdge>().ToArray();
                    if (nomEdges.Count == 0)
                    {
                        return;
                    }

                    IPlane plane2 = null;
                    // Edges first try a topological split of the edge's own body. When that fails
                    // and the picked edge lies in a plane, all targets are split by that plane
                    // instead.
                    if (DoSplitBodyByEdges(nomEdge.Parent, nomEdges, oldState) || (TrimmedCurve.IsPlanarTrimmedCurve(nomEdge.ModelerEdge, out plane2) && DoSplitBodyByPlane(TargetBodies, plane2, oldState, nomEdge)))
                    {
                        this.Tools.Clear();
                        ToolStateHint = ToolState.RemoveRegion;
                        ShiftedDatum = null;
                    }
                }
                else if (edgeLoop is object)
                {
                    if (!isControlPressed)
                    {
                        this.Tools.Clear();
                    }

                    this.Tools.AddRange(edgeLoop.Loop);
                    ICollection<INominalEdge> nomEdges = (from x in this.Tools
                                                          where x is INominalEdge
                                                          select x).Cast<INominalEdge>().ToArray();
                    if (nomEdges.Count == 0)
                    {
                        return;
                    }

                    if (!NominalHelper.TryGetCommonNominalBody(edgeLoop.Loop, out INominalBody body))
                    {
                        return;
                    }

                    IPlane plane2 = null;
                    // Same fallback as for a single edge, except that the plane must hold the
                    // whole loop. The loop's edges must also share one body.
                    ICollection<ITrimmedCurve> curves = nomEdges.ConvertAll<INominalEdge, ITrimmedCurve>((INominalEdge ne) => ne.ModelerEdge);
                    if (DoSplitBodyByEdges(body, nomEdges, oldState) || (TrimmedCurve.IsPlanarSet(curves, out plane2) && DoSplitBodyByPlane(TargetBodies, plane2, oldState, null)))
                    {
                        this.Tools.Clear();
                        ToolStateHint = ToolState.RemoveRegion;
                        ShiftedDatum = null;
                    }
                }
                else if (datum is object)
                {
                    bool isShiftPressed = ModifierKeyHelper.IsPressed(Keys.Shift);
                    IEvaluationPattern evalPattern = PatternCommandHelper.GetPattern(new List<IEvaluation>() { datum }) as IEvaluationPattern;
                    // Shift on a patterned datum starts a range. The first Shift-click stores the
                    // datum and returns. The next datum pick collects the pattern's datums from
                    // the stored one to this one.
                    if (isShiftPressed && ShiftedDatum is null && evalPattern is object)
                    {
                        ShiftedDatum = datum;
                        return;
                    }
                    // If no range can be collected, the code falls through to splitting by the
                    // datums in the current pick, and the stored datum is kept.
                    if (ShiftedDatum is object && SliceBodyByDatumCommand.CollectDatums(evalPattern, ShiftedDatum, datum, out ICollection<IDatum> datums))
                    {
                        ShiftedDatum = null;
                        if (DoSplitBodyByDatum(datums, oldState))
                        {
                            this.Tools.Clear();
                            ToolStateHint = ToolState.RemoveRegion;
                            ShiftedDatum = null;
                        }
                        return;
                    }
                    // Without a range, every datum in the pick is used, and the set removes
                    // duplicates.
                    Set<IDatum> datumSet = new Set<IDatum>(evals.Filter<IDatum>());
                    if (DoSplitBodyByDatum(datumSet, oldState))
                    {
                        this.Tools.Clear();
                        ToolStateHint = ToolState.RemoveRegion;
                        ShiftedDatum = null;
                    }
                }
                else if (transientPlane is object)
                {
                    if (DoSplitBodyByPlane(TargetBodies, transientPlane.Plane, oldState, null))
                    {
                        this.Tools.Clear();
                        ToolStateHint = ToolState.RemoveRegion;
                        ShiftedDatum = null;
                    }
                }
                else if (pattern is object)
                {
                    // A picked pattern splits by all the datums it holds.
                    ICollection<IDatum> datums = SliceBodyByDatumCommand.CollectDatums(pattern);
                    if (DoSplitBodyByDatum(datums, oldState))
                    {
                        this.Tools.Clear();
                        ToolStateHint = ToolState.RemoveRegion;
                        ShiftedDatum = null;
                    }
                }
            }
        }

        private void CreateSplitSurfaceBodies()
        {
            while (true)
            {
                if (!LocalSlicing || !CreateSplitSurfaces)
                {
                    return;
                }
                Dictionary<ISolidBody, Matrix> transform = new Dictionary<ISolidBody, Matrix>();
                Dictionary<ISolidBody, INominalBody> sliceBodyToNominalBody = new Dictionary<ISolidBody, INominalBody>();
                foreach (var slicePreview in slicePreviewObjects)
                {
                    if (slicePreview.Wrapper is object &&
                        slicePreview.Wrapper.Graph is object &&
                        slicePreview.Wrapper.Graph.Section is object &&
                        !slicePreview.Wrapper.Graph.Section.IsDeleted)
                    {
                        transform[slicePreview.Wrapper.Graph.Section] = slicePreview.Wrapper.Transform;
                        sliceBodyToNominalBody[slicePreview.Wrapper.Graph.Section] = slicePreview.NomBody;
                    }
                }

                if (transform.Count > 0)
                {
                    OblaLio.Commands.CreatSplitSurfacesCommand.Execute(Window, transform, sliceBodyToNominalBody, null);
                }
                return;
            }
        }

        /// <summary>
        /// Builds previews for every target the surface gives a section on: one per section face,
        /// or one per connected edge group when the section has no faces. The result is true
        /// whenever any preview exists, including previews that were already present before the
        /// call.
        /// </summary>
        private bool TryCreateSliceCurves(ISurface planeOrCylinder, bool showError = false)
        {
            while (true)
            {
                IInteractionWindow window = Window;
                foreach (var nomBody in TargetBodies)
                {
                    if (CreateSliceCurves(nomBody, planeOrCylinder, out IBodyIntersectionGraph graph, out Matrix transform))
                    {
                        IntersectionGraphWrapper graphWrapper = new IntersectionGraphWrapper(graph, transform);
                        foreach (var face in graph.Section.Faces)
                        {
                            LocalSlicePreviewUIObject previewObject = new LocalSlicePreviewUIObject(window.RootUIObject, this, nomBody, graphWrapper, face, planeOrCylinder);
                            slicePreviewObjects.Add(previewObject);
                        }
                        // When the section has no faces, its edges are split into connected
                        // groups, and each group becomes its own preview.
                        if (graph.Section.Faces.IsEmpty() && EdgeHelper.GetConnectedGroup(graph.Section.Edges, out ICollection<Set<IEdge>> groupedEdges))
                        {
                            foreach (var group in groupedEdges)
                            {
                                LocalSlicePreviewUIObject previewObject = new LocalSlicePreviewUIObject(window.RootUIObject, this, nomBody, graphWrapper, group, planeOrCylinder);
                                slicePreviewObjects.Add(previewObject);
                            }
                        }
                    }
                    else if (showError)
                    {
                        // Only SelectTools asks for this warning. It is reported once per target
                        // that gives no section.
                        string msg = Properties.Resources.LocalSlicingSectionError;
                        Session.Current.StatusQueue.ReportStatus(msg, StatusMessageType.Warning);
                    }
                }
                return slicePreviewObjects.Count > 0;
            }
        }

        private bool CreateSliceCurves(INominalBody nomBody, ISurface planeOrCylinder, out IBodyIntersectionGraph graph, out Matrix transform)
        {
            // Slicing runs on the master body, so the transform from master to this occurrence is
            // handed back for placing the previews.
            transform = TransformOcc.GetTransformFromMaster(nomBody);
            ISolidBody body = Occurrence.GetMaster<INominalBody>(nomBody).Form.Body;
            return TryGetIntersectionGraph(body, planeOrCylinder, transform, out graph);
        }

        private static bool TryGetIntersectionGraph(ISolidBody body, ISurface sectionPlaneOrCyl, Matrix transform, out IBodyIntersectionGraph graph)
        {
            while (true)
            {
                // The surface comes in the occurrence's space and is moved into the master's space
                // with the inverse transform. Example: for an occurrence shifted 10 along x, the
                // plane x = 15 becomes x = 5 on the master. An identity transform skips the copy.
                if (!transform.IsIdentity)
                {
                    sectionPlaneOrCyl = sectionPlaneOrCyl.CreateTransformedCopy(transform.Inverse);
                }
                // The slice runs inside a structural partition scope, which the using block ends
                // when the call returns.
                using (new Modeler.SetPartition(Partition.Structural))
                {
                    return body.GetSliceIntersections(sectionPlaneOrCyl, out graph);
                }
            }
        }
        #endregion Selecttools

                #region MergeRegion
        // Did not implement MergeRegion for Split Body
        protected override void MergeRegions(ICollection<IEvaluation> evals)
        {
        }
        #endregion MergeRegion

                #region Highlight

        /// <summary>
        /// Override to add per-mode highlighting/preview.
        /// </summary>
        /// <param name="render">Rendering context (pixel-sized).</param>
        /// <param name="pixelSize">Size of one side of the pixel.</param>
        /// <param name="highLight">True if interactive context should be highlighted.</param>
        /// <returns>True if anything was added to the render engine.</returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            while (true)
            {
                // Both branches end in base.Render. Only the cutter stage adds drawing of the
                // picked faces and edges that still exist, plus the extension ghost.
                if (State != ToolState.SelectingTarget)
                {
                    if (State == ToolState.SelectingTool)
                    {
                        foreach (var firstTool in this.Tools)
                        {
                            INominalFace face = firstTool as INominalFace;
                            if ((face is object) && !face.IsDeleted)
                            {
                                Window.ActiveView.DrawFace(face, SelectionStyle.Primary, false, true);
                            }
                            INominalEdge edge = firstTool as INominalEdge;
                            if ((edge != null) && !edge.IsDeleted)
                            {
                                Window.ActiveView.DrawEdge(edge, SelectionStyle.Primary);
                            }
                        }

                        previewSurface.Render(render, pixelSize, highLight);
                    }

                    return base.Render(render, pixelSize, highLight);
                }

                return base.Render(render, pixelSize, highLight);
            }
        }

        /// <summary>Processes double-click on an item (not necessarily already selected).</summary>
        /// <param name="e">Describes a mouse button click, rotation of the mouse wheel and the location of the mouse pointer.</param>
        /// <returns>False to allow the event to be routed to the containing control.</returns>
        public override bool DoubleClick(MouseEventArgs e)
        {
            // edgeLoops lives only for this call and holds the edge selection from each pass of
            // the loop below.
            List<ICollection<INominalEdge>> edgeLoops = new List<ICollection<INominalEdge>>();
            ICollection<INominalEdge> edgeLoopCurrent;
            INominalBody nomBody;
            while (true)
            {
                // Each pass lets the window apply double-click selection and then reads back the
                // selected edges. No edges ends the call with true, and edges on more than one
                // body end it with false. A selection equal to an earlier pass also ends it with
                // false, so the loop cannot run forever.
                Window.HandleDoubleClickSelection(CurrentContext);
                edgeLoopCurrent = new List<INominalEdge>(CurrentContext.FilterSelection<INominalEdge>());
                if (edgeLoopCurrent.Count == 0)
                {
                    return true;
                }
                if (!NominalHelper.TryGetCommonNominalBody(edgeLoopCurrent, out nomBody))
                {
                    return false;
                }

                foreach (var edgeLoop in edgeLoops)
                {
                    if (CollectionHelper.Equals<INominalEdge>(edgeLoop, edgeLoopCurrent))
                    {
                        return false;
                    }
                }
                edgeLoops.Add(edgeLoopCurrent);
                // The loop stops once the edges form closed loops and do not leave a linked face
                // set of exactly one face. Otherwise another pass is made.
                if (SplitBodyCommand.IsClosedLoopsConditionMet(nomBody, edgeLoopCurrent, out int closedLoopCount))
                {
                    JudgeEdgeSplitters(nomBody, edgeLoopCurrent, closedLoopCount, out bool hasSingleFaceSet, out bool singleGroup);
                    if (!hasSingleFaceSet)
                    {
                        break;
                    }
                }
            }

            // The split starts from the state captured before the body is added as a target.
            // Success clears the tools and the window selection.
            HandlerUndoState oldState = GetState();
            AddTarget(nomBody);
            Tools.AddRange(new CollectionConverter<INominalEdge, IEvaluation>(edgeLoopCurrent));
            if (DoSplitBodyByEdges(nomBody, edgeLoopCurrent, oldState))
            {
                Tools.Clear();
                CurrentContext.ClearSelection();
            }
            return true;
        }
        #endregion Highlight

        #region SplitBodyandSection
        private bool DoSplitBodyByFaces(ICollection<INominalBody> nomBodies, ICollection<INominalFace> nomFaces, HandlerUndoState oldState)
        {
            CommandResults results = new CommandResults();
            // ExtendFaces decides whether the faces are extended for the cut. results collects the
            // new bodies for ExecuteCommandInStages.
            ICommand command = SliceBodyByFacesCommand.Create(Window.Document, nomBodies, nomFaces, this.ExtendFaces, results, false);
            return this.ExecuteCommandInStages(command, oldState, results);
        }

        /// <summary>Splits a body using edges.</summary>
        /// <param name="nomBody">The body to split.</param>
        /// <param name="nomEdges">The edges to split the body with.</param>
        /// <param name="oldState">The state of the handler before the command.</param>
        /// <returns>True if the body was split, otherwise false.</returns>
        private bool DoSplitBodyByEdges(INominalBody nomBody, ICollection<INominalEdge> nomEdges, HandlerUndoState oldState)
        {
            while (true)
            {
                // The edges must form closed loops on the body and must not leave every face in
                // one linked set. Example: edges on a box that leave all six faces in one set make
                // this return false.
                if (!SplitBodyCommand.IsClosedLoopsConditionMet(nomBody, nomEdges, out int closedLoopCount))
                {
                    return false;
                }

                // The out values are bound by position: hasSplitter takes hasSingleFaceSet, and
                // hasInvalidSplitter takes singleGroup. The check below therefore stops when only
                // one linked face set results.
                this.JudgeEdgeSplitters(nomBody, nomEdges, closedLoopCount, out bool hasSplitter, out bool hasInvalidSplitter);
                if (hasInvalidSplitter)
                {
                    return false;
                }
                CommandResults results = new CommandResults();
                SplitBodyCommand runCommand = new SplitBodyCommand(((IHasRootContext)Window).RootContext, nomBody, nomEdges, EmptyCollection<INominalFace>.Default, results);
                if (!ExecuteCommandInStages(runCommand, oldState, results))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>Splits a body using datum entities.</summary>
        /// <param name="datums">The datum entities.</param>
        /// <param name="oldState">The state of the handler before the command.</param>
        /// <returns>True if the split succeeded, otherwise false.</returns>
        private bool DoSplitBodyByDatum(ICollection<IDatum> datums, HandlerUndoState oldState)
        {
            while (true)
            {
                CommandResults results = new CommandResults();
                ICommand runCommand = null;
                // Bodies are sliced first, and a failure there returns before any mesh is touched.
                // Bodies and meshes share the same oldState and results.
                if (TargetBodies.Count > 0)
                {
                    runCommand = new SliceBodyByDatumCommand(TargetBodies, datums, results);
                    if (!ExecuteCommandInStages(runCommand, oldState, results))
                    {
                        return false;
                    }
                }

                if (TargetMeshes.Count > 0)
                {
                    // Interior points imply a cap. Traced through the options: no cap gives cap
                    // false and points false, cap gives true and false, and cap with interior
                    // points gives true and true. Meshes are sliced by the first datum only.
                    bool capSurface = SplitMeshCap;
                    bool addInteriorPoints = SplitMeshCapWithInteriorPoints;
                    if (addInteriorPoints)
                    {
                        capSurface = true;
                    }
                    runCommand = new SliceMeshByDatumCommand(TargetMeshes, datums.GetFirstMember<IDatum>(), results, capSurface, addInteriorPoints);
                    if (!ExecuteCommandInStages(runCommand, oldState, results))
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        #endregion

                #region Validity

        /// <summary>Gets indication whether a target is valid in a given context.</summary>
        /// <param name="nativeContext">The context in which the target should be checked.</param>
        /// <param name="target">The target to test.</param>
        /// <param name="preselection">True to indicate that the target is preselected, false - selected.</param>
        /// <returns>True if the target is valid in the given context, false otherwise.</returns>
        protected override bool IsValidCore(IInteractionContext nativeContext, IEvaluation target, bool preselection)
        {
            if (target is null)
            {
                return false;
            }

            INominalBody nomBody = target as INominalBody;
            INominalFace nomFace = target as INominalFace;
            IMesh mesh = target as IMesh;

            // Validity depends on the effective State, so the same item can be valid in one stage
            // and not in another.
            switch (State)
            {
                case ToolState.SelectingTarget:
                    // A mesh counts as a target only when it is connected in the graphics scene.
                    return nomBody is object || nomFace is object || (mesh is object && GraphicsSceneContext.IsMeshConnected(mesh));
                case ToolState.SelectingTool:
                    {
                        if (this.IsProgressiveCutter(target))
                        {
                            return true;
                        }
                        // With local slicing on, only items giving a plane or a cylinder are
                        // cutters. Progressive cutters are accepted before this check.
                        if (LocalSlicing)
                        {
                            return GetPlaneFromSelection(target) is object || GetCylinderFromSelection(target) is object;
                        }
                        IDatum datum = target as IDatum;
                        TransientPlane transientPlane = target as TransientPlane;
                        INominalEdge nomEdge = target as INominalEdge;
                        ILoopEdgesProxy edgeLoop = target as ILoopEdgesProxy;
                        IEvaluationPattern evalPattern = target as IEvaluationPattern;

                        if (nomFace is object)
                        {
                            return SplitBodyHandler.IsSelectableSplitterFace(nomFace);
                        }

                        if (nomEdge is object)
                        {
                            return IsSelectableSplitterEdge(nomEdge);
                        }

                        if (edgeLoop is object)
                        {
                            return IsSelectableSplitterLoop(edgeLoop);
                        }

                        if (datum is object)
                        {
                            return true;
                        }

                        if (transientPlane is object)
                        {
                            return true;
                        }
                        if (nomBody is object)
                        {
                            // Any body that is not already a target can cut the targets.
                            return !IsTarget(nomBody);
                        }

                        return (evalPattern is object && SliceBodyByDatumCommand.IsSelectableSplitterPattern(evalPattern));
                    }
                case ToolState.SelectingLocalSlice:
                    // In the local slice stage, previews are picked through their handles in
                    // StartClick, so no scene item is valid.
                    return false;
                case ToolState.RemoveRegion:
                    {
                        // Region removal accepts target bodies, target meshes and faces of target
                        // bodies.
                        if (nomFace is object && IsTarget(nomFace.Parent) ||
                            nomBody is object && IsTarget(nomBody) ||
                            mesh is object && IsTarget(mesh))
                        {
                            return true;
                        }
                        return false;
                    }
            }
            return false;
        }

        /// <summary>Determines whether a face can be used to split a body.</summary>
        /// <param name="nomFace">The face to test.</param>
        /// <returns>True if the face can be used to split a body, false - otherwise.</returns>
        private static bool IsSelectableSplitterFace(INominalFace nomFace)
        {
            return true;
        }

        /// <summary>Determines whether an edge can be used to split a body.</summary>
        /// <param name="nomEdge">The edge to test.</param>
        /// <returns>True if the edge can be used to split a body, false - otherwise.</returns>
        private bool IsSelectableSplitterEdge(INominalEdge nomEdge)
        {
            while (true)
            {
                // The edge must sit on a target body. On a closed body any such edge works. On an
                // open body the master edge needs more than one fin, which rejects boundary edges
                // with a single fin.
                if (!TargetBodies.Contains(nomEdge.Parent))
                {
                    return false;
                }
                if (nomEdge.Parent.Form.Body.IsClosedBody)
                {
                    return true;
                }
                nomEdge = Occurrence.GetMaster<INominalEdge>(nomEdge);
                return nomEdge.ModelerEdge.Fins.Count > 1;
            }
        }
        private bool IsSelectableSplitterLoop(ILoopEdgesProxy edgeLoop)
        {
            while (true)
            {
                // A loop is valid only when every one of its edges is valid, and an empty loop
                // passes.
                foreach (var nomEdge in edgeLoop.Loop)
                {
                    if (!IsSelectableSplitterEdge(nomEdge))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>Determines edge closed path condition and open path condition.</summary>
        /// <param name="nomBody">INominalBody.</param>
        /// <param name="nomEdges">Test edges.</param>
        /// <param name="closedLoopCount">number of closed loop at tests.</param>
        /// <param name="hasSingleFaceSet">True if there are at most two sets of linked faces and one of them holds a single face.</param>
        /// <param name="singleGroup">True if in the same group.</param>
        private void JudgeEdgeSplitters(INominalBody nomBody, ICollection<INominalEdge> nomEdges, int closedLoopCount, out bool hasSingleFaceSet, out bool singleGroup)
        {
            while (true)
            {
                hasSingleFaceSet = false;
                singleGroup = false;
                INominalBody body = Occurrence.GetMaster<INominalBody>(nomBody);
                ICollection<INominalEdge> edges = Occurrence.GetMasters<INominalEdge>(nomEdges);
                // Faces of the master body are grouped by MakeSetsOfTopoLinkedFaces from the
                // master edges and the closed loop count. Example: two sets of sizes 5 and 1 make
                // hasSingleFaceSet true and singleGroup false. Three sets make both false, and a
                // single set makes singleGroup true.
                IList<Set<INominalFace>> setsOfLinkedFaces = SplitBodyCommand.MakeSetsOfTopoLinkedFaces(body, EmptyList<INominalFace>.Default, edges, closedLoopCount);

                if (setsOfLinkedFaces.Count <= 2)
                {
                    foreach (var set in setsOfLinkedFaces)
                    {
                        if (set.Count == 1)
                        {
                            hasSingleFaceSet = true;
                            break;
                        }
                    }
                }
                singleGroup = setsOfLinkedFaces.Count == 1;
                return;
            }
        }
        #endregion Validity

        /// <summary>Gets the current state of the tool.</summary>
        public override ToolState State
        {
            get
            {
                ToolState state;
                // A forced state from the tool guide wins. Otherwise the hint is used, with None
                // read as target selection.
                ToolState? forced = GetForcedState();
                if (forced is object)
                {
                    state = forced.Value;
                }
                else
                {
                    state = this.ToolStateHint == ToolState.None ? ToolState.SelectingTarget : this.ToolStateHint;
                }

                // Holding Control steps back one stage: cutter to target, local slice to cutter,
                // and region removal to local slice or cutter depending on LocalSlicing. Target
                // selection has no earlier stage and stays as it is.
                if (ModifierKeyHelper.IsPressed(Keys.Control) && AllowToolGuideUpselect(state))
                {
                    switch (state)
                    {
                        case ToolState.SelectingTool:
                            state = ToolState.SelectingTarget;
                            break;

                        case ToolState.SelectingLocalSlice:
                            state = ToolState.SelectingTool;
                            break;

                        case ToolState.RemoveRegion:
                            state = LocalSlicing ? ToolState.SelectingLocalSlice : ToolState.SelectingTool;
                            break;
                    }
                }
                return state;
            }
        }

        /// <summary>
        /// Called from the State getter to determine whether to allow upselecting to the next state when the Control modifier key is pressed.
        /// </summary>
        /// <param name="state">The current effective state.</param>
        /// <returns>True to allow upselecting to the next state when the Control modifier key is pressed, otherwise false.</returns>
        private bool AllowToolGuideUpselect(ToolState state)
        {
            while (true)
            {
                // While an edge is among the tools, the cutter stage is not stepped back to target
                // selection. This keeps Control free for adding more edges in SelectTools.
                if (state == ToolState.SelectingTool)
                {
                    foreach (var tool in this.Tools)
                    {
                        if (tool is INominalEdge)
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }

        /// <summary>Updates highlighting for all the items that were selected.</summary>
        protected override void UpdateHighlighting()
        {
            IInteractionWindow window = Window;
            GraphicsScene scene = window.ActiveView;

            // Overlays are rebuilt from scratch on each call, so targets removed since the last
            // call lose their tint.
            this.OverlayAppearanceTracker.Clear(window);

            foreach (var target in TargetBodies)
            {
                Color color = Color.Green;
                // Green is only the starting value. GetBodyColor may replace it through ref, and
                // the result is then blended with the body's own appearance color.
                scene.GetBodyColor(target, SelectionStyle.Primary, ref color);

                color = ColorHelper.BlendColors(AppearanceHelper.GetColor(target, window.VisualOverrides), color, 64);

                OverlayAppearance overlayAppearance = new OverlayAppearance(null, color, null, null, false);
                this.OverlayAppearanceTracker.SetOverlayAppearance(window, target, overlayAppearance);
            }

            foreach (var target in TargetMeshes)
            {
                Color color = Color.Green;
                scene.GetBodyColor(target, SelectionStyle.Primary, ref color);

                color = ColorHelper.BlendColors(AppearanceHelper.GetColor(target, window.VisualOverrides), color, 64);

                OverlayAppearance overlayAppearance = new OverlayAppearance(null, color, null, null, false);
                this.OverlayAppearanceTracker.SetOverlayAppearance(window, target, overlayAppearance);
            }

            // Base highlighting runs after the overlays for bodies and meshes are set.
            base.UpdateHighlighting();
        }

        /// <summary>
        /// Extends the base undo state with the single plane or cylinder needed to rebuild local
        /// slice previews.
        /// </summary>
        private class SplitBodyHandlerUndoState : HandlerUndoState
        {
            private OblaLio.Geometry.ISurface planeOrCylinder;
            internal ISurface PlaneOrCylinder { get => planeOrCylinder; set => planeOrCylinder = value; }
        }

        private void Session_Rolled(object sender, EventArgs e)
        {
            // After an undo or redo the old previews may refer to changed bodies, so they are
            // always cleared. They are rebuilt only when the restored state carried a plane or
            // cylinder, and highlighting is then refreshed.
            ClearSlicePreviewObjects();
            if (localSlicePlaneCylinderFromUndoRedo is null)
            {
                return;
            }
            TryCreateSliceCurves(localSlicePlaneCylinderFromUndoRedo);
            UpdateHighlighting();
        }
    }
}
