/*
 * Drives the tool that creates an initial blocking from selected bodies or meshes, optionally with
 * sweep faces. A mode field switches picking between bodies and faces: face mode sets the window's
 * NextSelectionAlt, and the Complete command reads faces from the secondary selection and bodies
 * and meshes from the primary one. Two nested option groups are created and disposed together with
 * the tool options panel and hold the chosen init type and mapping type. The mapping group reads
 * the general group through the handler to decide which of its buttons are enabled. Complete
 * gathers the selection and both options and runs a CreateBlockingCommand.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OblaLio.BlockModeler;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class InitBlockingToolHandler : BaseToolHandler
    {
        /// <summary>
        /// Controls what picks may target. It starts as Body, the enum's first value, and Complete
        /// sets it back to Body.
        /// </summary>
        private ToolMode mode;

        /// <summary>
        /// Holds the init type that Complete reads and that the mapping group consults for its
        /// enabled states and for the sweep-face button.
        /// </summary>
        private InitBlockingGeneralOptions initBlockingOptionsGroup;
        private InitBlockingMappingOptions initBlockingMappingOptions;
        
        /// <summary>
        /// Called with true to build both option groups and with false to dispose them. Disposing
        /// unregisters their command handlers and resets their stored values.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                // The general group must be created first, because the mapping group's IsMultiZone
                // and IsMultiZone2D read it through the handler.
                initBlockingOptionsGroup = new InitBlockingGeneralOptions(optionsPanel, this);
                initBlockingMappingOptions = new InitBlockingMappingOptions(optionsPanel, this);
            }
            else
            {
                // The fields keep the disposed groups until the next enable replaces them.
                initBlockingOptionsGroup.Dispose();
                initBlockingMappingOptions.Dispose();
            }
        }

        #region Tool Handler
        static InitBlockingToolHandler() { }
        public InitBlockingToolHandler(IInteractionWindow window) : base(window) { }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Returning on a repeated value keeps the event and command handlers from being
                // attached twice, or detached without having been attached.
                if (value == IsEnabled)
                    return;

                base.IsEnabled = value;
                SetCommandHandlers(value);

                if (value)
                {
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                    Window.SelectionChanged += Window_SelectionChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                    Window.SelectionChanged -= Window_SelectionChanged;
                }
            }
        }

        /// <summary>
        /// In face mode, NextSelectionAlt is set again after every selection change, queued through
        /// JournalBeginInvoke on the active view's control rather than set inline. This keeps the
        /// flag on across successive face picks.
        /// </summary>
        void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            JournalManager.Instance.JournalBeginInvoke(Window.ActiveView.Host.Control, new MethodInvoker(() =>
            {
                if (mode == ToolMode.Face)
                    Window.NextSelectionAlt = true;
            }));
        }

        /// <summary>
        /// In body mode the hit list is passed to ToolHelper.UpselectFacesToBodies; face mode
        /// leaves it unchanged.
        /// </summary>
        void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (mode == ToolMode.Body)
                ToolHelper.UpselectFacesToBodies(e);
        }

        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // Body mode accepts nominal bodies and meshes, and face mode accepts only nominal
            // faces. Anything else, or any other mode value, is rejected.
            switch (mode)
            {
                case ToolMode.Body:
                    return target is INominalBody || target is IMesh;
                case ToolMode.Face:
                    return target is INominalFace;
                default:
                    return false;
            }
        }

        public override void StartClick(ILine cursorRay)
        {
            // A click only updates the selection; the blocking itself is created by the Complete
            // command.
            Window.HandleSelection();
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtonGroup(new UICommand[]
            {
                UICommandManager.Instance.GetUICommand("ToolGuideInitBlockingAddSelectBodies"),
                UICommandManager.Instance.GetUICommand("ToolGuideInitBlockingAddSelectSweepFaces"),
            }, ButtonGroupAlignment.Left);
            // Complete is added as its own button, outside the left-aligned group of mode buttons.
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideInitBlockingComplete"));
        }

        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideInitBlockingAddSelectBodies",
                                               ToolGuideInitBlockingAddSelectBodies_Execute,
                                               ToolGuideInitBlockingAddSelectBodies_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideInitBlockingAddSelectSweepFaces",
                                               ToolGuideInitBlockingAddSelectSweepFaces_Execute,
                                               ToolGuideInitBlockingAddSelectSweepFaces_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideInitBlockingComplete",
                                               ToolGuideInitBlockingComplete_Execute,
                                               ToolGuideInitBlockingComplete_Update, add);
        }

        private void ToolGuideInitBlockingAddSelectBodies_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
          
            // Switching back to bodies also turns the alternate selection flag off.
            mode = ToolMode.Body;
            Window.NextSelectionAlt = false;
        }

        private void ToolGuideInitBlockingAddSelectBodies_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            var command = (UICommand) sender;
            command.Checked = mode == ToolMode.Body;
            command.Enabled = true;
        }

        private void ToolGuideInitBlockingAddSelectSweepFaces_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Face mode sets NextSelectionAlt, and Window_SelectionChanged keeps it set after each
            // pick.
            mode = ToolMode.Face;
            Window.NextSelectionAlt = true;
        }

        private void ToolGuideInitBlockingAddSelectSweepFaces_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            var command = (UICommand) sender;
            command.Checked = mode == ToolMode.Face;
            // Sweep faces can be chosen only while the init type is MultiZone3D. With MultiZone2D,
            // BoundingBox or LoadBlocking the button is disabled.
            command.Enabled = initBlockingMappingOptions.IsMultiZone();
        }

        private void ToolGuideInitBlockingComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Mode and the alternate flag are reset before anything else, so even an early return
            // below leaves the tool in body mode.
            Window.NextSelectionAlt = false;
            mode = ToolMode.Body;

            var selectedBodies = Window.RootContext.Selection.OfType<INominalBody>().ToList();
            var selectedMeshes = Window.RootContext.Selection.OfType<IMesh>().ToList();
            // Sweep faces come from the secondary selection, while bodies and meshes come from the
            // primary selection.
            var faces = Window.RootContext.SecondarySelection.OfType<INominalFace>().ToList();
            // Faces alone are not enough: with no body and no mesh selected nothing is created,
            // which matches the enabled rule in ToolGuideInitBlockingComplete_Update.
            if (!selectedBodies.Any() && !selectedMeshes.Any())
                return;

            bool createLogFile = BlockingDebugOptions.CreateLogFile;
            var initType = initBlockingOptionsGroup.BlkInitType;
            string excludeShapesFilePath = null;
            // Only LoadBlocking asks for a file; every other init type passes a null path.
            if (initType == BlockingInitType.LoadBlocking)
            {
                excludeShapesFilePath = FileHelper.GetOpenFileNameFromUser(dialog =>
                    {
                        dialog.Title = Resources.BrowseForExternalDocument;
                        dialog.Filter = "Blocking files (*.blk)|*.blk|All files (*.*)|*.*";
                    });
                // A cancelled dialog yields an empty name and ends the command without a message.
                if (string.IsNullOrEmpty(excludeShapesFilePath))
                    return;
                if (!File.Exists(excludeShapesFilePath))
                {
                    // A chosen path that does not exist is reported as an error status, and no
                    // command runs.
                    Session.Current.StatusQueue.ReportStatus(string.Format("Can't find \"{0}\".", excludeShapesFilePath), StatusMessageType.Error);
                    return;
                }
            }
            MappingType mappingOption = initBlockingMappingOptions.MappingOption;
            // This tool gathers no edges, so an empty list is passed in that position.
            var edges = new List<INominalFace>();
            // After the init type and mapping option come a fixed false, the debug log-file flag
            // and the file path, which is null unless the type is LoadBlocking.
            Session.Current.ExecuteCommand(new CreateBlockingCommand(Window, selectedBodies, selectedMeshes, edges, faces, initType, mappingOption, false, createLogFile, excludeShapesFilePath));
        }

        private void ToolGuideInitBlockingComplete_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            var command = (UICommand)sender;
            var selection = Window.RootContext.Selection;
            // Enabled when at least one nominal body or mesh is selected; faces in the secondary
            // selection do not count toward this.
            command.Enabled = selection.OfType<INominalBody>().Any()
                              ||
                              selection.OfType<IMesh>().Any();
        }
        #endregion

        #region Tool Options
        /// <summary>
        /// Body is the default value, so a new handler starts in body mode.
        /// </summary>
        private enum ToolMode
        {
            Body,
            Face,
        }

        public sealed partial class InitBlockingGeneralOptions : DynamicToolOptionsPanelGroupBuilder
        {
            static InitBlockingGeneralOptions()
            {
                CreateGeneralCommands();
            }

            /// <summary>
            /// The blocking kinds (bounding box, multi-zone 3D or 2D, loaded blocking) as radio
            /// buttons, whose commands this group serves until it is disposed.
            /// </summary>
            public InitBlockingGeneralOptions(IDynamicToolOptionsPanel panel, InitBlockingToolHandler handler)
                : base(panel)
            {
                this.handler = handler;
                foreach (ICheckBoxOption option in CreateRadioButtons(new[] { "Blk.BoundingBox", "Blk.InitMultiZone3D", "Blk.InitMultiZone2D", "Blk.LoadBlocking" }))
                    SubItems.Add(option);
                // Registering the handlers also resets the init type, so each new group starts at
                // MultiZone3D or MultiZone2D depending on the model.
                SetGeneralCommandHandlers(true);
            }

            protected override void Dispose(bool disposing)
            {
                // Handlers are unregistered before base disposal, so the named commands no longer
                // reach this group once it is disposed.
                SetGeneralCommandHandlers(false);
                base.Dispose(disposing);
            }

            public override void OnValueChanged(IOption source)
            {
                if (IsDisposed)
                    return;

                var undoRolling = UndoManagerBase.Instance.IsRolling;
            }

            protected override string HeaderText
            {
                get { return Resources.InitBlockingGeneralOptionsGroupHeader; }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get { return ImageResources.ToolOptionsHeader16; }
            }
            private readonly InitBlockingToolHandler handler;

            /// <summary>
            /// Read by Complete for the init type and by the mapping group for its enabled states.
            /// </summary>
            public BlockingInitType BlkInitType
            {
                get { return blkInitType; }
                set 
                { 
                    blkInitType = value;
                }
            }

            BlockingInitType blkInitType;

            #region Commands
            private static void CreateGeneralCommands()
            {
            }

            private void SetGeneralCommandHandlers(bool add)
            {
                UICommandHelper.SetCommandHandlers("Blk.BoundingBox",
                                           InitBoundingBox_Execute,
                                           InitBoundingBox_Update, add);
                UICommandHelper.SetCommandHandlers("Blk.InitMultiZone3D",
                                   InitMultiZone3D_Execute,
                                   InitMultiZone3D_Update, add);
                UICommandHelper.SetCommandHandlers("Blk.InitMultiZone2D",
                                  InitMultiZone2D_Execute,
                                  InitMultiZone2D_Update, add);
                UICommandHelper.SetCommandHandlers("Blk.LoadBlocking",
                                            InitLoadBlocking_Execute,
                                            InitLoadBlocking_Update, add);

                // This runs on both registration and removal. A model with solid bodies gets
                // MultiZone3D, and any other model gets MultiZone2D, so BoundingBox and
                // LoadBlocking are reached only by an explicit choice.
                blkInitType = AmiMeshSettingsHelper.CheckModelHasSolidBodies(handler.Window) ? 
                    BlockingInitType.MultiZone3D : BlockingInitType.MultiZone2D;
            }        

            private void InitMultiZone3D_Execute(object sender, UICommandEventArgs e)
            {
                // Each Execute and Update handler in this group does nothing while the owning tool
                // is not active.
                if (!handler.IsActive)
                    return;

                BlkInitType = BlockingInitType.MultiZone3D;
            }

            private void InitMultiZone3D_Update(object sender, System.EventArgs e)
            {
                if (!handler.IsActive)
                    return;

                var command = (UICommand)sender;
                // Each Update handler checks its own radio button when the stored type equals its
                // value, so at most one of the four is checked.
                command.Checked = BlkInitType == BlockingInitType.MultiZone3D;
            }
            private void InitMultiZone2D_Execute(object sender, UICommandEventArgs e)
            {
                if (!handler.IsActive)
                    return;

                BlkInitType = BlockingInitType.MultiZone2D;
            }

            private void InitMultiZone2D_Update(object sender, System.EventArgs e)
            {
                if (!handler.IsActive)
                    return;

                var command = (UICommand)sender;
                command.Checked = BlkInitType == BlockingInitType.MultiZone2D;
            }    
            private void InitBoundingBox_Execute(object sender, UICommandEventArgs e)
            {
                if (!handler.IsActive)
                    return;

                BlkInitType = BlockingInitType.BoundingBox;
            }

            private void InitBoundingBox_Update(object sender, System.EventArgs e)
            {
                if (!handler.IsActive)
                    return;

                var command = (UICommand)sender;
                command.Checked = BlkInitType == BlockingInitType.BoundingBox;
            }
            private void InitLoadBlocking_Execute(object sender, UICommandEventArgs e)
            {
                if (!handler.IsActive)
                    return;

                BlkInitType = BlockingInitType.LoadBlocking;
            }

            private void InitLoadBlocking_Update(object sender, System.EventArgs e)
            {
                if (!handler.IsActive)
                    return;

                var command = (UICommand)sender;
                command.Checked = BlkInitType == BlockingInitType.LoadBlocking;
                // The LoadBlocking choice is visible only when IncubatorOptions.BlockingPlus is
                // set.
                command.Visible = IncubatorOptions.BlockingPlus;
            }       
            #endregion
        }

        public sealed partial class InitBlockingMappingOptions : DynamicToolOptionsPanelGroupBuilder
        {
            private InitBlockingToolHandler handler;

            static InitBlockingMappingOptions()
            {
                CreateCommands();
            }

            /// <summary>
            /// The mapping kinds (none, standard, aggressive) as radio buttons, whose commands this
            /// group serves until it is disposed.
            /// </summary>
            public InitBlockingMappingOptions(IDynamicToolOptionsPanel panel, InitBlockingToolHandler handler)
                : base(panel)
            {
                this.handler = handler;
                // Three radio choices: None, Standard and Aggressive.
                foreach (ICheckBoxOption option in CreateRadioButtons(new[] { "Blk.MappingNone", "Blk.MappingStandard", "Blk.MappingAggressive" }))
                    SubItems.Add(option);
                SetCommandHandlers(true);
            }

            protected override void Dispose(bool disposing)
            {
                SetCommandHandlers(false);
                base.Dispose(disposing);
            }

            public override void OnValueChanged(IOption source)
            {
                if (IsDisposed)
                    return;

                var undoRolling = UndoManagerBase.Instance.IsRolling;
            }

            protected override string HeaderText
            {
                get { return Resources.InitBlockingMappingOptionsGroupHeader; }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get { return ImageResources.AmiMapMesh16; }
            }

            /// <summary>
            /// The field is static, so every instance of this group shares the value.
            /// SetCommandHandlers sets it back to Standard on both registration and removal.
            /// </summary>
            static MappingType mappingOption = MappingType.Standard;
               
            public MappingType MappingOption
            {
                get { return mappingOption; }
                set
                {
                    mappingOption = value;
                }
            }
            #region Commands
            private static void CreateCommands()
            {
            }

            private void SetCommandHandlers(bool add)
            {
                UICommandHelper.SetCommandHandlers("Blk.MappingNone",
                                               BlkMappingNone_Execute,
                                               BlkMappingNone_Update, add);
                UICommandHelper.SetCommandHandlers("Blk.MappingStandard",
                                               BlkMappingStandard_Execute,
                                               BlkMappingStandard_Update, add);
                UICommandHelper.SetCommandHandlers("Blk.MappingAggressive",
                                               BlkMappingAggressive_Execute,
                                               BlkMappingAggressive_Update, add);
                mappingOption = MappingType.Standard;
            }

            private void BlkMappingNone_Execute(object sender, UICommandEventArgs e)
            {
                if (!handler.IsActive)
                    return;

                MappingOption = MappingType.None;
            }

            private void BlkMappingNone_Update(object sender, System.EventArgs e)
            {
                if (!handler.IsActive)
                    return;
                var command = (UICommand)sender;
                command.Checked = MappingOption == MappingType.None;
                // Mapping choices are enabled only for multi-zone init types, 3D or 2D. Under
                // BoundingBox or LoadBlocking they are disabled, and Complete still passes the
                // stored MappingOption.
                command.Enabled = IsMultiZone() || IsMultiZone2D();

            }

            private void BlkMappingStandard_Execute(object sender, UICommandEventArgs e)
            {
                if (!handler.IsActive)
                    return;

                MappingOption = MappingType.Standard;
            }

            private void BlkMappingStandard_Update(object sender, System.EventArgs e)
            {
                if (!handler.IsActive)
                    return;
                var command = (UICommand)sender;
                command.Checked = MappingOption == MappingType.Standard;
                command.Enabled = IsMultiZone() || IsMultiZone2D();
            }

            private void BlkMappingAggressive_Execute(object sender, UICommandEventArgs e)
            {
                if (!handler.IsActive)
                    return;

                MappingOption = MappingType.Aggressive;
            }

            private void BlkMappingAggressive_Update(object sender, System.EventArgs e)
            {
                if (!handler.IsActive)
                    return;
                var command = (UICommand)sender;
                command.Checked = MappingOption == MappingType.Aggressive;
                command.Enabled = IsMultiZone() || IsMultiZone2D();
            }

            #endregion
            /// <summary>
            /// The general group is read through the handler, so it must already exist;
            /// InitializeToolOptions builds it first. The sweep-face button also uses this check.
            /// </summary>
            public bool IsMultiZone()
            {
                return handler.initBlockingOptionsGroup.BlkInitType == BlockingInitType.MultiZone3D;
            }
            public bool IsMultiZone2D()
            {
                return handler.initBlockingOptionsGroup.BlkInitType == BlockingInitType.MultiZone2D;
            }
        }
        

        #endregion
    }
}
