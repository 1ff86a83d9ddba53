/*
 * Lets the user set mesh size controls (element size or number of divisions) on selected edges,
 * block edges, faces, bodies and beams, with a mini toolbar and a driving dimension tied to a tool
 * proxy. TryGetCommonNumberOfDivisions and TryGetCommonElementSize find one shared value across
 * the selection, and that value decides which kind of proxy CreateToolProxy builds.
 * RestoreFromToolProxy stores the proxy in lastProxy. TryGetDimensionValue and SetDimensionValue
 * then read and write the value through it. A new value first goes to the handler's options group,
 * then into one composite command that replaces the named selection's derived value and rewrites
 * every affected size control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Display;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class AmiSizeControlTool : BaseTool<AmiSizeControlToolHandler>, IHasToolProxy, IMiniToolbar, ICustomSortSelectionPostFilter
    {
        #region Methods

        /// <summary>
        /// The handler is created with this tool, and the pickbox plugin is registered for bodies,
        /// faces, edges, block edges and beams with no show delegate, so pickbox picks reach
        /// OnPickBoxSelect.
        /// </summary>
        public AmiSizeControlTool(IInteractionWindow window)
            : base(window)
        {
            Handler = new AmiSizeControlToolHandler(window, this);
            RegisterPlugin(new AddSizeControlPickboxPlugin(this, PickBoxFilter.Bodies | PickBoxFilter.Faces | PickBoxFilter.Edges | PickBoxFilter.BlockEdges | PickBoxFilter.Beams, null));
        }


        protected override string CompleteCommandNameInternal
        {
            get { return "ToolGuideSizeControlComplete"; }
        }

        public MiniToolbarBase MiniToolbarInstance
        {
            get
            {
                // Returns null, so no toolbar is shown, when there is no active window or context,
                // in source-edge selection mode, or when the selection is empty.
                if (InteractionWindow.ActiveWindow == null || InteractionWindow.ActiveWindow.RootContext == null)
                    return null;

                if (Handler.SizeToolSelectionMode == AmiSizeControlToolHandler.SizeToolMode.SelectSourceEdge)
                    return null;

                var selection = InteractionWindow.ActiveWindow.RootContext.Selection;
                if (selection == null || !selection.Any())
                {
                    return null;
                }

                // Only edge-like items or beams get a toolbar. Faces, bodies and face controls
                // that DisplayedOnSelection accepts give null here. The flag passed to the toolbar
                // is true only when no existing mesh sizing group matches the selection.
                selection = AmiToolHelper.GetValidMeshSelection(selection).ToList();
                var selectedEdges = selection.OfType<INominalEdge>().ToList();
                var selectedBlockEdges = selection.OfType<IBlockEdge>().ToList();
                var edgeControls = selection.OfType<IAnalysisMeshEdgeControl>().ToList();
                var beams = selection.OfType<IBeam>().ToList();
                var beamControls = selection.OfType<IAnalysisMeshBeamSizeControl>().ToList();
                if (!selectedEdges.Any() && !selectedBlockEdges.Any() && !edgeControls.Any() && !beams.Any() && !beamControls.Any())
                    return null;
                
                return new SizeControlMiniToolbar(Handler, !HasExistingMeshSizingGroupForSelection());
            }
        }

        public bool DisplayedOnSelection(object selectedObject)
        {
            // The selectedObject argument is not read. The answer depends on the active window's
            // whole selection after GetValidMeshSelection filtering: true when it holds at least
            // one edge, face, body, block edge, beam or size control of any kind.
            var selection = InteractionWindow.ActiveWindow.RootContext.Selection;
            if (selection == null || !selection.Any())
            {
                return false;
            }

            selection = AmiToolHelper.GetValidMeshSelection(selection).ToList();
            var selectedEdges = selection.OfType<INominalEdge>().ToList();
            var selectedFaces = selection.OfType<INominalFace>().ToList();
            var selectedBodies = selection.OfType<INominalBody>().ToList();
            var selectedBlockEdges = selection.OfType<IBlockEdge>().ToList();
            var edgeControls = selection.OfType<IAnalysisMeshEdgeControl>().ToList();
            var faceControls = selection.OfType<IAnalysisMeshFaceControl>().ToList();
            var beams = selection.OfType<IBeam>().ToList();
            var beamControls = selection.OfType<IAnalysisMeshBeamSizeControl>().ToList();
            if (!selectedEdges.Any() && !selectedFaces.Any() && !selectedBodies.Any() && !selectedBlockEdges.Any() && !edgeControls.Any() && !faceControls.Any() && !beams.Any() && !beamControls.Any())
                return false;

            return true;
        }

        public bool CanCreateToolProxy(IInteractionContext context)
        {
            // Runs the same two checks as CreateToolProxy, in the same order, without creating
            // anything.
            var selection = context.Selection;
            if (TryGetCommonNumberOfDivisions(selection, Handler.Behavior, out _))
            {
                return true;
            }
            if (TryGetCommonElementSize(selection, out _))
            {
                return true;
            }
            return false;
        }

        public bool CreateToolProxy(IInteractionContext context, IStoredSelection storedSelection)
        {
            var primarySelection = storedSelection.PrimarySelection;
            // Divisions are tested before element size, so a selection whose controls all share a
            // division count gets a NumberOfDivisions proxy. Only when that fails is a common
            // element size tried. If neither holds, no proxy is made.
            if (TryGetCommonNumberOfDivisions(primarySelection, Handler.Behavior, out var numDivisions))
            {
                // Before the proxy is created, the stored primary selection may be swapped for the
                // resolved size controls, so the proxy refers to the controls rather than the raw
                // geometry.
                ConvertPrimarySelectionIfNeeded(ref storedSelection);
                var dimValue = AmiIntegerParameterDerivedValue.Create("SizeControlNumberOfDivisions", numDivisions);
                AmiSizeControlToolProxy.Create(storedSelection, AmiSizeControlToolProxyAction.NumberOfDivisions, dimValue);
                return true;
            }
            if (TryGetCommonElementSize(primarySelection, out var elementSize))
            {
                ConvertPrimarySelectionIfNeeded(ref storedSelection);
                var dimValue = AmiLengthParameterDerivedValue.Create("SizeControlElementSize", elementSize);
                AmiSizeControlToolProxy.Create(storedSelection, AmiSizeControlToolProxyAction.ElementSize, dimValue);
                return true;
            }

            return false;
        }

        public void RestoreFromToolProxy(IInteractionContext context, IToolProxy toolProxy)
        {
            // A proxy of any other type leaves lastProxy null, and then TryGetDimensionValue and
            // SetDimensionValue both fail. The handler's mode, options panel and dimensions are
            // then rebuilt from the restored selection.
            lastProxy = toolProxy as AmiSizeControlToolProxy;
            Handler.SetSelectionModeBasedOnCurrentSelection();
            Handler.UpdateOptionsPanel();
            Handler.UpdateDimensions(false);
        }

        public bool TryGetDimensionValue(out double value, out ValueInfo valueInfo)
        {
            // A missing or deleted proxy fails. Otherwise the value is recomputed from the current
            // selection, not from the proxy's stored selection, using the action the proxy was
            // created with.
            if (lastProxy == null || lastProxy.IsDeleted)
                return TryGetHelper.Failed(out value, out valueInfo);

            var selection = CurrentContext.Selection;
            switch (lastProxy.Action)
            {
                case AmiSizeControlToolProxyAction.NumberOfDivisions:
                    if (TryGetCommonNumberOfDivisions(selection, Handler.Behavior, out var numDivisions))
                    {
                        value = numDivisions;
                        valueInfo = NumDivisionsValueInfo.Instance;
                        return true;
                    }
                    return TryGetHelper.Failed(out value, out valueInfo);
                case AmiSizeControlToolProxyAction.ElementSize:
                    if (TryGetCommonElementSize(selection, out var elementSize))
                    {
                        value = elementSize;
                        valueInfo = ElementSizeValueInfo.Instance;
                        return true;
                    }
                    return TryGetHelper.Failed(out value, out valueInfo);
                default:
                    return TryGetHelper.Failed(out value, out valueInfo);
            }
        }

        public bool SetDimensionValue(double value)
        {
            // Returns true whenever the proxy's action is recognized, even if the options group
            // rejected the value and nothing changed, because UpdateSizeControlAndDimensionValue
            // reports no result.
            if (lastProxy == null)
                return false;

            switch (lastProxy.Action)
            {
                case AmiSizeControlToolProxyAction.NumberOfDivisions:
                    UpdateSizeControlAndDimensionValue(AnalysisEdgeControlSizeMode.EdgeDivision, value);
                    return true;
                case AmiSizeControlToolProxyAction.ElementSize:
                    UpdateSizeControlAndDimensionValue(AnalysisEdgeControlSizeMode.ElementSize, value);
                    return true;
            }

            return false;
        }
        
        /// <summary>
        /// Steps run in a fixed order. The options group must accept the value first, and a
        /// rejected value returns before anything else changes. Then the handler's mode and values
        /// are refreshed from the group. Only after that are the commands built, since
        /// GetCurrentEdgeSizeInputs reads the handler's cached size and division values.
        /// </summary>
        private void UpdateSizeControlAndDimensionValue(AnalysisEdgeControlSizeMode sizeMode, double newValue)
        {
            bool success = false;
            IDerivedValue valueSource = null;
            switch (sizeMode)
            {
                case AnalysisEdgeControlSizeMode.ElementSize:
                    success = Handler.SizeToolOptionsGroup.UpdateElementSize(newValue);
                    if (!success) return;
                    valueSource = AmiLengthParameterDerivedValue.Create("SizeControlElementSize", newValue);
                    break;
                case AnalysisEdgeControlSizeMode.EdgeDivision:
                    // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
                    // number: 3.4 gives 3, 2.5 gives 2, 3.5 gives 4.
                    var newNumDivisions = Convert.ToInt32(newValue);
                    success = Handler.SizeToolOptionsGroup.UpdateEdgeDivision(newNumDivisions);
                    if (!success) return;
                    valueSource = AmiIntegerParameterDerivedValue.Create("SizeControlNumberOfDivisions", newNumDivisions);
                    break;
            }

            if (!success) return;
            Handler.ElementSizeMode = sizeMode;
            Handler.SizeToolOptionsGroup.UpdateSizeOptionsGroupPanel();
            Handler.UpdateValuesFromGroup();
            // The proxy's parent is used as the named selection whose derived value is replaced. A
            // parent of another type is passed on as null.
            ReplaceDerivedValueAndUpdateLocalSizeControl(lastProxy.Parent as INamedSelection, valueSource);
            // When the selection already belongs to a mesh sizing group, the options group is made
            // read-only after the update.
            if (HasExistingMeshSizingGroupForSelection())
            {
                Handler.SizeToolOptionsGroup.MakeSizeOptionsGroupReadOnly();
            }
            Window.UpdateScenes(UpdateSceneType.Assets);
        }

        public bool ShowDimensionActionButton
        {
            get
            {
                // Returns false for an empty selection. Otherwise every item must pass. Size
                // controls always pass. Edges and faces pass only if they already lie on a size
                // control.
                if (!CurrentContext.Selection.Any())
                    return false;

                foreach (var evaluation in CurrentContext.Selection)
                {
                    switch (evaluation)
                    {
                        case IAnalysisMeshEdgeControl _:
                        case IAnalysisMeshBeamSizeControl _:
                        case IAnalysisMeshFaceControl _:
                            continue;
                        case INominalEdge _ when !AmiToolHelper.IsSelectionOnSizeControl(evaluation):
                            return false;
                        case INominalFace _ when !AmiToolHelper.IsSelectionOnSizeControl(evaluation):
                            return false;
                    }

                    //Show transfer button if there is a existing local size control which we want to use
                    if (evaluation is IBlockEdge blockEdge)
                    {
                        var inputs = new SizeControlInputs { Behavior = Handler.Behavior };
                        BlockingHelper.GetEdgeMeshParams(blockEdge, ref inputs);
                        var edgePair = new Pair<int, int>(blockEdge.StartVertex.HexaNumber, blockEdge.Mid1VertexNumber);
                        //This edge will not setup size if no division or size is used
                        if (!blockEdge.Parent.DictBlockingEdgeSizeMode.ContainsKey(edgePair))
                        {
                            if ((inputs.SizeMode != AnalysisEdgeControlSizeMode.EdgeDivision || inputs.NumberDivision <= 1) && (inputs.SizeMode != AnalysisEdgeControlSizeMode.ElementSize || !(inputs.ElementSize > 0)))
                            {
                                return false;
                            }
                        }
                    }

                    // A sketch curve is mapped to its beam. A beam, picked directly or found
                    // through a curve, passes only if it already has a beam size control.
                    var beam = evaluation as IBeam;
                    if (evaluation is ISketchCurve curve)
                        beam = AmiToolHelper.GetBeamFromCurve(curve);
                    if (beam != null && AnalysisMeshBeamSizeControl.GetControl(beam) == null)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// The button is enabled only for a non-empty selection that no existing mesh sizing group
        /// already covers.
        /// </summary>
        public bool EnableDimensionActionButton => CurrentContext.Selection.Any() && !HasExistingMeshSizingGroupForSelection();

        public bool CreateMidSurfaceDrivingDim { private get; set; } = false;

        public bool HasExistingMeshSizingGroupForSelection()
        {
            // Matches driving-dimension groups against this tool and the current context. No point
            // and no other filters are passed.
            return NamedGroupHelper.HasExistingDrivingDimGroupMatch(
                InteractionWindow.ActiveWindow, CurrentContext, this, null, default(Point3D?), null, null);
        }

        private void ReplaceDerivedValueAndUpdateLocalSizeControl(INamedSelection namedSelection, IDerivedValue newDerivedValue)
        {
            // The derived-value replacement is always the first command, so the composite command
            // takes its name.
            var commands = new List<ICommand>
            {
                new ReplaceNamedSelectionGroupDerivedValueCommand(Window, namedSelection, newDerivedValue)
            };

            // Each kind of selected control adds its own update command, and a kind whose helper
            // returns null adds nothing.
            var selectedObjs = Handler.SelectedObjects;

            var beamControls = selectedObjs.OfType<IAnalysisMeshBeamSizeControl>().ToList();
            if (beamControls.Any())
            {
                var beamCommand = UpdateBeamSizeControls(beamControls);
                if (beamCommand != null)
                    commands.Add(beamCommand);
            }

            var edgeControls = selectedObjs.OfType<IAnalysisMeshEdgeControl>().ToList();
            if (edgeControls.Any())
            {
                var edgeCommand = UpdateEdgeSizeControls(edgeControls);
                if (edgeCommand != null)
                    commands.Add(edgeCommand);
            }

            var blockEdges = selectedObjs.OfType<IBlockEdge>().ToList();
            if (blockEdges.Any())
            {
                var blockEdgeCommand = UpdateBlockEdgeSizeControls(blockEdges);
                if (blockEdgeCommand != null)
                    commands.Add(blockEdgeCommand);
            }

            var faceControls = selectedObjs.OfType<IAnalysisMeshFaceControl>().ToList();
            if (faceControls.Any())
            {
                var faceCommand = UpdateFaceSizeControls(faceControls);
                if (faceCommand != null)
                    commands.Add(faceCommand);
            }

            if (!commands.Any())
                return;

            // The whole batch runs as one composite command while
            // BlockingHelper.DisableCommandCompleted is set. The flag is cleared when the using
            // block ends.
            using (new SetFlag(BlockingHelper.DisableCommandCompleted, true))
            {
                var cmd = CommandArrayCommand.MakeCommandFromCommands(commands, commands[0].Name);
                Session.Current.ExecuteCommand(cmd);
            }
        }
        
        private void ConvertPrimarySelectionIfNeeded(ref IStoredSelection storedSelection)
        {
            // The primary selection is replaced only when resolution yields at least one item. An
            // empty result keeps the original selection.
            var resolvedSelection = AmiToolHelper.ResolveControlSelectionForMeshSizingGroups(storedSelection.PrimarySelection);
            if (!resolvedSelection.Any())
                return;

            storedSelection.PrimarySelection = resolvedSelection;
        }

        private ICommand UpdateBeamSizeControls(IEnumerable<IAnalysisMeshBeamSizeControl> beamControls)
        {
            // Collects the beams of all selected beam controls. With none, no command is made.
            // Otherwise the beams get an edge size command built from the handler's current
            // inputs.
            var beams = beamControls.SelectMany(mc => mc.Beams).ToList();
            if (!beams.Any())
                return null;

            SizeControlInputs inputs = GetCurrentEdgeSizeInputs();
            return new AmiCreateEdgeSizeControlCommand(Window, beams, inputs);
        }

        private ICommand UpdateEdgeSizeControls(IEnumerable<IAnalysisMeshEdgeControl> edgeControls)
        {
            var edges = edgeControls.SelectMany(item => item.Edges).ToList();
            // No command is made when the cached value cannot define a size: an element size of 0
            // or less, or a division count of 1 or less. The edge list itself is not checked for
            // emptiness.
            if ((Handler.ElementSizeMode == AnalysisEdgeControlSizeMode.ElementSize && Handler.CachedElementSize <= 0) ||
                (Handler.ElementSizeMode == AnalysisEdgeControlSizeMode.EdgeDivision && Handler.CachedDivision <= 1))
                return null;

            SizeControlInputs inputs = GetCurrentEdgeSizeInputs();
            return new AmiCreateEdgeSizeControlCommand(Window, edges, inputs);
        }

        private ICommand UpdateBlockEdgeSizeControls(IEnumerable<IBlockEdge> blockEdges)
        {
            // Block edges accept a division count of 1, unlike edge controls, which need more than
            // 1. Element size must still be positive.
            if ((Handler.ElementSizeMode == AnalysisEdgeControlSizeMode.ElementSize && Handler.CachedElementSize <= 0) ||
                (Handler.ElementSizeMode == AnalysisEdgeControlSizeMode.EdgeDivision && Handler.CachedDivision < 1))
                return null;

            var inputs = GetCurrentEdgeSizeInputs();
            // Unlike the other helpers, block edges take the handler's Behavior rather than the
            // one GetCurrentEdgeSizeInputs derives from the size mode.
            inputs.Behavior = Handler.Behavior;
            // Bias is copied to parallel edges only when a bias options group exists and its
            // CopyToParallel setting is Copy. The command is built on the masters of the selected
            // block edges.
            var copyBias = Handler.EdgeBiasToolOptionsGroup != null && Handler.EdgeBiasToolOptionsGroup.CopyToParallel == OblaLio.BlockModeler.BlockEdgeCopyToParallel.Copy;
            var master = Occurrence.GetMasters(blockEdges);
            return new BlockEdgeMeshParamsCommand(Window, master, inputs, copyBias, null, 0);
        }

        private ICommand UpdateFaceSizeControls(IEnumerable<IAnalysisMeshFaceControl> faceControls)
        {
            var faces = faceControls.SelectMany(item => item.Faces).ToList();
            if (!faces.Any())
                return null;

            // Face controls always get element-size mode with ProgramControlled behavior and the
            // cached element size, whatever the handler's current size mode is.
            var behavior = AnalysisSizeControlBehavior.ProgramControlled;
            var inputs = new SizeControlInputs
            {
                SizeMode = AnalysisEdgeControlSizeMode.ElementSize,
                ElementSize = Handler.CachedElementSize,
                Behavior = behavior
            };

            return new AmiCreateFaceSizeControlCommand(Window, faces, inputs);
        }

        private SizeControlInputs GetCurrentEdgeSizeInputs()
        {
            // Element-size mode maps to ProgramControlled behavior. Every other mode, including
            // EdgeDivision, maps to MoveNode.
            AnalysisSizeControlBehavior behavior = Handler.ElementSizeMode == AnalysisEdgeControlSizeMode.ElementSize
                ? AnalysisSizeControlBehavior.ProgramControlled
                : AnalysisSizeControlBehavior.MoveNode;

            var inputs = new SizeControlInputs
            {
                SizeMode = Handler.ElementSizeMode,
                ElementSize = Handler.CachedElementSize,
                Behavior = behavior,
                NumberDivision = Handler.CachedDivision
            };

            // With no bias options group, the inputs carry no bias settings.
            if (Handler.EdgeBiasToolOptionsGroup == null)
                return inputs;

            inputs.Bias = Handler.EdgeBiasToolOptionsGroup.BiasType;
            // For any bias type other than None, the option is always recorded as BiasFactor with
            // a zero growth rate. When the group's own option is InitialDistance, the factor is
            // forced to 1 instead of the group's value.
            if (inputs.Bias != AnalysisMeshControlBiasType.None)
            {
                inputs.BiasOption = BiasOptions.BiasFactor;
                inputs.BiasGrowthRate = Convert.ToDouble(0);
                inputs.BiasFactor = Convert.ToDouble(Handler.EdgeBiasToolOptionsGroup.BiasFactor.Value);

                if (Handler.EdgeBiasToolOptionsGroup.BiasOptions == BiasOptions.InitialDistance)
                {
                    inputs.BiasFactor = 1;
                }
            }

            return inputs;
        }


        /// <summary>
        /// Checks edge controls first, then beams, then block edges. Each must use EdgeDivision,
        /// and all must share one count. For example, two edges at 4 and a block edge at 4 give 4.
        /// If one edge is at 5, or a block edge has only 1 division, the whole check fails.
        /// </summary>
        private static bool TryGetCommonNumberOfDivisions(ICollection<IEvaluation> selection, AnalysisSizeControlBehavior currentBehavior, out int numDivisions)
        {
            bool hasNumDivions = false;
            int divisions = 0;
            var expandedSelection = selection.ToList();
            // A selected edge without a control maps to null. The null-conditional comparison then
            // counts it as not EdgeDivision, so the check fails.
            var edgeControls = expandedSelection.OfType<INominalEdge>().Select(AnalysisMeshEdgeControl.GetControl).ToList();
            edgeControls.AddRange(expandedSelection.OfType<IAnalysisMeshEdgeControl>());
            foreach (IAnalysisMeshEdgeControl evaluation in edgeControls)
            {
                if (evaluation?.SizeMode != AnalysisEdgeControlSizeMode.EdgeDivision || !evaluation.EdgeDivision.HasValue)
                {
                    return TryGetHelper.Failed(out numDivisions);
                }
                if (hasNumDivions && divisions != evaluation.EdgeDivision.Value)
                {
                    return TryGetHelper.Failed(out numDivisions);
                }
                divisions = evaluation.EdgeDivision.Value;
                hasNumDivions = true;
            }
            var beams = AmiToolHelper.GetBeamsFromSelection(expandedSelection);
            if (beams.Any())
            {
                foreach (IAnalysisMeshBeamSizeControl evaluation in beams.Select(AnalysisMeshBeamSizeControl.GetControl))
                {
                    if (evaluation?.SizeMode != AnalysisEdgeControlSizeMode.EdgeDivision || !evaluation.EdgeDivision.HasValue)
                    {
                        return TryGetHelper.Failed(out numDivisions);
                    }
                    if (hasNumDivions && divisions != evaluation.EdgeDivision.Value)
                    {
                        return TryGetHelper.Failed(out numDivisions);
                    }
                    divisions = evaluation.EdgeDivision.Value;
                    hasNumDivions = true;
                }
            }
            foreach (var target in expandedSelection.OfType<IBlockEdge>())
            {
                var inputs = new SizeControlInputs { Behavior = currentBehavior };
                BlockingHelper.GetEdgeMeshParams(target, ref inputs);
                // Block edges need more than one division, while edge and beam controls only need
                // a value to be present.
                if (inputs.SizeMode != AnalysisEdgeControlSizeMode.EdgeDivision || inputs.NumberDivision <= 1)
                {
                    return TryGetHelper.Failed(out numDivisions);
                }
                if (hasNumDivions && divisions != inputs.NumberDivision)
                {
                    return TryGetHelper.Failed(out numDivisions);
                }
                divisions = inputs.NumberDivision;
                hasNumDivions = true;
            }
            // Faces and bodies are not examined. A selection with nothing that carries divisions
            // leaves the count at 0, so the result is false.
            numDivisions = divisions;
            return divisions > 0;
        }

        /// <summary>
        /// Uses the same pattern as the division check, in the order edge controls, block edges,
        /// face controls, beams. Sizes are compared with Accuracy.EqualLengths, so values within
        /// length tolerance count as equal, rather than exact matches.
        /// </summary>
        private static bool TryGetCommonElementSize(ICollection<IEvaluation> selection, out double elementSize)
        {
            var hasEleSize = false;
            var eleSize = 0d;
            var edgeControls = selection.OfType<INominalEdge>().Select(AnalysisMeshEdgeControl.GetControl).ToList();
            edgeControls.AddRange(selection.OfType<IAnalysisMeshEdgeControl>());
            foreach (var bevaluation in edgeControls)
            {
                if (bevaluation?.SizeMode != AnalysisEdgeControlSizeMode.ElementSize || !bevaluation.ElementSize.HasValue)
                {
                    return TryGetHelper.Failed(out elementSize);
                }
                if (hasEleSize && !Accuracy.EqualLengths(eleSize, bevaluation.ElementSize.Value))
                {
                    return TryGetHelper.Failed(out elementSize);
                }
                eleSize = bevaluation.ElementSize.Value;
                hasEleSize = true;
            }
            foreach (var evaluation in selection.OfType<IBlockEdge>())
            {
                SizeControlInputs inputs = new SizeControlInputs();
                BlockingHelper.GetEdgeMeshParams(evaluation, ref inputs);
                // When ElementSize has no value, the lifted comparison with 0 is false, so the
                // edge is not rejected here and is counted below with size 0.
                if (inputs.SizeMode != AnalysisEdgeControlSizeMode.ElementSize || inputs.ElementSize <= 0)
                {
                    return TryGetHelper.Failed(out elementSize);
                }
                double nextSize = inputs.ElementSize.HasValue ? inputs.ElementSize.Value : 0;
                if (hasEleSize && !Accuracy.EqualLengths(eleSize, nextSize))
                {
                    return TryGetHelper.Failed(out elementSize);
                }
                eleSize = nextSize;
                hasEleSize = true;
            }

            var faceControls = selection.OfType<INominalFace>().Select(AnalysisMeshFaceControl.GetControl).ToList();
            faceControls.AddRange(selection.OfType<IAnalysisMeshFaceControl>());
            foreach (var mfevaluation in faceControls)
            {
                // Face controls are not checked for size mode. A present ElementSize is enough. A
                // selected face without a control gives null and fails.
                if (mfevaluation == null ||  !mfevaluation.ElementSize.HasValue)
                {
                    return TryGetHelper.Failed(out elementSize);
                }

                if (hasEleSize && !Accuracy.EqualLengths(eleSize, mfevaluation.ElementSize.Value))
                {
                    return TryGetHelper.Failed(out elementSize);
                }
                eleSize = mfevaluation.ElementSize.Value;
                hasEleSize = true;
            }

            var beams = AmiToolHelper.GetBeamsFromSelection(selection);
            if (beams.Any())
            {
                foreach (var msevaluation in beams.Select(AnalysisMeshBeamSizeControl.GetControl))
                {
                    if (msevaluation?.SizeMode != AnalysisEdgeControlSizeMode.ElementSize || !msevaluation.ElementSize.HasValue)
                    {
                        return TryGetHelper.Failed(out elementSize);
                    }
                    if (hasEleSize && !Accuracy.EqualLengths(eleSize, msevaluation.ElementSize.Value))
                    {
                        return TryGetHelper.Failed(out elementSize);
                    }
                    eleSize = msevaluation.ElementSize.Value;
                    hasEleSize = true;
                }
            }
            elementSize = eleSize;
            // Succeeds only if the final size differs from zero within length tolerance. An empty
            // or unrelated selection leaves it at 0 and fails.
            return Accuracy.CompareLength(eleSize, 0.0) != 0;
        }
        #endregion

        #region Fields

        bool ICustomSortSelectionPostFilter.TryGetComparer(out IComparer<SelectionHit> comparer)
        {
            // Selection hit ordering is taken entirely from the handler.
            return Handler.TryGetComparer(out comparer);
        }

        private class AddSizeControlPickboxPlugin : PickboxPlugin
        {
            private readonly AmiSizeControlTool tool;

            // This constructor needed for creation through reflection
            public AddSizeControlPickboxPlugin(AmiSizeControlTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
                : base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }

            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                // Only the targets of the pickbox hits are forwarded. The original selection is
                // ignored.
                tool.OnPickBoxSelect(pickboxSelection.Select(selectionPoint => selectionPoint.Target).ToList());
            }
        }

        /// <summary>
        /// Set by RestoreFromToolProxy. TryGetDimensionValue and SetDimensionValue read it for the
        /// action, and UpdateSizeControlAndDimensionValue reads it for the named selection.
        /// </summary>
        private IAmiSizeControlToolProxy lastProxy;

        #endregion

        public void OnPickBoxSelect(ICollection<IEvaluation> selection)
        {
            // The mini toolbar is closed and reopened only when the pick includes a body, face,
            // edge or block edge, and it is not reopened in source-edge mode. The handler always
            // receives the selection, even an empty one.
            if (selection.Where(topo => topo is INominalBody || topo is INominalFace || topo is INominalEdge || topo is IBlockEdge).ToList().Any())
            {
                Window.CloseMiniToolbar();
                if (Handler.SizeToolSelectionMode != AmiSizeControlToolHandler.SizeToolMode.SelectSourceEdge)
                    Window.ShowMiniToolbar(this);
            }
            Handler.HandlePickboxOrKeyboardSelection(selection);
        }
    }
}
