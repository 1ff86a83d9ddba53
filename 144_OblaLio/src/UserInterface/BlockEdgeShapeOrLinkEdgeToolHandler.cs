/*
 * Drives an interactive tool with two jobs: it reshapes block edges by adding split points, either
 * automatically or at a picked or entered location with a linear or spline curve, and it links
 * target edges' shape to a source edge with a factor or removes links and edge points. The tool's
 * mode field decides what a plain click, a Ctrl release or a pickbox selection does, and
 * tool-guide commands and clicks in empty space switch it. Options live in two panel groups built
 * by InitializeToolOptions, whose settings are static on the tool class. Preselection events feed
 * UpdatePreview, which puts a dimension on the edge under the cursor, and a value entered there
 * reaches OnSetDimension, which modifies the edge.
 */
using OblaLio.UICommands;
using System;
using System.Linq;
using OblaLio.Commands;
using Point = OblaLio.Geometry.Point3D;
using OblaLio.BlockModeler;
using System.Drawing;
using System.Collections.Generic;
using OblaLio.Collections;
using SelP = OblaLio.UserInterface.SelectionPoint;

namespace OblaLio.UserInterface
{
    partial class BlockEdgeShapeOrLinkEdgeToolHandler : BaseToolHandler, IKeyboardHandler
    {
        /// <summary>
        /// Both panel groups exist only after InitializeToolOptions(true). StartClick, the
        /// tool-guide Execute handlers and LinkEdgeStartClickAction dereference them, so the
        /// options must be initialized before the tool is clicked or its guide buttons run.
        /// </summary>
        private BlockEdgeShapeOptionsPanelGroup edgeShapeOptionsPanel;
        private BlockEdgeLinkOptionsPanelGroup linkEdgeOptionsPanel;
       
        /// <summary>
        /// Set in LinkEdgeSource mode and kept through LinkEdgeTarget; only the next source pick
        /// replaces it, so a target click before any source is picked does nothing.
        /// </summary>
        private IBlockEdge sourceEdge;
        /// <summary>
        /// Shared with the tool: this handler writes its mode, blockEdge and edgePoint fields
        /// before calling ModifyEdgeShape.
        /// </summary>
        private readonly BlockEdgeShapeOrLinkEdgeTool tool;
        private readonly BlockEdgeShapeOrLinkEdgeToolDimensionScheme dimensionScheme;
        /// <summary>
        /// Edge under the cursor used for the split preview
        /// </summary>
        private IBlockEdge targetBlockEdge;

        /// <summary>
        /// Call with true to build both option groups, with the link factor reset to 1.0 each time,
        /// and with false to dispose them; the false call requires an earlier true call.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                edgeShapeOptionsPanel = new BlockEdgeShapeOptionsPanelGroup(optionsPanel, this);

