/*
 * Runs an interactive mirror tool: the user picks a mirror plane and the objects to mirror, in
 * either order, and each accepted click immediately builds and applies one composite mirror
 * command. State (picking the plane or picking objects) and Mode (body, face or component) decide
 * which picks are accepted, what the hover preview shows and which command each object goes to.
 * Enabling the tool reads a preselected plane, subscribes to the window's preselection and
 * selection-changing events and pushes itself as a selection post-filter; disabling undoes these.
 * SelectionChanging cancels the real selection, fills mirrorObjects and mirrorPlane, then calls
 * ApplyMirror, which sorts the objects into face, component, body and transform commands. Render
 * draws the preview from mirrorPlane, mirrorObjects and gxCache, and every state change clears
 * that cache.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Sketch;
using OblaLio.SheetMetal;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// IsValid is the selection post-filter check, Hint supplies the status text, and the options
    /// are built through InitializeToolOptions rather than the OptionsPanel property.
    /// </summary>
    internal class MirrorTool : Tool, IHasToolOptions, IHasToolHints, ISelectionPostFilter
    {
        #region guide commands
        /// <summary>
        /// Kept on its own because InitializeToolGuideDialog adds it as a single button, while the
        /// other guide commands are shown in groups.
        /// </summary>
        private UICommand toolGuideSelectMirror;
        /// <summary>
        /// Given to SetCommandHandlers for the body, face and component mode buttons, in that
        /// order, and shown as one button group.
        /// </summary>
        private readonly List<UICommand> toolGuideMirrorBodyFaceGroupCommands;
        /// <summary>
        /// Holds the add and remove mirror buttons, which hand off to a RemoveMirrorTool instead of
        /// changing this tool's state.
        /// </summary>
        private readonly List<UICommand> toolGuideAddRemoveMirrorGroupCommands;

        /// <summary>
        /// Called from IsEnabled with the new enabled value, so the handlers are bound again each
        /// time the tool is turned on or off.
        /// </summary>
        protected override void InitializeToolGuideCommands(bool enable)
        {
            base.InitializeToolGuideCommands(enable);

            // The lists are emptied before SetCommandHandlers is handed them again, so each call
            // starts the button groups from empty.
            toolGuideMirrorBodyFaceGroupCommands.Clear();
            toolGuideAddRemoveMirrorGroupCommands.Clear();

            toolGuideSelectMirror = UICommandHelper.SetCommandHandlers(
                "ToolGuideSelectMirror",
                ExecuteGuideSelectMirror,
                this.UpdateGuideSelectMirror,
                enable);

            UICommandHelper.SetCommandHandlers(
                "ToolGuideSelectBody",
                ExecuteGuideSelectBody,
                this.UpdateGuideSelectBody,
                enable,
                toolGuideMirrorBodyFaceGroupCommands);

            UICommandHelper.SetCommandHandlers(
                "ToolGuideSelectFace",
                ExecuteGuideSelectFace,
                this.UpdateGuideSelectFace,
                enable,
                toolGuideMirrorBodyFaceGroupCommands);

            UICommandHelper.SetCommandHandlers(
                "ToolGuideMirrorComponent",
                ExecuteGuideSelectComponent,
                this.UpdateGuideSelectComponent,
                enable,
                toolGuideMirrorBodyFaceGroupCommands);

            UICommandHelper.SetCommandHandlers(
                "AddMirror",
                ExecuteAddMirror,
                this.UpdateAddMirror,
                enable,
                toolGuideAddRemoveMirrorGroupCommands);

            UICommandHelper.SetCommandHandlers(
                "RemoveMirror",
                ExecuteRemoveMirror,
                this.UpdateRemoveMirror,
                enable,
                toolGuideAddRemoveMirrorGroupCommands);

            // Merge, create-relationships and reverse-mirror are bound without a list; the options
            // group creates check boxes with these same command names.
            UICommandHelper.SetCommandHandlers(
                "MirrorMerge",
                ExecuteMirrorMerge,
                this.UpdateMirrorMerge,
                enable);

            UICommandHelper.SetCommandHandlers(
                "MirrorCreateRelationships",
                ExecuteMirrorCreateRelationships,
                this.UpdateMirrorCreateRelationships,
                enable);

            UICommandHelper.SetCommandHandlers(
                "SubDReverseMirror",
                ExecuteSubDReverseMirror,
                this.UpdateSubDReverseMirror,
                enable);
        }

        /// <summary>
        /// Always visible and enabled while active; the check mark follows ReverseMirror, which
        /// ApplyMirror uses to reverse the plane for body mirrors.
        /// </summary>
        private void UpdateSubDReverseMirror(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand command = (UICommand)sender;
            command.Visible = true;
            command.Enabled = true;
            command.Checked = ReverseMirror;
        }

        /// <summary>
        /// Toggles ReverseMirror; only the body commands built in ApplyMirror and the Render
        /// preview read it.
        /// </summary>
        private void ExecuteSubDReverseMirror(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ReverseMirror = !ReverseMirror;
        }

        /// <summary>
        /// Hidden and disabled while picking objects in component mode; the component commands
        /// built in ApplyMirror take neither this flag nor Merge. The check state tracks
        /// CreateRelationships either way.
        /// </summary>
        private void UpdateMirrorCreateRelationships(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            bool showMergeOptionsForMirrorComponents = State == MirrorState.SelectingObjectsToMirror && Mode == MirrorToolMode.MirrorComponentMode;
            command.Visible = !showMergeOptionsForMirrorComponents;
            command.Enabled = !showMergeOptionsForMirrorComponents;
            command.Checked = CreateRelationships;
        }

        /// <summary>
        /// Toggles the flag passed to MirrorFaceCommand and MirrorCommand; it takes effect on the
        /// next mirror applied.
        /// </summary>
        private void ExecuteMirrorCreateRelationships(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            CreateRelationships = !CreateRelationships;
        }

        /// <summary>
        /// Same visibility rule as the create-relationships command: hidden while picking objects
        /// in component mode, checked from Merge.
        /// </summary>
        private void UpdateMirrorMerge(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            UICommand command = (UICommand)sender;
            bool showCreateRelationshipsOptionForMirrorComponents = State == MirrorState.SelectingObjectsToMirror && Mode == MirrorToolMode.MirrorComponentMode;
            command.Visible = !showCreateRelationshipsOptionForMirrorComponents;
            command.Enabled = !showCreateRelationshipsOptionForMirrorComponents;
            command.Checked = Merge;
        }

        /// <summary>
        /// Toggles Merge, which is passed to the face and body mirror commands.
        /// </summary>
        private void ExecuteMirrorMerge(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            Merge = !Merge;
        }

        /// <summary>
        /// Shows the plane-selection button alone, then the mode group and the add/remove group; it
        /// needs InitializeToolGuideCommands to have filled the field and both lists first.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(toolGuideSelectMirror);
            dialog.AddButtonGroup(toolGuideMirrorBodyFaceGroupCommands);
            dialog.AddButtonGroup(toolGuideAddRemoveMirrorGroupCommands);
        }

        /// <summary>
        /// Going through the State setter drops the current plane and clears the preview.
        /// </summary>
        public void ExecuteGuideSelectMirror(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            State = MirrorState.SelectingMirrorPlane;
        }

        private void UpdateGuideSelectMirror(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = State == MirrorState.SelectingMirrorPlane;
        }

        /// <summary>
        /// In another mode this switches to body mode and goes to plane picking if no plane is set,
        /// otherwise to object picking. Example: from face mode with a plane, it goes to picking
        /// bodies; pressed again in body mode with the plane still set, it goes to plane picking,
        /// and the setter then nulls the plane.
        /// </summary>
        public void ExecuteGuideSelectBody(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            if (Mode != MirrorToolMode.MirrorBodyMode)
            {
                Mode = MirrorToolMode.MirrorBodyMode;
                State = mirrorPlane == null
                            ? MirrorState.SelectingMirrorPlane
                            : MirrorState.SelectingObjectsToMirror;
            }
            else
            {
                // Already in body mode: with a plane set this returns to plane picking, and
                // without one it goes to object picking.
                State = mirrorPlane != null
                            ? MirrorState.SelectingMirrorPlane
                            : MirrorState.SelectingObjectsToMirror;
            }
        }

        /// <summary>
        /// Checked only while picking objects in body mode, so the button stays unchecked during
        /// plane picking.
        /// </summary>
        private void UpdateGuideSelectBody(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = Mode == MirrorToolMode.MirrorBodyMode && State == MirrorState.SelectingObjectsToMirror;
        }

        /// <summary>
        /// Unlike the body button, repeated presses don't alternate: the state always follows
        /// whether a plane exists.
        /// </summary>
        public void ExecuteGuideSelectFace(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            if (Mode != MirrorToolMode.MirrorFaceMode)
            {
                Mode = MirrorToolMode.MirrorFaceMode;
            }
            State = mirrorPlane == null
                        ? MirrorState.SelectingMirrorPlane
                        : MirrorState.SelectingObjectsToMirror;
        }

        private void UpdateGuideSelectFace(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand command = (UICommand)sender;
            command.Checked = Mode == MirrorToolMode.MirrorFaceMode && State == MirrorState.SelectingObjectsToMirror;
            
            // Face mirroring is turned off for an active folded sheet-metal part; this handler
            // only ever clears Enabled, it never sets it true.
            if (CoreCommandContainer.Instance.UpdateInfo.IsSheetMetalFoldedPartActive)
            {
                command.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern as the face button: sets component mode and sends the user to plane picking
        /// when no plane is set.
        /// </summary>
        public void ExecuteGuideSelectComponent(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            if (Mode != MirrorToolMode.MirrorComponentMode)
            {
                Mode = MirrorToolMode.MirrorComponentMode;
            }
            State = mirrorPlane == null
                        ? MirrorState.SelectingMirrorPlane
                        : MirrorState.SelectingObjectsToMirror;
        }

        private void UpdateGuideSelectComponent(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = Mode == MirrorToolMode.MirrorComponentMode && State == MirrorState.SelectingObjectsToMirror;
        }

        /// <summary>
        /// SetToolCommand.Execute is given the window, a new RemoveMirrorTool in add mode and the
        /// command's text.
        /// </summary>
        private void ExecuteAddMirror(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var command = (UICommand)sender;
            SetToolCommand.Execute(Window, new RemoveMirrorTool(Window, MirrorAddRemoveMode.MirrorAddMode), command.Text);
        }

        private void UpdateAddMirror(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var command = (UICommand)sender;
            command.Checked = false; //we can never be in 'add mirror' state
            
            // As with face mode, the add and remove buttons are turned off for an active folded
            // sheet-metal part.
            if (CoreCommandContainer.Instance.UpdateInfo.IsSheetMetalFoldedPartActive)
            {
                command.Enabled = false;
            }
        }

        /// <summary>
        /// Same hand-off as ExecuteAddMirror, with MirrorRemoveMode.
        /// </summary>
        private void ExecuteRemoveMirror(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var command = (UICommand)sender;
            SetToolCommand.Execute(Window, new RemoveMirrorTool(Window, MirrorAddRemoveMode.MirrorRemoveMode), command.Text);
        }

        private void UpdateRemoveMirror(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            var command = (UICommand)sender;
            command.Checked = false; //same as above

            if (CoreCommandContainer.Instance.UpdateInfo.IsSheetMetalFoldedPartActive)
            {
                command.Enabled = false;
            }
        }
        #endregion

        #region options
        /// <summary>
        /// Returns null; the options come from InitializeToolOptions and the dynamic options panel
        /// instead of a fixed control.
        /// </summary>
        System.Windows.Forms.UserControl IHasToolOptions.OptionsPanel
        {
            get { return null; }
        }

        public string OptionsPanelName
        {
            // Takes the title from the text of the "Mirror" UI command, so the panel name follows
            // that command's label.
            get { return UICommandHelper.GetValidatedUICommand("Mirror").Text; }
        }

        public event EventHandler PanelChanged;

        protected virtual void OnPanelChanged(EventArgs e)
        {
            // The handler is copied to a local before the null check, so an unsubscribe on another
            // thread can't null it between the check and the call.
            var handler = PanelChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// Builds the option check boxes when the tool is enabled and drops the panel wrapper when
        /// it is disabled, using the same enable flag as the guide commands.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                this.optionsPanel = new MirrorToolOptionsPanel(optionsPanel);
            }
            else
            {
                this.optionsPanel = null;
            }
        }

        private MirrorToolOptionsPanel optionsPanel;

        /// <summary>
        /// Thin wrapper that owns one option group and forwards visibility changes to it.
        /// </summary>
        private class MirrorToolOptionsPanel
        {
            public MirrorToolOptionsPanel(IDynamicToolOptionsPanel panel)
            {
                _mirrorOptionsGroup = new MirrorOptionsGroup(panel);
            }

            /// <summary>
            /// Only the SubD reverse-mirror container reacts; the merge and create-relationships
            /// boxes are untouched.
            /// </summary>
            public void UpdateVisibility(bool visible)
            {
                _mirrorOptionsGroup.UpdateVisibility(visible);
            }

            private readonly MirrorOptionsGroup _mirrorOptionsGroup;
            /// <summary>
            /// Builds the general options group: the merge and create-relationships check boxes,
            /// then a container holding the SubD reverse-mirror box.
            /// </summary>
            private class MirrorOptionsGroup : DynamicToolOptionsPanelGroupBuilder
            {
                public MirrorOptionsGroup(IDynamicToolOptionsPanel panel)
                    : base(panel)
                {
                    // The names match the commands bound in InitializeToolGuideCommands, whose
                    // Update handlers set their visible, enabled and checked state.
                    SubItems.Add(CreateCheckBox("MirrorMerge"));
                    SubItems.Add(CreateCheckBox("MirrorCreateRelationships"));
                    // The SubD option sits in its own container, which UpdateVisibility shows or hides.
                    _subDContainer = CreateItemContainer();
                    _subDContainer.SubItems.Add(CreateCheckBox("SubDReverseMirror"));
                    SubItems.Add(_subDContainer);
                }

                protected override String HeaderText
                {
                    get { return Properties.Resources.GeneralOptionsGroup; }
                }

                protected override Image HeaderImage
                {
                    get { return ImageResources.MirrorIcon; }
                }

                public void UpdateVisibility(bool visible)
                {
                    _subDContainer.Visible = visible;
                }

                private readonly IOptionGroup _subDContainer;
            }
        }

        /// <summary>
        /// The option flags start false and last as long as this tool object; ApplyMirror reads
        /// them each time it builds commands.
        /// </summary>
        private bool Merge { get; set; }

        private bool CreateRelationships { get; set; }

        private bool ReverseMirror { get; set; }
        #endregion

        /// <summary>
        /// Registered once in the constructor; the Mode setter swaps its filter when the mode
        /// changes.
        /// </summary>
        private readonly PickboxPlugin pickboxPlugin;
        /// <summary>
        /// Used for body and component modes: the default filter with faces, datum planes, unit
        /// planes, gaps and mesh boundaries removed.
        /// </summary>
        private static readonly PickBoxFilter DefaultBodyModeFilter =
                PickBox.DefaultFilter &
                ~PickBoxFilter.Face &
                ~PickBoxFilter.DatumPlane &
                ~PickBoxFilter.UnitPlane &
                ~PickBoxFilter.Gap &
                ~PickBoxFilter.MeshBoundary;
        /// <summary>
        /// Face mode keeps the default filter and drops only solid bodies.
        /// </summary>
        private static readonly PickBoxFilter DefaultFaceModeFilter =
                PickBox.DefaultFilter & ~PickBoxFilter.SolidBody;

        public MirrorToolMode Mode
        {
            get { return mode; }
            // The constructor writes the field directly, so this setter runs only on later
            // changes, after the plugin exists. Face mode gets the face filter; body and component
            // modes share the body filter.
            set
            {
                if (mode == value) { return; }
                mode = value;
                if (pickboxPlugin != null)
                { 
                    pickboxPlugin.Filter = mode == MirrorToolMode.MirrorFaceMode
                                               ? DefaultFaceModeFilter
                                               : DefaultBodyModeFilter;
                }
            }
        }

        #region Tool

        /// <summary>
        /// The objects the next ApplyMirror will mirror, also drawn in the preview; a hash set, so
        /// a body or component reached through several faces is held once.
        /// </summary>
        readonly HashSet<IEvaluation> mirrorObjects;

        /// <summary>
        /// Sets the field rather than the Mode property and registers the pickbox with the filter
        /// for the starting mode.
        /// </summary>
        public MirrorTool(IInteractionWindow window, MirrorToolMode mode)
            : base(window)
        {
            toolGuideMirrorBodyFaceGroupCommands = new List<UICommand>();
            toolGuideAddRemoveMirrorGroupCommands = new List<UICommand>();
            mirrorObjects = new HashSet<IEvaluation>();
            this.mode = mode;
            pickboxPlugin = PickboxPlugin.RegisterStandardPickboxPlugin(this, mode == MirrorToolMode.MirrorFaceMode
                                                                              ? DefaultFaceModeFilter
                                                                              : DefaultBodyModeFilter);
        }

        /// <summary>
        /// Preview graphics cache: created on enable, cleared on state, hover and apply changes,
        /// and nulled on disable, so it exists only while the tool is enabled.
        /// </summary>
        GraphicsScene.MirrorDetails gxCache;

        /// <summary>
        /// No drag handles; all interaction goes through the selection events.
        /// </summary>
        protected override void SetupHandles()
        {
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // An unchanged value returns early, which keeps the events from being subscribed
                // twice or unsubscribed twice.
                if (value == IsEnabled) { return; }

                base.IsEnabled = value;
                if (value)
                {
                    // Created first because the State setter below calls gxCache.Clear.
                    gxCache = new GraphicsScene.MirrorDetails();
                    // A plane can come from the single current selection or, failing that, from a
                    // lone member of the sketch-mirror bucket.
                    IPlane planePreselection = SketchMirrorHelper.GetMirrorPlaneFromObject(CurrentContext.SingleSelection, CurrentContext.SketchingPlane);
                    ICollection<IEvaluation> mirrorFaces;
                    IEvaluation mirrorFace;
                    if (null == planePreselection &&
                        CurrentContext.BucketSelections.TryGetValue(SelectionBucket.SketchMirror, out mirrorFaces) &&
                        CollectionHelper.TryGetSingleMember(mirrorFaces, out mirrorFace))
                    {
                        planePreselection = SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorFace, CurrentContext.SketchingPlane);
                    }
                    // Assigned even when null, which clears any plane left from an earlier use of
                    // this tool object.
                    mirrorPlane = planePreselection;
                    if (null != planePreselection)
                    {
                        // With a plane already known, the selection is cleared and the user goes
                        // straight to picking objects; the State setter also empties
                        // mirrorObjects.
                        CurrentContext.ClearSelection();
                        State = MirrorState.SelectingObjectsToMirror;
                    }
                    Window.PreselectionChanged += PreselectionChanged;
                    Window.SelectionChanging += SelectionChanging;
                    // Fills the mirror datum display with the current part's walk datums.
                    SetPartMirrorsVisibility(Window, CurrentPartHelper.GetCurrentPart(Window));
                    ((IHasSelectionPostFilters)Window).PushSelectionPostFilter(this, true);
                }
                else
                {
                    // The cache is cleared, then nulled; the handlers that use it are unsubscribed
                    // right after so they can't run against the null field.
                    gxCache.Clear();
                    gxCache = null;
                    Window.PreselectionChanged -= PreselectionChanged;
                    Window.SelectionChanging -= SelectionChanging;
                    Window.MirrorDatumDisplay.ClearMirrorFaces();
                    Window.UpdateScenes();
                    Window.MirrorDatumDisplay.MirrorDatums.Clear();

                    ((IHasSelectionPostFilters)Window).PopSelectionPostFilter(this, true);
                }

                // In both directions, rebinds the guide commands and tells the window whether the
                // mirror tool is active.
                InitializeToolGuideCommands(value);
                Window.InMirrorTool = value;
            }
        }

        public static void SetPartMirrorsVisibility(IInteractionWindow window, IPart currentPart)
        {
            // The list is cleared before the datums are added, so a null part leaves the display
            // with no mirror datums.
            window.MirrorDatumDisplay.MirrorDatums.Clear();
            if (currentPart != null)
            {
                window.MirrorDatumDisplay.MirrorDatums.AddRange(currentPart.WalkDatums);
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get
            {
                return ToolSectionRequirement.MayRequireSectionAdorner;
            }
        }

        /// <summary>
        /// Without a plane only the base result is returned; with one, the objects, preview and
        /// plane are dropped and true is returned even if the base did not cancel. State is left as
        /// it is.
        /// </summary>
        public override bool CancelMode()
        {
            bool cancelled = base.CancelMode();

            if (null == mirrorPlane)
            {
                return cancelled;
            }
            mirrorObjects.Clear();
            gxCache.Clear();
            mirrorPlane = null;
            return true;
        }

        string IHasToolHints.Hint
        {
            get
            {
                // An unknown state gives an empty hint; while picking objects, component and face
                // modes have their own text and every other mode falls back to the body hint.
                switch (State)
                {
                    case MirrorState.SelectingMirrorPlane:
                        return Resources.ToolHintSelectMirrorPlane;
                    case MirrorState.SelectingObjectsToMirror:
                        if (MirrorToolMode.MirrorComponentMode == Mode)
                        {
                            return Resources.ToolHintSelectComponentToBeMirrored;
                        }
                        if (MirrorToolMode.MirrorFaceMode == Mode)
                        {
                            return Resources.ToolHintSelectFaceToBeMirrored;
                        }
                        return Resources.ToolHintSelectBodyToBeMirrored;
                }
                return string.Empty;
            }
        }

        public bool IsValid(IEvaluation selection, bool preselection)
        {
            // Deleted or null selections, drawing views, notes and dimension handles are refused
            // in every state.
            if (null == selection || selection.IsDeleted)
            {
                return false;
            }

            if (selection is IDrawingView)
            {
                return false;
            }

            if (selection is INote || 
                selection is IDimensionCurveHandle || 
                selection is IDimensionLeaderPoint)
            {
                return false;
            }

            // While picking objects, anything inside a sketch curve container is refused when
            // sectioning is on, and sketch datum lines and points are refused always.
            if (State == MirrorState.SelectingObjectsToMirror)
            {
                var parentSketch = selection.GetParent<IDCMSketchCurveContainer>();
                if (null != parentSketch)
                {
                    var master = Occurrence.GetMaster(selection);
                    if (SectionMode.Off != Window.SectionMode || master is IDatumLine || master is IDatumPoint)
                    {
                        return false;
                    }
                }
            }

            // While picking the plane, implicit axes pass even though they give no plane of their
            // own; SelectionChanging turns them into a section plane. Anything else must yield a
            // mirror plane.
            if (State == MirrorState.SelectingMirrorPlane)
            {
                if (selection is ImplicitCoordinateSystemAxis)
                {                    
                    return true;
                }
                return null != SketchMirrorHelper.GetMirrorPlaneFromObject(selection, CurrentContext.SketchingPlane);
            }

            // The remaining checks apply only to object picking: mesh points are refused in face
            // mode and lightweight bodies in every mode.
            if (MirrorToolMode.MirrorFaceMode == Mode && selection is IMeshPoint)
            {
                return false;
            }

            INominalBody body = selection as INominalBody;
            if (null != body && body.IsLightweight)
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Rebuilds mirrorObjects from the hovered object so Render can preview the mirror before a
        /// click; the next SelectionChanging rebuilds the list again.
        /// </summary>
        void PreselectionChanged(object sender, EventArgs eventArgs)
        {
            gxCache.Clear();
            // A preview is built only when a plane exists; objects outside the current part leave
            // the list empty after the clear.
            if (State == MirrorState.SelectingObjectsToMirror && null != mirrorPlane)
            {
                mirrorObjects.Clear();
                IEvaluation preselection = CurrentContext.Preselection;
                if (null == preselection) { return; }
                if (false == IsOfCurrentPart(preselection)) { return; }

                IComponent component = preselection.GetParentOrSelf<IComponent>();
                if (MirrorToolMode.MirrorComponentMode == Mode)
                {
                    // Component mode falls back to the mate command's component lookup when the
                    // hovered object has no component parent; with neither, nothing is previewed.
                    if (null == component) { component = MateCommand.GetComponent(preselection); }
                    if (null != component)
                    {
                        mirrorObjects.Add(component);
                    }
                }
                else
                {
                    // Folded sheet metal previews its component, or the body itself; a hovered
                    // face also adds its parent body, so one face can add both the component and
                    // the body. The early return keeps the raw face from being added by the mode
                    // rules below.
                    if (SheetMetalHelper.IsFoldedSheetMetal(preselection))
                    {
                        if (null != component)
                        {
                            mirrorObjects.Add(component);
                        }
                        else if (preselection is INominalBody)
                        {
                            mirrorObjects.Add(preselection);
                        }

                        var nominalFace = preselection as INominalFace;

                        if (nominalFace != null)
                        {
                            var parentBody = preselection.GetParentOrSelf<INominalBody>();

                            if (parentBody != null)
                            {
                                preselection = parentBody;
                                mirrorObjects.Add(parentBody);
                            }
                        }
                        return;
                    }
                    // Body mode widens a hover to its owning body, or a mesh point to its parent;
                    // face mode keeps the hovered object as it is.
                    if (MirrorToolMode.MirrorBodyMode == Mode)
                    {
                        var body = preselection.GetParentOrSelf<INominalBody>();
                        if (null != body)
                        {
                            preselection = body;
                        }
                        else if (preselection is IMeshPoint)
                        {
                            preselection = preselection.Parent;
                        }
                    }
                    mirrorObjects.Add(preselection);
                }
            }
            else if (MirrorState.SelectingMirrorPlane == State && mirrorObjects.Count > 0)
            {
                // While picking a plane with objects already held, hovering sets mirrorPlane from
                // the hovered object, so the preview follows the cursor; a hover that yields no
                // plane leaves it null.
                mirrorPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(CurrentContext.Preselection, CurrentContext.SketchingPlane);
            }
        }

        /// <summary>
        /// True when the object is alive and Part.IsChildOfPart accepts its parent part against the
        /// current part, or when it is a component whose source occurrence is the current part;
        /// false with no current part.
        /// </summary>
        private bool IsOfCurrentPart(IEvaluation obj)
        {
            IPart part = CurrentPartHelper.GetCurrentPart(Window);
            if (null == part || !NominalHelper.IsAlive(obj))
            {
                return false;
            }
            IPart parentPart = obj.GetParent<IPart>();
            if (null != parentPart && Part.IsChildOfPart(part, parentPart))
            {
                return true;
            }

            IComponent component = obj as IComponent;
            return null != component && component.SourceOccurrence == part;
        }

        /// <summary>
        /// Replaces the window's normal selection handling: the pick is cancelled and used as
        /// mirror input, and ApplyMirror runs at the end of every call.
        /// </summary>
        void SelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            e.Cancel = true; //never actually apply the new selections to the scene!
            if (MirrorState.SelectingObjectsToMirror == State)
            {
                #region selecting objects to mirror
                // Each click starts the object list afresh, so objects from the previous hover are
                // discarded.
                mirrorObjects.Clear();
                foreach (var point in e.NewSelections)
                {
                    // Picks from other parts or rejected by IsValid are skipped one by one; the
                    // rest of a multi-pick still counts.
                    if (!IsOfCurrentPart(point.Target) || !IsValid(point.Target, false))
                    {
                        continue;
                    }

                    var component = point.Target.GetParentOrSelf<IComponent>();

                    if (MirrorToolMode.MirrorComponentMode == Mode)
                    {
                        if (null == component)
                        {
                            component = MateCommand.GetComponent(point.Target);
                        }

                        if (null != component)
                        {
                            mirrorObjects.Add(component);
                        }
                    }
                    else
                    {
                        // Folded sheet metal adds its component or owning body and then still goes
                        // through the mode rules below, unlike in PreselectionChanged, which
                        // returns early.
                        if (SheetMetalHelper.IsFoldedSheetMetal(point.Target))
                        {
                            if (null != component)
                            {
                                mirrorObjects.Add(component);
                            }
                            else
                            {
                                var body = point.Target.GetParentOrSelf<INominalBody>();
                                if (null != body)
                                {
                                    mirrorObjects.Add(body);
                                }
                            }
                        }

                        if (MirrorToolMode.MirrorBodyMode == Mode)
                        {
                            var body = point.Target.GetParentOrSelf<INominalBody>();
                            // Paint selection keeps the picked items instead of widening to the
                            // body. Example: painting three faces of one body adds those three
                            // faces, while a click on one face adds the body.
                            if (UserInputSelectionMethod.Paint != e.SelectionMethod && null != body)
                            {
                                mirrorObjects.Add(body);
                            }
                            else
                            {
                                var meshPoint = point.Target as IMeshPoint;
                                if (null != meshPoint)
                                {
                                    mirrorObjects.Add(meshPoint.Parent);
                                }
                                else
                                {
                                    mirrorObjects.Add(point.Target);
                                }
                            }
                        }
                        else
                        {
                            mirrorObjects.Add(point.Target);
                        }
                    }
                }
                // Objects picked before any plane send the user to plane picking; the setter keeps
                // mirrorObjects in that direction.
                if (mirrorObjects.Count > 0 && null == mirrorPlane)
                {
                    State = MirrorState.SelectingMirrorPlane;
                }
                #endregion
            }
            else
            {
                // The single new selection is the plane source; mirrorPlaneEval is stored even
                // when no plane results, and the commands later receive it.
                mirrorPlaneEval = CollectionHelper.SingleMemberOrDefault(e.NewSelections).Target;
                IPlane newPlane = SketchMirrorHelper.GetMirrorPlaneFromObject(mirrorPlaneEval, CurrentContext.SketchingPlane);
                // A pick that yields no plane and isn't an implicit axis keeps the previous
                // mirrorPlane.
                if (null != newPlane)
                {
                    mirrorPlane = newPlane;
                }
                else if (mirrorPlaneEval != null && mirrorPlaneEval is ImplicitCoordinateSystemAxis)
                {
                    // An implicit coordinate axis has no plane of its own, so ToolPlaneFactory is
                    // asked for a section plane from it.
                    SelectionPoint selectionPoint = new SelectionPoint(mirrorPlaneEval, null);
                    var pts = new List<SelectionPoint> { selectionPoint };
                    mirrorPlane = ToolPlaneFactory.TryGetSectionPlane(pts, null);
                }
                // With no objects yet, the user moves on to object picking; with objects already
                // held, the state stays and ApplyMirror below mirrors them at once.
                if (0 == mirrorObjects.Count)
                {
                    State = MirrorState.SelectingObjectsToMirror;
                }
            }
            // Runs after both branches and does nothing unless a plane and at least one object are
            // present.
            ApplyMirror();
        }

        /// <summary>
        /// Consumes mirrorObjects in stages: faces, then components, then bodies are turned into
        /// their own commands and removed, unsupported annotations are dropped, and whatever
        /// remains goes to one TransformCommand. Example: two faces and one body give one
        /// MirrorFaceCommand for both faces and one MirrorCommand for the body.
        /// </summary>
        private void ApplyMirror()
        {
            gxCache.Clear();
            if (null == mirrorPlane || 0 == mirrorObjects.Count)
            {
                return;
            }

            var commands = new List<ICommand>();
            var commandResults = new List<CommandResults>();

            // All faces go into a single MirrorFaceCommand against the one plane; its
            // CommandResults is kept so new datums can be collected later.
            Set<INominalFace> faces = new Set<INominalFace>(mirrorObjects.OfType<INominalFace>());
            if (faces.Count > 0)
            {
                CommandResults result = new CommandResults();
                commands.Add(new MirrorFaceCommand(Window, faces, ArrayHelper.Array(mirrorPlane), mirrorPlaneEval, false, Merge, CreateRelationships, result));
                commandResults.Add(result);
                foreach (INominalFace face in faces)
                {
                    mirrorObjects.Remove(face);
                }

            }

            Set<IComponent> components = new Set<IComponent>(mirrorObjects.OfType<IComponent>());
            if (0 < components.Count)
            {
                // When the legacy behaviour check holds and left-hand mirror transforms are off in
                // user settings, components are copied as mirrored instead; that path adds no
                // CommandResults, so it contributes no new datums.
                if (LegacyBehavior.IsCurrent(1.317) && !UserSettings.Default.EnableLefthandMirrorTransforms)
                {
                    commands.Add(new CopyMirroredComponentsCommand(Window.RootContext, components, mirrorPlane, mirrorPlaneEval));
                }
                else
                {
                    CommandResults result = new CommandResults();
                    commands.Add(new MirrorComponentsCommand(Window, components, ArrayHelper.Array(mirrorPlane), mirrorPlaneEval, false, result));
                    commandResults.Add(result);
                }
                foreach (var comp in components)
                {
                    mirrorObjects.Remove(comp);
                }
            }

            // Removal goes through the modifier because the loop is enumerating mirrorObjects at
            // the same time. Each body gets its own MirrorCommand, with the plane reversed when
            // ReverseMirror is on.
            using (var modifier = CollectionHelper.GetModifier(mirrorObjects))
            {
                foreach (INominalBody body in mirrorObjects.OfType<INominalBody>())
                {
                    var result = new CommandResults();

                    var mirrorPlanes = ArrayHelper.Array(mirrorPlane);
                    if (ReverseMirror)
                    {
                        mirrorPlanes = ArrayHelper.Array(mirrorPlane.Reverse());
                    }

                    commands.Add(new MirrorCommand(Window.RootContext, body, mirrorPlanes, mirrorPlaneEval, false, Merge, CreateRelationships, result));
                    commandResults.Add(result);
                    modifier.Remove(body);
                }
            }

            // Object that are not supported
            var unsupportedObjects = new HashSet<IEvaluation>();
            // Notes, dimension handles and sketch datum lines or points are collected first,
            // because a HashSet can't be changed while it is enumerated, and then removed so they
            // never reach the TransformCommand.
            foreach (var selection in mirrorObjects)
            {
                if (selection is Note || selection is DimensionCurveHandle || selection is DimensionLeaderPoint ||
                    ((selection is DatumLine || selection is DatumPoint) && (null != selection.GetParent<IDCMSketchCurveContainer>())))
                {
                    unsupportedObjects.Add(selection);
                }
            }

            foreach (var unsupportedObject in unsupportedObjects)
            {
                mirrorObjects.Remove(unsupportedObject);
            }


            // Whatever is left is mirrored by one TransformCommand built from the mirror matrix of
            // the plane.
            if (0 < mirrorObjects.Count)
            {
                commands.Add(
                    new TransformCommand(
                        Window,
                        Window.RootContext,
                        mirrorObjects,
                        Matrix.CreateMirror(mirrorPlane),
                        new List<IEvaluation>(),
                        new TransformCommandOptions(
                            true, 
                            true,
                            false,
                            new ModificationOptions(true, true, true, true),
                            mirrorPlane,
                            mirrorPlaneEval
                        )
                    ));
            }

            // Reached only when every object was unsupported and removed, since any leftover would
            // have produced a TransformCommand.
            if (0 == commands.Count)
            {
                return;
            }

            // All commands are applied as one composite, named after its first command.
            CommandArrayCommand compositeCommand = new CommandArrayCommand(commands, commands[0].Name);
            Window.Session.ApplyCommand(compositeCommand);

            // Datums are gathered from each CommandResults only after ApplyCommand has run the
            // commands.
            List<IDatum> newDatums = new List<IDatum>();
            foreach (var result in commandResults)
            {
                newDatums.AddRange(result.Datums);
            }

            // add new mirror datums, if any, to the display.
            Session.CompleteCommand(false, false);
            // The scenes are redrawn only if at least one new datum was given display visibility.
            bool datumVisibilityChanged = false;
            foreach (IDatum datum in newDatums)
            {
                Window.MirrorDatumDisplay.SetDatumDisplayVisibility(datum);
                datumVisibilityChanged = true;
            }

            if (datumVisibilityChanged)
            {
                Window.UpdateScenes();
            }

            // The objects are used up once applied, while the plane stays, so further picks mirror
            // against the same plane.
            mirrorObjects.Clear();
        }

        /// <summary>
        /// Draws the preview only when a plane exists and passes ReverseMirror so it matches body
        /// mirrors; always returns true.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (null != mirrorPlane)
            {
                (render.OriginalScene as GraphicsScene).DrawMirrorDetails(CurrentContext.Object, mirrorPlane, ReverseMirror, mirrorObjects, gxCache);
            }
            return true;
        }

        private MirrorState state;
        private IPlane mirrorPlane;
        /// <summary>
        /// The object the plane was picked from; every mirror and transform command receives it
        /// alongside mirrorPlane.
        /// </summary>
        IEvaluation mirrorPlaneEval;
        private MirrorToolMode mode;

        /// <summary>
        /// Entering plane picking discards the plane but keeps the objects; entering object picking
        /// discards the objects but keeps the plane; both clear the preview, so gxCache must
        /// already exist. Setting the same state does nothing.
        /// </summary>
        public MirrorState State
        {
            get { return state; }
            set
            {
                if (state == value) { return; }

                state = value;
                if (MirrorState.SelectingMirrorPlane == value)
                {
                    mirrorPlane = null;
                }
                else
                {
                    mirrorObjects.Clear();
                }
                gxCache.Clear();
            }
        }
        #endregion
    }
}
