/*
 * Provides an interactive tool that builds a new block from selected sketch curves and notes, or
 * edits an existing block instance, and places the block origin and its leader attachment
 * segments. CreateBlockTool owns a CreateBlockWorkflowManager that passes every mouse, render,
 * hint and escape call to its current state, and the only state the manager ever creates is
 * CreateBlockToolInitialState. That state registers the tool-guide commands, filters selection
 * through IsValid, snaps and drags handles, and runs the create or edit command when the tool
 * completes. The edited instance is stored in the EditBlock selection bucket and IsEditing is
 * derived from it, so the instance must be set before the manager is enabled. The placement
 * settings are static fields shared by every tool instance, and one list of
 * IBlockUIPointDescriptor objects, origin first and leader segments after, is shared between the
 * state and the CreateBlockToolHandle that hit-tests and draws them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface.Snap;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool shell: it lazily builds the workflow manager and the pickbox plugin, exposes the static
    /// placement settings, answers selection-policy queries, and on enable chooses which block
    /// instance, if any, is being edited before it enables the manager.
    /// </summary>
    public class CreateBlockTool : DynamicDatumTool, IHasToolHints, ITreeHandler, IToolGuide, ISupportToolComplete, ICustomSelection, IOverrideNoteToolActivation
    {
        /// <summary>
        /// The initial state registers its handlers under this UI command name only while it is
        /// entered. CanComplete and Complete go through the command manager by this name, so
        /// completing the tool runs the state's complete handler.
        /// </summary>
        private const string completeCommandName = "BlockEditToolComplete";

        /// <summary>
        /// Static, so the value outlives a single activation and is shared by all tool instances.
        /// This field and the four below are overwritten from the block whenever the state is
        /// entered on an existing instance.
        /// </summary>
        private static bool useTextHeight = false;
        /// <summary>
        /// Used only while useTextHeight is set: it becomes the block's ruler height and the length
        /// of the leader preview. Only a parsed positive value from the edit box replaces it.
        /// </summary>
        private static double referenceTextHeight = 0.0035;
        /// <summary>
        /// Copied onto the block's UseOriginalColor on both create and edit. The
        /// EditBlockUseOriginalColor command flips it.
        /// </summary>
        private static bool useOriginalColor = true;
        /// <summary>
        /// The three attachment commands treat the values as ordered levels: None, AttachToPlane,
        /// AttachToPlaneOrientToPlane, then AttachToPlaneOrientToPlaneAndMaintainYUp. Each command
        /// turns its own level on or drops back below it.
        /// </summary>
        private static AttachmentMethod attachmentMethod = AttachmentMethod.None;
        /// <summary>
        /// The model-space and view-space commands each write one value here, so the two behave as
        /// a radio pair.
        /// </summary>
        private static CosmeticSpaceType symbolSpace;

        /// <summary>
        /// Starts at Select, the first enum member, for each new tool object. The state reads it
        /// through manager.Tool on every click, hit test, hint and pickbox query.
        /// </summary>
        private CreateBlockToolSelectionMode selectionMode;
        /// <summary>
        /// Starts at Horizontal. Horizontal lays new leader segments along the work plane's DirX
        /// and Vertical lays them along DirY.
        /// </summary>
        private LeaderAttachMode attachMode;
        /// <summary>
        /// Built on first access through WorkflowManager, with this window and this tool as owner.
        /// </summary>
        private CreateBlockWorkflowManager workflowManager;
        private CreateBlockPickboxPlugin createPlugin;
        /// <summary>
        /// Set from the constructor's mode object when that object is an IBlockInstance. It takes
        /// priority over the current selection on enable unless it has been deleted since.
        /// </summary>
        private IBlockInstance initiallySelectedBlockInstance;

		#region ISupportToolComplete members

		/// <summary>
		/// Reflects the Enabled value that the state's complete update handler computes: objects
		/// suitable for a block plus an available work plane.
		/// </summary>
		bool ISupportToolComplete.CanComplete
		{
			get { return UICommandManager.Instance.IsUICommandEnabled(completeCommandName, true); }
		}

		/// <summary>
		/// Executes the complete command, which the state handles by creating a new block or
		/// applying edits to the selected one.
		/// </summary>
		void ISupportToolComplete.Complete()
		{
			UICommandManager.Instance.ExecuteUICommand(completeCommandName, false);
		}

		string ISupportToolComplete.CompleteCommandName
		{
			get { return completeCommandName; }
		}

		#endregion ISupportToolComplete members

        #region Settings
        public static bool UseTextHeight
        {
            get { return useTextHeight; }
            set { useTextHeight = value; }
        }

        public static double ReferenceTextHeight
        {
            get { return referenceTextHeight; }
            set { referenceTextHeight = value; }
        }

        public static bool UseOriginalColor
        {
            get { return useOriginalColor; }
            set { useOriginalColor = value; }
        }

        public static AttachmentMethod AttachmentMethod
        {
            get { return attachmentMethod; }
            set { attachmentMethod = value; }
        }

        public static CosmeticSpaceType SymbolSpace
        {
            get { return symbolSpace; }
            set { symbolSpace = value; }
        }

        /// <summary>
        /// Instance-level, unlike the static settings. The mode commands write it and the state
        /// reads it through manager.Tool.
        /// </summary>
        public CreateBlockToolSelectionMode SelectionMode
        {
            get { return selectionMode; }
            set { selectionMode = value; }
        }

        /// <summary>
        /// The horizontal and vertical leader commands write it. The generic leader command leaves
        /// it unchanged, so the last orientation chosen is reused.
        /// </summary>
        public LeaderAttachMode AttachmentMode
        {
            get { return attachMode; }
            set { attachMode = value; }
        }
        #endregion

        #region IToolGuide members
        /// <summary>
        /// Forwards only when the current interaction handler also implements IToolGuide; otherwise
        /// the call does nothing.
        /// </summary>
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            var guide = InteractionHandler as IToolGuide;
            guide?.InitializeToolGuideDialog(dialog);
        }

        public bool Locked
        {
            get { return false; }
        }

        public event EventHandler Reset;

        /// <summary>
        /// Raises Reset to its subscribers; when there are none, the call has no effect.
        /// </summary>
        public void ResetToolGuide()
        {
            if (Reset != null)
                Reset.Invoke(this, EventArgs.Empty);
        }
        #endregion IToolGuide members

        /// <summary>
        /// Created with this tool as owner, so states and descriptors can reach SelectionMode and
        /// AttachmentMode through manager.Tool.
        /// </summary>
        public CreateBlockWorkflowManager WorkflowManager
        {
            get
            {
                if (workflowManager == null)
                    workflowManager = new CreateBlockWorkflowManager(Window, this);
                return workflowManager;
            }
        }

        /// <summary>
        /// Created once. The filter admits both the default 3D and default 2D pick types, and the
        /// show delegate asks the current state each time, so the pickbox appears only in Select
        /// mode and only while no handle is being dragged.
        /// </summary>
        private CreateBlockPickboxPlugin CreatePlugin
        {
            get
            {
                if (createPlugin == null)
                {
                    PickBoxFilter filter = PickBox.Default3DFilter | PickBox.Default2DFilter;
                    createPlugin = new CreateBlockPickboxPlugin(this, filter, new ShowPickboxDelegate(show => WorkflowManager.CurrentState.AllowPickboxSelect));
                }
                return createPlugin;
            }
        }

		/// <summary>
		/// The plugin is registered at construction. Any mode object that is not an IBlockInstance,
		/// including null, leaves no initial instance.
		/// </summary>
		public CreateBlockTool(IInteractionWindow window, object mode)
            : base(window)
        {
            RegisterPlugin(CreatePlugin);
            initiallySelectedBlockInstance = mode as IBlockInstance;
        }

        /// <summary>
        /// Returns an empty array when no instance is being edited; otherwise it returns one proxy
        /// that wraps the edited instance and exposes that instance's properties.
        /// </summary>
        public DynamicPropertyList[] Properties
        {
            get
            {
                return workflowManager.SelectedBlockInstance == null
                    ? Collections.EmptyArray<DynamicPropertyList>.Default
                    : new DynamicPropertyList[] { new BlockInstancePropertiesProxy(new IBlockInstance[] { workflowManager.SelectedBlockInstance }, true) };
            }
        }

        #region ICustomSelection members
        /// <summary>
        /// Isolate selection is allowed only while editing and body selection never. Preselection
        /// during a drag follows the state. Plain preselection, notes, note handles and sketches
        /// are always allowed, and any other type returns null rather than false.
        /// </summary>
        public bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            switch (customSelectionType)
            {
                case CustomSelectionType.IsolateSelection:
                    return WorkflowManager.SelectedBlockInstance != null;
                case CustomSelectionType.BodySelection:
                    return false;
                case CustomSelectionType.PreselectionWhileDragging:
                    return WorkflowManager.CurrentState.PreselectionWhileDragging;
                case CustomSelectionType.Preselection:
                    return true;
                case CustomSelectionType.NoteSelection:
                case CustomSelectionType.NoteHandleSelection:
                    return true;
                case CustomSelectionType.SketchSelection:
                    return true;
                default:
                    return null;
            }
        }
        #endregion

        /// <summary>
        /// True exactly when Properties returns the empty array, that is, when no instance is being
        /// edited.
        /// </summary>
        public bool Ignore
        {
            get { return workflowManager.SelectedBlockInstance == null; }
        }

        public event EventHandler PropertiesChanged;

        protected virtual void OnPropertiesChanged(EventArgs e)
        {
            if (PropertiesChanged != null)
                PropertiesChanged.Invoke(this, e);
        }

        /// <summary>
        /// Public trigger that raises PropertiesChanged with empty arguments.
        /// </summary>
        public void FireOnPropertiesChanged()
        {
            OnPropertiesChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Writing the value it already holds returns early. Enabling sets the edited instance
        /// before the manager is enabled, because the state's Enter reads manager.IsEditing to
        /// choose between create and edit. Disabling queues the clearing of the instance unless the
        /// main form is closing or disposed.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                    return;
                if (value)
                {
                    // Prefers the constructor's instance while it is alive; otherwise BlockHelper
                    // maps the single selection to an instance. When that yields null, IsEditing
                    // is false and the state starts a new block.
                    if (initiallySelectedBlockInstance != null && !initiallySelectedBlockInstance.IsDeleted)
                        WorkflowManager.SelectedBlockInstance = initiallySelectedBlockInstance;
                    else
                        WorkflowManager.SelectedBlockInstance = BlockHelper.GetBlockInstance(CurrentContext.SingleSelection);
                }
                else if (!MainForm.IsClosing && !OblaLio.Application.Instance.ApplicationForm.IsDisposed)
                {
                    // Queued through the journal manager against the application form instead of
                    // running at once. The manager's own disable below also clears the bucket
                    // synchronously.
                    JournalManager.Instance.JournalBeginInvoke(OblaLio.Application.Instance.ApplicationForm, new MethodInvoker(() =>
                    {
                        WorkflowManager.SelectedBlockInstance = null;
                    }));
                }
                // The base tool is enabled or disabled while SetSelectionCommand.SuspendValidation
                // is raised for the length of the using block.
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                    base.IsEnabled = value;
                // The manager is switched last, and that switch enters or exits the initial state.
                EnableHandler(WorkflowManager, value);
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.None; }
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.Sketch | SectionMode.ThreeD; }
        }

        /// <summary>
        /// The state's ProcessEscape runs even when the base has already cancelled. The initial
        /// state aborts the session command there and returns false, so the result then equals the
        /// base result.
        /// </summary>
        public override bool CancelInteraction()
        {
            var cancelled = base.CancelInteraction();
            if (WorkflowManager.ProcessEscape())
                cancelled = true;
            return cancelled;
        }

        /// <summary>
        /// Clicks in the tree are never consumed by this tool.
        /// </summary>
        bool ITreeHandler.TreeClicked(IEvaluation obj)
        {
            return false;
        }

        /// <summary>
        /// The hint comes from the current state through the manager.
        /// </summary>
        string IHasToolHints.Hint
        {
            get { return WorkflowManager.Hint; }
        }

        /// <summary>
        /// The note tool may not be activated while this tool is active.
        /// </summary>
        bool IOverrideNoteToolActivation.AllowNoteToolActivation
        {
            get { return false; }
        }

        /// <summary>
        /// The single workflow state. It owns the descriptor list, registers the tool-guide
        /// commands, acts as the selection post filter through IsValid, computes leader previews
        /// and snapping, drags origin and leader handles, and performs the create or edit on
        /// completion.
        /// </summary>
        public class CreateBlockToolInitialState : AbstractMouseInteractionHandler, IToolGuide, ICreateBlockUIStateHandle, ISelectionPostFilter
        {
            #region Members
            /// <summary>
            /// Assigned in Enter; every member that reads manager assumes Enter has run.
            /// </summary>
            ICreateBlockWorkflowManager manager;


            /// <summary>
            /// Index 0 always holds the origin descriptor added in Enter, and indices from 1 hold
            /// leader segments. Completion stores only entries from 1 and removal never deletes
            /// entry 0.
            /// </summary>
            private List<IBlockUIPointDescriptor> descriptors = new List<IBlockUIPointDescriptor>();

            /// <summary>
            /// Hit-tests and draws the descriptors. It is created in Enter and disabled in Exit.
            /// </summary>
            private CreateBlockToolHandle leaderAttachmentsHandle;

            /// <summary>
            /// Written by UpdateCursorPoint from the cursor ray and the work plane. It keeps its
            /// last value when no plane exists.
            /// </summary>
            private Point3D cursorPosition;
            /// <summary>
            /// Preview of the next leader segment; it stays null outside AddLeaderAttachment mode.
            /// A click in leader mode adds it to the descriptor list.
            /// </summary>
            private LineSegment lastLeaderAttachmentSegment;

            /// <summary>
            /// Created when a note handle box is preselected in leader mode or during a drag. Its
            /// selected or preselected tag's attachment point takes priority over every other snap.
            /// </summary>
            private NoteLeaderHandle noteSnapHandle;
            /// <summary>
            /// The last ray seen. It is reused for snapping in members that receive no ray, such as
            /// IsValid and UpdateLeaderSegmentSnapping.
            /// </summary>
            private ILine cursorRay;
            #endregion
			public CreateBlockToolInitialState(IInteractionWindow window)
				: base(window)
			{
			}

            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {}

            #region Commands
            /// <summary>
            /// Guard flag: while it is raised, textHeightCommand_Execute ignores changes to the
            /// control, so writes of formatted text into the combo box are not read back as user
            /// edits.
            /// </summary>
            private static readonly Flag disableTextHeightCommandExecute = false;
            /// <summary>
            /// Passing true registers every handler pair and false removes them. Enter and Exit
            /// call it with matching values, so the handlers exist only while the state is entered.
            /// </summary>
            private void SetCommandHandlers(bool add)
            {
                UICommandHelper.SetCommandHandlers("BlockEditToolSelect", ToolGuideCreateBlockToolSelect_Execute, ToolGuideCreateBlockToolSelect_Update, add);
                UICommandHelper.SetCommandHandlers("BlockEditToolVarText", ToolGuideCreateBlockToolSelectVarNotes_Execute, ToolGuideCreateBlockToolSelectVarNotes_Update, add);
                UICommandHelper.SetCommandHandlers("BlockEditToolAddLeaderAttachment", ToolGuideCreateBlockToolAddLeaderPoint_Execute, ToolGuideCreateBlockToolAddLeaderPoint_Update, add);
                UICommandHelper.SetCommandHandlers("BlockEditToolRemoveObject", ToolGuideCreateBlockToolRemoveObject_Execute, ToolGuideCreateBlockToolRemoveObject_Update, add);
                UICommandHelper.SetCommandHandlers("BlockEditToolComplete", ToolGuideCreateBlockToolComplete_Execute, ToolGuideCreateBlockToolComplete_Update, add);
                UICommandHelper.SetCommandHandlers("BlockEditToolAddHorizontalAttachment", ToolGuideCreateBlockToolAddHorizontalLeaderPoint_Execute, ToolGuideCreateBlockToolAddHorizontalLeaderPoint_Update, add);
                UICommandHelper.SetCommandHandlers("BlockEditToolAddVerticalAttachment", ToolGuideCreateBlockToolAddVerticalLeaderPoint_Execute, ToolGuideCreateBlockToolAddVerticalLeaderPoint_Update, add);
                UICommandHelper.SetCommandHandlers("EditBlockTextHeightCheckBox", EditBlockTextHeightCheckBox_Execute, EditBlockTextHeightCheckBox_Update, add);
                UICommandHelper.SetCommandHandlers("EditBlockModelSpaceCheckBox", EditBlockModelSpaceCheckBox_Execute, EditBlockModelSpaceCheckBox_Update, add);
                UICommandHelper.SetCommandHandlers("EditBlockViewSpaceCheckBox", EditBlockViewSpaceCheckBox_Execute, EditBlockViewSpaceCheckBox_Update, add);
                UICommandHelper.SetCommandHandlers("EditBlockUseOriginalColor", EditBlockUseOriginalColor_Execute, EditBlockUseOriginalColor_Update, add);
                UICommandHelper.SetCommandHandlers("EditBlockAllowAttachToGeometry", EditBlockAllowAttachToGeometry_Execute, EditBlockAllowAttachToGeometry_Update, add);
                UICommandHelper.SetCommandHandlers("EditBlockOrientPlacementNormalToGeometry", EditBlockOrientPlacementNormalToGeometry_Execute, EditBlockOrientPlacementNormalToGeometry_Update, add);
                UICommandHelper.SetCommandHandlers("EditBlockMaintainUpwardOrientation", EditBlockMaintainUpwardOrientation_Execute, EditBlockMaintainUpwardOrientation_Update, add);
            }

            /// <summary>
            /// At the MaintainYUp level this drops back to AttachToPlaneOrientToPlane. From any
            /// lower level, None included, it jumps straight to MaintainYUp and so switches the
            /// lower levels on as well.
            /// </summary>
            private void EditBlockMaintainUpwardOrientation_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;

                if (AttachmentMethod > AttachmentMethod.AttachToPlaneOrientToPlane)
                    AttachmentMethod = AttachmentMethod.AttachToPlaneOrientToPlane;
                else
                    AttachmentMethod = AttachmentMethod.AttachToPlaneOrientToPlaneAndMaintainYUp;
            }

            /// <summary>
            /// Enabled only once orientation to the plane is on, and checked only at the
            /// MaintainYUp level.
            /// </summary>
            private void EditBlockMaintainUpwardOrientation_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                var cmd = (UICommand)sender;
                cmd.Enabled = AttachmentMethod > AttachmentMethod.AttachToPlane;
                cmd.Checked = AttachmentMethod > AttachmentMethod.AttachToPlaneOrientToPlane;
            }

            /// <summary>
            /// Example: at MaintainYUp, executing drops to AttachToPlane and clears both
            /// orientation levels. At None or AttachToPlane it sets AttachToPlaneOrientToPlane.
            /// </summary>
            private void EditBlockOrientPlacementNormalToGeometry_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;

                if (AttachmentMethod > AttachmentMethod.AttachToPlane)
                    AttachmentMethod = AttachmentMethod.AttachToPlane;
                else
                    AttachmentMethod = AttachmentMethod.AttachToPlaneOrientToPlane;
            }

            /// <summary>
            /// Enabled once any attachment is on, and checked at AttachToPlaneOrientToPlane or
            /// above.
            /// </summary>
            private void EditBlockOrientPlacementNormalToGeometry_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                var cmd = (UICommand)sender;
                cmd.Enabled = AttachmentMethod > AttachmentMethod.None;
                cmd.Checked = AttachmentMethod > AttachmentMethod.AttachToPlane;
            }

            /// <summary>
            /// Any level other than None goes to None, which clears the whole ladder; None goes to
            /// AttachToPlane.
            /// </summary>
            private void EditBlockAllowAttachToGeometry_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                if (AttachmentMethod != AttachmentMethod.None)
                    AttachmentMethod = AttachmentMethod.None;
                else
                    AttachmentMethod = AttachmentMethod.AttachToPlane;
            }

            /// <summary>
            /// Only the checked state is driven here; it is checked whenever any attachment level
            /// is set.
            /// </summary>
            private void EditBlockAllowAttachToGeometry_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                ((UICommand) sender).Checked = AttachmentMethod != AttachmentMethod.None;
            }

            /// <summary>
            /// Only DotNetBar ComboBoxItem components are touched. Focus and key handlers are
            /// attached so a typed height is applied on Enter or on loss of focus, and they are
            /// detached again when the inner combo box is disposed.
            /// </summary>
            public static void EditBlockTextHeightEditBox_ComponentAdded(object sender, UICommandEventArgs e)
            {
                if (e.Component is DevComponents.DotNetBar.ComboBoxItem textBoxItem)
                {
                    using (new SetFlag(disableTextHeightCommandExecute, true, true))
                    {
                        // The DropDown style makes the combo box text editable.
                        textBoxItem.DropDownStyle = ComboBoxStyle.DropDown;
                        textBoxItem.ComboBoxEx.KeyPress += TextBox_KeyPress;
                        textBoxItem.ComboBoxEx.LostFocus += TextBox_LostFocus;
                        textBoxItem.ComboBoxEx.GotFocus += TextBox_GotFocus;
                        // Detaches the three handlers when the control is disposed. The null check
                        // covers an item whose ComboBoxEx has already been cleared.
                        textBoxItem.ComboBoxEx.Disposed += (a, b) =>
                        {
                            if (textBoxItem.ComboBoxEx != null)
                            {
                                textBoxItem.ComboBoxEx.KeyPress -= TextBox_KeyPress;
                                textBoxItem.ComboBoxEx.LostFocus -= TextBox_LostFocus;
                                textBoxItem.ComboBoxEx.GotFocus -= TextBox_GotFocus;
                            }
                        };
                    }
                }
            }

            /// <summary>
            /// Acts only while the height option is on and a CreateBlockTool is active; the
            /// component carries the text to parse.
            /// </summary>
            public static void EditBlockTextHeightEditBox_Execute(object sender, UICommandEventArgs e)
            {
                if (!TextHeightCommandShouldBeEnabled())
                    return;
                textHeightCommand_Execute(e.Component);
            }

            /// <summary>
            /// Convenience overloads of the full check below that discard the outputs the caller
            /// does not need.
            /// </summary>
            private static bool TextHeightCommandShouldBeEnabled()
            {
                double textHeight = 0;
                string textHeightText = string.Empty;
                IEvaluation discard;
                return TextHeightCommandShouldBeEnabled(out discard, out textHeight, out textHeightText);
            }
            private static bool TextHeightCommandShouldBeEnabled(out string textHeightText)
            {
                double textHeight = 0;
                IEvaluation discard;
                return TextHeightCommandShouldBeEnabled(out discard, out textHeight, out textHeightText);
            }
            private static bool TextHeightCommandShouldBeEnabled(out double textHeight, out string textHeightText)
            {
                IEvaluation discard;
                return TextHeightCommandShouldBeEnabled(out discard, out textHeight, out textHeightText);
            }
            private static bool TextHeightCommandShouldBeEnabled(out IEvaluation obj)
            {
                double textHeight = 0;
                string textHeightText = string.Empty;
                return TextHeightCommandShouldBeEnabled(out obj, out textHeight, out textHeightText);
            }

            /// <summary>
            /// True only when there is an active window, its active tool is a CreateBlockTool, and
            /// useTextHeight is on. In that case it also outputs the reference height, that height
            /// formatted in the window's units, and the window object when the window is complete.
            /// When it returns false the outputs stay at zero, empty string and null.
            /// </summary>
            private static bool TextHeightCommandShouldBeEnabled(out IEvaluation obj, out double textHeight, out string textHeightText)
            {
                obj = null;
                textHeight = 0;
                textHeightText = string.Empty;
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return false;
                if (!(((IHostWindow)window).ActiveTool is CreateBlockTool))
                    return false;
                var shouldBeEnabled = useTextHeight;
                if (shouldBeEnabled)
                {
                    textHeight = referenceTextHeight;
                    textHeightText = Numeric.Length.Format(textHeight, SetUnitsCommand.GetUnits(window), false);
                    obj = window?.IsComplete == true ? ((IHostWindow)window).Object : null;
                }
                return shouldBeEnabled;
            }

            /// <summary>
            /// The window object seen when the box gained focus. LostFocus applies the text only if
            /// the window still shows that same object.
            /// </summary>
            private static IEvaluation windowObjWhenFocusGained = null;
            /// <summary>
            /// True while the box has focus, so Update does not overwrite text the user is typing.
            /// </summary>
            private static Flag inTextCommandEdit = false;
            /// <summary>
            /// The text last written to every control. Equal text lets
            /// DoUpdateTextHeightCommandControls skip its work, and null forces the next write.
            /// </summary>
            private static string lastScaleText = null;

            /// <summary>
            /// Refreshes enablement and the shown text. Example: if a focused box could not be
            /// written, controlsSkipped returns true and lastScaleText is cleared, so the next
            /// update writes again; otherwise the text is remembered and later identical updates do
            /// nothing.
            /// </summary>
            public static void EditBlockTextHeightEditBox_Update(object sender, EventArgs e)
            {
                UICommand command = (UICommand)sender;
                if (InteractionWindow.ActiveWindow == null)
                {
                    command.Enabled = false;
                    return;
                }
                using (new SetFlag(disableTextHeightCommandExecute, true, true))
                {
                    string scaleText;
                    double curScale;
                    command.Enabled = TextHeightCommandShouldBeEnabled(out curScale, out scaleText);
                    // Skipped during an edit so the user's partial text is not replaced.
                    if (!inTextCommandEdit)
                    {
                        bool isScaleCommands;
                        DoUpdateTextHeightCommandControls(command, scaleText, curScale, out isScaleCommands);
                        if (isScaleCommands)
                            lastScaleText = null;
                        else
                            lastScaleText = scaleText;
                    }
                }
            }
            /// <summary>
            /// Writes scaleText to the command and to each live combo box that lacks focus;
            /// forceUpdateControl writes even into a focused box. controlsSkipped reports any
            /// component left unwritten, and components that are not combo boxes count as
            /// unwritten.
            /// </summary>
            private static void DoUpdateTextHeightCommandControls(UICommand command, string scaleText, double curScale, out bool controlsSkipped, bool updateCommand = true, bool forceUpdateControl = false)
            {
                var curSysUnits = SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow);

                controlsSkipped = false;

                // should the last update be skipped?
                if (lastScaleText == null || lastScaleText != scaleText)
                {
                    // Non-text box components update whether changed or not
                    if (updateCommand)
                        command.Text = scaleText;

                    // Update the combobox in the control ribbon if it is selectable...
                    foreach (var controlRibbonItem in command.Components)
                    {
                        if (controlRibbonItem is DevComponents.DotNetBar.ComboBoxItem textBoxItem && !textBoxItem.ComboBoxEx.IsDisposed)
                        {
                            // if it is being actively edited, skip updating
                            if (!textBoxItem.ComboBoxEx.ContainsFocus || forceUpdateControl)
                            {
                                if (textBoxItem.Text != scaleText)
                                    textBoxItem.Text = scaleText;
                            }
                            else
                                controlsSkipped = true;                            
                        }
                        else
                            controlsSkipped = true;
                    }
                }

            }

            /// <summary>
            /// Starts an edit only when the height command applies. It records the window object
            /// and clears lastScaleText so that the text is rewritten once the edit ends.
            /// </summary>
            private static void TextBox_GotFocus(object sender, EventArgs e)
            {
                if (!TextHeightCommandShouldBeEnabled(out windowObjWhenFocusGained))
                    return;
                inTextCommandEdit = true;
                lastScaleText = null;
            }

            /// <summary>
            /// Applies the text only if the command still applies and the window shows the same
            /// object as when focus arrived, so a height typed for one document is not applied to
            /// another. The edit state is cleared on every exit.
            /// </summary>
            private static void TextBox_LostFocus(object sender, EventArgs e)
            {
                if (TextHeightCommandShouldBeEnabled(out IEvaluation obj))
                {
                    if (obj == windowObjWhenFocusGained)
                        textHeightCommand_Execute(sender, e);
                }
                inTextCommandEdit = false;
                windowObjWhenFocusGained = null;
                lastScaleText = null;
            }

            /// <summary>
            /// Enter arrives as a carriage return and applies the typed text.
            /// </summary>
            private static void TextBox_KeyPress(object sender, KeyPressEventArgs e)
            {
                if (!TextHeightCommandShouldBeEnabled())
                    return;
                if (e.KeyChar == '\r')
                    textHeightCommand_Execute(sender, e);
            }

            private static void textHeightCommand_Execute(object sender, EventArgs e)
            {
                if (!TextHeightCommandShouldBeEnabled())
                    return;
                textHeightCommand_Execute(sender as System.ComponentModel.IComponent);
            }

            /// <summary>
            /// Reads the text from a WinForms ComboBox or a DotNetBar ComboBoxItem. Unchanged,
            /// empty, unparsable or non-positive text stores nothing. Example: text that parses to
            /// 0.005 in the window's units sets referenceTextHeight to 0.005, and the formatted
            /// value is then written back into the command's boxes, forcing even the focused one,
            /// and into the sender.
            /// </summary>
            private static void textHeightCommand_Execute(System.ComponentModel.IComponent sender)
            {
                if (sender == null) return;
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;
                if (!TextHeightCommandShouldBeEnabled(out string curScaleText))
                    return;

                // Returns without action inside any guarded section, such as Update or this
                // method's own write-back.
                if (!disableTextHeightCommandExecute)
                {
                    using (new SetFlag(disableTextHeightCommandExecute, true, true))
                    {
                        string newScaleText = null;
                        if (sender is System.Windows.Forms.ComboBox)
                            newScaleText = ((System.Windows.Forms.ComboBox)sender).Text;
                        else if (sender is DevComponents.DotNetBar.ComboBoxItem)
                            newScaleText = ((DevComponents.DotNetBar.ComboBoxItem)sender).Text;

                        if (!string.IsNullOrEmpty(newScaleText))
                        {
                            // If the text wasn't actually changed, don't do anything.
                            if (curScaleText == newScaleText)
                                return;

                            // convert the string into a double
                            double userInputText;
                            bool parseSuccess = Numeric.Length.Parse(newScaleText, SetUnitsCommand.GetUnits(window), out userInputText);

                            if (parseSuccess && Accuracy.LengthIsPositive(userInputText))
                            {
                                // apply the scale 
                                referenceTextHeight = userInputText;

                                // and update the command text and the combobox in the control ribbon if it is selectable...
                                string newTextHeightTDC;
                                double dTextHeight;
                                IEvaluation discard;
                                // The height is re-read through the common check so that the shown
                                // text uses the same formatting as Update.
                                UICommand cmd = UICommandManager.Instance.GetUICommand("EditBlockTextHeightEditBox");
                                TextHeightCommandShouldBeEnabled(out discard, out dTextHeight,out newTextHeightTDC);
                                if (newTextHeightTDC != null)
                                {
                                    bool discard2;
                                    // updateCommand false leaves command.Text as it is, and
                                    // forceUpdateControl true writes into the box even though it
                                    // still has focus.
                                    DoUpdateTextHeightCommandControls(cmd, newTextHeightTDC, dTextHeight, out discard2, false, true);
                                    if (sender is System.Windows.Forms.ComboBox)
                                        ((System.Windows.Forms.ComboBox)sender).Text = newTextHeightTDC;
                                    else if (sender is DevComponents.DotNetBar.ComboBoxItem)
                                        ((DevComponents.DotNetBar.ComboBoxItem)sender).Text = newTextHeightTDC;
                                }
                            }
                        }
                    }
                }
            }
            /// <summary>
            /// Flips the shared static directly; the block receives the value on the next create or
            /// edit.
            /// </summary>
            private void EditBlockUseOriginalColor_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                useOriginalColor = !useOriginalColor;
            }

            private void EditBlockUseOriginalColor_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                ((UICommand)sender).Checked = useOriginalColor;
            }



            /// <summary>
            /// Flips the height option, which also switches the leader preview length and the
            /// enablement of the height box.
            /// </summary>
            private void EditBlockTextHeightCheckBox_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                useTextHeight = !useTextHeight;
            }

            private void EditBlockTextHeightCheckBox_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                ((UICommand)sender).Checked = useTextHeight;
            }

            /// <summary>
            /// The view-space and model-space commands each assign one value, so at most one of the
            /// two shows as checked.
            /// </summary>
            private void EditBlockViewSpaceCheckBox_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                symbolSpace = CosmeticSpaceType.View;
            }

            private void EditBlockViewSpaceCheckBox_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                ((UICommand)sender).Checked = symbolSpace == CosmeticSpaceType.View;
            }

            private void EditBlockModelSpaceCheckBox_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                symbolSpace = CosmeticSpaceType.ModelSpace;
            }

            private void EditBlockModelSpaceCheckBox_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                ((UICommand)sender).Checked = symbolSpace == CosmeticSpaceType.ModelSpace;
            }

            /// <summary>
            /// Maps the current AttachmentMode to its own command, or to null for any other value.
            /// </summary>
            private UICommand GetCurrentLeaderCommand()
            {
                if (manager.Tool.AttachmentMode == LeaderAttachMode.Horizontal)
                    return UICommandManager.Instance.GetUICommand("BlockEditToolAddHorizontalAttachment");

                if (manager.Tool.AttachmentMode == LeaderAttachMode.Vertical)
                    return UICommandManager.Instance.GetUICommand("BlockEditToolAddVerticalAttachment");
                return null;
            }

            /// <summary>
            /// Copies image, text and hint from the horizontal or vertical command so that the
            /// generic button shows the current orientation. It is checked only in leader mode and
            /// only outside variable-note selection.
            /// </summary>
            private void ToolGuideCreateBlockToolAddLeaderPoint_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                var cmd = (UICommand)sender;
                var effectiveCommand = GetCurrentLeaderCommand();
                if (effectiveCommand!=null)
                {
                    cmd.Image = effectiveCommand.Image;
                    cmd.Text = effectiveCommand.Text;
                    cmd.Hint = effectiveCommand.Hint;
                }
                cmd.Checked = (!Window.NextSelectionAlt) && (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.AddLeaderAttachment);
            }

            /// <summary>
            /// Leaves AttachmentMode unchanged, so the orientation chosen last is reused.
            /// </summary>
            private void ToolGuideCreateBlockToolAddLeaderPoint_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                Window.NextSelectionAlt = false;
                manager.Tool.SelectionMode = CreateBlockToolSelectionMode.AddLeaderAttachment;
            }

            /// <summary>
            /// Sets leader mode and horizontal orientation together and turns variable-note
            /// selection off.
            /// </summary>
            private void ToolGuideCreateBlockToolAddHorizontalLeaderPoint_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                Window.NextSelectionAlt = false;
                manager.Tool.SelectionMode = CreateBlockToolSelectionMode.AddLeaderAttachment;
                manager.Tool.AttachmentMode = LeaderAttachMode.Horizontal;
            }

            private void ToolGuideCreateBlockToolAddHorizontalLeaderPoint_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
				((UICommand)sender).Checked = (!Window.NextSelectionAlt) && (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.AddLeaderAttachment)
                                               && manager.Tool.AttachmentMode == LeaderAttachMode.Horizontal;
            }

            private void ToolGuideCreateBlockToolAddVerticalLeaderPoint_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                Window.NextSelectionAlt = false;
                manager.Tool.SelectionMode = CreateBlockToolSelectionMode.AddLeaderAttachment;
                manager.Tool.AttachmentMode = LeaderAttachMode.Vertical;
            }

            private void ToolGuideCreateBlockToolAddVerticalLeaderPoint_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                ((UICommand)sender).Checked = (!Window.NextSelectionAlt) &&
                                               (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.AddLeaderAttachment) &&
                                               manager.Tool.AttachmentMode == LeaderAttachMode.Vertical;
            }

            /// <summary>
            /// In remove mode a click either deletes a preselected leader descriptor or takes the
            /// preselected object out of whichever selection holds it.
            /// </summary>
            private void ToolGuideCreateBlockToolRemoveObject_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                Window.NextSelectionAlt = false;
                manager.Tool.SelectionMode = CreateBlockToolSelectionMode.RemoveObject;
            }

            private void ToolGuideCreateBlockToolRemoveObject_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
				((UICommand)sender).Checked = (!Window.NextSelectionAlt) && (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.RemoveObject);
            }

            /// <summary>
            /// Plain select mode: clicks toggle objects in the primary selection.
            /// </summary>
            private void ToolGuideCreateBlockToolSelect_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                Window.NextSelectionAlt = false;
                manager.Tool.SelectionMode = CreateBlockToolSelectionMode.Select;
            }

            private void ToolGuideCreateBlockToolSelect_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
				((UICommand)sender).Checked = (!Window.NextSelectionAlt) && (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.Select);
            }

            /// <summary>
            /// Variable-note selection is Select mode with NextSelectionAlt set; clicks then toggle
            /// notes in the secondary selection.
            /// </summary>
            private void ToolGuideCreateBlockToolSelectVarNotes_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                Window.NextSelectionAlt = true;
                manager.Tool.SelectionMode = CreateBlockToolSelectionMode.Select;
            }

            private void ToolGuideCreateBlockToolSelectVarNotes_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
				((UICommand)sender).Checked = Window.NextSelectionAlt;
            }

            /// <summary>
            /// Requires objects suitable for a block and a work plane. With no edited instance it
            /// creates a new block at the current origin; with one it reconciles the block's
            /// contents with the selection. On success the selection is cleared and the plain
            /// selection tool replaces this one.
            /// </summary>
            private void ToolGuideCreateBlockToolComplete_Execute(object sender, UICommandEventArgs e)
            {
                if (!IsActive)
                    return;
                if (!BlockUIHelper.HasObjectsSuitableForBlocks(CurrentContext.Selection, CurrentContext.SecondarySelection, out var primary, out var secondary))
                    return;
                var plane = CurrentWorkPlane;
                if (plane == null)
                    return;
                var success = false;
                if (!manager.IsEditing)
                {
                    {
                        // The origin is the picked origin or the selection's bounding-box centre,
                        // projected onto the plane. If neither exists, nothing is created.
                        if (!TryGetCurrentOrigin(out Point3D origin))
                            return;
                        // Runs as a single session command under the CreateBlock resource name.
                        // success is set inside the command body and read after it returns.
                        Session.Current.ExecuteCommand(Resources.CreateBlock, () =>
                        {
                            if (Window.Object == null)
                                return;
                            var presentationParent = Presentation.GetPresentation(Window.Object);
                            if (presentationParent == null)
                                return;
                            // The block frame uses the origin together with the plane's X and Y
                            // axes.
                            var frame = new Frame(origin, plane.DirX, plane.DirY);
                            // This local shadows the static field; null means the block gets no
                            // ruler height.
                            double? referenceTextHeight = null;
                            if (useTextHeight)
                                referenceTextHeight = CreateBlockTool.referenceTextHeight;
                            success = BlockUIHelper.TryCreateBlock(Window, presentationParent, primary, secondary, frame, symbolSpace, referenceTextHeight, useOriginalColor, plane, attachmentMethod, out IBlock block);
                            // A failed creation throws inside the command body instead of
                            // returning, so success stays false.
                            if (!success)
                                throw CommandException.Create(Resources.CreateBlockError);
                            // Entry 0 is the origin, so only entries from 1 become connect points.
                            // Invalid descriptors and null curves are skipped.
                            if (Descriptors.Count > 1)
                            {
                                var locations = new List<ITrimmedCurve>();
                                for (var index = 1; index < Descriptors.Count; index++)
                                {
                                    if (Descriptors[index].IsValid)
                                    {
                                        var location = Descriptors[index].TrimmedCurve;
                                        if (location != null)
                                        {
                                            // Every kept curve is transformed by the inverse of
                                            // the matrix that CreateTransformToFrame builds for
                                            // the block frame before it is stored.
                                            var inverseCreationTrans = Matrix.CreateTransformToFrame(frame);
                                            locations.Add(TrimmedCurve.Create(location, inverseCreationTrans.Inverse));
                                        }
                                    }
                                }
                                block.ConnectPointLocations = locations.ToArray();
                            }
                        });
                    }
                }
                else
                {
                    // The secondary selection is turned into note originals: notes of this
                    // instance map to their OriginalNote, and any other live note is taken as it
                    // is.
                    var editedInstance = manager.SelectedBlockInstance;
                    IBlock block = editedInstance.BlockOccurrence;
                    var symbolSymbol = Occurrence.GetMaster<IBlock>(block);
                    var editableNotesSelection = new List<INote>();
                    foreach (var selObj in secondary)
                    {
                        if (selObj is IBlockInstanceNote selInstanceNote && selInstanceNote.Parent == editedInstance)
                            editableNotesSelection.Add(selInstanceNote.OriginalNote);
                        else if (selObj is INote selNote && !selNote.IsDeleted)
                            editableNotesSelection.Add(selNote);
                    }

                    Session.Current.ExecuteCommand(Resources.CreateBlock, () =>
                    {
                        // Identity unless the origin was dragged. Example: instance origin
                        // (10,0,0) and picked origin (12,0,0) make inverseCreationTrans.Inverse a
                        // translation by (-2,0,0), which later moves notes, sketch curves and
                        // connect points.
                        var inverseCreationTrans = Matrix.Identity;
                        if (manager.PickedOrigin != null)
                        {
                            var currOrigin = editedInstance.Frame.Origin;
                            inverseCreationTrans = Matrix.CreateTranslation(currOrigin - manager.PickedOrigin.Value).Inverse;
                        }
                        // Diff pass: instance notes whose original is no longer selected are
                        // marked for deletion, and notes still selected are removed from the add
                        // list, so editableNotesSelection ends up holding only newly chosen notes.
                        var notesToDelete = new List<IEvaluation>();
                        foreach (var textOp in editedInstance.GetChildren<IBlockInstanceNote>())
                        {
                            if (!editableNotesSelection.Contains(textOp.OriginalNote))
                                notesToDelete.Add(textOp);
                            else
                                editableNotesSelection.Remove(textOp.OriginalNote);
                        }
                        // The same diff runs for the block's own children against the primary
                        // selection. Variable-note originals are skipped because the pass above
                        // handles them.
                        foreach (var sketchOp in block.GetChildren<IEvaluation>())
                        {
                            if (sketchOp is INote currNoteCheck && block.VariableNoteOriginals.Contains(currNoteCheck))
                                continue;
                            if (!primary.Contains(sketchOp))
                                notesToDelete.Add(sketchOp);
                            else
                                primary.Remove(sketchOp);
                        }
                        // Additions run before deletions. Notes from the secondary selection are
                        // added with the flag true and primary objects with the flag false.
                        foreach (var currNote in editableNotesSelection)
                            BlockUIHelper.TryAddObjectToBlock(Window, currNote, editedInstance, true, plane);
                        foreach (var obj in primary)
                            BlockUIHelper.TryAddObjectToBlock(Window, obj, editedInstance, false, plane);
                        // An instance note is removed through its master original: the master
                        // leaves VariableNoteOriginals, is deleted, and the instance is updated.
                        // Notes whose original is gone are skipped, and every other object is
                        // deleted directly.
                        foreach (var obj in notesToDelete)
                        {
                            if (obj is IBlockInstanceNote instanceNote)
                            {
                                if (instanceNote.OriginalNote == null || instanceNote.OriginalNote.IsDeleted)
                                    continue;
                                var currNote = Occurrence.GetMaster<INote>(instanceNote.OriginalNote);
                                symbolSymbol.VariableNoteOriginals.Remove(currNote);
                                DeleteHelper.DeleteObjects(new IEvaluation[] { currNote });
                                editedInstance.Update();
                            }
                            else
                                obj.Delete();
                        }

                        // Connect points are rebuilt from every descriptor from 1 onward. Each is
                        // mapped back through the inverse of the instance transform that Enter
                        // applied and shifted by the origin translation.
                        var connectPointLocationsList = new List<ITrimmedCurve>();
                        if (Descriptors.Count > 1)
                        {
                            for (var index = 1; index < Descriptors.Count; index++)
                                connectPointLocationsList.Add(TrimmedCurve.Create(Descriptors[index].TrimmedCurve, (editedInstance.Transform.Inverse * inverseCreationTrans.Inverse)));
                        }

                        // Assigned even when the list is empty, so removing every leader clears
                        // the block's connect points.
                        block.ConnectPointLocations = connectPointLocationsList.ToArray();

                        // The shared settings are written onto the block, and the ruler height is
                        // cleared when the height option is off.
                        block.CosmeticSpace = symbolSpace;
                        block.UseOriginalColor = useOriginalColor;
                        block.AttachmentPreference = attachmentMethod;
                        if (useTextHeight)
                            block.SetRulerHeight(referenceTextHeight);
                        else
                            block.SetRulerHeight(null);


                        // Notes are moved through a drag annotation command and sketch curves are
                        // transformed, both by the origin translation; with no picked origin that
                        // translation is the identity.
                        foreach (var pastedObj in block.GetChildren<IEvaluation>())
                        {
                            if (pastedObj is INote textObj)
                                Session.Current.ExecuteCommand(new DragAnnotationCommand(inverseCreationTrans.Inverse.Translation, new IAnnotation[] { textObj }));
                            else if (pastedObj is ISketchCurve sketchCurveObj)
                                sketchCurveObj.TrimmedCurve = OblaLio.Geometry.TrimmedCurve.Create(sketchCurveObj.TrimmedCurve, inverseCreationTrans.Inverse);
                        }

                        success = true;
                    });
                }
                // Both paths end here, and on success the tool switches to plain selection.
                if (success)
                {
                    ClearSelection();
                    SetToolCommand.Execute(Window, new SelectionTool(Window, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text, SetToolOperation.Normal);
                }
            }

            /// <summary>
            /// The Enabled value set here is what the tool's CanComplete reads through the command
            /// manager.
            /// </summary>
            private void ToolGuideCreateBlockToolComplete_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                ((UICommand)sender).Enabled = BlockUIHelper.HasObjectsSuitableForBlocks(CurrentContext.Selection, CurrentContext.SecondarySelection, out var primary, out var secondary) &&
                                               CurrentWorkPlane != null;
            }
            #endregion

            /// <summary>
            /// The handle holds this same list, passed to it in Enter, so additions and removals
            /// here show up in its hit tests and drawing.
            /// </summary>
            IList<CreateBlockTool.IBlockUIPointDescriptor> Descriptors => descriptors;

            #region Override Interaction Mode objects
            /// <summary>
            /// Read by the pickbox show delegate each time the pickbox is considered.
            /// </summary>
            public bool AllowPickboxSelect
            {
                get { return (CreateBlockToolSelectionMode.Select == manager.Tool.SelectionMode && !IsDraggingLeaderAttachment); }
            }
        #endregion

            /// <summary>
            /// Variable-note selection overrides the mode. The editing variants include the edited
            /// block's name, and an unhandled mode gives an empty string.
            /// </summary>
            public string Hint
            {
                get
                {
                    if(Window.NextSelectionAlt)
                    {
                        if (manager.IsEditing)
                            return string.Format(Resources.SymbolEditToolSelectNotesPrompt, CaptionHelper.GetName(manager.SelectedBlockInstance.BlockOccurrence, true));
                        return Resources.SymbolCreateToolSelectNotesPrompt;
                    }
                    switch (manager.Tool.SelectionMode)
                    {
                        case CreateBlockToolSelectionMode.Select:
                            if (manager.IsEditing)
                                return string.Format(Resources.SymbolEditToolSelectObjectsPrompt, CaptionHelper.GetName(manager.SelectedBlockInstance.BlockOccurrence, true));
                            return Resources.SymbolCreateToolSelectObjectsPrompt;
                        case CreateBlockToolSelectionMode.RemoveObject:
                            if (manager.IsEditing)
                                return string.Format(Resources.SymbolEditToolRemoveObjectsPrompt, CaptionHelper.GetName(manager.SelectedBlockInstance.BlockOccurrence, true));
                            return Resources.SymbolCreateToolRemoveObjectsPrompt;
                        case CreateBlockToolSelectionMode.AddLeaderAttachment:
                            if (manager.Tool.AttachmentMode == LeaderAttachMode.Horizontal)
                                return Resources.SymbolCreateToolAddHorizontalLeaderAttachPrompt;
                            else
                                return Resources.SymbolCreateToolAddVerticalLeaderAttachPrompt;
                    }
                    return string.Empty;
                }
            }
    #region Selection helper methods

            /// <summary>
            /// Makes the selection mirror the edited block: the instance notes become the secondary
            /// selection, and the block's sketch curves plus its non-variable notes become the
            /// primary selection.
            /// </summary>
            private void TrySelectAllEditedEntities(IBlockInstance editedInstance)
            {
                if (manager.SelectedBlockInstance == null)
                    return;

                var editedBlockOcc = manager.SelectedBlockInstance.BlockOccurrence;
                if (editedBlockOcc == null)
                    return;

                var newSecondaryObjects = new List<IEvaluation>();
                foreach (var textOp in manager.SelectedBlockInstance.GetChildren<IBlockInstanceNote>())
                    newSecondaryObjects.Add(textOp);
                CurrentContext.SecondarySelection = newSecondaryObjects;

                var newPrimaryObjects = new List<IEvaluation>();
                foreach (var sketchOp in editedBlockOcc.GetChildren<ISketchCurve>())
                    newPrimaryObjects.Add(sketchOp);
                foreach (var textOp in editedBlockOcc.GetChildren<INote>())
                {
                    if (!((IBlock)editedBlockOcc).VariableNoteOriginals.Contains(textOp))
                        newPrimaryObjects.Add(textOp);
                }
                CurrentContext.Selection = newPrimaryObjects;
            }

            #endregion




            #region ICreateBlockUIStateHandle members
            /// <summary>
            /// Handlers and the post filter are installed first, then the picked origin is reset
            /// and the descriptors are rebuilt with the origin at index 0. Editing loads the shared
            /// settings from the block and selects its contents through a queued call, while
            /// creating clears the selection. The handle is built last, on the finished list.
            /// </summary>
            public void Enter(ICreateBlockWorkflowManager manager)
            {
                SetCommandHandlers(true);

                this.manager = manager;
                Window.PushSelectionPostFilter(this, true);
                if (Window != null)
                {
                    Window.PreselectionChanged += Window_PreselectionChanged;
                }
                manager.PickedOrigin = null;

                if (manager.IsEditing)
                {
                    var bi = manager.SelectedBlockInstance;
                    descriptors.Clear();
                    descriptors.Add(new ExistingBlockInstanceOriginLocation(bi, manager));
                    var allConnectPoints = ((IBlock)bi.BlockOccurrence).ConnectPointLocations;
                    foreach (var currLocation in allConnectPoints)
                    {
                        // Stored connect points are mapped through the instance transform here;
                        // completion applies the inverse of that transform when it writes them
                        // back.
                        var descriptor = new NewBlockInstanceLeaderLocation(TrimmedCurve.Create(currLocation, bi.Transform));

                        descriptors.Add(descriptor);
                    }


                    // Queued through the journal manager against the view's host control instead
                    // of running inline.
                    JournalManager.Instance.JournalBeginInvoke(Window.ActiveView.Host.Control, new MethodInvoker(() =>
                    {
                        TrySelectAllEditedEntities(bi);
                    }));

                    // Overwrites the static settings, so the commands show the edited block's
                    // values and later new blocks start from them.
                    symbolSpace = ((IBlock)bi.BlockOccurrence).CosmeticSpace;
                    useOriginalColor = ((IBlock)bi.BlockOccurrence).UseOriginalColor;
                    attachmentMethod = ((IBlock)bi.BlockOccurrence).AttachmentPreference;
                    useTextHeight = ((IBlock)bi.BlockOccurrence).HasRulerTextHeight;
                    referenceTextHeight = ((IBlock)bi.BlockOccurrence).RulerTextHeight;
                }
                else
                {
                    ClearSelection();
                    descriptors.Clear();
                    descriptors.Add(new NewBlockInstanceOriginLocation(manager));
                }

                leaderAttachmentsHandle = new CreateBlockToolHandle(Window.ActiveTool, Window.RootContext, manager, Descriptors);
                leaderAttachmentsHandle.IsEnabled = true;
            }

            /// <summary>
            /// Undoes Enter in reverse order: disables the note handle, removes the command
            /// handlers, pops the post filter, unsubscribes, disables the descriptor handle, leaves
            /// variable-note mode and clears both selections. noteSnapHandle is only disabled, not
            /// discarded.
            /// </summary>
            public void Exit(ICreateBlockWorkflowManager manager)
            {
                if (noteSnapHandle != null)
                    noteSnapHandle.IsEnabled = false;

                SetCommandHandlers(false);

                Window.PopSelectionPostFilter(this, true);
                if (Window != null)
                {
                    Window.PreselectionChanged -= Window_PreselectionChanged;
                }

                leaderAttachmentsHandle.IsEnabled = false;
                Window.NextSelectionAlt = false;

                ClearSelection();
            }

            /// <summary>
            /// Builds the preview at the cursor, then rebuilds it at the snapped point when
            /// placement snapping succeeds. Example: in horizontal mode with a sketch line
            /// preselected, the preview's start moves to the cursor's projection onto that line
            /// unless the snap manager finds a point first.
            /// </summary>
            private void UpdateLeaderSegmentSnapping()
            {
                lastLeaderAttachmentSegment = null;
                if (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.AddLeaderAttachment)
                {
                    lastLeaderAttachmentSegment = CreateSegment(cursorPosition, manager.Tool.AttachmentMode);

                    Point3D newPt;
                    bool isHandleSnap;
                    if (TryGetPlacementSnapping(cursorRay, manager.CurrentWorkPlane,
                        manager.IsEditing, CurrentContext,
                        lastLeaderAttachmentSegment, BlockUIPointDragType.Center, cursorPosition,
                        CurrentContext.Preselection, noteSnapHandle,
                        out newPt, out isHandleSnap))
                    {
                        lastLeaderAttachmentSegment = CreateSegment(newPt, manager.Tool.AttachmentMode);
                    }
                }
            }
            /// <summary>
            /// Does nothing without a work plane, so cursorPosition and cursorRay keep their
            /// previous values.
            /// </summary>
            private void UpdateCursorPoint(ILine ray)
            {
                var plane = CurrentWorkPlane;
                if (plane == null)
                    return;
                plane.TryGetPointInPlane(ray, out cursorPosition);
                cursorRay = ray;
                UpdateLeaderSegmentSnapping();
            }
            #endregion

            #region IToolGuide members

            public event EventHandler Reset;

			public void ResetToolGuide()
            {
                if (Reset != null)
                    Reset.Invoke(this, EventArgs.Empty);
            }
			#endregion IToolGuide members
            public bool Locked
            {
                get
                {
                    return false;
                }
            }
            #region Properties
            /// <summary>
            /// Clears the primary and secondary selections together.
            /// </summary>
            private void ClearSelection()
            {
                CurrentContext.ClearSelection();
                CurrentContext.ClearSecondarySelection();
            }

            /// <summary>
            /// Editing uses the plane of the instance frame and creating uses the annotation plane.
            /// Null blocks both placement and completion.
            /// </summary>
            private IPlane CurrentWorkPlane
            {
                get
                {
                    {
                        return manager.CurrentWorkPlane;
                    }
                }
            }
            #endregion

            /// <summary>
            /// Preselection is always allowed during drags, so snap targets still highlight while a
            /// handle moves.
            /// </summary>
            public System.Nullable<bool> PreselectionWhileDragging
            {
                get { return true; }
            }

            /// <summary>
            /// Acts only when nothing is preselected: it resets the window selection and returns to
            /// plain select mode.
            /// </summary>
            private bool TryResetSelection()
            {
                if (CurrentContext.Preselection == null)
                {
                    Window.ResetSelection();
                    Window.NextSelectionAlt = false;
                    manager.Tool.SelectionMode = CreateBlockToolSelectionMode.Select;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Unites the bounding boxes of every bounded object in both selections. It returns
            /// false when nothing bounded is selected.
            /// </summary>
            public bool TryGetSelectionBoundingBox(out Box box)
            {
                box = Box.Empty;
                foreach (var obj in Collections.Walk.Over<IEvaluation>(CurrentContext.Selection, CurrentContext.SecondarySelection))
                {
                    if (obj is IBounded boundedObject)
                        box = Box.Unite(box, boundedObject.GetBoundingBox(Matrix.Identity));
                }
                return !box.IsEmpty;
            }

            /// <summary>
            /// Example: a selection spanning (0,0,0) to (4,2,0) gives the centre (2,1,0).
            /// </summary>
            public bool TryGetAutomaticOrigin(out Point3D origin)
            {
                 origin = Point3D.Origin;
                if (!TryGetSelectionBoundingBox(out var box))
                    return false;
                origin = box.Center;
                return true;
            }
            /// <summary>
            /// Tries the picked origin first and then the automatic centre. Either point is
            /// projected onto the work plane, so a centre off the plane lands on it.
            /// </summary>
            public bool TryGetCurrentOrigin(out Point3D origin)
            {
                origin = Point3D.Origin;
                var currentPlane = CurrentWorkPlane;
                if (currentPlane == null)
                    return false;
                if (manager.PickedOrigin.HasValue)
                {
                    origin = manager.PickedOrigin.Value;
                    origin = currentPlane.ProjectPoint(origin).Point;
                    return true;
                }
                if (TryGetAutomaticOrigin(out origin))
                {
                    origin = currentPlane.ProjectPoint(origin).Point;
                    return true;
                }
                return false;
            }
            #region ICreateBlockUIStateHandle additional
            /// <summary>
            /// Keeps the two selections disjoint: before the window handles a click, the
            /// preselected object is removed from the list other than the one it is about to join.
            /// Example: in variable-note mode isPrimary is false, so a preselected note is first
            /// taken out of the primary selection.
            /// </summary>
            private void PreprocessSelection(bool isPrimary)
            {
                var highlitEntries = CurrentContext.Preselection;
                if (highlitEntries == null)
                    return;

                if (isPrimary)
                {
                    var newSecondaryObjects = new List<IEvaluation>(CurrentContext.SecondarySelection);
                    if (newSecondaryObjects.Contains(highlitEntries))
                    {
                        newSecondaryObjects.Remove(highlitEntries);
                        CurrentContext.SecondarySelection = newSecondaryObjects;
                    }
                }
                else
                {
                    var newPrimaryObjects = new List<IEvaluation>(CurrentContext.Selection);
                    if (newPrimaryObjects.Contains(highlitEntries))
                    {
                        newPrimaryObjects.Remove(highlitEntries);
                        CurrentContext.Selection = newPrimaryObjects;
                    }
                }
            }
            #endregion
            /// <summary>
            /// Handled only when creating in Select mode, where double-click selection runs under a
            /// Control-key override; otherwise the event is reported as not handled.
            /// </summary>
            public override bool DoubleClick(MouseEventArgs e)
            {
                if (!manager.IsEditing && CreateBlockToolSelectionMode.Select == manager.Tool.SelectionMode)
                {
                    using (new KeyOverrider(Keys.Control))
                        Window.HandleDoubleClickSelection(CurrentContext);
                    return true;
                }
                return false;
            }
            
            /// <summary>
            /// Refreshes the cursor point and clears drag state before dispatching on the mode. A
            /// click with nothing preselected changes nothing beyond the leader and handle cases.
            /// </summary>
            private void ProcessClick(ILine cursorRay)
            {
                UpdateCursorPoint(cursorRay);
                ResetDragVariables();
                // In remove mode, a click on a leader or origin handle deletes that descriptor and
                // stops, so the object under it is not also removed from the selection. Descriptor
                // 0, the origin marker, is kept.
                if (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.RemoveObject &&
                    leaderAttachmentsHandle.PreSelectedIntersectionPoint != null)
                {
                    var remIndex = Descriptors.IndexOf(leaderAttachmentsHandle.PreSelectedIntersectionPoint);
                    if (remIndex > -1)
                    {
                        if (remIndex > 0)
                            Descriptors.RemoveAt(remIndex);
                        leaderAttachmentsHandle.PreSelectedIntersectionPoint = null;
                        return;
                    }
                }
                // In leader mode the current preview becomes a new descriptor; with no preview
                // nothing is added. The note handle's selection is then reset so the next leader
                // starts fresh.
                if (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.AddLeaderAttachment)
                {
                    var curCursorSeg = lastLeaderAttachmentSegment;
                    if (curCursorSeg == null)
                        return;
                    Descriptors.Add(new NewBlockInstanceLeaderLocation(curCursorSeg));
                    noteSnapHandle?.ResetSelectionAndPreselection();
                    return;
                }

                var pre = CurrentContext.Preselection;
                if (pre == null && manager.Tool.SelectionMode != CreateBlockToolSelectionMode.AddLeaderAttachment)
                    return;

                // Variable-note mode toggles the preselected object through the window under a
                // Control-key override, then sets the alt flag again so the mode stays on.
                if (Window.NextSelectionAlt)
                {
                    PreprocessSelection(!Window.NextSelectionAlt);

                    using (new KeyOverrider(Keys.Control))
                        Window.HandleSelection(CurrentContext);

                    Window.NextSelectionAlt = true;
                }
                else if (CreateBlockToolSelectionMode.Select == manager.Tool.SelectionMode)
                {
                    PreprocessSelection(!Window.NextSelectionAlt);
                    using (new KeyOverrider(Keys.Control))
                        Window.HandleSelection(CurrentContext);

                    Window.NextSelectionAlt = false;
                }
                else if (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.RemoveObject)
                {
                    // Removal checks the primary selection first and then the secondary one; an
                    // object held by neither is left alone.
                    if (CurrentContext.Selection.Contains(pre))
                    {
                        var newPrimaryObjects = new List<IEvaluation>(CurrentContext.Selection);
                        newPrimaryObjects.Remove(pre);
                        CurrentContext.Selection = newPrimaryObjects;
                    }
                    else if (CurrentContext.SecondarySelection.Contains(pre))
                    {
                        var newSecondaryObjects = new List<IEvaluation>(CurrentContext.SecondarySelection);
                        newSecondaryObjects.Remove(pre);
                        CurrentContext.SecondarySelection = newSecondaryObjects;
                    }
                }
            }
            /// <summary>
            /// Uses the reference height when the height option is on, and otherwise the same value
            /// as that field's initial default.
            /// </summary>
            private double LeaderAttachmentLength
            {
                get
                {
                    if (useTextHeight)
                        return CreateBlockTool.referenceTextHeight;
                    return 0.0035;
                }
            }
            /// <summary>
            /// Returns a segment that starts at pos and runs length units along DirX for horizontal
            /// or DirY for vertical. Example: pos (1,1,0), horizontal, length 0.0035 and DirX
            /// (1,0,0) give (1,1,0) to (1.0035,1,0). Returns null without a plane.
            /// </summary>
            private LineSegment CreateSegment(Point3D pos, LeaderAttachMode mode)
            {
                var plane = CurrentWorkPlane;
                if (plane == null)
                    return null;
                var length = LeaderAttachmentLength;
                var dir = mode == LeaderAttachMode.Horizontal ? plane.DirX : plane.DirY;
                var startSeg = TrimmedCurve.Create(new Line(pos, dir), Interval.CreatePositive(0, length));
                return new LineSegment(startSeg.StartPoint, startSeg.EndPoint);
            }

            /// <summary>
            /// Snap order for a new leader: the note tag's attachment point, then the snap manager,
            /// then projection onto a preselected sketch line, then a preselected curve point. On
            /// failure outputPt stays at inputPoint, and isHandleSnap is true only in the note tag
            /// case.
            /// </summary>
            private static bool TryGetPlacementSnapping(ILine ray, IPlane plane, bool isEditing, IInteractionContext context,
                ITrimmedCurve curCurve, BlockUIPointDragType dragType, Point3D inputPoint, IEvaluation preselection, NoteLeaderHandle handle,
                out Point3D outputPt, out bool isHandleSnap)
            {
                outputPt = inputPoint;
                isHandleSnap = false;
                if (curCurve == null)
                    return false;

                // The note tag is checked before the preselection test, so it wins even when
                // nothing is preselected.
                if (handle != null && handle.IsEnabled && handle.SelectedOrPreselectedTag != null)
                {
                    outputPt = handle.SelectedOrPreselectedTag.AttachmentPoint;
                    isHandleSnap = true;
                    return true;
                }

                if (preselection == null)
                    return false;
                if (TryGetIntersectionSnapping(ray, plane, isEditing, context, preselection, inputPoint, out outputPt))
                    return true;

                if (preselection is ISketchCurve preLine)
                {
                    var tang = preLine.TrimmedCurve;
                    if (tang != null)
                    {
                        var curve = tang.GetCurve<ILine>();
                        if (curve != null)
                        {
                            outputPt = curve.ProjectPoint(inputPoint).Point;
                            return true;
                        }
                    }
                }
                if (preselection is ICurvePoint pLine)
                {
                    outputPt = pLine.Point;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Orders pairs by their Second value in ascending order.
            /// </summary>
            private static int DistanceComparer(Collections.Pair<Point3D, double> a, Collections.Pair<Point3D, double> b)
            {
                return Comparer<double>.Default.Compare(a.Second, b.Second);
            }
            /// <summary>
            /// Calls the snap manager with all sketch snapping off except curve, midpoint and
            /// centre. It needs a preselection, a plane and a ray, yet the preselection itself is
            /// not passed to the snap call.
            /// </summary>
            static bool TryGetIntersectionSnapping(ILine ray, IPlane plane, bool isEditing, IInteractionContext context,
                            IEvaluation preselection, Point3D inputPoint, out Point3D outputPt)
            {
                outputPt = inputPoint;
                if (preselection == null || plane == null || ray == null)
                    return false;

                var settings = new SnapSettings(SnapSettings.AllSketchDisabled);
                settings.SnapCurve = true;
                settings.SnapMidpoint = true;
                settings.SnapCenter = true;
                var newPoint = ((ISnapManager2D)context.SnapManager).Snap(ray, null, plane, null, null, settings);
                if (newPoint != null)
                {
                    outputPt = newPoint.Value;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Snap rules for dragging an existing part. A preselected curve point, or else the
            /// note tag, gives a hit point: a point descriptor jumps to it; for a line, Center
            /// keeps the segment's direction through the hit point, while Start or End project the
            /// hit onto the segment's line. Otherwise it tries the snap manager, then a preselected
            /// sketch line: parallel lines for Center drags, line intersection for end drags.
            /// </summary>
            static bool TryGetSnapping(ILine ray, IPlane plane, bool isEditing, IInteractionContext context,
                ITrimmedCurve curCurve, BlockUIPointDragType dragType, Point3D inputPoint, IEvaluation preselection, NoteLeaderHandle handle,
                out Point3D outputPt, out bool isHandleSnap)
            {
                outputPt = inputPoint;
                isHandleSnap = false;
                if (curCurve == null)
                    return false;
                var curLine = curCurve.GetCurve<ILine>();
                var curPointCons = curCurve.GetCurve<IPointCurve>();
                Point3D? hitPt = null;
                if (preselection is ICurvePoint)
                    hitPt = ((ICurvePoint)preselection).Point;
                else if (handle != null && handle.IsEnabled && handle.SelectedOrPreselectedTag != null)
                {
                    hitPt = handle.SelectedOrPreselectedTag.AttachmentPoint;
                    isHandleSnap = true;
                }

                if (hitPt != null)
                {
                    if (curCurve.GetCurve<IPointCurve>() != null)
                    {
                        outputPt = hitPt.Value;
                        return true;
                    }
                    if (curLine != null)

                    {
                        if (dragType == BlockUIPointDragType.Center)
                        {
                            // Example: dragging a horizontal segment by its centre toward a point
                            // at (5,3,0) projects the cursor onto the horizontal line through
                            // (5,3,0), so the grabbed spot on the segment comes to lie at y=3.
                            outputPt = new Line(hitPt.Value, curLine.Direction).ProjectPoint(inputPoint).Point;
                            return true;
                        }
                        // For Start or End the endpoint stays on its own line, with the hit point
                        // projected onto it.
                        outputPt = curLine.ProjectPoint(hitPt.Value).Point;
                        return true;
                    }
                    return false;
                }

                if (TryGetIntersectionSnapping(ray, plane, isEditing, context, preselection, inputPoint, out outputPt))
                    return true;
                if (preselection is ISketchCurve preLine)
                {
                    var tang = preLine.TrimmedCurve;
                    if (tang != null)
                    {
                        var curve = tang.GetCurve<ILine>();
                        if (curve != null && curLine != null)
                        {
                            if (dragType == BlockUIPointDragType.Center)
                            {
                                if (curve != null)
                                {
                                    if (curLine.Direction.IsParallelTo(curve.Direction))
                                    {
                                        outputPt = curve.ProjectPoint(inputPoint).Point;
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                if (Geometry.CurvesHelper.TryIntersectLines(curLine, curve, out Point3D intersectPt) ==
                                    LineIntersection.OK)
                                {
                                    outputPt = intersectPt;
                                    return true;
                                }
                            }
                        }
                    }
                }
                return false;
            }

            /// <summary>
            /// Applies only while dragging. The part saved at mouse down selects the rule, and
            /// curCurve, the curve as dragged so far, is the reference.
            /// </summary>
            private bool TryGetDragSnapping(Point3D inputPoint, IEvaluation preselection, out Point3D outputPt, out bool isHandleSnap)
            {
                outputPt = Point3D.Origin;
                isHandleSnap = false;
                if (!IsDraggingLeaderAttachment)
                    return false;

                return TryGetSnapping(cursorRay, manager.CurrentWorkPlane, manager.IsEditing, CurrentContext,
                    curCurve, savedLocation.PreselectedPart.Value, inputPoint, preselection, noteSnapHandle, out outputPt, out isHandleSnap);
            }
            #region Base class methods we must override
            /// <summary>
            /// Moves have already written their results into the descriptor, so ending a drag only
            /// clears the drag state.
            /// </summary>
            public override void EndDrag(ILine cursorRay)
            {
                CompleteDrag();
            }

            public override bool AbortMouseOperation()
            {
                CompleteDrag();
                return base.AbortMouseOperation();
            }
            /// <summary>
            /// Clearing savedLocation alone is enough to end IsDraggingLeaderAttachment.
            /// </summary>
            private void ResetDragVariables()
            {
                savedLocation = null;
                pickLocation = null;
                savedCurve = null;
                curCurve = null;
            }
            /// <summary>
            /// Starts a possible drag when the handle has a preselected descriptor. It stores that
            /// descriptor, a copy of its curve, and the cursor projected onto the copy as the grab
            /// point.
            /// </summary>
            public override void MouseDown(ILine cursorRay)
            {
                UpdateCursorPoint(cursorRay);

                ResetDragVariables();
                if (!leaderAttachmentsHandle.IsEnabled)
                    return;
                if (leaderAttachmentsHandle.PreSelectedIntersectionPoint != null)
                {
                    savedLocation = leaderAttachmentsHandle.PreSelectedIntersectionPoint;
                    savedCurve = TrimmedCurve.Create(savedLocation.TrimmedCurve, Matrix.Identity);
                    pickLocation = savedCurve.ProjectPoint(cursorPosition).Point;
                }
            }

            private void CompleteDrag()
            {
                ResetDragVariables();
            }
            private IBlockUIPointDescriptor savedLocation;
            private Point3D? pickLocation;

            private ITrimmedCurve savedCurve;
            private ITrimmedCurve curCurve;

            /// <summary>
            /// All five conditions must hold: a grabbed descriptor with a known part, a grab point,
            /// a saved curve, and an enabled handle.
            /// </summary>
            private bool IsDraggingLeaderAttachment
            {
                get
                {
                    return savedLocation != null && pickLocation.HasValue && leaderAttachmentsHandle.IsEnabled
                                            && savedLocation.PreselectedPart.HasValue && savedCurve != null;
                }
            }

            /// <summary>
            /// In leader mode or during a drag, a preselected note handle box that is not under a
            /// welding symbol enables a note leader handle, reusing the existing one for the same
            /// annotation. That reuse returns early and skips the refresh; every other path
            /// refreshes the preview and the drag from the view's current cursor ray.
            /// </summary>
            private void Window_PreselectionChanged(object sender, EventArgs e)
            {
                if (Window != InteractionWindow.ActiveWindow)
                    return;
                if (noteSnapHandle != null)
                    noteSnapHandle.IsEnabled = false;
                if (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.AddLeaderAttachment || IsDraggingLeaderAttachment)
                {
                    if (CurrentContext.Preselection != null)
                    {
                        if (CurrentContext.Preselection is INoteHandleBox pre && pre.GetParent<IWeldingSymbol>() == null)
                        {
                            if (noteSnapHandle != null && (noteSnapHandle.Annotation == pre.Parent))
                            {
                                noteSnapHandle.IsEnabled = true;
                                return;
                            }
                            else
                            {
                                noteSnapHandle = new NoteLeaderHandle(Window.ActiveTool, Window.RootContext, pre.Parent, new AnnotationData(pre.Parent, true), manager);
                                noteSnapHandle.IsEnabled = true;
                            }
                        }
                    }
                }
                UpdateLeaderSegmentSnapping();
                TryPerformDragging(Window.ActiveView.CursorRay.Ray);
            }
            /// <summary>
            /// The offset runs from the grab point to the snapped cursor and is applied to the
            /// saved curve, not the current one, so moves never accumulate. Example: a grab at
            /// (1,0,0) and a cursor at (1.5,0.2,0) with no snap give an offset of (0.5,0.2,0), and
            /// a Center drag moves the whole segment by it.
            /// </summary>
            private void TryPerformDragging(ILine cursorRay)
            {
                if (cursorRay == null)
                    return;
                UpdateCursorPoint(cursorRay);
                if (!IsDraggingLeaderAttachment)
                    return;
                // With no snap, the output is the cursor position itself.
                TryGetDragSnapping(cursorPosition, CurrentContext.Preselection, out var adjPtMove, out var isHandleSnap);
                var offsetMove = adjPtMove - pickLocation.Value;
                // The descriptor applies the offset itself: leader segments replace their own
                // curve and origin descriptors set PickedOrigin. curCurve receives the result in
                // both cases.
                savedLocation.Drag(ref curCurve, savedCurve, offsetMove, savedLocation.PreselectedPart.Value);
            }

            public override bool MouseMoved(ILine cursorRay)
            {
                TryPerformDragging(cursorRay);
                return false;
            }

            /// <summary>
            /// Lets the note handle run its hit test first, so its tag is current before Refresh
            /// recomputes the preview.
            /// </summary>
            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                if (noteSnapHandle != null && noteSnapHandle.IsEnabled)
                {
                    var renderer = Window.ActiveView;
                    noteSnapHandle.GetFirstHit(renderer, cursorRay);
                }
                Refresh(cursorRay.Ray);
            }

            /// <summary>
            /// Selection post filter installed in Enter. Null passes and deleted objects fail. Note
            /// handle boxes pass only in leader mode or during a drag, and never those belonging to
            /// the edited instance. When creating without a work plane, everything else passes.
            /// </summary>
            public bool IsValid(IEvaluation target, bool preselection)
            {
                if (target == null)
                    return true;
                if (target.IsDeleted)
                    return false;
                if (target is INoteHandleBox)
                {
                    if (IsDraggingLeaderAttachment ||
                        manager.Tool.SelectionMode == CreateBlockToolSelectionMode.AddLeaderAttachment)
                    {
                        if (target.Parent == manager.SelectedBlockInstance)
                            return false;
                        return true;
                    }
                    return false;
                }
                var isEditing = manager.IsEditing;
                if (!isEditing && CurrentWorkPlane == null)
                    return true;
                // During drags, and in leader mode below, sketch curves and curve points pass
                // while notes and instance handles fail. Anything else passes only if a snap other
                // than a note tag finds a point.
                if (IsDraggingLeaderAttachment)
                {
                    if (target is ISketchCurve || target is ICurvePoint)
                        return true;
                    if (target is INote || target is IBlockInstanceHandle)
                        return false;
                    return TryGetDragSnapping(cursorPosition, target, out var newPt, out var isHandleSnap) && !isHandleSnap;
                }
                if (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.AddLeaderAttachment)
                {
                    if (target is ISketchCurve || target is ICurvePoint)
                        return true;
                    if (target is INote || target is IBlockInstanceHandle)
                        return false;
                    return TryGetPlacementSnapping(cursorRay, manager.CurrentWorkPlane, manager.IsEditing, CurrentContext,
                        lastLeaderAttachmentSegment, BlockUIPointDragType.Center, cursorPosition,
                        target, noteSnapHandle, out var newPt, out var isHandleSnap) && !isHandleSnap;
                }
                // Variable-note selection accepts only notes.
                if (Window.NextSelectionAlt)
                {
                    if (target is INote)
                        return true;
                }
                else
                {
                    // Normal selection accepts sketch curves, notes and drawing views, and also
                    // block instances when the symbol nesting option is on.
                    var isValidTarget = target is ISketchCurve || target is INote || target is OblaLio.Drawing.IDrawingView;
                    if (!isValidTarget && target is IBlockInstance && IncubatorOptions.EnableSymbolNesting)
                        isValidTarget = true;
                    if (!isValidTarget)
                        return false;
                    if (CreateBlockToolSelectionMode.Select == manager.Tool.SelectionMode || manager.Tool.SelectionMode == CreateBlockToolSelectionMode.RemoveObject)
                    {
                        if (isEditing)
                        {
                            // Masters are compared so that instances of the block being edited are
                            // rejected and the block cannot take itself in.
                            if (target is IBlockInstance editBlockInstanceTarget && Occurrence.GetMaster<IBlock>(editBlockInstanceTarget.BlockOccurrence) == Occurrence.GetMaster<IBlock>(manager.SelectedBlockInstance.BlockOccurrence))
                                return false;
                            return true;
                        }
                        // While creating, an object under a preselected origin or leader handle is
                        // rejected, so the handle receives the click.
                        if (!IsDraggingLeaderAttachment && leaderAttachmentsHandle != null
                                                        && leaderAttachmentsHandle.IsEnabled && leaderAttachmentsHandle.PreSelectedIntersectionPoint != null)
                            return false;
                        return true;
                    }
                }
                return false;
            }
            #endregion

            /// <summary>
            /// Aborts the current session command. Returning false leaves the result of cancelling
            /// to the tool's base class.
            /// </summary>
            public override bool ProcessEscape()
            {
                ((ISessionCore)Session.Current).AbortCommand(false, false);
                return false;
            }

            /// <summary>
            /// The handle calls this after each hit test to keep the cursor point and the preview
            /// current.
            /// </summary>
            public bool Refresh(ILine cursorRay)
            {
                UpdateCursorPoint(cursorRay);
                return false;
            }

            /// <summary>
            /// Both StartClick and Click route to ProcessClick.
            /// </summary>
            public override void StartClick(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            public override void Click(ILine cursorRay)
            {
                ProcessClick(cursorRay);
            }

            #region ICustomSelection implementation (body/sketch)
            public bool CanAcceptHandleMessages
            {
                get { return false; }
            }
            /// <summary>
            /// Body and sketch selection are refused on this path; the tool's IsSelectionAllowed
            /// answers sketch selection on its own.
            /// </summary>
            public bool AllowBodySelection
            {
                get { return false; }
            }
            public bool AllowSketchSelection
            {
                get
                {
                    return false;
                }
            }
            #endregion
            #region ICustomRender implementation
            /// <summary>
            /// Draws the edited instance's frame in blue and, in leader mode, the preview segment
            /// in the unselected Center style. Returns false.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {

                if (manager.IsEditing)
                    BlockInstanceDrawMethods.DrawFrame(render, manager.SelectedBlockInstance, Color.Blue);
                if (manager.Tool.SelectionMode == CreateBlockToolSelectionMode.AddLeaderAttachment)
                {
                    var annotCurSeg = lastLeaderAttachmentSegment;
                    if (annotCurSeg != null)
                        NewBlockInstanceLeaderLocation.Render(annotCurSeg, render, BlockUIPointDragType.Center, false);
                }

                return false;
            }
            #endregion
        }

        /// <summary>
        /// Keeps the current and previous state and forwards input, rendering, hints and escape to
        /// the current one. The edited instance lives in the EditBlock selection bucket rather than
        /// in a field.
        /// </summary>
        public class CreateBlockWorkflowManager : AbstractMouseInteractionHandler, IToolGuide, ICustomRender, ICreateBlockWorkflowManager
        {
            #region Members
            ICreateBlockUIStateHandle currentState;
            ICreateBlockUIStateHandle previousState;
            CreateBlockTool tool;
            Point3D? pickedOrigin;

            #endregion
            #region Properties
            #region Private properties
            /// <summary>
            /// When editing, returns a plane through the instance frame's origin with its X and Y
            /// axes, or null if the frame is missing. When creating, returns the annotation plane
            /// from DynamicDatumTool.
            /// </summary>
            public IPlane CurrentWorkPlane
            {
                get
                {
                    if (this.IsEditing)
                    {
                        var instance = SelectedBlockInstance;
                        if (instance != null && instance.Frame != null)
                            return new Plane(instance.Frame.Origin, instance.Frame.DirX, instance.Frame.DirY);
                        return null;
                    }
                    else
                    {
                        return TryGetAnnotationPlane();
                    }
                }
            }

            /// <summary>
            /// Derived from the selection bucket; a deleted instance counts as not editing.
            /// </summary>
            public bool IsEditing
            {
                get
                {
                    return SelectedBlockInstance != null && !SelectedBlockInstance.IsDeleted;
                }
            }
            #endregion
            #region Interface implementation
            public string Hint { get { return ((IHasToolHints)CurrentState).Hint; } }

            public IPlane TryGetAnnotationPlane()
            {
                return DynamicDatumTool.GetAnnotationPlane(Window);
            }

            public IFramedEvaluation TryGetAnnotationParent()
            {
                return DynamicDatumTool.GetAnnotationParentAsFramed(Window, true);
            }
            public bool TryGetCurrentOrigin(out Point3D origin)
            {
                return CurrentState.TryGetCurrentOrigin(out origin);
            }


            /// <summary>
            /// Returns the first member of the EditBlock bucket when it is an IBlockInstance.
            /// Setting null stores an empty collection, and any other value is stored as a
            /// one-element array.
            /// </summary>
            public IBlockInstance SelectedBlockInstance
            {
                get
                {
                    var objects = CurrentContext.BucketSelections[SelectionBucket.EditBlock];
                    if (objects.Count < 1)
                        return null;
                    return objects.GetFirstMember() as IBlockInstance;
                }
                set
                {
                    if (value == null)
                        CurrentContext.BucketSelections[SelectionBucket.EditBlock] = Collections.EmptyCollection<IEvaluation>.Default;
                    else
                        CurrentContext.BucketSelections[SelectionBucket.EditBlock] = new IEvaluation[] { value };
                }
            }
            /// <summary>
            /// Set by dragging an origin descriptor. Enter clears it, so each entry starts from the
            /// automatic origin or the instance origin.
            /// </summary>
            public Point3D? PickedOrigin
            {
                get
                {
                    return pickedOrigin;
                }
                set
                {
                    pickedOrigin = value;
                }
            }
            #endregion
            #endregion

            public CreateBlockWorkflowManager(IInteractionWindow window, CreateBlockTool tool)
				: base(window)
            {
                this.tool = tool;
            }

            #region Methods
            #region Public methods
            public CreateBlockTool Tool
            {
                get
                {
                    return tool;
                }
            }

            /// <summary>
            /// Disabling exits the current state and clears the edited instance. Enabling while
            /// already enabled goes through MoveToState, which exits the old state first.
            /// </summary>
            public override bool IsEnabled
            {
                get
                {
                    return base.IsEnabled;
                }
                set
                {
                    bool wasEnabled = base.IsEnabled;
                    base.IsEnabled = value;
                    if (!value)
                    {
                        CurrentState.Exit(this);
                        SelectedBlockInstance = null;
                    }
                    else if (wasEnabled)
                        MoveToState(new CreateBlockToolInitialState(Window));
                    else
                    {
                        // The current state was already exited on disable, so it is not exited again.
                        ICreateBlockUIStateHandle initialState = new CreateBlockToolInitialState(Window);
                        PreviousState = CurrentState;
                        CurrentState = initialState;
                        initialState.Enter(this);
                    }
                }
            }
            #endregion
            #region IInteractionHandler - state machine delegates
            /// <summary>
            /// Every input call is passed to the current state unchanged; CurrentState must be set,
            /// and enabling the manager sets it.
            /// </summary>
            public override void Click(OblaLio.Geometry.ILine cursorRay)
            {
                CurrentState.Click(cursorRay);
            }
            public override void MouseDown(OblaLio.Geometry.ILine cursorRay)
            {
                CurrentState.MouseDown(cursorRay);
            }
            public override bool MouseMoved(OblaLio.Geometry.ILine cursorRay)
            {
                return CurrentState.MouseMoved(cursorRay);
            }

            public override bool AbortMouseOperation()
            {
                return CurrentState.AbortMouseOperation();
            }
            public override bool DoubleClick(MouseEventArgs e)
            {
                return CurrentState.DoubleClick(e);
            }
            public override void EndDrag(ILine cursorRay)
            {
                CurrentState.EndDrag(cursorRay);
            }
            public override void StartClick(OblaLio.Geometry.ILine cursorRay)
            {
                CurrentState.StartClick(cursorRay);
            }
            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                CurrentState.OnMouseMove(eventArgs, cursorRay);
            }
            public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
            {
                return CurrentState.GetRendering(render, pixelSize);
            }
            public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
            {
                return CurrentState.GetRendering(render, pixelSize, out renderingType);
            }
            #region Object selection
            public bool AllowBodySelection
            {
                get
                {
                    return CurrentState.AllowBodySelection;
                }
            }

            public bool AllowSketchSelection
            {
                get
                {
                    return CurrentState.AllowSketchSelection;
                }
            }
            #endregion
            #endregion
            #region IToolManager - tightly coupled with state management
            /// <summary>
            /// Reads forward to the typed properties, and writes through IToolManager have no
            /// effect.
            /// </summary>
            IToolInternalState IToolManager.CurrentState
            {
                get
                {
                    return CurrentState;
                }
                set
                {
                }
            }

            IToolInternalState IToolManager.PreviousState
            {
                get
                {
                    return PreviousState;
                }
                set
                {
                }
            }
            #endregion
            #endregion
            #region State handle management
            public ICreateBlockUIStateHandle CurrentState
            {
                get
                {
                    return currentState;
                }
                set
                {
                    currentState = value;
                }
            }
            public ICreateBlockUIStateHandle PreviousState
            {
                get
                {
                    return previousState;
                }
                set
                {
                    previousState = value;
                }
            }

            /// <summary>
            /// Exits the old state, records it as the previous one, then enters the new state;
            /// Enter runs after CurrentState already points to it.
            /// </summary>
            public void MoveToState(ICreateBlockUIStateHandle newState)
            {
                if (CurrentState != null)
                    CurrentState.Exit(this);
                PreviousState = CurrentState;
                CurrentState = newState;
                newState.Enter(this);
            }
            #endregion
            public override bool ProcessEscape()
            {
                return CurrentState.ProcessEscape();
            }

            /// <summary>
            /// The cast holds because ICreateBlockUIStateHandle extends ICustomRender.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return ((ICustomRender)CurrentState).Render(render, pixelSize, highLight);
            }

            public void InitializeToolGuideDialog(IToolGuideDialog dialog)
            {
                var sink = CurrentState as IToolGuide;
                sink?.InitializeToolGuideDialog(dialog);
            }

            public bool Locked
            {
                get
                {
                    return false;
                }
            }

            #region IToolGuide members
			public event EventHandler Reset;

			/// <summary>
			/// Raises Reset; when there are no subscribers nothing happens.
			/// </summary>
			public void OnReset()
            {
                if (Reset != null)
                    Reset.Invoke(this, EventArgs.Empty);
            }
            #endregion


        }

        /// <summary>
        /// Registered with the tool's handle site while enabled. It hit-tests the shared descriptor
        /// list, remembers the preselected descriptor and the part hit, and draws every descriptor.
        /// Its own drag methods do nothing, because the state performs dragging.
        /// </summary>
        private class CreateBlockToolHandle : IInteractionHandler, IDrag, ISelectable, ICustomRender
        {
            #region Constructors
            public CreateBlockToolHandle(IHandleSite handleSite, IInteractionContext currentContext, ICreateBlockWorkflowManager manager, IList<IBlockUIPointDescriptor> descriptors)
            {
                this.handleSite = handleSite;
                this.currentContext = currentContext;
                this.manager = manager;
                this.descriptors = descriptors;
            }
            #endregion

            #region Members

            private bool enabled;

            private readonly IInteractionContext currentContext;
            private readonly IHandleSite handleSite;
            private readonly ICreateBlockWorkflowManager manager;

            #endregion

            #region IHandle interface members

            public IInteractionContext CurrentContext
            {
                get { return currentContext; }
            }

            /// <summary>
            /// Adds itself to or removes itself from the handle site only when the value actually
            /// changes.
            /// </summary>
            public bool IsEnabled
            {
                get { return enabled; }
                set
                {
                    if (value == enabled) return;
                    enabled = value;
                    if (value)
                        handleSite.AddHandle(this);
                    else
                        handleSite.RemoveHandle(this);
                }
            }
            #endregion

            /// <summary>
            /// Reads null while disabled, whatever value was last stored.
            /// </summary>
            public IBlockUIPointDescriptor PreSelectedIntersectionPoint
            {
                get { return (IsEnabled) ? preSelectedIntersectionPoint : null; }
                set { preSelectedIntersectionPoint = value; }
            }

            private void PrehighlightIntersectionPoint(IGraphics view, IBlockUIPointDescriptor tagRef)
            {
                if (tagRef == null)
                    return;
                if (!tagRef.PreselectedPart.HasValue)
                    return;
                var draggableIndex = tagRef.PreselectedPart.Value;
                tagRef.Render(view, draggableIndex, true);
            }

            #region ISelectable implementation

            private bool dragging;
            private IList<IBlockUIPointDescriptor> descriptors;
            private IBlockUIPointDescriptor preSelectedIntersectionPoint;

            /// <summary>
            /// Also stores the first hit's descriptor as preselected when the hit is not empty.
            /// </summary>
            public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
            {
                var retHit = SelectionHitList.GetFirstHit(GetHitListOrNull(renderer, cursorRay));
                if (retHit != null && !retHit.IsEmpty)
                    preSelectedIntersectionPoint = retHit.Target as IBlockUIPointDescriptor;
                return retHit;
            }
            /// <summary>
            /// Hits are never updated; each query starts over.
            /// </summary>
            public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
            {
                return SelectionHit.Empty;
            }

            public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
            {
                return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
            }

            /// <summary>
            /// For each valid descriptor it tests the start point, then the end point, then the
            /// polyline, and sets PreselectedPart to the first part hit. The hits are sorted and
            /// the first becomes the preselected descriptor, which is null when nothing is hit. It
            /// ends by refreshing the current state with the cursor ray.
            /// </summary>
            public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
            {
                SelectionHitList hitResults = null;
                preSelectedIntersectionPoint = null;
                
                foreach (var noteDescr in descriptors)
                {
                    if (!noteDescr.IsValid)
                        continue;
                    if (CursorRay.IsSelectPoint(cursorRay, noteDescr.TrimmedCurve.StartPoint))
                    {
                        noteDescr.PreselectedPart = BlockUIPointDragType.Start;
                        SelectionHitList.AddHit(ref hitResults, new SelectionHit(noteDescr, noteDescr.TrimmedCurve.StartPoint,
                            cursorRay.Ray.ProjectPoint(noteDescr.TrimmedCurve.StartPoint).Param));
                    }
                    else if (CursorRay.IsSelectPoint(cursorRay, noteDescr.TrimmedCurve.EndPoint))
                    {
                        noteDescr.PreselectedPart = BlockUIPointDragType.End;
                        SelectionHitList.AddHit(ref hitResults, new SelectionHit(noteDescr, noteDescr.TrimmedCurve.EndPoint,
                            cursorRay.Ray.ProjectPoint(noteDescr.TrimmedCurve.EndPoint).Param));
                    }
                    else if (CursorRay.IsSelectPolyline(cursorRay, noteDescr.TrimmedCurve.GetPolyline(PolylineAccuracy.Medium), out Point3D pt))
                    {
                        noteDescr.PreselectedPart = BlockUIPointDragType.Center;
                        SelectionHitList.AddHit(ref hitResults, new SelectionHit(noteDescr, pt,
                            cursorRay.Ray.ProjectPoint(pt).Param));
                    }
                }
                if (hitResults != null)
                {
                    hitResults.Sort();
                    var firstHit = SelectionHitList.GetFirstHit(hitResults);
                    preSelectedIntersectionPoint = (firstHit.Target) as IBlockUIPointDescriptor;
                }
                manager.CurrentState.Refresh(cursorRay.Ray);
                return hitResults;
            }
            #endregion

            #region ICustomRender implementation
            /// <summary>
            /// Draws every valid descriptor in the Center style, then redraws the preselected one
            /// highlighted for its hit part. Returns true.
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                foreach (var ocl in descriptors)
                {
                    if (ocl != null && ocl.IsValid)
                        ocl.Render(render, BlockUIPointDragType.Center, false);
                }
                if (preSelectedIntersectionPoint != null)
                    PrehighlightIntersectionPoint(render, preSelectedIntersectionPoint);

                return true;
            }
			#endregion ICustomRender implementation

			#region IDrag implementation
			public void MouseDown(ILine cursorRay)
            {
            }

            public bool MouseMoved(ILine cursorRay)
            {
                return false;
            }

            public void EndDrag(ILine cursorRay)
            {
            }

            public bool AbortMouseOperation()
            {
                return false;
            }

            public void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
            {
            }

            /// <summary>
            /// Reports Drag only while the dragging flag is set, either by the raisers below or
            /// through IsDragging.
            /// </summary>
            public MouseOperation MouseOperation
            {
                get { return (IsDragging) ? MouseOperation.Drag : MouseOperation.None; }
            }
            #endregion IDrag implementation

            #region IRenderable implementation
            public ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
            {
                return Collections.EmptyCollection<Point3D[]>.Default;
            }

            public ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
            {
                renderingType = LineAppearance.RubberbandLine;
                return Collections.EmptyCollection<Point3D[]>.Default;
            }

            public Box GetRenderingBoundBox(Matrix trans)
            {
                return Box.Empty;
            }
            #endregion IRenderable implementation

            #region ISurvivable implementation
            /// <summary>
            /// Returns no survivor, so the handle does not outlive the interaction.
            /// </summary>
            public IInteractionHandler GetSurvivor()
            {
                return null;
            }

            public bool UsesSnapManager
            {
                get { return true; }
            }
            #endregion ISurvivable

            public event EventHandler DragStarted;

            /// <summary>
            /// Each raiser updates the dragging flag before it notifies listeners.
            /// </summary>
            protected virtual void OnDragStarted(EventArgs e)
            {
                dragging = true;
                if (DragStarted != null)
                    DragStarted(this, e);
            }

            public event DragEventHandler Dragged;

            protected virtual void OnDragged(DragEventArgs e)
            {
                dragging = true;
                if (Dragged != null)
                    Dragged(this, e);
            }

            public event EventHandler MouseOperationCompleted;

            protected virtual void OnMouseOperationCompleted(EventArgs e)
            {
                dragging = false;
                if (MouseOperationCompleted != null)
                    MouseOperationCompleted(this, e);
            }

            public event EventHandler MouseOperationAborted;

            protected virtual void OnMouseOperationAborted(EventArgs e)
            {
                dragging = false;
                if (MouseOperationAborted != null)
                    MouseOperationAborted(this, e);
            }

            public bool IsDragging
            {
                get { return dragging; }
                set { dragging = value; }
            }
        }

        /// <summary>
        /// Pickbox plugin that switches off the pickbox's smart override before the base applies
        /// it.
        /// </summary>
        private class CreateBlockPickboxPlugin : PickboxPlugin
        {
            #region Constructors
            public CreateBlockPickboxPlugin(CreateBlockTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
                : base(tool, pickBoxFilter, showDelegate, true)
            {
                
            }
            #endregion
            #region Protected Methods
            protected override void ApplyPickbox(IPickBox pickBox)
            {
                pickBox.OverrideIsSmart = false;
                base.ApplyPickbox(pickBox);
            }
            #endregion
        }


        #region Descriptors
        /// <summary>
        /// Select is the first member, so every new tool starts in it.
        /// </summary>
        public enum CreateBlockToolSelectionMode
        {
            Select,
            AddLeaderAttachment,
            RemoveObject
        }
        public enum LeaderAttachMode
        {
            Horizontal,
            Vertical
        }

        /// <summary>
        /// Leader segment held by value: its curve is replaced as it is dragged, IsValid needs only
        /// a curve, and Index is always -1.
        /// </summary>
        public class NewBlockInstanceLeaderLocation : IBlockUIPointDescriptor
        {

            private ITrimmedCurve trimCurve;


            private BlockUIPointDragType? preselectedPart;
            public BlockUIPointDragType? PreselectedPart
            {
                get
                {
                    return preselectedPart;
                }
                set
                {
                    preselectedPart = value;
                }
            }

            public NewBlockInstanceLeaderLocation(ITrimmedCurve trimCurve)
            {
                this.trimCurve = trimCurve;
            }
            #region IBlockUIPointDescriptor

            public int Index
            {
                get { return -1; }
            }

            public ITrimmedCurve TrimmedCurve
            {
                get { return trimCurve; }
            }

            public void Drag(ref ITrimmedCurve current, ITrimmedCurve original, Vector offset, BlockUIPointDragType dragType)
            {
                Drag(offset, ref trimCurve, original, dragType);
                current = trimCurve;
            }

            public bool IsValid
            {
                get { return (trimCurve != null); }
            }
            
            /// <summary>
            /// Always starts from the original, never the current curve. Center translates it by
            /// offset. End keeps the start and projects the moved end onto the original line, so
            /// the direction stays and only the length changes, and Start is the mirror case. A
            /// result whose ends coincide is ignored. Example: original (0,0,0)-(1,0,0) with offset
            /// (0.5,0.3,0) and End gives (0,0,0)-(1.5,0,0).
            /// </summary>
            public static void Drag(Vector offset, ref ITrimmedCurve trimCurve, ITrimmedCurve original, BlockUIPointDragType dragType)
            {
                var origLine = original.GetCurve<ILine>();
                if (origLine == null)
                    return;
                switch (dragType)
                {
                    case BlockUIPointDragType.Center:
                        trimCurve = OblaLio.Geometry.TrimmedCurve.Create(original, Matrix.CreateTranslation(offset));
                        break;
                    case BlockUIPointDragType.End:
                        {
                            var startPt = original.StartPoint;
                            var endPt = origLine.ProjectPoint(original.EndPoint + offset).Point;
                            if (startPt != endPt)
                                trimCurve = new LineSegment(startPt, endPt);
                            break;
                        }
                    case BlockUIPointDragType.Start:
                        {
                            var startPt = origLine.ProjectPoint(original.StartPoint + offset).Point;
                            var endPt = original.EndPoint;
                            if (startPt != endPt)
                                trimCurve = new LineSegment(startPt, endPt);
                            break;
                        }
                }
            }
            #endregion
            #region Rendering
            /// <summary>
            /// Draws the three frame axes and a grey sphere at the origin whose size is multiplied
            /// by view.PixelSize, so it keeps its size on screen. It uses the prehighlight style
            /// when preselected.
            /// </summary>
            public static void RenderOrigin(IFrame frame, IGraphics view, BlockUIPointDragType dragType, bool isPreselection)
            {
                if (frame == null || view == null)
                    return;
                var selType = isPreselection ? SelectionStyle.Prehighlight : SelectionStyle.None;
                CoordinateSystemAxisDrawMethods.DrawAxis(view, AxisId.X, frame.Origin, frame.DirX, 40, 20, selType);
                CoordinateSystemAxisDrawMethods.DrawAxis(view, AxisId.Y, frame.Origin, frame.DirY, 40, 20, selType);
                CoordinateSystemAxisDrawMethods.DrawAxis(view, AxisId.Z, frame.Origin, frame.DirZ, 40, 20, selType);

                view.DrawSphere(frame.Origin, view.PixelSize * 7,
                    Color.FromArgb(210, 210, 210), DepthBuffer.Always, true, true, false);
            }
            public static void Render(IBlockUIPointDescriptor desc, IGraphics view, BlockUIPointDragType dragType, bool isPreselection)
            {
                if (desc == null)
                    return;
                Render(desc.TrimmedCurve, view, dragType, isPreselection);                
            }
            /// <summary>
            /// Center draws the segment line plus the start and end sprites, while Start and End
            /// draw only their own sprite. Preselection switches to the highlight sprites and blue.
            /// </summary>
            public static void Render(ITrimmedCurve segment, IGraphics view, BlockUIPointDragType dragType, bool isPreselection)
            {
                if (view == null || segment == null)
                    return;

                var sprite1 = isPreselection ? "OblaLio.Resources.BallLargeColoredHighlit.png" : "OblaLio.Resources.BallSmallWhite.png";
                var sprite2= isPreselection ? "OblaLio.Resources.DiamondSmallColoredHighlit.png" : "OblaLio.Resources.DiamondSmallColored.png";
                Color snapColor = isPreselection
                                      ? Color.Blue
                                      : Color.FromArgb(25, Color.Black);
                var depth = isPreselection ? -3f : -2f;

                
                switch (dragType)
                {
                    case BlockUIPointDragType.Center:
                        view.DrawLine(new[] {segment.StartPoint, segment.EndPoint}, depth, snapColor, false);
                        SnapAnnotation.RenderSprite(view, sprite1, segment.StartPoint);
                        SnapAnnotation.RenderSprite(view, sprite2, segment.EndPoint);
                        break;
                    case BlockUIPointDragType.Start:
                        SnapAnnotation.RenderSprite(view, sprite1, segment.StartPoint);
                        break;
                    case BlockUIPointDragType.End:
                        SnapAnnotation.RenderSprite(view, sprite2, segment.EndPoint);
                        break;
                }
            }
            public void Render(IGraphics view, BlockUIPointDragType dragType, bool isPreselection)
            {
                Render((IBlockUIPointDescriptor) this, view,dragType,isPreselection);
            }
            #endregion

        }

        /// <summary>
        /// Origin handle of an edited instance. It shows the picked origin once dragged and the
        /// instance frame origin otherwise. Dragging writes PickedOrigin, which completion turns
        /// into a translation of the block's contents.
        /// </summary>
        public class ExistingBlockInstanceOriginLocation : IBlockUIPointDescriptor
        {
            private BlockUIPointDragType? preselectedPart;
            private IBlockInstance instance;
            private ICreateBlockWorkflowManager manager;

            public ExistingBlockInstanceOriginLocation(IBlockInstance instance, ICreateBlockWorkflowManager manager)
            {
                this.instance = instance;
                this.manager = manager;
            }

            public int Index
            {
                get { return -1; }
            }
            public BlockUIPointDragType? PreselectedPart
            {
                get
                {
                    return preselectedPart;
                }
                set
                {
                    preselectedPart = value;
                }
            }

            public BlockUIPointType Type
            {
                get { return BlockUIPointType.Center; }
            }

            public ITrimmedCurve TrimmedCurve
            {
                get
                {
                    if (manager.PickedOrigin.HasValue)
                        return OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(manager.PickedOrigin.Value));
                    return OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(instance.Frame.Origin));
                }
            }

            public void Drag(ref ITrimmedCurve current, ITrimmedCurve original, Vector offset, BlockUIPointDragType dragType)
            {
                manager.PickedOrigin = original.StartPoint + offset;

                current = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(manager.PickedOrigin.Value));
            }

            /// <summary>
            /// Keeps the instance axes and replaces the origin with the picked one when there is
            /// one.
            /// </summary>
            private IFrame Frame
            {
                get
                {
                    if (manager.PickedOrigin.HasValue)
                    {
                        return new Frame(manager.PickedOrigin.Value,
                                                                    instance.Frame.DirX, instance.Frame.DirY);
                    }
                    return instance.Frame;
                }
            }
            public bool IsValid
            {
                get { return true; }
            }

            public void Render(IGraphics render, BlockUIPointDragType dragType, bool isPreselection)
            {
                NewBlockInstanceLeaderLocation.RenderOrigin(Frame, render, BlockUIPointDragType.Center, isPreselection);
            }
        }

        /// <summary>
        /// Origin handle for a new block. Its point comes from the manager's current origin, so it
        /// follows the selection until dragged, and it is invalid while no origin can be found.
        /// </summary>
        public class NewBlockInstanceOriginLocation : IBlockUIPointDescriptor
        {
            #region Members
            private BlockUIPointDragType? preselectedPart;
            private ICreateBlockWorkflowManager manager;
            #endregion

            public NewBlockInstanceOriginLocation(ICreateBlockWorkflowManager manager)
            {
                this.manager = manager;
            }

            public int Index
            {
                get { return -1; }
            }
            public BlockUIPointDragType? PreselectedPart
            {
                get
                {
                    return preselectedPart;
                }
                set
                {
                    preselectedPart = value;
                }
            }

            public BlockUIPointType Type
            {
                get { return BlockUIPointType.Center; }
            }

            public ITrimmedCurve TrimmedCurve
            {
                get
                {
                    if (manager.TryGetCurrentOrigin(out var startPt))
                        return OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(startPt));
                    return null;
                }
            }

            /// <summary>
            /// Sets PickedOrigin to the original point plus the offset; after that,
            /// TryGetCurrentOrigin returns this point projected onto the plane.
            /// </summary>
            public void Drag(ref ITrimmedCurve current, ITrimmedCurve original, Vector offset, BlockUIPointDragType dragType)
            {
                manager.PickedOrigin = original.StartPoint + offset;
                
                current = OblaLio.Geometry.TrimmedCurve.Create(new PointGeometryCurve(manager.PickedOrigin.Value));
            }

            private IFrame Frame
            {
                get
                {
                    var plane = manager.CurrentWorkPlane;
                    if (plane == null)
                        return null;
                    if (manager.TryGetCurrentOrigin(out var firstPoint))
                        return new Frame(firstPoint, plane.DirX, plane.DirY);
                    return null;
                }
            }
            public bool IsValid
            {
                get 
                {
                    {
                        return manager.TryGetCurrentOrigin(out var firstPoint);
                    }
                }
            }

            public void Render(IGraphics render, BlockUIPointDragType dragType, bool isPreselection)
            {
                NewBlockInstanceLeaderLocation.RenderOrigin(Frame, render, BlockUIPointDragType.Center, isPreselection);
            }
        }

        /// <summary>
        /// Leader location read live from the block: the connect point at index, mapped through the
        /// instance transform. Drag changes only the curve passed by reference and leaves the block
        /// as it is.
        /// </summary>
        public class ExistingBlockInstanceLeaderLocation : IBlockUIPointDescriptor
        {
            #region Members
            private int index;
            private IBlockInstance parent;
            private BlockUIPointDragType? preselectedPart;
            #endregion

            public BlockUIPointDragType? PreselectedPart
            {
                get
                {
                    return preselectedPart;
                }
                set
                {
                    preselectedPart = value;
                }
            }
            public ExistingBlockInstanceLeaderLocation(int index, IBlockInstance parent)
            {
                this.index = index;
                this.parent = parent;
            }

            public int Index
            {
                get { return index; }
            }

            public ITrimmedCurve TrimmedCurve
            {
                get { return OblaLio.Geometry.TrimmedCurve.Create(((IBlock)parent.BlockOccurrence).ConnectPointLocations[index], parent.Transform); }
            }

            public void Drag(ref ITrimmedCurve trimCurve, ITrimmedCurve original, Vector offset, BlockUIPointDragType dragType)
            {
                NewBlockInstanceLeaderLocation.Drag(offset, ref trimCurve, original, dragType);
            }

            public bool IsValid
            {
                get { return (parent != null && index > -1); }
            }
            #region Rendering
            public void Render(IGraphics view, BlockUIPointDragType dragType, bool isPreselection)
            {
                NewBlockInstanceLeaderLocation.Render(this,view,dragType,isPreselection);
            }
            #endregion

        }
        public enum BlockUIPointType
        {
            Center,
            Horizontal,
            Vertical
        }
        public enum BlockUIPointDragType
        {
            Center,
            Start,
            End
        }
        /// <summary>
        /// Contract for entries in the descriptor list. TrimmedCurve is what the handle hit-tests
        /// and completion stores, PreselectedPart is set by the handle's hit test and read at mouse
        /// down, and Drag writes the moved curve to current from the untouched original.
        /// </summary>
        public interface IBlockUIPointDescriptor
        {
            int Index { get; }
            BlockUIPointDragType? PreselectedPart { get; set; }
            ITrimmedCurve TrimmedCurve { get; }
            void Drag(ref ITrimmedCurve current, ITrimmedCurve original, Vector offset, BlockUIPointDragType type);
            bool IsValid { get; }

            void Render(IGraphics render, BlockUIPointDragType dragType, bool isPreselection);

        }
        #endregion

        #region Interface used to decouple logic from generic workflow
        /// <summary>
        /// State contract driven by the manager: Enter and Exit bracket each activation, and the
        /// remaining members are forwarded from the manager or the tool.
        /// </summary>
        public interface ICreateBlockUIStateHandle : IToolInternalState, ICustomRender,
            IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IMouseHandler, IHasToolHints
        {
            void Enter(ICreateBlockWorkflowManager manager);
            void Exit(ICreateBlockWorkflowManager manager);
            bool ProcessEscape();
            System.Nullable<bool> PreselectionWhileDragging { get; }
            bool AllowPickboxSelect { get; }
            bool TryGetCurrentOrigin(out Point3D origin);
            bool Refresh(ILine ray);
            bool AllowBodySelection { get; }
            bool AllowSketchSelection { get; }
        }
        /// <summary>
        /// Manager contract seen by states and descriptors; SelectedBlockInstance, PickedOrigin and
        /// CurrentWorkPlane are the data they share.
        /// </summary>
        public interface ICreateBlockWorkflowManager : IHasToolHints, IToolManager
        {
            ICreateBlockUIStateHandle CurrentState { get; set; }
            ICreateBlockUIStateHandle PreviousState { get; set; }
            void MoveToState(ICreateBlockUIStateHandle newState);
            CreateBlockTool Tool { get; }
            IBlockInstance SelectedBlockInstance { get; set; }
            IFramedEvaluation TryGetAnnotationParent();
            IPlane TryGetAnnotationPlane();
            bool IsEditing { get; }
            Point3D? PickedOrigin { get; set; }
            IPlane CurrentWorkPlane { get; }
            bool TryGetCurrentOrigin(out Point3D origin);
            bool ProcessEscape();
            bool AllowBodySelection { get; }
            bool AllowSketchSelection { get; }
        }
        #endregion
    }
}