                linkEdgeOptionsPanel = new BlockEdgeLinkOptionsPanelGroup(optionsPanel, this);
                linkEdgeOptionsPanel.FactorInput.SetValue(1.0);
            }
            else
            {
                edgeShapeOptionsPanel.Dispose();
                linkEdgeOptionsPanel.Dispose();
            }
        }

        public sealed partial class BlockEdgeShapeOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// Back reference used only to read the tool's mode in the Update handlers.
            /// </summary>
            private BlockEdgeShapeOrLinkEdgeToolHandler handler;

            public BlockEdgeShapeOptionsPanelGroup(IDynamicToolOptionsPanel panel, BlockEdgeShapeOrLinkEdgeToolHandler handler)
                : base(panel)
            {
                this.handler = handler;
                // The check boxes and radio buttons of the commands SetCommandHandlers binds; all
                // edges applies to automatic splitting, so it sits indented under it.
                SubItems.Add(CreateRadioButton("Blk.EdgeCurveTypeLinear"));
                SubItems.Add(CreateRadioButton("Blk.EdgeCurveTypeSpline"));
                SubItems.Add(CreateCheckBox("Blk.EdgeSplitAutomatic"));
                SubItems.Add(CreateIndentedContainer(CreateCheckBox("Blk.EdgeSplitAllEdges")));
                // Registers the ribbon and shortcut handlers for the four commands above;
                // Dispose(true) removes them with the same call and false.
                SetCommandHandlers(true);
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    SetCommandHandlers(false);
                }
            }

            /// <summary>
            /// Returns early while disposed or while the undo manager is rolling; no option of this
            /// group starts further work here.
            /// </summary>
            public override void OnValueChanged(IOption source)
            {
                if (IsDisposed) return;
                if (UndoManagerBase.Instance.IsRolling) return;
            }

            /// <summary>
            /// These three properties read and write static state on the tool class, so every
            /// handler shares the settings and they outlive disposing and rebuilding this panel.
            /// </summary>
            public HexaEdgeCurveType EdgeCurveType
            {
                get { return BlockEdgeShapeOrLinkEdgeTool.CurveType; }
                set { BlockEdgeShapeOrLinkEdgeTool.CurveType = value; }
            }

            public bool SplitEdgeAutomatic
            {
                get { return BlockEdgeShapeOrLinkEdgeTool.SplitEdgeAutomatic; }
                set
                {
                    BlockEdgeShapeOrLinkEdgeTool.SplitEdgeAutomatic = value;                    
                }
            }

            public bool AllEdges
            {
                get { return BlockEdgeShapeOrLinkEdgeTool.AllEdges; }
                set
                {
                    BlockEdgeShapeOrLinkEdgeTool.AllEdges = value;
                }
            }

            /// <summary>
            /// This registers the utilization of commands from the ribbon or shortcuts
            /// instead of only utilizing commands from options panel
            /// </summary>
            /// <param name="flag">Sets specifications from the tool option panel</param>
            public void SetCommandHandlers(bool flag)
            {
                // Each command name matches a control created in the constructor, so the panel
                // control and the ribbon entry reach the same Execute and Update methods.
                UICommandHelper.SetCommandHandlers("Blk.EdgeSplitAutomatic", BlockEdgeSplitAutomatic_Execute,
                                 BlockEdgeSplitAutomatic_Update, flag);
                UICommandHelper.SetCommandHandlers("Blk.EdgeSplitAllEdges", BlockEdgeSplitAllEdges_Execute,
                                 BlockEdgeSplitAllEdges_Update, flag);
                UICommandHelper.SetCommandHandlers("Blk.EdgeCurveTypeLinear", BlockEdgeCurveTypeLinear_Execute,
                                 BlockEdgeCurveTypeLinear_Update, flag);
                UICommandHelper.SetCommandHandlers("Blk.EdgeCurveTypeSpline", BlockEdgeCurveTypeSpline_Execute,
                                BlockEdgeCurveTypeSpline_Update, flag);
            }

            /// <summary>
            /// Toggles auto splitting of an edge for tool usage
            /// </summary>
            private void BlockEdgeSplitAutomatic_Execute(object sender, UICommandEventArgs e)
            {
                // Only flips the static setting; the Update handler sets the command's Checked
                // state.
                SplitEdgeAutomatic = !SplitEdgeAutomatic;
            }

            private void BlockEdgeSplitAutomatic_Update(object sender, EventArgs e)
            {
                UICommand command = (UICommand)sender;
                command.Checked = SplitEdgeAutomatic;
                // Curve type and automatic splitting are disabled in LinkEdgeRemove mode.
                command.Enabled = handler.tool.mode != EdgeShapeOrLinkEdgeMode.LinkEdgeRemove;
            }

            private void BlockEdgeSplitAllEdges_Execute(object sender, UICommandEventArgs e)
            {
                AllEdges = !AllEdges;
            }

            /// <summary>
            /// Clears split on all edges unless splitting automatically
            /// </summary>
            private void BlockEdgeSplitAllEdges_Update(object sender, EventArgs e)
            {
                UICommand command = (UICommand)sender;
                // This Update handler also changes state. Outside LinkEdgeRemove mode, turning
                // automatic splitting off clears AllEdges on the next refresh, so there all-edges
                // cannot stay checked alone. In LinkEdgeRemove mode the command stays enabled
                // whatever the split setting; in other modes it is enabled only while automatic
                // splitting is on.
                if (!SplitEdgeAutomatic && handler.tool.mode != EdgeShapeOrLinkEdgeMode.LinkEdgeRemove)
                    AllEdges = false;
                command.Checked = AllEdges;
                command.Enabled = handler.tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeRemove || (handler.tool.mode != EdgeShapeOrLinkEdgeMode.LinkEdgeRemove && SplitEdgeAutomatic);
            }

            private void BlockEdgeCurveTypeLinear_Execute(object sender, UICommandEventArgs e)
            {
                EdgeCurveType = HexaEdgeCurveType.Linear;
            }

            private void BlockEdgeCurveTypeLinear_Update(object sender, EventArgs e)
            {
                UICommand command = (UICommand)sender;
                command.Checked = (EdgeCurveType == HexaEdgeCurveType.Linear);
                command.Enabled = handler.tool.mode != EdgeShapeOrLinkEdgeMode.LinkEdgeRemove;
            }

            private void BlockEdgeCurveTypeSpline_Execute(object sender, UICommandEventArgs e)
            {
                EdgeCurveType = HexaEdgeCurveType.Spline;
            }

            private void BlockEdgeCurveTypeSpline_Update(object sender, EventArgs e)
            {
                UICommand command = (UICommand)sender;
                command.Checked = (EdgeCurveType == HexaEdgeCurveType.Spline);
                command.Enabled = handler.tool.mode != EdgeShapeOrLinkEdgeMode.LinkEdgeRemove;
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.BlockEdgeShapeOptionsPanelGroupHeader; }
            }
            protected override Image HeaderImage
            {
                get { return Properties.ImageResources.ShapeLinkTool; }
            }
        }

        public sealed partial class BlockEdgeLinkOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private BlockEdgeShapeOrLinkEdgeToolHandler handler;

            public BlockEdgeLinkOptionsPanelGroup(IDynamicToolOptionsPanel panel, BlockEdgeShapeOrLinkEdgeToolHandler handler)
                : base(panel)
            {
                this.handler = handler;
                // Positive-double input. Its value is read as the link factor in LinkEdgeTarget
                // mode. It is overwritten with 1.0 when the source step is chosen, or with an
                // existing link's factor when a linked source is picked.
                factorInput = CreateTextInput(SubItems, OptionValueType.PositiveDouble, () => Properties.Resources.BlockEdgeLinkOptionsFactorOptionLabel, handler, 0);
            }

            public override void OnValueChanged(IOption source)
            {
                if (IsDisposed) return;
                if (UndoManagerBase.Instance.IsRolling) return;
            }

            protected override string HeaderText
            {
                get { return Properties.Resources.BlockEdgeLinkOptionsGroupHeader; }
            }
            protected override Image HeaderImage
            {
                get { return Properties.ImageResources.ToolOptionsHeader16; }
            }

            public INumericInputOption FactorInput
            {
                get { return factorInput; }
            }
            private readonly INumericInputOption factorInput;
        }
        #region SplitLocation
        /// <summary>
        /// Refined cursor point on the previewed edge. Point.Origin stands for no location, so a
        /// refined point exactly at the origin gets no preview dimension.
        /// </summary>
        private Point targetSplitLocation = Point.Origin;
        #endregion

        public BlockEdgeShapeOrLinkEdgeToolHandler(IInteractionWindow window, 
                                                   BlockEdgeShapeOrLinkEdgeTool tool) : base(window)
        {
            this.tool = tool;
            // One dimension scheme per handler, attached to the window's root UI object.
            dimensionScheme = new BlockEdgeShapeOrLinkEdgeToolDimensionScheme(this, window.RootUIObject);
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            // Enabling and disabling mirror each other: the tool-guide command handlers and both
            // preselection event subscriptions are added on true and removed on false. Two true
            // calls in a row would subscribe twice. The selection is cleared either way.
            set
            {
                base.IsEnabled = value;
                SetCommandHandlers(value);
                if (value)
                {
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                    Window.PreselectionHitChanged += PreselectionHitChanged;
                }
                else
                {
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                    Window.PreselectionHitChanged -= PreselectionHitChanged;
                }
                CurrentContext.ClearSelection();
            }
        }

        #region StoppingUpdatesWhenASelectionOverlay
        /// <summary>
        /// Both preselection events rebuild the preview from the current hit. An empty hit list
        /// leaves the existing preview as it is rather than removing it.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // Ignore an empty hit list
            if (e.Hitlist.Count == 0)
                return;
            UpdatePreview(true);
        }

        private void PreselectionHitChanged(object sender, EventArgs eventArgs)
        {
            UpdatePreview(true);
        }        
        #endregion

        /// <summary>
        /// Accepts only block edges and block edge points as targets.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            return target is IBlockEdge || target is IBlockEdgePoint;
        }

        // Used when split on all edges is checked
        private void EdgeShapeStartClickAction()
        {
            if (BlockEdgeShapeOrLinkEdgeTool.AllEdges)
            {
                // Expands the preselected edge to every edge of its blocking. GetBlocking gets a
                // one-item list, and its BlockEdges are wrapped as evaluations and added to the
                // current selection points.
                IBlockEdge edge = CurrentContext.Preselection as IBlockEdge;
                if (edge != null)
                {
                    ICollection<IEvaluation> blockEdges = new CollectionConverter<IBlockEdge, IEvaluation>(
                        BlockingHelper.GetBlocking(new List<IEvaluation>(new IEvaluation[] { edge })).BlockEdges);

                    bool selFlag;
                    // IncrementSelection sees the user's ControlSelection setting, read before it
                    // is forced on below.
                    ICollection<SelectionPoint> newSelPoints = SelectionHelper.IncrementSelection(CurrentContext.SelectionPoints,
                                                                                                  Window.ControlSelection, blockEdges, out selFlag);
                    CurrentContext.SelectionPoints = newSelPoints;
                    // HandleSelection runs with ControlSelection forced on, and the previous value
                    // is restored afterwards, so the user's setting is unchanged once the click is
                    // done.
                    bool controlSelectionSetting = Window.ControlSelection;
                    Window.ControlSelection = true;
                    Window.HandleSelection(CurrentContext);
                    Window.ControlSelection = controlSelectionSetting;
                }
            }
        }

        /// <summary>
        /// Performs the current mode's action on CurrentContext.Selection after a plain click, a
        /// Ctrl release or a pickbox or keyboard selection. The EdgeShape step is a separate if,
        /// while the link steps form one else-if chain. Switching from LinkEdgeSource to
        /// LinkEdgeTarget therefore does not also run the target step in the same call.
        /// </summary>
        private void LinkEdgeStartClickAction()
        {
            if (tool.mode == EdgeShapeOrLinkEdgeMode.EdgeShape)
            {
                if (edgeShapeOptionsPanel.SplitEdgeAutomatic)
                {
                    ICollection<IEvaluation> selection = CurrentContext.Selection;
                    IEnumerable<IBlockEdge> blockEdgesSelection = selection.OfType<IBlockEdge>();
                    List<IBlockEdge> blockEdgesList = blockEdgesSelection.ToList();
                    if (blockEdgesList.Any())
                    {
                        // The automatic split has no picked location. The command gets the origin
                        // and defaultPoint, the whole list of selected edges, and the static curve
                        // type, split and all-edges settings.
                        int defaultPoint = -1;
                        Point varSplitLocation = Point.Origin;
                        Session.Current.ExecuteCommand(
                            new ModifyBlockEdgeShapeCommand(Window, blockEdgesList, varSplitLocation, defaultPoint,
                                                            tool.mode, BlockEdgeShapeOrLinkEdgeTool.CurveType, 
                                                            BlockEdgeShapeOrLinkEdgeTool.SplitEdgeAutomatic,
                                                            BlockEdgeShapeOrLinkEdgeTool.AllEdges));
                        Window.UpdateScenes();
                    }
                }
            }
            
            if (tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeSource)
            {
                // The source is the first selected item after HandleSelection. If that item is not
                // an edge, sourceEdge becomes null and the mode stays LinkEdgeSource.
                Window.HandleSelection(CurrentContext);
                sourceEdge = CurrentContext.Selection.FirstOrDefault() as IBlockEdge;

                IBlockEdge targetGuide = null;
                double existingFactor = 1.0;
                // Looks up an existing link of the source. When a target guide comes back through
                // the ref argument, its factor replaces the input value, so the user starts from,
                // say, 0.5 instead of 1.0.
                BlockingHelper.GetLinkedSourceEdge(sourceEdge, ref targetGuide, ref existingFactor);
                if (targetGuide != null)
                {
                    linkEdgeOptionsPanel.FactorInput.SetValue(existingFactor);
                }

                if (sourceEdge != null)
                {
                    tool.mode = EdgeShapeOrLinkEdgeMode.LinkEdgeTarget;
                }
            }

            else if (tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeTarget)
            {
                if (sourceEdge != null)
                {
                    ICollection<IEvaluation> selection = CurrentContext.Selection;
                    // Every selected edge other than the source is linked to it with the one panel
                    // factor. With source A and selection {A, B, C}, commands link A to B and A to
                    // C.
                    double factor = linkEdgeOptionsPanel.FactorInput.Value;

                    List<ICommand> commands = new List<ICommand>();
                    foreach (IEvaluation eval in selection)
                    {
                        if (!sourceEdge.Equals(eval))
                        {
                            // A selected item that is not an edge is skipped.
                            IBlockEdge blockEdge = eval as IBlockEdge;
                            if (blockEdge != null)
                                commands.Add(new LinkBlockEdgeShapeCommand(Window, sourceEdge, blockEdge, factor, false));
                        }
                    }

                    if (commands.Any())
                    {
                        // The link commands run as one combined command named after the first, and
                        // only if at least one target edge was found.
                        Session.Current.ExecuteCommand(CommandArrayCommand.MakeCommandFromCommands(commands, commands[0].Name));
                    }

                    // After a target click the mode returns to LinkEdgeSource whether or not a
                    // link was made, ready for the next source pick.
                    tool.mode = EdgeShapeOrLinkEdgeMode.LinkEdgeSource;
                    edgeShapeOptionsPanel.Visible = false;
                    linkEdgeOptionsPanel.Visible = true;
                }
            }
            else if (tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeRemove)
            {
                ICollection<IEvaluation> selection = CurrentContext.Selection;
                IEnumerable<IBlockEdge> blockEdgesSelection = selection.OfType<IBlockEdge>();
                List<IBlockEdge> blockEdgesList = blockEdgesSelection.ToList();
                if (blockEdgesList.Any())
                {
                    // All selected edges go to a single LinkBlockEdgeShapeCommand with a null edge
                    // argument, factor 0.0 and the final flag true.
                    Session.Current.ExecuteCommand(
                        new LinkBlockEdgeShapeCommand(Window, blockEdgesList, null, 0.0, true));
                }

                foreach (IEvaluation selectEval in selection)
                {
                    // Each selected edge point hands its parent edge to the tool. The point passed
                    // comes from the current preselection's refined point, not from the selected
                    // item.
                    if (selectEval is IBlockEdgePoint)
                    {
                        IBlockEdgePoint selectionPoint = selectEval as IBlockEdgePoint;
                        tool.blockEdge = selectionPoint.Parent;
                        tool.edgePoint = CurrentContext.PreselectionPoint.RefinedPoint;
                        tool.ModifyEdgeShape();
                    }
                }
            }
        }
        #region StartClicking
        public override void StartClick(OblaLio.Geometry.ILine cursorRay)
        {
            // Reset tool on a click in empty space
            if (CurrentContext.Preselection == null)
            {
                tool.mode = EdgeShapeOrLinkEdgeMode.EdgeShape;
                edgeShapeOptionsPanel.Visible = true;
                linkEdgeOptionsPanel.Visible = false;
                CurrentContext.ClearSelection();
                CurrentContext.ClearSecondarySelection();
                return;
            }

            // Modifier state is read at click time and passed to HandleSelection.
            bool ctrlPressed = ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control);
            bool altPressed = ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Alt);

            // EdgeShape
            if (tool.mode == EdgeShapeOrLinkEdgeMode.EdgeShape || tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdge)
            {
                // With Ctrl and automatic splitting a click only collects edges, and the split
                // runs when Ctrl is released in ProcessKeyUp. The & on two bools gives the same
                // result as &&.
                if (ctrlPressed & edgeShapeOptionsPanel.SplitEdgeAutomatic)
                {
                    Window.HandleSelection(CurrentContext, ctrlPressed, altPressed);
                }
                else
                {
                    EdgeShapeStartClickAction();
                }

            }
            // LinkEdge
            else if (tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeSource || tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeTarget || tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeRemove)
            {
                // In the link modes Ctrl also only gathers the selection. ProcessKeyUp acts on it
                // in LinkEdgeTarget and LinkEdgeRemove mode, but not in LinkEdgeSource mode.
                if (ctrlPressed)
                {
                    Window.HandleSelection(CurrentContext, ctrlPressed, altPressed);
                }
                else
                {
                    // Adds selection color
                    Window.HandleSelection(CurrentContext);
                    LinkEdgeStartClickAction();
                }
            }
        }
        #endregion
        /// <summary>
        /// Four tool-guide buttons, with the source and target steps grouped; their handlers are
        /// registered by SetCommandHandlers when the tool is enabled.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {                       
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideAddBlockEdgePoint"));
            dialog.AddButtonGroup(new[]
                                      {
                                          UICommandManager.Instance.GetUICommand("ToolGuideLinkEdgeSelectSource"),
                                          UICommandManager.Instance.GetUICommand("ToolGuideLinkEdgeSelectTarget")
                                      });
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideRemoveBlockEdgePointOrUnlinkEdge"));
        }

        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideAddBlockEdgePoint",
                                               ToolGuideAddBlockEdgePoint_Execute,
                                               ToolGuideAddBlockEdgePoint_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideLinkEdgeSelectSource",
                                               ToolGuideLinkEdgeSelectSource_Execute,
                                               ToolGuideLinkEdgeSelectSource_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideLinkEdgeSelectTarget",
                                               ToolGuideLinkEdgeSelectTarget_Execute,
                                               ToolGuideLinkEdgeSelectTarget_Update, add);

            UICommandHelper.SetCommandHandlers("ToolGuideRemoveBlockEdgePointOrUnlinkEdge", ToolGuideRemoveBlockEdgePointOrUnlinkEdge_Execute, ToolGuideRemoveBlockEdgePointOrUnlinkEdge_Update, add);

        }

        /// <summary>
        /// Each guide Execute handler does nothing unless the handler is active, then switches the
        /// mode. Each Update handler keeps its button enabled and checks only the one matching the
        /// current mode.
        /// </summary>
        private void ToolGuideAddBlockEdgePoint_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            tool.mode = EdgeShapeOrLinkEdgeMode.EdgeShape;
            edgeShapeOptionsPanel.Visible = true;
            linkEdgeOptionsPanel.Visible = false;
        }

        private void ToolGuideAddBlockEdgePoint_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;
            command.Enabled = true;
            command.Checked = tool.mode == EdgeShapeOrLinkEdgeMode.EdgeShape;
        }

        private void ToolGuideLinkEdgeSelectSource_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            tool.mode = EdgeShapeOrLinkEdgeMode.LinkEdgeSource;
            // Choosing the source step resets the factor to 1.0 and turns NextSelectionAlt off;
            // the target step turns it on.
            linkEdgeOptionsPanel.FactorInput.SetValue(1.0);

            Window.NextSelectionAlt = false;
            edgeShapeOptionsPanel.Visible = false;
            linkEdgeOptionsPanel.Visible = true;
        }

        private void ToolGuideLinkEdgeSelectSource_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;
            command.Enabled = true;
            command.Checked = tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeSource;
        }

        private void ToolGuideLinkEdgeSelectTarget_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            tool.mode = EdgeShapeOrLinkEdgeMode.LinkEdgeTarget;
            Window.NextSelectionAlt = true;
            edgeShapeOptionsPanel.Visible = false;
            linkEdgeOptionsPanel.Visible = true;
        }

        private void ToolGuideLinkEdgeSelectTarget_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;
            command.Enabled = true;
            command.Checked = tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeTarget;
        }

        /// <summary>
        /// Only the mode changes here. The option group shown by the previous mode stays visible.
        /// </summary>
        private void ToolGuideRemoveBlockEdgePointOrUnlinkEdge_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;
            tool.mode = EdgeShapeOrLinkEdgeMode.LinkEdgeRemove;
        }

        private void ToolGuideRemoveBlockEdgePointOrUnlinkEdge_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            UICommand command = (UICommand)sender;
            command.Enabled = true;
            command.Checked = tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeRemove;
        }

        bool IKeyboardHandler.ProcessKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // All three keyboard methods return false in every case; only a Control release
            // triggers any work.
            return false;
        }

        bool IKeyboardHandler.ProcessKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            // Releasing Ctrl finishes a selection gathered by Ctrl clicks in StartClick. The
            // action runs on the whole selection in LinkEdgeTarget or LinkEdgeRemove mode, or in
            // EdgeShape mode with automatic splitting.
            if (e.KeyCode == System.Windows.Forms.Keys.ControlKey)
            {
                if (tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeTarget || tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeRemove || 
                    (tool.mode == EdgeShapeOrLinkEdgeMode.EdgeShape && BlockEdgeShapeOrLinkEdgeTool.SplitEdgeAutomatic))
                {
                    LinkEdgeStartClickAction();
                }
            }            
            return false;
        }

        bool IKeyboardHandler.ProcessKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            return false;
        }
        #region BlockEdgeShapeDims
        public BlockEdgeShapeOrLinkEdgeToolDimensionScheme DimensionScheme
        {
            get { return dimensionScheme; }
        }

        /// <summary>
        /// Applies a value entered in the preview dimension: the tool gets the edge and point and
        /// reshapes the edge. A call with entered false changes nothing.
        /// </summary>
        public void OnSetDimension(bool entered, OblaLio.Geometry.Point3D point, IBlockEdge blockEdge)
        {
            if (entered == false)
                return;
            tool.blockEdge = blockEdge;
            tool.edgePoint = point;
            tool.ModifyEdgeShape(); 
        }      
        #endregion

        #region RenderMethods
        /// <summary>
        /// Returns false with no marker while splitting automatically, and true otherwise. In
        /// EdgeShape mode a khaki sphere sized pixelSize * 5 marks the refined preselection point,
        /// so a pixelSize of 0.02 gives 0.1.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // No sphere while splitting automatically
            if (BlockEdgeShapeOrLinkEdgeTool.SplitEdgeAutomatic) return false;

            bool isEdgeShape = tool.mode == EdgeShapeOrLinkEdgeMode.EdgeShape;
            if(isEdgeShape)
            { 
            GraphicsScene graphics = (GraphicsScene)render.OriginalScene;
            SelP preselectionPoint = this.CurrentContext.PreselectionPoint;
            // ReSharper disable once InvertIf
            if (!preselectionPoint.IsEmpty)
            {
                if (preselectionPoint.RefinedPoint.HasValue)
                {
                    OblaLio.Geometry.Point3D points = preselectionPoint.RefinedPoint.Value;
                    graphics.DrawSphere(points, pixelSize * 5, Color.Khaki);
                }
            }
            }
            return true;
        }
        #endregion

        #region Preview
        /// <summary>
        /// Skipped while a dimension value is being entered, so cursor movement does not replace
        /// the dimension being typed into. With hitChange the edge comes from the preselection
        /// hit's target, otherwise from the preselection; both event handlers pass true.
        /// </summary>
        private void UpdatePreview(bool hitChange)
        {
            if (DimensionScheme.IsEnteringDimension())
            {
                return;
            }

            if (hitChange)
            {
                targetBlockEdge = CurrentContext.PreselectionHit.TargetEvaluation as IBlockEdge;
            }
            else
            {
                targetBlockEdge = CurrentContext.Preselection as IBlockEdge;
            }

            SelP preselectionPoint = this.CurrentContext.PreselectionPoint;
            // A missing or unrefined preselection point resets the location to the origin, which
            // PreviewSplit treats as no location.
            if (!preselectionPoint.IsEmpty && preselectionPoint.RefinedPoint.HasValue)
            {
                targetSplitLocation = preselectionPoint.RefinedPoint.Value;
            }
            else
            {
                targetSplitLocation = Point.Origin;
            }
            PreviewSplit();
        }

        /// <summary>
        /// Leaving EdgeShape mode or moving off an edge removes the preview dimensions. On an edge
        /// without a location no dimension is created, but the scenes are still updated.
        /// </summary>
        private void PreviewSplit()
        {
            // Remove when something other than an edge is selected
            if (targetBlockEdge == null || tool.mode != EdgeShapeOrLinkEdgeMode.EdgeShape)
            {
                DimensionScheme.RemoveDimensions();
                return;
            }
            if (targetSplitLocation != Point.Origin)
            {
                // Draw the preview point/line
                DimensionScheme.CreateDimension(Window.RootUIObject, targetBlockEdge, targetSplitLocation);
            }
            Window.UpdateScenes();
        }
        #endregion

        /// <summary>
        /// Ignores empty selections, selections with no edge, and the LinkEdgeSource and
        /// LinkEdgeTarget modes.
        /// </summary>
        public void HandlePickboxOrKeyboardSelection(ICollection<IEvaluation> selection)
        {
            if (!selection.Any())
            {
                return;
            }
            if (tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeSource ||
                tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeTarget)
            {
                return;
            }
            if (!selection.OfType<IBlockEdge>().Any())
            {
                return;
            }
            // The whole selection, non-edge items included, becomes the current selection first,
            // because LinkEdgeStartClickAction reads CurrentContext.Selection.
            CurrentContext.Selection = selection;
            if (tool.mode == EdgeShapeOrLinkEdgeMode.LinkEdgeRemove)
            {
                LinkEdgeStartClickAction();
            }
            else if(BlockEdgeShapeOrLinkEdgeTool.SplitEdgeAutomatic)
            {
                // Outside edge shape mode the edges are split here; in edge shape mode the shared
                // click action splits them.
                List<IBlockEdge> blockEdgesList = CurrentContext.Selection.OfType<IBlockEdge>().ToList();
                // In LinkEdge mode, for example, ModifyEdgeShapeAutomatic splits the list, and the
                // following action call does nothing because no branch of it matches that mode.
                if (tool.mode != EdgeShapeOrLinkEdgeMode.EdgeShape)
                    tool.ModifyEdgeShapeAutomatic(blockEdgesList);
                LinkEdgeStartClickAction();
            }
            else
            {
                // Without automatic splitting each edge is reshaped in turn and the action runs
                // after each one. edgePoint is not set here, so the tool keeps the value it was
                // last given.
                foreach (IEvaluation eval in selection)
                {
                    // Each item is handed to the tool as the edge to modify; a non-edge item is
                    // skipped.
                    if (!(eval is IBlockEdge)) continue;
                    tool.blockEdge = eval as IBlockEdge;
                    tool.ModifyEdgeShape();
                    LinkEdgeStartClickAction();
                }

            }
        }
    }
}
