/*
 * Implements an interactive tool that places block instances (symbols) on an annotation plane and
 * lets existing instances be dragged, rotated, scaled or re-attached to model geometry.
 * InsertBlockTool owns the options panel groups and UI command handlers, and creates one
 * InsertBlockWorkflowManager on first use. That manager passes every mouse, escape and render call
 * to its current InsertBlockToolState. The initial state previews and commits new instances, or,
 * while SearchForPlane is set, previews a datum plane to create. The drag state reshapes an
 * instance that was pressed on and then hands control back to a fresh initial state. Scale,
 * rotation, creation space and the active datum live in static fields, so they outlast a single
 * activation and are shared by every manager; each edit runs inside a ModifyAnnotationCommand
 * applied to the window's session and later completed or aborted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface.DxUI;
using AttachmentMethod = OblaLio.AttachmentMethod;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool-level shell that the host activates: it builds and tears down the options panel groups,
    /// binds the named UI commands to handlers that edit the workflow manager's settings, exposes
    /// the plane-search hint, and forwards cancel, tool-guide and selection queries to the manager
    /// and its current state.
    /// </summary>
    public class InsertBlockTool : DynamicDatumTool, IHasToolOptions, ICustomSelection, IContextMenu, IToolGuide, IHasToolHints
    {
        // Tool Options Panel
        private InsertBlockPlacementPanelGroup placementGroup;
        /// <summary>
        /// Exists only when the tool runs on a drawing sheet; every handler that reads it checks
        /// for null first, so on non-drawing windows the sheet/view commands do nothing.
        /// </summary>
        private InsertBlockCreationPanelGroup creationOptionsGroup;
        private InsertBlockOptionsPanelGroup optionsGroup;
        /// <summary>
        /// Backing field for NormalWorkflowManager and created on its first read. Code that reads
        /// the field directly either checks it for null or first checks optionsGroup, which is only
        /// built after NormalWorkflowManager has been read.
        /// </summary>
        private InsertBlockWorkflowManager manager;
        /// <summary>
        /// Static one-shot flag: it is set when switching to model space and cleared when the tool
        /// is enabled or disabled. InsertBlockToolInitialState.ProcessEscape consumes it once, so
        /// the next escape during the plane search returns without ending the search.
        /// </summary>
        internal static bool SkipEscape;

        public System.Windows.Forms.UserControl OptionsPanel
        {
            get { throw new NotSupportedException(); }
        }

        public string OptionsPanelName
        {
            get { return Properties.Resources.InsertBlockString; }
        }

        public event EventHandler PanelChanged;

        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null)
            {
                PanelChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Builds or disposes the panel groups depending on enable. The private overload at the end
        /// registers or removes the command handlers and seeds the fields, so that step sits
        /// between creation and disposal and runs while the groups still exist.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            bool isDrawing = false;
            IDrawingSheetContext drawingContext = null;

            if (Window != null)
            {
                drawingContext = Window.GetActiveContext<IDrawingSheetContext>();
                isDrawing = drawingContext != null;
            }

            if (enable)
            {
                // Reading NormalWorkflowManager here creates the manager if needed, which is why
                // the UI handlers below may read the manager field once optionsGroup is non-null.
                optionsGroup = new InsertBlockOptionsPanelGroup(optionsPanel, NormalWorkflowManager);
                placementGroup = new InsertBlockPlacementPanelGroup(optionsPanel, NormalWorkflowManager);

                if (isDrawing)
                {
                    creationOptionsGroup = new InsertBlockCreationPanelGroup(optionsPanel, NormalWorkflowManager);
                }

                // When a drawing opens in model-space mode and the sheet has at least one visible
                // view, the tool starts by looking for a plane to place on rather than placing
                // directly.
                if (isDrawing && NormalWorkflowManager.CreationSpace == CreationSpace.ModelSpace && drawingContext.Sheet != null)
                {
                    // The loop breaks on its first element, so it only tests whether VisibleViews
                    // has any entry.
                    foreach (var unused in drawingContext.Sheet.VisibleViews)
                    {
                        NormalWorkflowManager.SearchForPlane = true;
                        break;
                    }
                }
            }

            InitializeToolOptions(NormalWorkflowManager, enable, isDrawing);

            // Disposal assumes an earlier call with enable set to true created the options and
            // placement groups; the creation group is optional because it exists only on drawings.
            if (!enable)
            {
                optionsGroup.Dispose();
                optionsGroup = null;

                placementGroup.Dispose();
                placementGroup = null;

                if (creationOptionsGroup != null)
                {
                    creationOptionsGroup.Dispose();
                    creationOptionsGroup = null;
                }
            }
        }

        /// <summary>
        /// Tool-guide setup is handed to the active interaction handler when it implements
        /// IToolGuide; otherwise the dialog gets no buttons from this tool.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            IToolGuide toolGuide = InteractionHandler as IToolGuide;

            if (toolGuide != null)
            {
                toolGuide.InitializeToolGuideDialog(dialog);
            }
        }

        public bool Locked
        {
            get
            {
                return false;
            }
        }

        public event EventHandler Reset;

        public void ResetToolGuide()
        {
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
        }

        // Internal Properties
        private InsertBlockPlacementPanelGroup PlacementGroup
        {
            get { return placementGroup; }
        }

        private InsertBlockCreationPanelGroup CreationOptionsGroup
        {
            get { return creationOptionsGroup; }
        }

        private InsertBlockOptionsPanelGroup OptionsGroup
        {
            get { return optionsGroup; }
        }

        /// <summary>
        /// Lazily creates the single workflow manager. The tool itself is passed as both the handle
        /// site and the owning tool, so states can reach the tool's panels through
        /// IInsertBlockWorkflowManager.Tool.
        /// </summary>
        public InsertBlockWorkflowManager NormalWorkflowManager
        {
            get
            {
                if (manager == null)
                {
                    manager = new InsertBlockWorkflowManager(Window, this, this);
                }

                return manager;
            }
        }

        /// <summary>
        /// Static, so a datum chosen during the plane search stays in effect for later placements
        /// and other tool instances until IsEnabled changes or model space is selected again.
        /// </summary>
        private static IDatum activeDatum;

        public static IDatum ActiveDatum
        {
            get { return activeDatum; }
            set { activeDatum = value; }
        }

        #region IHasToolHints Members

        /// <summary>
        /// Shows the plane-search prompt only while the manager is searching for a plane; otherwise
        /// it returns an empty hint.
        /// </summary>
        string IHasToolHints.Hint
        {
            get
            {
                InsertBlockWorkflowManager manager = NormalWorkflowManager;
                if (manager != null && manager.SearchForPlane)
                {
                    return Properties.Resources.LookingForSymbolInsertPlaneMessage;
                }

                return string.Empty;
            }
        }

        #endregion

        public InsertBlockTool(IInteractionWindow window) : base(window)
        {
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            // Changing the enabled state resets the escape flag and the active datum before the
            // manager is enabled or disabled. Setting the same value again returns early, so those
            // resets do not repeat on redundant calls.
            set
            {
                if (value == IsEnabled)
                {
                    return;
                }

                base.IsEnabled = value;
                SkipEscape = false;
                activeDatum = null;
                EnableHandler(NormalWorkflowManager, value);
            }
        }

        /// <summary>
        /// Runs after the groups are created and before they are disposed: it binds or unbinds the
        /// UI commands, and on enable it copies the manager's static scale and rotation into the
        /// fields so the panel reflects the values kept from earlier use.
        /// </summary>
        private void InitializeToolOptions(InsertBlockWorkflowManager manager, bool enable, bool isDrawing)
        {
            SetPanelCommandHandlers(enable, isDrawing);

            if (enable)
            {
                optionsGroup.ScaleField.SetValue(manager.Scale);
                optionsGroup.RotateField.SetValue(manager.Rotate);
            }
        }

        #region SetupAndTeardown

        /// <summary>
        /// The same add flag both registers and removes the handlers, so the command names and
        /// handler pairs must match in both directions. The sheet/view pair is only touched on
        /// drawings, which matches when the creation group exists.
        /// </summary>
        private void SetPanelCommandHandlers(bool add, bool isDrawing)
        {
            // Options Group
            UICommandHelper.SetCommandHandlers("InsertBlockScaleOption", OnScaleOptionExecute,
                OnScaleOptionUpdate, add);

            UICommandHelper.SetCommandHandlers("InsertBlockTextHeightOption", OnTextHeightExecute,
                OnTextHeightUpdate, add);

            UICommandHelper.SetCommandHandlers("OverrideSymbolAttachment", OnOverrideSymbolAttachmentExecute,
                OnOverrideSymbolAttachmentUpdate, add);

            UICommandHelper.SetCommandHandlers("InsertBlockAllowAttachToGeometry", OnInsertBlockAllowAttachToGeometryExecute,
                OnInsertBlockAllowAttachToGeometryUpdate, add);

            UICommandHelper.SetCommandHandlers("InsertBlockOrientPlacementNormalToGeometry", OnInsertBlockOrientPlacementNormalToGeometryExecute,
                OnInsertBlockOrientPlacementNormalToGeometryUpdate, add);

            UICommandHelper.SetCommandHandlers("InsertBlockMaintainUpwardOrientation", OnInsertBlockMaintainUpwardOrientationExecute,
                OnInsertBlockMaintainUpwardOrientationUpdate, add);

            if (isDrawing)
            {
                UICommandHelper.SetCommandHandlers("InsertSymbolOnSheet", OnUsePaperSpaceExecute,
                    OnUsePaperSpaceUpdate, add);

                UICommandHelper.SetCommandHandlers("InsertSymbolInsideView", OnUseModelSpaceExecute,
                    OnUseModelSpaceUpdate, add);
            }
        }

        #endregion

        #region UICommandHandlers
        /// <summary>
        /// The attachment checkboxes edit one AttachmentPreference with greater-than comparisons
        /// against neighbouring enum members. Toggling this box drops a preference above
        /// OrientPlacementNormalToGeometry back to that value; otherwise it jumps straight to
        /// MaintainUpwardOrientation. Any assignment also turns the override on through the
        /// manager's setter.
        /// </summary>
        private void OnInsertBlockMaintainUpwardOrientationExecute(object sender, EventArgs e)
        {
            if (optionsGroup == null)
            {
                return;
            }

            if (manager.AttachmentPreference > AttachmentMethod.OrientPlacementNormalToGeometry)
            {
                manager.AttachmentPreference = AttachmentMethod.OrientPlacementNormalToGeometry;
            }
            else
            {
                manager.AttachmentPreference = AttachmentMethod.MaintainUpwardOrientation;
            }
        }

        /// <summary>
        /// Each update handler returns before touching the command when the options panel is gone,
        /// so checked and enabled states keep their last values while the tool is inactive.
        /// </summary>
        private void OnInsertBlockMaintainUpwardOrientationUpdate(object sender, EventArgs e)
        {
            UICommand command = (UICommand) sender;
            if (optionsGroup == null)
            {
                return;
            }

            // Enabled only while the override is on and the preference is above
            // AllowAttachToGeometry; checked when it is above OrientPlacementNormalToGeometry. For
            // example, with the override on and AllowAttachToGeometry, this box is disabled and
            // unchecked.
            command.Enabled = manager.IsAttachmentOverriden && manager.AttachmentPreference > AttachmentMethod.AllowAttachToGeometry;
            command.Checked = manager.AttachmentPreference > AttachmentMethod.OrientPlacementNormalToGeometry;
        }

        private void OnInsertBlockOrientPlacementNormalToGeometryExecute(object sender, EventArgs e)
        {
            if (optionsGroup == null)
            {
                return;
            }

            // Same toggle pattern one level lower: anything above AllowAttachToGeometry collapses
            // to it, otherwise the preference becomes OrientPlacementNormalToGeometry, which also
            // unchecks the upward-orientation box.
            if (manager.AttachmentPreference > AttachmentMethod.AllowAttachToGeometry)
            {
                manager.AttachmentPreference = AttachmentMethod.AllowAttachToGeometry;
            }
            else
            {
                manager.AttachmentPreference = AttachmentMethod.OrientPlacementNormalToGeometry;
            }
        }

        private void OnInsertBlockOrientPlacementNormalToGeometryUpdate(object sender, EventArgs e)
        {
            UICommand command = (UICommand) sender;
            if (optionsGroup == null)
            {
                return;
            }

            // Available only when the override is on and the preference is above Free, and checked
            // when it is above AllowAttachToGeometry.
            command.Enabled = manager.IsAttachmentOverriden && manager.AttachmentPreference > AttachmentMethod.Free;
            command.Checked = manager.AttachmentPreference > AttachmentMethod.AllowAttachToGeometry;
        }

        private void OnInsertBlockAllowAttachToGeometryExecute(object sender, EventArgs e)
        {
            if (optionsGroup == null)
            {
                return;
            }

            // Lowest level of the ladder: any preference above Free turns back to Free, and Free
            // turns into AllowAttachToGeometry.
            if (manager.AttachmentPreference > AttachmentMethod.Free)
            {
                manager.AttachmentPreference = AttachmentMethod.Free;
            }
            else
            {
                manager.AttachmentPreference = AttachmentMethod.AllowAttachToGeometry;
            }
        }

        private void OnInsertBlockAllowAttachToGeometryUpdate(object sender, EventArgs e)
        {
            UICommand command = (UICommand) sender;
            if (optionsGroup == null)
            {
                return;
            }

            command.Enabled = manager.IsAttachmentOverriden;
            command.Checked = manager.AttachmentPreference > AttachmentMethod.Free;
        }

        private void OnOverrideSymbolAttachmentExecute(object sender, EventArgs e)
        {
            if (optionsGroup == null)
            {
                return;
            }

            // Flipping the override off makes AttachmentPreference return the current block's own
            // preference again. The stored override value is kept, so turning it back on restores
            // it.
            manager.IsAttachmentOverriden = !manager.IsAttachmentOverriden;
        }

        private void OnOverrideSymbolAttachmentUpdate(object sender, EventArgs e)
        {
            UICommand command = (UICommand) sender;
            if (optionsGroup == null)
            {
                return;
            }

            command.Checked = manager.IsAttachmentOverriden;
        }

        /// <summary>
        /// Drives the sheet/view radio pair and the creation space together; does nothing unless
        /// the creation group exists.
        /// </summary>
        public void SetCreationRadioGroupStatus(CreationSpace space)
        {
            if (creationOptionsGroup == null)
            {
                return;
            }

            creationOptionsGroup.SheetSpaceCheckBox.Checked = space == CreationSpace.PaperSpace;
            creationOptionsGroup.ModelSpaceCheckBox.Checked = space == CreationSpace.ModelSpace;

            NormalWorkflowManager.CreationSpace = space;
            // Model space starts a fresh plane search: the previous datum is dropped, the one-shot
            // escape flag is raised and the session's open command is aborted.
            if (space == CreationSpace.ModelSpace)
            {
                activeDatum = null;
                NormalWorkflowManager.SearchForPlane = true;
                SkipEscape = true;
                Session.Current.AbortCommand();
            }
            else
            {
                NormalWorkflowManager.SearchForPlane = false;
            }
        }

        /// <summary>
        /// Keeps the text-height checkbox and the manager's UseTextHeight flag in step; ignored
        /// when the options panel is gone.
        /// </summary>
        public void SetRadioGroupStatus(bool isUsingTextHeight)
        {
            if (optionsGroup == null)
            {
                return;
            }

            optionsGroup.UseCurrentTextHeightCheckBox.Checked = isUsingTextHeight;
            NormalWorkflowManager.UseTextHeight = isUsingTextHeight;
        }

        /// <summary>
        /// Selecting the scale option turns text height off and re-raises the scale field's value
        /// change, so listeners such as the initial state copy the field's value into the manager's
        /// static scale.
        /// </summary>
        private void OnScaleOptionExecute(object sender, EventArgs e)
        {
            SetRadioGroupStatus(false);

            if (optionsGroup == null)
            {
                return;
            }

            optionsGroup.OnValueChanged(optionsGroup.ScaleField);
        }

        /// <summary>
        /// The scale and text-height commands act as a radio pair over one flag: scale is checked
        /// exactly when UseTextHeight is false.
        /// </summary>
        private void OnScaleOptionUpdate(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (optionsGroup == null)
            {
                return;
            }

            command.Checked = !manager.UseTextHeight;
        }

        /// <summary>
        /// Turns text-height sizing on, so newly created instances get the default paragraph font
        /// size as their text height.
        /// </summary>
        private void OnTextHeightExecute(object sender, EventArgs e)
        {
            SetRadioGroupStatus(true);

            if (optionsGroup == null)
            {
                return;
            }

            manager.UseTextHeight = true;
        }

        private void OnTextHeightUpdate(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (optionsGroup == null)
            {
                return;
            }

            command.Checked = manager.UseTextHeight;
        }

        /// <summary>
        /// Selecting "inside view" goes through SetCreationRadioGroupStatus, which also begins the
        /// plane search; the later assignment repeats the value it already stored.
        /// </summary>
        private void OnUseModelSpaceExecute(object sender, EventArgs e)
        {
            SetCreationRadioGroupStatus(CreationSpace.ModelSpace);

            if (creationOptionsGroup == null)
            {
                return;
            }

            manager.CreationSpace = CreationSpace.ModelSpace;
        }

        /// <summary>
        /// The sheet/view update handlers read the static creation space, so they show the mode
        /// last chosen even from an earlier activation.
        /// </summary>
        private void OnUseModelSpaceUpdate(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (creationOptionsGroup == null)
            {
                return;
            }

            command.Checked = manager.CreationSpace == CreationSpace.ModelSpace;
        }

        /// <summary>
        /// Selecting "on sheet" ends any plane search and stores paper space as the creation mode.
        /// </summary>
        private void OnUsePaperSpaceExecute(object sender, EventArgs e)
        {
            SetCreationRadioGroupStatus(CreationSpace.PaperSpace);

            if (creationOptionsGroup == null)
            {
                return;
            }

            manager.CreationSpace = CreationSpace.PaperSpace;
        }

        private void OnUsePaperSpaceUpdate(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            if (creationOptionsGroup == null)
            {
                return;
            }

            command.Checked = manager.CreationSpace == CreationSpace.PaperSpace;
        }
        #endregion

        public override bool UndoCancelsInteraction
        {
            get { return base.UndoCancelsInteraction; }
        }

        /// <summary>
        /// Escape is routed to the manager's current state. With no manager yet, the tool reports
        /// that nothing was cancelled.
        /// </summary>
        public override bool CancelInteraction()
        {
            return (manager != null) && manager.ProcessEscape();
        }

        #region IContextMenu Members
        /// <summary>
        /// Selection filtering for new selections and preselection is always allowed. While
        /// dragging, the current state decides. Any other type returns null so the decision falls
        /// to the next level.
        /// </summary>
        bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            switch (customSelectionType)
            {
                case CustomSelectionType.ForFilterNewSelection:
                case CustomSelectionType.ForFilterPreselection:
                    return true;
                case CustomSelectionType.ForFilterPreselectionWhileDragging:
                    // A null manager counts as "not allowed while dragging"; a null answer from
                    // the state passes through unchanged.
                    return manager != null ? manager.CurrentState.PreselectionWhileDragging : false;
                default:
                    return null; // pass the decision down to the next level
            }
        }

        public override void MenuOpening(MenuEventArgs e)
        {
            base.MenuOpening(e);
        }

        #region INotifyPropertiesChanged Members

        /// <summary>
        /// Always false, so property-change notifications from this tool are never marked as
        /// ignorable.
        /// </summary>
        public bool Ignore
        {
            get { return false; }
        }

        public event EventHandler PropertiesChanged;

        /// <summary>
        /// Raises PropertiesChanged with the caller's arguments, doing nothing when no one is
        /// subscribed.
        /// </summary>
        public virtual void OnPropertiesChanged(EventArgs e)
        {
            if (PropertiesChanged != null)
            {
                PropertiesChanged(this, e);
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// State machine that owns the placement settings and the current InsertBlockToolState.
        /// Every mouse and escape call first checks that the annotation plane and parent still
        /// exist, then forwards to the state. Rendering and tool-guide requests are forwarded the
        /// same way. The drag-only constructors build managers without a tool or handle site.
        /// </summary>
        public class InsertBlockWorkflowManager : AbstractMouseInteractionHandler, ICustomRender, IInsertBlockWorkflowManager, IToolGuide
        {
            // Tool States
            private InsertBlockToolState currentState;
            /// <summary>
            /// Set by MoveToState to the state being left; this class only writes it.
            /// </summary>
            private InsertBlockToolState previousState;

            /// <summary>
            /// Static, so the scale typed in the options panel applies to every later insertion,
            /// across managers, until changed.
            /// </summary>
            private static double scale = 1.0;
            /// <summary>
            /// Ensures the window's autoscale command runs only the first time this manager is
            /// enabled.
            /// </summary>
            private bool calledAutoScale;
            private IHandleSite handleSite;
            private IEvaluation firstPick;
            /// <summary>
            /// Only read while overrideAttachment is set; otherwise AttachmentPreference comes from
            /// the current block.
            /// </summary>
            private AttachmentMethod attachmentPreference;
            private bool overrideAttachment;
            /// <summary>
            /// Static rotation in the same units as the rotate field; the initial state applies it
            /// when it builds free-placement frames.
            /// </summary>
            private static double rotate;
            private bool searchForPlane;
            /// <summary>
            /// Static and starting as paper space, so the chosen mode carries over between
            /// activations and is shared by every manager.
            /// </summary>
            private static CreationSpace creationSpace = CreationSpace.PaperSpace;
            private bool useTextHeight;
            /// <summary>
            /// Point on the instance's annotation plane where the drag began; drag vectors are
            /// measured from it.
            /// </summary>
            private Point3D firstProjectedPickPoint;
            /// <summary>
            /// The item being dragged: either a block instance handle, for rotate or scale, or a
            /// block instance, for move or re-attach.
            /// </summary>
            private IEvaluation draggedHandle;
            /// <summary>
            /// Owning tool; null for managers made by the drag constructors, which is why states
            /// check Tool before reaching its panels.
            /// </summary>
            private InsertBlockTool tool;

            /// <summary>
            /// The tool guide is built by the current state when it implements IToolGuide; the drag
            /// state does not, so no buttons are added then.
            /// </summary>
            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
                IToolGuide toolGuide = CurrentState as IToolGuide;

                if (toolGuide != null)
                {
                    toolGuide.InitializeToolGuideDialog(dialog);
                }
            }

            public bool Locked
            {
                get
                {
                    return false;
                }
            }

            public event EventHandler Reset;

            public void OnReset()
            {
                if (Reset != null)
                {
                    Reset(this, EventArgs.Empty);
                }
            }

            public IEvaluation FirstPick
            {
                get { return firstPick; }
                set { firstPick = value; }
            }

            /// <summary>
            /// Returns the override when it is on. Otherwise it returns the current block's own
            /// preference, or Free when no block is current. Writing any value also switches the
            /// override on, so later reads ignore the block's setting.
            /// </summary>
            public AttachmentMethod AttachmentPreference
            {
                get
                {
                    if (overrideAttachment)
                    {
                        return attachmentPreference;
                    }
                    else
                    {
                        IBlock block = Window.BlockManager.CurrentBlock;
                        if (block == null)
                        {
                            return AttachmentMethod.Free;
                        }

                        return block.AttachmentPreference;    
                    }
                }

                set
                {
                    attachmentPreference = value;
                    overrideAttachment = true;
                }
            }

            public bool IsAttachmentOverriden
            {
                get
                {
                    return overrideAttachment;
                }

                set
                {
                    overrideAttachment = value;
                }
            }

            /// <summary>
            /// Taken from the default paragraph font size; the initial state passes it as the
            /// instance's text height when UseTextHeight is set.
            /// </summary>
            public double TextHeight
            {
                get
                {
                    return TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize;
                }
            }

            public bool SearchForPlane
            {
                get { return searchForPlane; }
                set { searchForPlane = value; }
            }

            public CreationSpace CreationSpace
            {
                get { return creationSpace; }
                set { creationSpace = value; }
            }

            public bool UseTextHeight
            {
                get { return useTextHeight; }
                set { useTextHeight = value; }
            }

            public Point3D FirstProjectedPickPoint
            {
                get { return firstProjectedPickPoint; }
                set { firstProjectedPickPoint = value; }
            }

            public IEvaluation DraggedHandle
            {
                get { return draggedHandle; }
                set { draggedHandle = value; }
            }

            public InsertBlockTool Tool
            {
                get { return tool; }
            }

            public double Scale
            {
                get { return scale; }
                set { scale = value; }
            }

            public double Rotate
            {
                get { return rotate; }
                set { rotate = value; }
            }

            /// <summary>
            /// The first enable builds the initial state. Later toggles enter or exit the existing
            /// state, so the same state object is reused and its fields, such as justCreated,
            /// survive the toggle.
            /// </summary>
            public override bool IsEnabled
            {
                get { return base.IsEnabled; }
                set
                {
                    base.IsEnabled = value;

                    if (CurrentState == null)
                    {
                        MoveToState(new InsertBlockToolInitialState(Window));
                    }
                    else
                    {
                        if (value)
                        {
                            CurrentState.Enter(this);
                        }
                        else
                        {
                            CurrentState.Exit(this);
                        }
                    }

                    // Autoscale runs once per manager, on its first enable, and is journaled
                    // through the command's JournalInvoke.
                    if (value && !calledAutoScale)
                    {
                        Autoscale3DWindowCommand.JournalInvoke(Window);
                        calledAutoScale = true;
                    }
                }
            }

            /// <summary>
            /// Constructor used by the tool: it starts with no state, and the first enable creates
            /// the initial state.
            /// </summary>
            public InsertBlockWorkflowManager(IInteractionWindow window, IHandleSite handleSite, InsertBlockTool tool) : base(window)
            {
                this.handleSite = handleSite;
                this.tool = tool;
            }

            /// <summary>
            /// Drag constructors start directly in the drag state with a dragged item and the first
            /// pick point, but without a tool or handle site.
            /// </summary>
            public InsertBlockWorkflowManager(IInteractionWindow window, IBlockInstanceHandle handle, Point3D firstPickPoint) : base(window)
            {
                DraggedHandle = handle;
                FirstProjectedPickPoint = firstPickPoint;
                MoveToState(new InsertBlockToolDragState(window));
            }

            public InsertBlockWorkflowManager(IInteractionWindow window, IBlockInstance handle, Point3D firstPickPoint) : base(window)
            {
                DraggedHandle = handle;
                FirstProjectedPickPoint = firstPickPoint;
                MoveToState(new InsertBlockToolDragState(window));
            }

            /// <summary>
            /// Builds a drag manager for a block instance handle. It returns null when the window,
            /// handle or ray is missing, the handle or its instance is deleted, the instance's
            /// parent yields no annotation plane, or the ray does not meet that plane.
            /// </summary>
            public static InsertBlockWorkflowManager TryCreate(IInteractionWindow window, IBlockInstanceHandle handle, ILine firstRay)
            {
                if (window == null ||
                    handle == null ||
                    handle.IsDeleted ||
                    firstRay == null)
                {
                    return null;
                }

                IBlockInstance parent = handle.Parent;

                if (parent == null ||
                    parent.IsDeleted)
                {
                    return null;
                }

                // A handle's plane comes from its block instance's parent, matching what the drag
                // state computes in Enter for handles.
                IPlane plane = LeaderHelper.GetAnnotationPlaneFromEvaluation(parent.Parent);

                if (plane == null)
                {
                    return null;
                }

                Point3D firstPickPoint;

                if (!plane.TryGetPointInPlane(firstRay, out firstPickPoint))
                {
                    return null;
                }

                return new InsertBlockWorkflowManager(window, handle, firstPickPoint);
            }

            /// <summary>
            /// Same as the handle overload for a whole block instance. The plane comes from the
            /// instance's parent, and the ray's hit on it becomes the first pick point.
            /// </summary>
            public static InsertBlockWorkflowManager TryCreate(IInteractionWindow window, IBlockInstance blockInstance, ILine firstRay)
            {
                if (window == null ||
                    blockInstance == null ||
                    blockInstance.IsDeleted ||
                    firstRay == null)
                {
                    return null;
                }

                IPlane plane = LeaderHelper.GetAnnotationPlaneFromEvaluation(blockInstance.Parent);

                if (plane == null)
                {
                    return null;
                }

                Point3D firstPickPoint;

                if (!plane.TryGetPointInPlane(firstRay, out firstPickPoint))
                {
                    return null;
                }

                return new InsertBlockWorkflowManager(window, blockInstance, firstPickPoint);
            }

            public IHandleSite HandleSite
            {
                get
                {
                    return handleSite;
                }
            }

            /// <summary>
            /// Asks the base interaction machinery to update the selection before this handler gets
            /// the event.
            /// </summary>
            public override bool UpdateSelectionFirst
            {
                get { return true; }
            }

            /// <summary>
            /// True when the base lookup finds both a framed parent and a plane for this window;
            /// the found values themselves are discarded.
            /// </summary>
            public bool AnnotationPlaneAndParentAvailable
            {
                get
                {
                    IFramedEvaluation parent;
                    IPlane plane;
                    return TryGetAnnotationPlaneAndParent(Window, out parent, out plane);
                }
            }

            /// <summary>
            /// Returns false only when the plane or parent is missing and the current state asked
            /// for protection. In that case the state is told first. The drag state never asks, so
            /// its events always pass through.
            /// </summary>
            public bool CheckAnnotationPlaneAndParentAvailable()
            {
                if (!AnnotationPlaneAndParentAvailable &&
                    CurrentState.NeedsProtectionFromDisappearingPlane)
                {
                    CurrentState.OnAnnotationPlaneAndParentGone();
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Resolves the plane new instances go on. With a model-space datum chosen, it is that
            /// datum's plane. Otherwise it is the window's annotation plane, and the world XY plane
            /// when there is none.
            /// </summary>
            public IPlane TryGetAnnotationPlane()
            {
                if (CreationSpace == CreationSpace.ModelSpace &&
                    InsertBlockTool.ActiveDatum != null)
                {
                    return (InsertBlockTool.ActiveDatum as IPlanarEvaluation).Plane;
                }

                IPlane value = GetAnnotationPlane(Window);
                if (value == null)
                {
                    value = Plane.PlaneXY;
                }

                return value;
            }

            /// <summary>
            /// Maps points from the datum's drawing view into model coordinates when placing in
            /// model space on a datum; identity otherwise, so sheet placements keep their
            /// coordinates.
            /// </summary>
            public Matrix ParentTransform
            {
                get
                {
                    if (CreationSpace == CreationSpace.ModelSpace &&
                        InsertBlockTool.ActiveDatum != null)
                    {
                        return DrawingViewHelper.TryGetView(InsertBlockTool.ActiveDatum).TransformToModel;
                    }

                    return Matrix.Identity;
                }
            }

            /// <summary>
            /// The drawing view holding the active datum in model-space mode; null in paper space
            /// or before a datum is chosen, which makes ApplyCommand create the instance directly
            /// under its parent.
            /// </summary>
            public IDrawingView CreationView
            {
                get
                {
                    if (CreationSpace == CreationSpace.ModelSpace &&
                        InsertBlockTool.ActiveDatum != null)
                    {
                        return DrawingViewHelper.TryGetView(InsertBlockTool.ActiveDatum);
                    }

                    return null;
                }
            }

            /// <summary>
            /// In model-space mode with a datum, the parent is the datum's master rather than its
            /// occurrence in the view; otherwise it is the window's framed annotation parent.
            /// </summary>
            public IFramedEvaluation TryGetAnnotationParent()
            {
                if (CreationSpace == CreationSpace.ModelSpace &&
                    InsertBlockTool.ActiveDatum != null)
                {
                    return Occurrence.GetMaster<IDatum>(InsertBlockTool.ActiveDatum);
                }

                return GetAnnotationParentAsFramed(Window, true);
            }

            /// <summary>
            /// Clears the window's own active datum; the static InsertBlockTool.ActiveDatum is left
            /// as it is.
            /// </summary>
            public void ClearDatumPlane()
            {
                Window.ActiveDatum = null;
            }

            /// <summary>
            /// The cast always succeeds because every InsertBlockToolState extends ICustomRender.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return ((ICustomRender)CurrentState).Render(render, pixelSize, highLight);
            }

            public InsertBlockToolState CurrentState
            {
                get { return currentState; }
                set { currentState = value; }
            }

            public InsertBlockToolState PreviousState
            {
                get { return previousState; }
                set { previousState = value; }
            }

            /// <summary>
            /// Exits the old state before the new one is entered, so selection post-filters and
            /// event subscriptions of two states are never active at once; the old state is kept as
            /// PreviousState.
            /// </summary>
            public void MoveToState(InsertBlockToolState newState)
            {
                if (CurrentState != null)
                {
                    CurrentState.Exit(this);
                }

                PreviousState = CurrentState;
                CurrentState = newState;
                newState.Enter(this);
            }

            /// <summary>
            /// The state handles escape first, and may switch states while doing so; the plane
            /// check then runs against whatever state is current.
            /// </summary>
            public override bool ProcessEscape()
            {
                bool value = CurrentState.ProcessEscape();
                CheckAnnotationPlaneAndParentAvailable();
                return value;
            }

            #region Mouse Interactions

            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                // Middle-button moves are ignored so they never reach the states.
                if (eventArgs != null &&
                    eventArgs.Button == System.Windows.Forms.MouseButtons.Middle)
                {
                    return;
                }

                // Each mouse entry point below uses the same guard: if the state needed the plane
                // and it is gone, the event is dropped and the return value reports failure.
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return;
                }

                ((IMouseHandler)CurrentState).OnMouseMove(eventArgs, cursorRay);
            }

            public override void StartClick(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return;
                }

                ((IClickInteractionHandler)CurrentState).StartClick(cursorRay);
            }

            public override void Click(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return;
                }

                ((IClickInteractionHandler)CurrentState).Click(cursorRay);
            }

            public override void MouseDown(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return;
                }

                // The base class sees the press before the state, so its mouse bookkeeping is
                // current when the state reacts.
                base.MouseDown(cursorRay);
                ((IInteractionHandler)CurrentState).MouseDown(cursorRay);
            }

            /// <summary>
            /// Returns false without aborting anything when the plane guard fails; otherwise the
            /// base aborts first and the state's result is returned.
            /// </summary>
            public override bool AbortMouseOperation()
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return false;
                }

                base.AbortMouseOperation();
                return ((IInteractionHandler)CurrentState).AbortMouseOperation();
            }

            public override bool MouseMoved(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return false;
                }

                return ((IInteractionHandler)CurrentState).MouseMoved(cursorRay);
            }

            public override void EndDrag(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return;
                }

                base.EndDrag(cursorRay);
                ((IInteractionHandler)CurrentState).EndDrag(cursorRay);
            }

            /// <summary>
            /// The double click is forwarded through IMultipleClickInteractionHandler, which every
            /// state implements via InsertBlockToolState.
            /// </summary>
            public override bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return false;
                }

                base.DoubleClick(e);
                return ((IMultipleClickInteractionHandler)CurrentState).DoubleClick(e);
            }
            #endregion
        }

        /// <summary>
        /// Handles one drag of an existing instance. Every mouse move projects the cursor onto the
        /// instance's plane and re-applies a ModifyAnnotationCommand that scales, rotates, moves or
        /// re-attaches the instance. Releasing, clicking or escaping ends in a new initial state.
        /// </summary>
        public class InsertBlockToolDragState : AbstractMouseInteractionHandler, InsertBlockToolState,
            ICustomRender, IClickInteractionHandler, ISelectionPostFilter
        {
            private IInsertBlockWorkflowManager manager;
            private Point3D cursorPosition;
            private IPlane plane;

            /// <summary>
            /// False, so CheckAnnotationPlaneAndParentAvailable never blocks drag events and never
            /// calls OnAnnotationPlaneAndParentGone on this state.
            /// </summary>
            public bool NeedsProtectionFromDisappearingPlane
            {
                get
                {
                    return false;
                }
            }

            public void OnAnnotationPlaneAndParentGone()
            {
            }

            public bool CanAcceptHandleMessages
            {
                get { return true; }
            }

            /// <summary>
            /// Preselection while dragging is allowed only while a block instance with a non-Free
            /// attachment is being moved. Otherwise the state returns null and the tool passes null
            /// back through ICustomSelection.
            /// </summary>
            public bool? PreselectionWhileDragging
            {
                get
                {
                    if (IsLookingForAttachment)
                    {
                        return true;
                    }

                    return null;
                }
            }

            private bool IsLookingForAttachment
            {
                get
                {
                    AttachmentMethod? method = GetCurrentAttachmentMethod();
                    return method != null && method != AttachmentMethod.Free;
                }
            }

            /// <summary>
            /// Null when the dragged item is not a block instance, as when a rotate/scale handle is
            /// dragged; handles never look for attachment.
            /// </summary>
            private AttachmentMethod? GetCurrentAttachmentMethod()
            {
                IBlockInstance symbol = manager.DraggedHandle as IBlockInstance;
                if (symbol == null)
                {
                    return null;
                }

                return symbol.AttachmentPreference;
            }

            /// <summary>
            /// Computes the frame a dragged instance would get after moving by translation. In Free
            /// mode it is a plain frame on the plane. Otherwise it tries to attach to the
            /// preselected geometry, falling back to the master's current frame shifted by
            /// translation. Returns null when the window or instance is missing, the parent is not
            /// planar, or the preselection lies in an unrelated part.
            /// </summary>
            private static IEvaluatedAnnotationFrame GetNewFrame(IInteractionWindow window, IPlane plane, Vector translation,
                IEvaluation preselection, Point3D? selectionPoint, AttachmentMethod method, IBlockInstance bi)
            {
                if (window == null ||
                    bi == null ||
                    bi.IsDeleted)
                {
                    return null;
                }

                // World-space target origin; only the Free branch uses it, with the instance's
                // current rotation kept.
                Point3D worldNewOrigin = bi.Frame.Origin + translation;

                if (method == AttachmentMethod.Free)
                {
                    return AnnotationOnPlaneFrame.CreateChildFrame(plane, worldNewOrigin, bi.Rotation);
                }

                // Attached frames are built on the master of this planar parent, so a non-planar
                // parent rules out any non-Free method.
                IPlanarEvaluation biParentPlanarEval = (bi.Parent as IPlanarEvaluation);

                if (biParentPlanarEval == null)
                {
                    return null;
                }

                IBlockInstance master = Occurrence.GetMaster<IBlockInstance>(bi);
                Matrix preselectionTransform = Matrix.Identity;
                // Inverse of the occurrence-to-master transform; the plane and translation are
                // mapped through it so the new frame is expressed in master space.
                Matrix instanceInv = TransformOcc.GetTransformFromMaster(bi).Inverse;

                if (preselection != null)
                {
                    preselectionTransform = TransformOcc.GetTransformFromMaster(preselection).Inverse;

                    // Only when the instance belongs to a part must the preselection share a
                    // context with it. Otherwise this block does not run, and the preselection is
                    // used as given.
                    IPart partContainingBlockInstance = bi.GetParent<IPart>();
                    if (partContainingBlockInstance != null)
                    {
                        IEvaluation lowestCommonEvaluation;
                        // If no lowest common evaluation exists, the two live in unrelated trees
                        // and no frame is built.
                        if (!SpotWeldHelper.TryGetLowestCommonEvaluation(new[] { preselection, bi }, out lowestCommonEvaluation))
                        {
                            return null;
                        }

                        IInstance inst = lowestCommonEvaluation as IInstance;

                        if (inst != null)
                        {
                            IEvaluation sourceOcc = inst.SourceOccurrence;

                            // The common ancestor is an instance: the block's part must be that
                            // instance's source, and the preselection is rewritten into the
                            // instance's input space so both refer to the same geometry.
                            if (partContainingBlockInstance != sourceOcc)
                            {
                                return null;
                            }

                            preselection = SpotWeldHelper.GetOccurrenceInInputSpace(preselection, inst);

                            if (preselection == null)
                            {
                                return null;
                            }
                        }
                        else if (partContainingBlockInstance != lowestCommonEvaluation) // non instance cases
                        {
                            // Without an instance in between, the part holding the block must
                            // itself be the common ancestor.
                            return null;
                        }
                    }
                }

                IEvaluation frameTransformTarget = null;

                // When the current frame hangs on a point derived from exactly one determinant,
                // that determinant is passed as the previous target, so Alt can build an
                // intersection between it and the new preselection.
                IAnnotationOnDatumAndGeometryFrame aodgFrame = master.EvaluatedFrame as IAnnotationOnDatumAndGeometryFrame;

                if (aodgFrame != null &&
                    aodgFrame.PointGeometry != null)
                {
                    ICollection<IEvaluation> determinants = aodgFrame.PointGeometry.Determinants(master.Context);
                    
                    if (determinants != null &&
                        determinants.Count == 1)
                    {
                        frameTransformTarget = CollectionHelper.GetFirstMember(determinants);    
                    }
                }

                // The selection point is brought into the preselection's master space, matching
                // the preselection, whose transform was inverted above.
                if (selectionPoint != null)
                {
                    selectionPoint = preselectionTransform * selectionPoint.Value;
                }

                // The plane and translation move into master space only after the Free branch has
                // returned, so Free frames stay in the caller's coordinates.
                plane = plane.CreateTransformedCopy(instanceInv);
                translation = instanceInv * translation;
                bool isIntersection;

                // Alt requests an intersection with the frame's old determinant; otherwise a point
                // is derived from the preselection alone.
                IDerivedPointGeometry newPointGeo = InsertBlockToolInitialState.GetCurrentPointGeometry(ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Alt), window, plane, frameTransformTarget,
                                                        preselection, selectionPoint, out isIntersection);

                // A non-Free derived point plus a valid orientation option for the method gives a
                // frame bound to the parent datum and the point. Failing either, the code falls
                // through to a pure translation.
                if (newPointGeo != null &&
                    !(newPointGeo is FreePoint))
                {
                    FrameOrientationOption newOrientation;
                    bool? newSnap;

                    if (AnnotationOnDatumAndGeometryFrame.TryGetFrameOrientationOption(method, out newOrientation, out newSnap))
                    {
                        return new AnnotationOnDatumAndGeometryFrame(Occurrence.GetMaster<IPlanarEvaluation>(biParentPlanarEval), newPointGeo,
                                                                Frame.World, FramePlacementOption.NoLink, 
                                                                newOrientation, newSnap);
                    }
                }

                // Fallback: the master's frame translated by the master-space vector, copied into
                // the master's existing frame type.
                return master.EvaluatedFrame.CopyAndSetForm(master.Frame.CreateTransformedCopy(Matrix.CreateTranslation(translation)), master, 0);
            }

            public InsertBlockToolDragState(IInteractionWindow window) : base(window)
            {
            }

            /// <summary>
            /// Registers this state as the selection post-filter, so IsValid screens targets while
            /// dragging, and picks the plane cursor rays are projected onto.
            /// </summary>
            public void Enter(IInsertBlockWorkflowManager manager)
            {
                this.manager = manager;
                Window.PushSelectionPostFilter(this);

                // looks like plane = manager.TryGetAnnotationPlane(); could return null in such case:
                // annotation plane is model sceen, but manager.DraggedHandle.Parent.Parent is annotation view plane
                if (manager.DraggedHandle is IBlockInstanceHandle)
                {
                    plane = LeaderHelper.GetAnnotationPlaneFromEvaluation(manager.DraggedHandle.Parent.Parent);
                }
                else if (manager.DraggedHandle is IBlockInstance)
                {
                    plane = LeaderHelper.GetAnnotationPlaneFromEvaluation(manager.DraggedHandle.Parent);
                }
            }

            /// <summary>
            /// Removes the post-filter pushed in Enter; it takes no other teardown steps.
            /// </summary>
            public void Exit(IInsertBlockWorkflowManager tool)
            {
                Window.PopSelectionPostFilter(this);
            }

            #region Mouse Interactions

            /// <summary>
            /// Both move paths project the cursor and re-apply the drag command, so the instance
            /// follows the cursor live.
            /// </summary>
            public override bool MouseMoved(ILine cursorRay)
            {
                base.MouseMoved(cursorRay);
                Refresh(cursorRay);
                return true;
            }

            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                Refresh(cursorRay.Ray);
                base.OnMouseMove(eventArgs, cursorRay);
            }

            public override void MouseDown(ILine cursorRay)
            {
                base.MouseDown(cursorRay);
            }

            #endregion

            /// <summary>
            /// The result of the projection is not checked, so cursorPosition takes whatever the
            /// plane reports even when the ray misses it.
            /// </summary>
            private void UpdateCursorPoint(ILine ray)
            {
                plane.TryGetPointInPlane(ray, out cursorPosition);
            }

            private bool Refresh(ILine cursorRay)
            {
                UpdateCursorPoint(cursorRay);
                ApplyCommand();
                return true;
            }

            /// <summary>
            /// Command body run by the session for each apply. A rotate/scale handle either scales
            /// or rotates its instance depending on its implicit-evaluation flag. A dragged block
            /// instance is moved or re-attached through GetNewFrame. Deleted or missing items end
            /// the body without changes.
            /// </summary>
            private void DragRotateBlockInstance(ModifyAnnotationCommand cmd)
            {
                IBlockInstanceHandle handle = manager.DraggedHandle as IBlockInstanceHandle;
                if (handle != null && !handle.IsDeleted)
                {
                    IBlockInstance bi = handle.Parent;

                    if (bi == null ||
                        bi.IsDeleted)
                    {
                        return;
                    }

                    Point3D center, arrowPos;

                    // The handle location depends on the active view's pixel size; without a
                    // location nothing changes.
                    if (!handle.TryGetLocation(((IHostWindow)Window).ActiveView.PixelSize, out center, out arrowPos))
                    {
                        return;
                    }

                    // Get the "original" first pick before firing!!!
                    Point3D originalClickProjectPoint = manager.FirstProjectedPickPoint;

                    // Compute the angle between two vectors
                    Vector originalDragVector = cursorPosition - originalClickProjectPoint;

                    // The First flag says the instance's frame is tied to a derived point, in
                    // which case the handle scales instead of rotating.
                    Pair<bool, Pair<int, int>> index = handle.ImplicitEvalIndex;

                    // If the frame is associated with a derived point, scale the block
                    if (index.First) // we have a point based annotation
                    {
                        // Scaling measures along the arrow-to-center line. The first pick plus the
                        // drag vector is the current cursor position, which is projected onto that
                        // line. The ratio of its distance from the arrow to the arrow-to-center
                        // distance is the factor.
                        Vector fromCenterVector = center - arrowPos;

                        Direction fromCenterDir = fromCenterVector.Direction;

                        if (fromCenterDir.IsZero)
                        {
                            return;
                        }

                        Vector fromCenterVectorProject = new Line(arrowPos, fromCenterDir).ProjectPoint(
                            originalClickProjectPoint + originalDragVector).Point - arrowPos;

                        if (fromCenterVectorProject.Direction.IsZero)
                        {
                            return;
                        }

                        // Example: center 10 units from the arrow, cursor projecting 15 units
                        // along the line: scaleValue = 15 / 10 = 1.5, so Scale is multiplied by
                        // 1.5. A cursor projecting onto the arrow point itself gives a zero vector
                        // and returns above.
                        double scaleValue = (fromCenterVectorProject.Magnitude)/(fromCenterVector.Magnitude);

                        bi.Scale *= scaleValue;
                    }

                    // Otherwise, rotate it
                    else
                    {
                        // Rotation is the increment implied by the drag vector around the handle
                        // center. Zero increments are skipped, and Shift is passed to
                        // RotateAnnotation.
                        double newRotation = OblaLio.Annotations.AnnotationHelper.GetNewRotationIncrement(bi, center, Vector.Zero, originalDragVector,
                            bi.Frame.Origin);

                        if (Accuracy.AngleIsZero(newRotation))
                        {
                            return;
                        }

                        OblaLio.Annotations.AnnotationHelper.RotateAnnotation(bi, newRotation, ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Shift), 
                            bi.Frame.Origin, true);
                    }
                }
                else
                {
                    IBlockInstance blockInstance = manager.DraggedHandle as IBlockInstance;

                    if (blockInstance != null && !blockInstance.IsDeleted)
                    {
                        // Drag geometry is measured in the instance's drawing-view coordinates;
                        // this matrix lifts it into model space, and stays identity when the
                        // instance is not in a view.
                        Matrix worldNewOccurrenceFrame = Matrix.Identity;
                        IDrawingView thisView = DrawingViewHelper.TryGetView(blockInstance);
                        if (thisView != null)
                        {
                            worldNewOccurrenceFrame = thisView.TransformToModel;
                        }

                        Point3D originalClickProjectPoint = manager.FirstProjectedPickPoint;
                        Vector originalDragVector = cursorPosition - originalClickProjectPoint;

                        // A drag shorter than the length tolerance changes nothing, which keeps a
                        // plain press from rewriting the frame.
                        if (Accuracy.LengthIsZero(originalDragVector.Magnitude))
                        {
                            return;
                        }

                        AttachmentMethod? attachmentMethodNullable = GetCurrentAttachmentMethod();

                        if (attachmentMethodNullable == null)
                        {
                            return;
                        }

                        AttachmentMethod attachmentMethod = attachmentMethodNullable.Value;

                        // GetNewFrame works on the model-space instance, while the new frame is
                        // written to the master.
                        IBlockInstance blockInstanceInModel = DrawingViewHelper.ConvertToModelSpace<IBlockInstance>(blockInstance);
                        IBlockInstance master = Occurrence.GetMaster<IBlockInstance>(blockInstance);

                        // The preselection point and target are lifted into model space with the
                        // same view transform as the plane and drag vector, so all inputs to
                        // GetNewFrame share one space.
                        Point3D? currentSelectionPoint = CurrentContext.PreselectionPoint.RefinedPoint;
                        if (currentSelectionPoint != null)
                        {
                            currentSelectionPoint = worldNewOccurrenceFrame*currentSelectionPoint.Value;
                        }

                        IEvaluation previousTarget = CurrentContext.Preselection;
                        if (previousTarget != null)
                        {
                            previousTarget = DrawingViewHelper.ConvertToModelSpace(previousTarget);
                        }

                        IEvaluatedAnnotationFrame newFrame = GetNewFrame(Window, plane.CreateTransformedCopy(worldNewOccurrenceFrame),
                            worldNewOccurrenceFrame*originalDragVector, previousTarget,
                            currentSelectionPoint, attachmentMethod, blockInstanceInModel);

                        if (newFrame == null)
                        {
                            return;
                        }

                        // If the Control is down, create a copy of symbol at the current location; make the frame draggeable
                        if (ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control))
                        {
                            // With Control held, a copy keeping the master's old frame is left
                            // behind and the original is moved, so the drag acts as copy-and-move.
                            BlockInstance.CreateCopy(master, master.Parent, master.EvaluatedFrame);
                        }

                        master.EvaluatedFrame = newFrame;
                    }
                }
            }

            /// <summary>
            /// Each refresh applies a new ModifyAnnotationCommand wrapping DragRotateBlockInstance;
            /// completing it later commits the latest applied state.
            /// </summary>
            private bool ApplyCommand()
            {
                ModifyAnnotationCommand cmd = new ModifyAnnotationCommand(Window, DragRotateBlockInstance, Properties.Resources.ModifyBlockInsert);
                Window.Session.ApplyCommand(cmd);

                return true;
            }

            /// <summary>
            /// Releasing the mouse commits the drag and hands control back to a new initial state.
            /// </summary>
            public override void EndDrag(ILine cursorRay)
            {
                CompleteCommand();
                GotoInitialState();
            }

            private bool CompleteCommand()
            {
                return ApplyCommand() && Window.Session.CompleteCommand();
            }

            private void Abort()
            {
                Session.Current.AbortCommand();
                GotoInitialState();
            }

            private void GotoInitialState()
            {
                manager.MoveToState(new InsertBlockToolInitialState(Window));
            }

            /// <summary>
            /// Refresh always returns true, so the command is always completed. Abort runs
            /// afterwards in every case, aborting whatever the session has open and moving to a new
            /// initial state.
            /// </summary>
            private void ProcessClick(ILine cursorRay)
            {
                if (Refresh(cursorRay))
                {
                    CompleteCommand();
                }

                Abort();
            }

            public override bool DoubleClick(System.Windows.Forms.MouseEventArgs e)
            {
                Abort();
                return true;
            }

            public override void StartClick(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            public override void Click(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            /// <summary>
            /// Marks the origin of the dragged item's parent block instance with a highlight
            /// sprite. It draws nothing when that parent is not a live block instance with a frame,
            /// and it always reports false.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                if (manager.DraggedHandle == null ||
                    manager.DraggedHandle.IsDeleted)
                {
                    return false;
                }

                IBlockInstance bi = manager.DraggedHandle.Parent as IBlockInstance;

                if (bi == null ||
                    bi.IsDeleted)
                {
                    return false;
                }

                IFrame frame = bi.Frame;
                if (frame == null)
                {
                    return false;
                }

                SnapAnnotation.RenderSprite(render, "OblaLio.Resources.DetailViewTranslationPointHighlit.png", frame.Origin);

                return false;
            }

            /// <summary>
            /// Escape drops the uncommitted drag and returns to a new initial state; it reports
            /// false.
            /// </summary>
            public override bool ProcessEscape()
            {
                Session.Current.AbortCommand();
                manager.MoveToState(new InsertBlockToolInitialState(Window));

                return false;
            }

            #region IInteractionHandler Members
            /// <summary>
            /// Post-filter for preselection while dragging. Null is accepted, and any part of a
            /// block instance is rejected, the dragged one included. With attachment active, a
            /// target is accepted only if GetNewFrame could attach to it; with attachment off,
            /// every non-null target is rejected.
            /// </summary>
            public bool IsValid(IEvaluation target, bool preselection)
            {

                if (target == null)
                {
                    return true;
                }

                if (target.GetParentOrSelf<IBlockInstance>() != null)
                {
                    return false;
                }

                AttachmentMethod? attachmentMethodNullable = GetCurrentAttachmentMethod();

                if (IsLookingForAttachment && attachmentMethodNullable != null)
                {
                    IBlockInstance blockInstance = manager.DraggedHandle as IBlockInstance;

                    if (blockInstance == null)
                    {
                        return false;
                    }

                    IBlockInstance blockInstanceInModel = DrawingViewHelper.ConvertToModelSpace<IBlockInstance>(blockInstance);

                    // Same view-to-model lift as in DragRotateBlockInstance, here with a zero
                    // translation and the origin as selection point, only to test whether a frame
                    // can be built.
                    Matrix thisViewFrameTranform = Matrix.Identity;
                    IDrawingView viewContainingOccurrence = DrawingViewHelper.TryGetView(blockInstance);
                    if (viewContainingOccurrence != null)
                    {
                        thisViewFrameTranform = viewContainingOccurrence.TransformToModel;
                    }

                    return
                        GetNewFrame(Window, plane.CreateTransformedCopy(thisViewFrameTranform), Vector.Zero,
                            DrawingViewHelper.ConvertToModelSpace(target), Point3D.Origin,
                            attachmentMethodNullable.Value, blockInstanceInModel) != null;
                }

                return false;
            }
            #endregion
        }

        /// <summary>
        /// Default state of the tool. It moves a live preview instance with the cursor, commits it
        /// on click, and may jump into the drag state on press-and-move over an existing symbol.
        /// While SearchForPlane is set, it previews and creates a datum plane instead. It also
        /// drives the tool-guide buttons that choose free or intersection placement.
        /// </summary>
        public class InsertBlockToolInitialState : AbstractMouseInteractionHandler, 
            InsertBlockToolState, ICustomRender, IClickInteractionHandler, ISelectionPostFilter, IToolGuide
        {
            private IInsertBlockWorkflowManager manager;
            private Point3D cursorPosition;
            /// <summary>
            /// Instance produced by the latest successful ApplyCommand; IsValid uses it to keep the
            /// preview from being offered as a target.
            /// </summary>
            private IBlockInstance blockInstance;
            /// <summary>
            /// Whether the last successful ApplyCommand placed at an intersection. Null means the
            /// frame was free, with no point geometry tried.
            /// </summary>
            private bool? wasIntersection;
            /// <summary>
            /// Instance committed by the last click; an intersection placement re-frames this one
            /// instead of creating a new instance.
            /// </summary>
            private IBlockInstance createdBlockInstance;
            /// <summary>
            /// Copy of the press ray, replayed into the drag state as its MouseDown when the drag
            /// starts.
            /// </summary>
            private ILine savedCursorRay;
            /// <summary>
            /// Set by MouseDown over an existing symbol; the next MouseMoved switches to the drag
            /// state and clears it.
            /// </summary>
            private bool startDrag;

            // Tool Guide Dialog
            private ToolGuideButton intersectionButton;
            private ToolGuideButton selectButton;
            /// <summary>
            /// Plane previewed during the plane search, together with the part it belongs to; both
            /// are cleared when the search ends or a new refresh runs.
            /// </summary>
            private IPlane previewPlane;
            private IPart previewPart;
            /// <summary>
            /// Set after a click creates an instance. On re-entry of this same state object the
            /// instance is selected again, and the next click without a preceding MouseDown here is
            /// swallowed.
            /// </summary>
            private bool justCreated;
            /// <summary>
            /// Records that MouseDown reached this state, so a click following it is handled
            /// normally even right after creation.
            /// </summary>
            private bool goThroughMouseDown;

            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideInsertSymbolFree"));
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideInsertSymbolAtIntersection"));
            }

            #region SetupAndTeardown

            /// <summary>
            /// Binds or unbinds the two tool-guide commands with the same handler triple; Enter
            /// adds and Exit removes, so they are only live while this state is current.
            /// </summary>
            private void SetCommandHandlers(bool add)
            {
                // Tool Guide Content
                UICommandHelper.SetCommandHandlers("ToolGuideInsertSymbolFree",
                    OnToolGuideFreeSymbol_Execute, OnToolGuideFreeSymbol_Update,
                    OnToolGuideFreeSymbol_ComponentAdded, add);

                UICommandHelper.SetCommandHandlers("ToolGuideInsertSymbolAtIntersection",
                    OnToolGuideInsertSymbolAtIntersection_Execute, OnToolGuideInsertSymbolAtIntersection_Update,
                    OnToolGuideInsertSymbolAtIntersection_ComponentAdded, add);
            }

            #endregion

            #region ToolGuideCommands

            /// <summary>
            /// Forces both captured guide buttons to redraw; either may still be null if its
            /// component was never added.
            /// </summary>
            private void RefreshToolGuideButtons()
            {
                if (intersectionButton != null)
                {
                    intersectionButton.Refresh();
                    intersectionButton.Invalidate();
                }
                
                if (selectButton != null)
                {
                    selectButton.Refresh();
                    selectButton.Invalidate();	
                }
            }

            /// <summary>
            /// Captures the button only when the command has exactly one component, and only while
            /// this handler is active.
            /// </summary>
            private void OnToolGuideFreeSymbol_ComponentAdded(object sender, EventArgs e)
            {
                if (!IsActive)
                {
                    return;
                }

                ICollection<System.ComponentModel.IComponent> components = ((UICommand)sender).Components;

                if (components == null ||
                    components.Count != 1)
                {
                    return;
                }

                System.ComponentModel.IComponent component = CollectionHelper.GetFirstMember(components);

                if (component == null)
                {
                    return;
                }

                selectButton = component as ToolGuideButton;
            }

            /// <summary>
            /// Choosing free placement clears the window's one-shot "next selection uses alternate"
            /// flag, which GetCurrentFrame treats like Ctrl/Alt.
            /// </summary>
            private void OnToolGuideFreeSymbol_Execute(object sender, EventArgs e)
            {
                if (!IsActive)
                {
                    return;
                }

                UICommand commandSource = (UICommand)sender;
                Window.NextSelectionAlt = false;
            }

            private void OnToolGuideFreeSymbol_Update(object sender, EventArgs e)
            {
                UICommand commandSource = (UICommand)sender;

                bool newEnabled = true;
                if (commandSource.Enabled != newEnabled)
                {
                    commandSource.Enabled = newEnabled;
                }

                // Free mode shows as checked only when neither Ctrl nor Alt is held and the
                // alternate flag is off, which is the exact opposite of the intersection button's
                // checked test.
                commandSource.Checked = !ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control) && !ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Alt) &&
                    !Window.NextSelectionAlt;
            }

            private void OnToolGuideInsertSymbolAtIntersection_ComponentAdded(object sender, EventArgs e)
            {
                if (!IsActive)
                {
                    return;
                }

                ICollection<System.ComponentModel.IComponent> components = ((UICommand)sender).Components;

                if (components == null ||
                    components.Count != 1)
                {
                    return;
                }

                System.ComponentModel.IComponent component = CollectionHelper.GetFirstMember(components);

                if (component == null)
                {
                    return;
                }

                intersectionButton = component as ToolGuideButton;
            }

            /// <summary>
            /// Choosing intersection placement sets the alternate flag, so the next frame is built
            /// at the intersection of FirstPick and the new target.
            /// </summary>
            private void OnToolGuideInsertSymbolAtIntersection_Execute(object sender, EventArgs e)
            {
                if (!IsActive)
                {
                    return;
                }

                UICommand commandSource = (UICommand)sender;
                Window.NextSelectionAlt = true;
            }

            private void OnToolGuideInsertSymbolAtIntersection_Update(object sender, EventArgs e)
            {
                UICommand commandSource = (UICommand)sender;

                // Intersection needs a first reference, so the button stays disabled until a
                // non-intersection placement has stored FirstPick.
                bool newEnabled = manager.FirstPick != null;
                if (commandSource.Enabled != newEnabled)
                {
                    commandSource.Enabled = newEnabled;
                }

                commandSource.Checked = ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control) ||
                                        ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Alt) ||
                                        Window.NextSelectionAlt;
            }

            #endregion

            #region IToolGuide Members

            public bool Locked
            {
                get
                {
                    return false;
                }
            }

            public event EventHandler Reset;

            public void ResetToolGuide()
            {
                if (Reset != null)
                {
                    Reset(this, EventArgs.Empty);
                }
            }

            #endregion

            #region InsertBlockToolState Members

            /// <summary>
            /// True, so if the annotation plane or parent disappears the manager drops mouse events
            /// for this state instead of building frames without them.
            /// </summary>
            public bool NeedsProtectionFromDisappearingPlane
            {
                get
                {
                    return true;
                }
            }

            public void OnAnnotationPlaneAndParentGone()
            {
                //not doing anything special here at the moment
            }

            public bool CanAcceptHandleMessages
            {
                get { return true; }
            }

            /// <summary>
            /// Null lets the tool defer the dragging preselection decision while in this state.
            /// </summary>
            public bool? PreselectionWhileDragging
            {
                get
                {
                    return null;
                }
            }

            #endregion

            public InsertBlockToolInitialState(IInteractionWindow window) : base(window)
            {
            }

            /// <summary>
            /// Registers the post-filter, the options-panel listener when a tool exists, the
            /// preselection listener and the guide commands. Exit removes the same set. Re-entering
            /// after a creation reselects the created instance.
            /// </summary>
            public void Enter(IInsertBlockWorkflowManager manager)
            {
                this.manager = manager;
                Window.PushSelectionPostFilter(this);
                goThroughMouseDown = false;

                if (justCreated && createdBlockInstance != null &&
                    !createdBlockInstance.IsDeleted)
                {
                    CurrentContext.SingleSelection = createdBlockInstance;
                }

                if (manager.Tool != null)
                {
                    manager.Tool.OptionsGroup.ValueChanged += OptionsGroup_ValueChanged;
                }

                Window.PreselectionChanged += Window_PreselectionChanged;
                SetCommandHandlers(true);
            }

            /// <summary>
            /// A preselection change re-runs Refresh with the scene's current cursor line, so the
            /// preview follows a new target without a mouse move. It does nothing without a window,
            /// an annotation plane or an active view.
            /// </summary>
            private void Window_PreselectionChanged(object sender, EventArgs e)
            {
                IInteractionWindow window = Window;

                if (window == null)
                {
                    return;
                }

                IPlane plane = GetAnnotationPlane(window);

                if (plane == null)
                {
                    return;
                }

                GraphicsScene scene = window.ActiveView;

                if (scene == null)
                {
                    return;
                }

                if (scene.CursorLine != null)
                {
                    Refresh(scene.CursorLine);
                }
            }

            public void Exit(IInsertBlockWorkflowManager tool)
            {
                Window.PreselectionChanged -= Window_PreselectionChanged;
                Window.PopSelectionPostFilter(this);

                if (manager.Tool != null)
                {
                    manager.Tool.OptionsGroup.ValueChanged -= OptionsGroup_ValueChanged;
                }

                goThroughMouseDown = false;
                SetCommandHandlers(false);
            }

            #region Options Panel Value Changes
            /// <summary>
            /// Panel edits feed the manager's static scale and rotation. Editing scale also turns
            /// text-height sizing off, which the scale/text-height commands then show as the scale
            /// option checked.
            /// </summary>
            private void OptionsGroup_ValueChanged(object sender, InputValueChangedEventArgs e)
            {
                InsertBlockOptionsPanelGroup optionsGroup = sender as InsertBlockOptionsPanelGroup;

                if (optionsGroup == null)
                {
                    return;
                }

                if (e.Source == optionsGroup.ScaleField)
                {
                    manager.UseTextHeight = false;
                    manager.Scale = optionsGroup.ScaleField.Value;
                }

                if (e.Source == optionsGroup.RotateField)
                {
                    manager.Rotate = optionsGroup.RotateField.Value;
                }
            }
            #endregion

            #region Mouse Interactions
            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                Refresh(cursorRay.Ray);
                base.OnMouseMove(eventArgs, cursorRay);
            }
            #endregion

            /// <summary>
            /// Projects the ray onto the placement plane; TryGetAnnotationPlane falls back to the
            /// XY plane, and the projection result is not checked.
            /// </summary>
            private void UpdateCursorPoint(ILine ray)
            {
                manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out cursorPosition);
            }

            /// <summary>
            /// While searching for a plane, this builds a preview plane from the preselection point
            /// in its drawing view. A reference datum already lying on that plane supplies the
            /// plane instead. Otherwise the preview instance is re-applied under the cursor. It
            /// always reports true.
            /// </summary>
            private bool Refresh(ILine cursorRay)
            {
                UpdateCursorPoint(cursorRay);
                if (manager.SearchForPlane)
                {
                    previewPart = null;
                    previewPlane = null;
                    SelectionPoint selectionPoint = CurrentContext.PreselectionPoint;
                    if (!selectionPoint.IsEmpty)
                    {
                        // The point is re-created from its target and selection info before the
                        // plane is derived from it.
                        selectionPoint = new SelectionPoint(selectionPoint.Target, selectionPoint.SelectionInfo);
                        IDrawingView view = DrawingViewHelper.TryGetView(selectionPoint.Target);
                        if (view != null)
                        {
                            // The plane is oriented with the view's projection and the tool's
                            // standardization setting; a null plane leaves no preview.
                            var plane = ShowDatumCommand.TryGetOrientedPlane(new[] { selectionPoint }, view.Projection, manager.Tool.ShouldStandardizeOrientation);
                            if (plane != null)
                            {
                                previewPlane = plane;
                                previewPart = view.RootPart;
                                IDatum datum = null; 
                                if (DatumHelper.TryGetFirstReferenceDatumOnAPlane(
                                    previewPart, previewPlane, Window.VisualOverrides, out datum))
                                {
                                    previewPlane = (datum as IPlanarEvaluation).Plane;
                                }
                            }
                        }
                    }
                    else
                    {
                        previewPlane = null;
                    }
                }
                else
                {
                    ApplyCommand();
                }
                return true;
            }

            /// <summary>
            /// Builds an independent frame on the plane at the cursor, spun about its own Z axis.
            /// The matrix moves the origin to world zero, rotates about the axis through zero, then
            /// moves back, so the origin stays fixed. With angle 0 the frame is unchanged.
            /// </summary>
            public static IEvaluatedAnnotationFrame GetFreeFrame(IPlane plane, Point3D cursorPosition, double rotationAngle)
            {
                IFrame newOccFrame = AnnotationOnPlaneFrame.CreateFrameInPlane(plane, cursorPosition);
                Matrix preselectTransform = Matrix.CreateTranslation(newOccFrame.Origin - Point3D.Origin)*
                    Matrix.CreateRotationAboutAxis(new Line(Point3D.Origin, newOccFrame.DirZ), rotationAngle)*
                    Matrix.CreateTranslation(Point3D.Origin - newOccFrame.Origin);

                return AnnotationOnPlaneFrame.CreateIndependentFrame(null, newOccFrame.CreateTransformedCopy(preselectTransform));
            }

            /// <summary>
            /// Decides where a preview or new instance would go. In Free mode it is a plain child
            /// frame at the cursor with the manager's rotation. Otherwise it is a frame attached to
            /// a derived point, or an intersection point when Ctrl, Alt or the alternate flag is
            /// active. isIntersection stays null for the Free path and for early failures.
            /// </summary>
            private IEvaluatedAnnotationFrame GetCurrentFrame(Matrix transform, IEvaluation target, Point3D? selectionPoint, out bool? isIntersection)
            {
                isIntersection = null;

                // The selection point and cursor are mapped through the parent transform, which is
                // the view-to-model matrix on a model-space datum and identity otherwise.
                if (selectionPoint != null)
                {
                    selectionPoint = transform * selectionPoint.Value;
                }

                IFramedEvaluation frameParent = manager.TryGetAnnotationParent();

                if (frameParent == null)
                {
                    return null;
                }

                // Frames are built against a planar parent, so a non-planar annotation parent
                // yields no frame.
                IPlanarEvaluation planarFrameParent = frameParent as IPlanarEvaluation;
                if (planarFrameParent == null)
                {
                    return null;
                }

                IPlane plane = manager.TryGetAnnotationPlane();

                if (plane == null)
                {
                    return null;
                }

                if (manager.AttachmentPreference == AttachmentMethod.Free)
                {
                    return AnnotationOnPlaneFrame.CreateChildFrame(planarFrameParent.Plane, transform * cursorPosition, manager.Rotate);
                }

                bool pointConstructionIntersection;
                
                IDerivedPointGeometry newPointGeo = GetCurrentPointGeometry(
                    ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control) || 
                    ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Alt) || 
                    Window.NextSelectionAlt, Window, plane,
                    manager.FirstPick, target, 
                    selectionPoint, out pointConstructionIntersection);

                // A requested intersection that could not be built gives no frame at all, rather
                // than a free placement.
                if (newPointGeo == null &&
                    pointConstructionIntersection)
                {
                    return null;
                }

                isIntersection = pointConstructionIntersection;

                // A real derived point with an orientation option valid for the attachment
                // preference becomes an attached frame. Otherwise it falls back to the free frame
                // at the cursor.
                if (newPointGeo != null &&
                    !(newPointGeo is FreePoint))
                {
                    FrameOrientationOption newOrientation;
                    bool? newSnap;

                    if (AnnotationOnDatumAndGeometryFrame.TryGetFrameOrientationOption(manager.AttachmentPreference, out newOrientation, out newSnap))
                    {
                        return new AnnotationOnDatumAndGeometryFrame(planarFrameParent, newPointGeo,
                                                                Frame.World, FramePlacementOption.NoLink, 
                                                                newOrientation, newSnap);
                    }

                }

                return AnnotationOnPlaneFrame.CreateChildFrame(planarFrameParent.Plane, transform * cursorPosition, manager.Rotate);
            }

            /// <summary>
            /// Scans candidate reference pairs and returns the first intersection of two projected
            /// trimmed curves. Pairs are skipped when not in shared contexts, when the first does
            /// not bound to a trimmed curve, or when the second is not a trimmed line. Returns
            /// false for an empty pool or when no pair yields one.
            /// </summary>
            public static bool TryGetIntersectionPair(ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> pool, IPlane plane, out ProjectedTrimmedCurvesIntersection intersection)
            {
                intersection = null;

                foreach (var setOfPicks in pool)
                {
                    DerivedGeometryPickResult firstReference = setOfPicks.Second.First;
                    DerivedGeometryPickResult secondReference = setOfPicks.Second.Second;

                    if (!DimensionCreationHelper.InSharedContexts(firstReference, secondReference))
                    {
                        continue;
                    }

                    IBoundedSpatial firstBoundG = firstReference.DimensionSpaceDerivedCurve.GetBoundedGeometry(firstReference.DimensionSpaceDerivedCurveContext, plane,
                                                                           true,
                                                                           false);

                    if (!(firstBoundG is ITrimmedCurve))
                    {
                        continue;
                    }

                    // Both references are bounded in the first reference's context and on the same
                    // plane, so their curves are comparable.
                    ITrimmedCurve tc = secondReference.DimensionSpaceDerivedCurve.GetBoundedGeometry(
                            firstReference.DimensionSpaceDerivedCurveContext,
                            plane,
                            true, false) as ITrimmedCurve;

                    if (tc == null || tc.GetCurve<ILine>() == null)
                    {
                        continue;
                    }

                    IDerivedBoundedGeometry firstEntityBoundD = firstReference.DimensionSpaceDerivedCurve;
                    IDerivedBoundedGeometry secondEntityBoundD = secondReference.DimensionSpaceDerivedCurve;

                    IDerivedProjectedTrimmedCurve firstProjectedTrimmer = firstEntityBoundD as IDerivedProjectedTrimmedCurve;
                    IDerivedProjectedTrimmedCurve secondProjectedTrimmer = secondEntityBoundD as IDerivedProjectedTrimmedCurve;

                    // Only projected trimmed curves can be intersected here; other derived curves
                    // are passed over even if they bound correctly.
                    if (firstProjectedTrimmer != null && secondProjectedTrimmer != null)
                    {
                        intersection = ProjectedTrimmedCurvesIntersection.TryCreateProjectedTrimmedCurvesIntersection(
                            firstReference.DimensionSpaceDerivedCurveContext, plane,
                            firstProjectedTrimmer as IDerivedGeometry,
                            secondProjectedTrimmer as IDerivedGeometry);

                        if (intersection != null)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Derives pickable geometry for each reference on the plane with identity transforms,
            /// pairs them up as dimension candidates, and returns the first usable intersection
            /// point. Null when there is no window or no pair intersects.
            /// </summary>
            private static IDerivedPointGeometry GetIntersectionPointGeometry(IInteractionWindow window, IPlane plane,
                IEvaluation firstReference, IEvaluation secondReference)
            {
                if (window == null)
                {
                    return null;
                }

                ICollection<DerivedGeometryPickResult> reference1PickResult =
                    DimensionCreationHelper.GetDerivedGeometriesForModelSpaceDatabaseReferences(
                        firstReference, plane,
                        firstReference, window.Object,
                        null,
                        Matrix.Identity, false);

                ICollection<DerivedGeometryPickResult> reference2PickResult =
                    DimensionCreationHelper.GetDerivedGeometriesForModelSpaceDatabaseReferences(
                        secondReference, plane,
                        secondReference, window.Object,
                        null, Matrix.Identity, false);

                ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> pool =
                    DimensionCreationHelper.DetermineAllDimensionTypesFromPickSets(reference1PickResult, reference2PickResult, plane);

                ProjectedTrimmedCurvesIntersection intersection = null;
                if (TryGetIntersectionPair(pool, plane, out intersection))
                {
                    return intersection;
                }
                return null;
            }

            /// <summary>
            /// With the intersection flag, a live previous target and a different non-null target,
            /// it tries an intersection and sets isIntersection even if that attempt returns null.
            /// Otherwise it derives a point from the target and selection point alone. Both targets
            /// are converted to model space first.
            /// </summary>
            public static IDerivedPointGeometry GetCurrentPointGeometry(bool findIntersectLocation, IInteractionWindow window, IPlane plane,
                IEvaluation previousTarget,
                IEvaluation target, Point3D? selectionPoint, out bool isIntersection)
            {
                isIntersection = false;

                if (window == null)
                {
                    return null;
                }

                target = DrawingViewHelper.ConvertToModelSpace(target);
                previousTarget = DrawingViewHelper.ConvertToModelSpace(previousTarget);

                if (findIntersectLocation && 
                    previousTarget != null &&
                    !previousTarget.IsDeleted &&
                    target != null &&
                    previousTarget != target)
                {
                    // Intersection
                    IDerivedPointGeometry intersection = GetIntersectionPointGeometry(window, plane, previousTarget, target);
                    isIntersection = true;
                    return intersection;
                }

                // Just one reference?
                return DerivedPointGeometryFactory.TryCreatePointGeometry(target, selectionPoint);
            }

            /// <summary>
            /// Builds the frame for the current preselection and applies a ModifyAnnotationCommand
            /// that creates the instance, or re-frames the last one on an intersection. Returns
            /// false when no block is current or parent, settings or frame is missing. It also
            /// returns false if no instance came out of the command body.
            /// </summary>
            private bool ApplyCommand()
            {
                IBlock currentBlock = Window.BlockManager.CurrentBlock;

                if (currentBlock == null)
                {
                    return false;
                }

                IBlockInstance tempInstance = null;
                IFramedEvaluation parent = manager.TryGetAnnotationParent();

                if (parent == null)
                {
                    return false;
                }

                IDetailSettings settings = DetailSettingsHelper.GetSettings(parent);

                if (settings == null)
                {
                    return false;
                }

                // The preselected target and its refined point drive the frame; an empty
                // preselection still yields a free frame.
                SelectionPoint selectionPoint = CurrentContext.PreselectionPoint;
                bool? isIntersection;
                IEvaluatedAnnotationFrame frame = GetCurrentFrame(manager.ParentTransform, selectionPoint.Target,
                    selectionPoint.RefinedPoint, out isIntersection);

                if (frame == null)
                {
                    return false;
                }

                ILayer currentLayer = null;

                IInteractionContext ctx = CurrentContext;

                if (ctx != null)
                {
                    currentLayer = ctx.CurrentLayer;
                }

                // The callback runs inside the session command. tempInstance is read back after
                // ApplyCommand returns, so success depends on the body having run during that
                // call.
                ModifyAnnotationCommand cmd = new ModifyAnnotationCommand(Window, (modifyAnnotationCommand) =>
                {
                    // frame is always defined in model space, whether associated with the model or in sheet space
                    // we never create an occurrence inside a drawing for symbols created from model space

                    if (isIntersection != null &&
                        isIntersection == true)
                    {
                        // An intersection placement moves the previously committed instance onto
                        // the intersection point instead of creating a second one.
                        DrawingViewHelper.ConvertToModelSpace<IBlockInstance>(createdBlockInstance).EvaluatedFrame = frame;
                        tempInstance = createdBlockInstance;
                        return;
                    }

                    double? textHeight = null;

                    if (manager.UseTextHeight)
                    {
                        textHeight = manager.TextHeight;
                    }

                    // Model3D blocks take the annotation creation color from the parent's detail
                    // settings; other blocks get no color override.
                    Color? tempColor = null;

                    if (currentBlock.CosmeticSpace == CosmeticSpaceType.Model3D)
                    {
                        tempColor = settings.AnnotationCreationColor;
                    }

                    IDrawingView creationView = manager.CreationView;

                    IBlock block = currentBlock;

                    // When the view shows a part from another context, the block must exist in
                    // that context. An earlier copy is found by GetOriginalBlock; otherwise the
                    // block is copied and tagged with the source ids.
                    if (creationView != null && creationView.RootPartMaster.Context != creationView.Context)
                    {
                        block = BlockHelper.GetOriginalBlock(currentBlock, creationView.RootPartMaster.Context);
                        if (block == null)
                        {
                            // This means the initial converion from model the drawing context to some other/open context.
                            // Copy the source block for use in the drawing context, and keep track of the 
                            // original block for possible conversion back into the drawing context.
                            PersistentId sourceBlockId = currentBlock.Definition.Document.GetPersistentId(
                                currentBlock.Definition.UpdateState);
                            block = ImportBlocksCommand.CopyBlock(Presentation.GetPresentation(creationView.RootPartMaster.Context), currentBlock);
                            if (block != null)
                            {
                                block.Definition.OriginalId = currentBlock.Definition.PersistentId;
                                block.Definition.VersionId = sourceBlockId;
                            }
                        }
                    }

                    // A non-Model2D block created inside a drawing view is forced to render as
                    // Model2D there.
                    bool isModel3DInDrawing = false;

                    if (creationView != null && block != null)
                    {
                        isModel3DInDrawing = (block.CosmeticSpace != CosmeticSpaceType.Model2D);
                    }

                    if (block != null)
                    {
                        // The instance is created under the annotation parent with the static
                        // scale, the optional text height and color, the effective attachment
                        // preference and the current layer.
                        tempInstance = BlockInstance.Create(parent, block, frame, manager.Scale, false, textHeight, tempColor,
                            manager.AttachmentPreference, currentLayer);

                        if (tempInstance != null)
                        {
                            tempInstance.Layer = currentLayer;

                            if (isModel3DInDrawing)
                            {
                                tempInstance.OverrideCosmeticSpace = CosmeticSpaceType.Model2D;
                            }

                            // Inside a view, the result is replaced by its occurrence in that
                            // view, which is what later selection and IsValid compare against.
                            if (creationView != null)
                            {
                                tempInstance = creationView.GetOccurrence(tempInstance);
                            }
                        }
                    }
                }, Properties.Resources.InsertBlock);

                Window.Session.ApplyCommand(cmd);

                // wasIntersection and blockInstance change only on success, so a failed refresh
                // keeps the previous values.
                if (tempInstance != null)
                {
                    wasIntersection = isIntersection;
                    blockInstance = tempInstance;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Applies the latest preview and commits it only when the apply produced an instance.
            /// </summary>
            private bool CompleteCommand()
            {
                return ApplyCommand() && Window.Session.CompleteCommand();
            }

            #region Mouse Interactions
            /// <summary>
            /// If the last press armed a drag, the first move hands over to the drag state. The
            /// saved press ray is replayed as its MouseDown and this move is forwarded before the
            /// flag clears. Otherwise the preview simply follows the cursor.
            /// </summary>
            public override bool MouseMoved(ILine cursorRay)
            {
                base.MouseMoved(cursorRay);

                if (startDrag)
                {
                    manager.MoveToState(new InsertBlockToolDragState(Window));
                    if (savedCursorRay != null)
                    {
                        ((IInteractionHandler)manager.CurrentState).MouseDown(savedCursorRay);
                    }
                    ((IInteractionHandler)manager.CurrentState).MouseMoved(cursorRay);
                    startDrag = false;
                    return true;
                }

                Refresh(cursorRay);
                return true;
            }

            /// <summary>
            /// A press refreshes the preview and marks that MouseDown reached this state. Over an
            /// existing symbol handle, instance or note, it records the drag target and the first
            /// pick on that symbol's plane, arming the drag for the next move. Nothing is armed
            /// during the plane search.
            /// </summary>
            public override void MouseDown(ILine cursorRay)
            {
                base.MouseDown(cursorRay);
                Refresh(cursorRay);
                goThroughMouseDown = true;
                startDrag = false;

                if (manager.SearchForPlane)
                {
                    return;
                }

                if (CurrentContext.Preselection != null)
                {
                    IBlockInstanceHandle handle = CurrentContext.Preselection as IBlockInstanceHandle;
                    IBlockInstance biHandle = CurrentContext.Preselection as IBlockInstance;
                    IBlockInstanceNote noteHandle = CurrentContext.Preselection as IBlockInstanceNote;

                    IPlane plane = null;

                    if (handle != null)
                    {
                        plane = LeaderHelper.GetAnnotationPlaneFromEvaluation(handle.Parent);
                    }
                    else if (biHandle != null)
                    {
                        plane = LeaderHelper.GetAnnotationPlaneFromEvaluation(biHandle);
                    }
                    else if (noteHandle != null)
                    {
                        // A note stands for its parent instance, so the instance becomes the
                        // dragged item.
                        biHandle = noteHandle.Parent;
                        if (biHandle != null)
                        {
                            plane = LeaderHelper.GetAnnotationPlaneFromEvaluation(biHandle);    
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }

                    if (plane == null)
                    {
                        return;
                    }

                    Point3D firstPick;

                    // If the press ray misses the symbol's plane, no drag is armed and the press
                    // acts as a normal placement press.
                    if (!plane.TryGetPointInPlane(cursorRay, out firstPick))
                    {
                        return;
                    }

                    if (handle != null)
                    {
                        manager.DraggedHandle = handle;
                    }
                    else
                    {
                        manager.DraggedHandle = biHandle;
                    }

                    manager.FirstProjectedPickPoint = firstPick;
                    savedCursorRay = new Line(cursorRay);
                    startDrag = true;
                }
            }

            /// <summary>
            /// During the plane search, a click ends it: with a preview it creates a datum and
            /// makes it the active one, otherwise it falls back to paper space. After creation, one
            /// click without its own MouseDown is swallowed. Any other click commits the preview
            /// and prepares selection or note editing.
            /// </summary>
            private void ProcessClick(ILine cursorRay)
            {
                if (manager.SearchForPlane)
                {
                    manager.SearchForPlane = false;

                    if (previewPart != null && previewPlane != null)
                    {
                        IDatum datum;
                        // The datum is built from the previewed part and plane using the tool's
                        // naming and orientation settings; ActiveDatum is only replaced when
                        // creation succeeds.
                        if (ShowDatumCommand.Execute(Window, previewPart, previewPlane, 
                                new[]{ CurrentContext.PreselectionPoint },
                                manager.Tool.GenerateOptionalDatumName, 
                                manager.Tool.ShouldStandardizeOrientation, out datum, true))
                        {
                            ActiveDatum = datum;
                        }
                    }
                    else
                    {
                        manager.CreationSpace = CreationSpace.PaperSpace;
                    }

                    previewPlane = null;
                    previewPart = null;
                    return;
                }

                if (justCreated && !goThroughMouseDown)
                {
                    justCreated = false;
                    goThroughMouseDown = false;
                    return;
                }

                if (Refresh(cursorRay) && CompleteCommand() && blockInstance != null)
                {
                    justCreated = true;
                    createdBlockInstance = blockInstance;
                    Window.NextSelectionAlt = false;

                    // Only a placement that was not an intersection stores its target as
                    // FirstPick, becoming the first reference for a later intersection placement.
                    if (wasIntersection != null && wasIntersection != true)
                    {
                        manager.FirstPick = CurrentContext.PreselectionPoint.Target;
                    }

                    RefreshToolGuideButtons();

                    IList<INote> definitionNotes = DrawingViewHelper.ConvertToModelSpace(blockInstance).Block.VariableNoteOriginals;

                    // Blocks with no variable notes simply get the new instance selected.
                    if (definitionNotes == null || definitionNotes.Count < 1)
                    {
                        CurrentContext.SingleSelection = blockInstance;
                        return;
                    }

                    // Should only be one note because blocks with multiple notes cannot be used to create symbols
                    if (definitionNotes[0] != null &&
                        definitionNotes[0].Moniker != null)
                    {
                        // Select only if the block instance isn't associated with a point (since the note will get edited)
                        if (wasIntersection == null || (wasIntersection != null && wasIntersection == false))
                        {
                            INote note = blockInstance.GetNote(definitionNotes[0].Moniker);

                            // Double click will handle activating text edit
                            Session.Current.AbortCommand();
                            if (note != null && !note.IsDeleted)
                            {
                                ((IHasRootContext)Window).RootContext.SingleSelection = note;

                                // Set the cursor to edit mode so double click will activate note edit 
                                Window.PushTool(new NotesEditTool(Window, NotesEditToolMode.EditOnly));
                            }
                        }
                    }
                }
            }
            public override void StartClick(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            public override void Click(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }
            #endregion

            /// <summary>
            /// Draws the plane preview during the plane search and always reports true.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                if (previewPlane != null)
                {
                    DynamicDatumTool.RenderPreviewPlane(Window, render, previewPart, previewPlane);
                }

                return true;
            }

            /// <summary>
            /// During the plane search, an escape armed by the switch to model space is swallowed
            /// once. A later escape ends the search, returning to paper space unless a datum was
            /// already chosen. Outside the search, escape cancels the whole tool.
            /// </summary>
            public override bool ProcessEscape()
            {
                if (manager.SearchForPlane)
                {
                    if (SkipEscape)
                    {
                        SkipEscape = false;
                        return true;
                    }

                    manager.SearchForPlane = false;

                    if(ActiveDatum == null)
                        manager.CreationSpace = CreationSpace.PaperSpace;
                    return true;
                }

                ToolManager.Instance.CancelTool(Window.ActiveTool, Window);
                return true;
            }

            #region IInteractionHandler Members

            /// <summary>
            /// Preselection filter: null targets pass, and everything passes when there is no
            /// annotation plane. Note handle boxes are rejected, as are parts of the instance just
            /// created, compared by master and directly. Anything else must yield a frame at the
            /// origin point.
            /// </summary>
            public bool IsValid(IEvaluation target, bool preselection)
            {

                if (target == null)
                {
                    return true;
                }

                if (DynamicDatumTool.GetAnnotationPlane(Window) == null)
                {
                    return true;
                }

                if (target is INoteHandleBox)
                {
                    return false;
                }

                // Rejecting the instance last placed keeps the preview, which sits under the
                // cursor, from being preselected as its own attachment target.
                if (blockInstance != null)
                {
                    IBlockInstance blockMaster = Occurrence.GetMaster<IBlockInstance>(blockInstance);
                    IEvaluation master = Occurrence.GetMaster(target);

                    if ((master != null &&
                         master.GetParentOrSelf<IBlockInstance>() == blockMaster) ||
                        (blockInstance != null &&
                         target.GetParentOrSelf<IBlockInstance>() == blockInstance))
                    {
                        return false;
                    }
                }

                bool? dummy;
                return GetCurrentFrame(manager.ParentTransform, target, Point3D.Origin, out dummy) != null;
            }

            #endregion
        }

        /// <summary>
        /// Where new instances go: ModelSpace places them on a datum inside a drawing view,
        /// PaperSpace directly on the sheet or annotation parent.
        /// </summary>
        public enum CreationSpace
        {
            ModelSpace,
            PaperSpace
        }

        /// <summary>
        /// What states need from the manager: state switching, placement plane, parent and
        /// transform, the shared placement settings and the drag inputs.
        /// </summary>
        public interface IInsertBlockWorkflowManager : IToolGuide
        {
            InsertBlockToolState CurrentState { get; set; }

            InsertBlockToolState PreviousState { get; set; }

            void MoveToState(InsertBlockToolState newState);

            IFramedEvaluation TryGetAnnotationParent();

            Matrix ParentTransform { get; }

            IPlane TryGetAnnotationPlane();

            double Scale { get; set; }

            double Rotate { get; set; }

            bool UseTextHeight { get; set; }

            double TextHeight { get; }

            IEvaluation DraggedHandle { get; set; }

            Point3D FirstProjectedPickPoint { get; set; }

            IHandleSite HandleSite { get; }

            InsertBlockTool Tool { get; }

            AttachmentMethod AttachmentPreference { get; set; }

            bool IsAttachmentOverriden { get; set; }

            IEvaluation FirstPick { get; set; }

            CreationSpace CreationSpace { get; set; }

            bool SearchForPlane { get; set; }

            IDrawingView CreationView { get; }
        }

        /// <summary>
        /// Contract every tool state fulfils. Enter and Exit bracket its active period, escape
        /// returns whether it was handled, and the protection flag tells the manager whether to
        /// block events when the annotation plane or parent disappears.
        /// </summary>
        public interface InsertBlockToolState : ICustomRender, IClickInteractionHandler, 
            IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler
        {
            void Enter(IInsertBlockWorkflowManager tool);

            void Exit(IInsertBlockWorkflowManager tool);

            bool ProcessEscape();

            bool CanAcceptHandleMessages { get; }

            bool? PreselectionWhileDragging { get; }

            void OnAnnotationPlaneAndParentGone();

            bool NeedsProtectionFromDisappearingPlane { get; }
        }
    }
}
