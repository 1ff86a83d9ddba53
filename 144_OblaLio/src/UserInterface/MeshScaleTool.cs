/*
 * Provides an interactive scale tool for meshes. Meshes come from the primary selection, the scale
 * origin from the last secondary-selected item that yields a point, and an optional coordinate
 * system sets the axes. Three axis flags choose the mode: with all three on, one uniform handle is
 * built; otherwise one handle per axis is built and unchecked axes are greyed. Handles are rebuilt
 * through ResetHandles and SetupHandles, and a drag creates a ScaleCommand in OnDragStart, then
 * updates and applies it on each OnDragged. The Mode property ties the tool state to
 * Window.NextSelectionAlt, so origin picking goes through the secondary selection.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    partial class MeshScaleTool : Tool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasToolOptions, ISelectionPostFilter, IHasToolHints
    {
        #region Hud stuff

        public string CommandName => "AdditiveMfgScaleTool";

        public string ToolState => string.Empty;

        /// <summary>
        /// Builds a list from an empty collection, so the HUD receives no gesture hints from this
        /// tool.
        /// </summary>
        public IList<UICommand> GestureHints => Collections.EmptyCollection<UICommand>.Default.ToList();

        /// <summary>
        /// Exists only between an enabling and a disabling call of InitializeExtendedOptions; it is
        /// null otherwise.
        /// </summary>
        public HudMeshScaleToolExtendedOptionsGroup scaleToolExtendedOptionsGroup;
        private bool _isExpanded;
        /// <summary>
        /// Stores the flag only; the setter returns early when the value is unchanged and raises no
        /// notification.
        /// </summary>
        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (_isExpanded == value)
                {
                    return;
                }

                _isExpanded = value;
            }
        }

        /// <summary>
        /// With enable set, a new group is created for the panel and its input controls are added
        /// to that panel. Without it, the existing group is disposed and cleared, so calls must
        /// alternate, enabling first.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                scaleToolExtendedOptionsGroup = new HudMeshScaleToolExtendedOptionsGroup(extended);
                scaleToolExtendedOptionsGroup.AddInputControls(extended);
            }
            else
            {
                scaleToolExtendedOptionsGroup.Dispose();
                scaleToolExtendedOptionsGroup = null;
            }
        }
        // IHasExpandedHudViewModelInfo
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
        }
        /// <summary>
        /// Adds nothing to the primary panel; this tool's controls come from InitializeToolOptions
        /// and InitializeExtendedOptions.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        #endregion

        #region additonal tool options
        /// <summary>
        /// Each axis flag reads and writes its PersistentToolOption field. GetScalingType,
        /// SetupHandles and the checkbox command handlers all go through these properties.
        /// </summary>
        private bool ScaleXDirection
        {
            get => scaleXDirectionCheckBox.CurrentValue;
            set => scaleXDirectionCheckBox.CurrentValue = value;
        }
        private bool ScaleYDirection
        {
            get => scaleYDirectionCheckBox.CurrentValue;
            set => scaleYDirectionCheckBox.CurrentValue = value;
        }
        private bool ScaleZDirection
        {
            get => scaleZDirectionCheckBox.CurrentValue;
            set => scaleZDirectionCheckBox.CurrentValue = value;
        }
        /// <summary>
        /// Enabling subscribes one handler to the group's ValueChanged event and to the
        /// CheckedChanged event of each of the three checkboxes. Disabling removes those same four
        /// subscriptions before the group is disposed and dropped.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new MeshScaleOptionsGroup(optionsPanel);
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
                optionsGroup.CheckBoxItemX.CheckedChanged += optionsGroup_ValueChanged;
                optionsGroup.CheckBoxItemY.CheckedChanged += optionsGroup_ValueChanged;
                optionsGroup.CheckBoxItemZ.CheckedChanged += optionsGroup_ValueChanged;
            }
            else
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                optionsGroup.CheckBoxItemX.CheckedChanged -= optionsGroup_ValueChanged;
                optionsGroup.CheckBoxItemY.CheckedChanged -= optionsGroup_ValueChanged;
                optionsGroup.CheckBoxItemZ.CheckedChanged -= optionsGroup_ValueChanged;
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        /// <summary>
        /// Does nothing. The axis flags are toggled by the ScaleXDirectionCheckBox-style command
        /// handlers registered in SetCommandHandlers, whose names match the checkbox identifiers.
        /// </summary>
        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
        }
        UserControl IHasToolOptions.OptionsPanel => null;
        string IHasToolOptions.OptionsPanelName => string.Empty;

        public event EventHandler PanelChanged;
        /// <summary>
        /// Raises PanelChanged with this tool as sender, and only when a handler is attached.
        /// </summary>
        private void OnPanelChanged(EventArgs e)
        {
            if (!(PanelChanged is null))
            {
                PanelChanged(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Chooses what the next click picks: meshes in the primary selection, an origin in the
        /// secondary selection, or a coordinate system that orients the axes.
        /// </summary>
        private enum ToolMode
        {
            SelectMesh,
            SelectOrigin,
            SelectFrame,
        }

        /// <summary>
        /// Derived from the three axis flags by GetScalingType, and used to choose between the
        /// single uniform handle and the per-axis handles.
        /// </summary>
        private enum ScaleMode
        {
            UniformScale,
            NonUniformScale,
        }

        private sealed partial class MeshScaleOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly ICheckBoxOption checkBoxItemX;
            private readonly ICheckBoxOption checkBoxItemY;
            private readonly ICheckBoxOption checkBoxItemZ;

            /// <summary>
            /// Creates the X, Y and Z checkboxes and adds them to SubItems in that same order.
            /// Their identifiers are the names of the UI commands that toggle the axis flags.
            /// </summary>
            public MeshScaleOptionsGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
                checkBoxItemX = CreateCheckBox("ScaleXDirectionCheckBox");
                checkBoxItemY = CreateCheckBox("ScaleYDirectionCheckBox");
                checkBoxItemZ = CreateCheckBox("ScaleZDirectionCheckBox");
                SubItems.Add(checkBoxItemX);
                SubItems.Add(checkBoxItemY);
                SubItems.Add(checkBoxItemZ);
            }

            public ICheckBoxOption CheckBoxItemX => checkBoxItemX;
            public ICheckBoxOption CheckBoxItemY => checkBoxItemY;
            public ICheckBoxOption CheckBoxItemZ => checkBoxItemZ;
            protected override string HeaderText => Resources.MeshScaleOptionsTitle;
            protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;
        }

        public override SectionMode SupportedModes => SectionMode.FaceSection;

        /// <summary>
        /// The base state is set first. Then the command handlers, the preselection handler and the
        /// selection post filter are attached or detached, and the three option values are
        /// transferred with the same flag. Only when enabling is CurrentScaleMode recomputed, after
        /// the transfers, so the mode matches the values just transferred.
        /// </summary>
        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                base.IsEnabled = value;
                SetCommandHandlers(value);
                if (value)
                    Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                else
                    Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                if (value)
                    Window.PushSelectionPostFilter(this, true);
                else
                    Window.PopSelectionPostFilter(this, true);
                scaleXDirectionCheckBox.TransferValue(this, value);
                scaleYDirectionCheckBox.TransferValue(this, value);
                scaleZDirectionCheckBox.TransferValue(this, value);
                if (value)
                {
                    CurrentScaleMode = GetScalingType();
                }
            }
        }

        /// <summary>
        /// For a left press, mouseDownInHandle records whether the press began on a handle.
        /// OnDragStart and OnDragged use it to choose between that handle's axis and the combined
        /// AxisDirection. When secondary picking is active and no handle is hit, the secondary
        /// selection and the cached origin are cleared, so the click sets a new origin.
        /// </summary>
        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (eventArgs.Button == MouseButtons.Left)
            {
                mouseDownInHandle = SelectedHandle != null;
                if (SelectedHandle != null)
                    FocusedHandle = SelectedHandle;
                if (Window.NextSelectionAlt && (SelectedHandle == null))
                {
                    ((IHasSelection)(Window.RootContext)).ClearSecondarySelection();
                    this.selectedOriginPoint = null;
                }
            }
            base.OnMouseDown(eventArgs, cursorRay);
        }

        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // In frame mode, the preselected item is stored as the frame when it is a coordinate
            // system, and the tool returns to mesh mode. Any other preselection clears the stored
            // frame, so ScaleHandleFrame falls back to the secondary selection or the world axes.
            // Handles are rebuilt either way because the axis directions may change.
            if ((Mode == ToolMode.SelectFrame))
            {
                var possibleCoordSys = ((IHasSelection)Window.RootContext).Preselection as ICoordinateSystem;
                if (possibleCoordSys != null)
                {
                    selectedCoordinateSystem = possibleCoordSys;
                    Mode = ToolMode.SelectMesh;
                }
                else
                {
                    selectedCoordinateSystem = null;
                }
                ResetHandles();
                eventArgs.Cancel = true;
            }
            base.OnMouseUp(eventArgs, cursorRay);
        }

        /// <summary>
        /// The base handler runs first. The tool then stops if the event was cancelled, a drag is
        /// running or the view is being manipulated. Otherwise, with cursor hints on and something
        /// selected, dynamic geometry is redrawn on each move.
        /// </summary>
        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            base.OnMouseMove(eventArgs, cursorRay);
            if (eventArgs.Cancel)
                return;
            if (IsDragging)
                return;
            if (Window.ViewManipulation != ViewManipulation.Normal)
                return;
            if (UserSettings.Default.ShowCursorHints && CurrentContext.Selection.Count > 0)
                Window.UpdateScenes(UpdateSceneType.DynamicGeometry);

        }

        /// <summary>
        /// Ignored while dragging. The check is true when any selected item is a mesh, not exactly
        /// one. In secondary mode, the last secondary item overwrites the cached origin. With no
        /// mesh selected outside that mode, the handles are removed. Clearing autoAdvanced lets the
        /// Mode getter jump to origin picking again.
        /// </summary>
        protected override void Window_SelectionChanged(object sender, SelectionEventArgs eventArgs)
        {
            if (IsDragging)
                return;
            bool selectOneMesh = ((IHasSelection)(Window.RootContext)).Selection.Any((e) => e is IMesh);
            if (Window.NextSelectionAlt)
            {
                var possibleCoordSys = ((IHasSelection)(Window.RootContext)).SecondarySelection.LastOrDefault();
                if (possibleCoordSys != null)
                    this.selectedOriginPoint = PullSelectionCache.GetPointFromObject(possibleCoordSys);
            }
            else if (!selectOneMesh)
            {
                RemoveHandles();
            }
            if (selectOneMesh)
            {
                if (SelectedOriginPoint != null)
                {
                    CurrentScaleMode = GetScalingType();
                }
            }
            autoAdvanced = false;
            ResetHandles();
        }

        /// <summary>
        /// Adds the mesh, origin and coordinate system guide buttons in that order. Their execute
        /// and update handlers are registered in SetCommandHandlers.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMeshScaleSelectMesh"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMeshScaleSelectOrigin"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideMeshScaleSelectCoordSys"));
        }

        /// <summary>
        /// Clears uniformHandle before the base reset, so no handle from the previous setup is
        /// kept.
        /// </summary>
        protected override void ResetHandles()
        {
            uniformHandle = null;
            base.ResetHandles();
        }

        /// <summary>
        /// Keeps only the IMesh items of the primary selection and builds a new list on each read;
        /// other selected items are never scaled.
        /// </summary>
        ICollection<IEvaluation> SelectedMeshes => OblaLio.Collections.Walk.Filter<IMesh>(((IHasSelection)Window.RootContext).Selection).ToList<IEvaluation>();

        /// <summary>
        /// The mode is uniform only when all three flags are on. For example, X and Y on with Z off
        /// gives NonUniformScale.
        /// </summary>
        private ScaleMode GetScalingType()
        {
            if (ScaleXDirection && ScaleYDirection && ScaleZDirection)
                return ScaleMode.UniformScale;
            return ScaleMode.NonUniformScale;
        }

        /// <summary>
        /// Computed on every read. The position comes from SelectedOriginPoint. The axes come from
        /// the stored coordinate system if there is one, otherwise from the first coordinate system
        /// in the secondary selection, which also supplies the position when no origin is known.
        /// With neither, the frame sits at the world origin with Direction.DirX and Direction.DirY;
        /// DirZ comes from the Frame built from them.
        /// </summary>
        Frame ScaleHandleFrame
        {
            get
            {
                var handlePosition = this.SelectedOriginPoint;
                var dirX = Direction.DirX;
                var dirY = Direction.DirY;
                if (selectedCoordinateSystem != null)
                {
                    dirX = selectedCoordinateSystem.DirX;
                    dirY = selectedCoordinateSystem.DirY;
                }
                else
                {
                    foreach (IEvaluation target in ((IHasSelection)this.CurrentContext).SecondarySelection)
                    {
                        ICoordinateSystem coordSys = target as ICoordinateSystem;
                        if (!(coordSys is null))
                        {
                            dirX = coordSys.DirX;
                            dirY = coordSys.DirY;
                            if (handlePosition.HasValue)
                            {
                                break;
                            }
                            handlePosition = new Point3D?(coordSys.Origin);
                            break;
                        }
                    }
                }
                if (!handlePosition.HasValue)
                {
                    handlePosition = new Point3D?(Frame.World.Origin);
                }
                return new Frame(handlePosition.Value, dirX, dirY);
            }
        }

        /// <summary>
        /// Reading this caches the point, so later reads return it even after the secondary
        /// selection changes. It is cleared in OnMouseDown or replaced in Window_SelectionChanged.
        /// Null means no secondary item yields a point.
        /// </summary>
        Point3D? SelectedOriginPoint
        {
            get
            {
                if (selectedOriginPoint.HasValue)
                {
                    return selectedOriginPoint;
                }
                // With several secondary items, the most recently added one is used.
                var target = ((IHasSelection)Window.RootContext).SecondarySelection.LastOrDefault();
                if (target != null)
                {
                    selectedOriginPoint = PullSelectionCache.GetPointFromObject(target);
                }
                return selectedOriginPoint;
            }
        }

        /// <summary>
        /// Needs at least one selected mesh and an origin, or no handles are built. Uniform mode
        /// builds one focused handle at the location ScalePuller gives for a null direction.
        /// Non-uniform mode builds a handle for every axis, including unchecked ones, which are
        /// hidden and greyed. The handles are therefore added in X, Y, Z order, matching the 0, 1,
        /// 2 indices used by lastSelectedNonUniformHandle and GetActiveNonUniformHandleIndex.
        /// </summary>
        protected override void SetupHandles()
        {
            var selectedMeshes = SelectedMeshes;
            if (selectedMeshes == null || selectedMeshes.Count == 0) return;
            Point3D? selectedOriginPoint = SelectedOriginPoint;
            if (selectedOriginPoint == null)
                return;
            Point3D point, point2;
            switch (CurrentScaleMode)
            {
                case ScaleMode.UniformScale:
                    if (!ScalePuller.TryGetHandleLocation(CurrentContext, selectedMeshes, selectedOriginPoint.Value, null, out point))
                    {
                        break;
                    }
                    this.uniformHandle = new ScaleBodyHandle(Window, selectedOriginPoint.Value, point);
                    base.AddHandle(this.uniformHandle);
                    base.FocusedHandle = this.uniformHandle;
                    break;
                case ScaleMode.NonUniformScale:
                    // The colors are red for the frame's X axis, green for Y and cyan for Z;
                    // ScaleHandleFrame is recomputed for each of these reads.
                    axes = new List<ScaleAxis>();
                    axes.Add(new ScaleAxis(ScaleHandleFrame.DirX, Color.Red));
                    axes.Add(new ScaleAxis(ScaleHandleFrame.DirY, Color.Green));
                    axes.Add(new ScaleAxis(ScaleHandleFrame.DirZ, Color.Cyan));
                    foreach (var axis in axes)
                    {
                        // If ScalePuller finds no location for an axis, setup stops there, so no
                        // later axes get handles and no focus is restored.
                        if (!ScalePuller.TryGetHandleLocation(CurrentContext, selectedMeshes, selectedOriginPoint.Value, axis.direction, out point2))
                        {
                            return;
                        }
                        // An axis is matched by comparing its direction with each frame axis, and
                        // the matching flag decides whether the handle is shown.
                        var show = false;
                        if (axis.direction == ScaleHandleFrame.DirX)
                            show = ScaleXDirection;
                        if (axis.direction == ScaleHandleFrame.DirY)
                            show = ScaleYDirection;
                        if (axis.direction == ScaleHandleFrame.DirZ)
                            show = ScaleZDirection;
                        var handle = new ScaleBodyDirectionHandle(Window, selectedOriginPoint.Value, point2, axis.direction, axis.color, show);
                        this.AddHandle(handle);
                        if (axis.direction == ScaleHandleFrame.DirX)
                            handle.IsGreyed = !ScaleXDirection;
                        if (axis.direction == ScaleHandleFrame.DirY)
                            handle.IsGreyed = !ScaleYDirection;
                        if (axis.direction == ScaleHandleFrame.DirZ)
                            handle.IsGreyed = !ScaleZDirection;
                    }


                    // Focus returns to the handle last used. If that handle is greyed, focus moves
                    // to the first handle that isn't greyed, and stays on the greyed one only if
                    // every handle is greyed. For example, last index 1 (Y) with Y off and X on
                    // focuses X.
                    if (FocusedHandle is null)
                    {
                        var keepHandle = Handles[lastSelectedNonUniformHandle];
                        if (((IGreyableHandle)keepHandle).IsGreyed)
                            keepHandle = Handles.FirstOrDefault(h => !((IGreyableHandle)h).IsGreyed) ?? keepHandle;
                        FocusedHandle = keepHandle;
                    }
                    break;
            }
        }

        /// <summary>
        /// Tab cycles the focus only when no drag is running; the key is still passed to the base
        /// handler.
        /// </summary>
        protected override void Window_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar == '\t') && !IsDragging)
                AdvanceHandleSelection();
            base.Window_KeyPress(sender, e);
        }

        /// <summary>
        /// Example: three handles, focus on index 1 and index 2 greyed. At i=1 the index is 2,
        /// which is skipped; at i=2 the index is 0, which gets focus and is stored as
        /// lastSelectedNonUniformHandle. At i equal to Count the index returns to the focused
        /// handle itself, so a lone handle that isn't greyed keeps focus.
        /// </summary>
        protected void AdvanceHandleSelection()
        {
            if (FocusedHandle is null)
                return;
            var start = Handles.IndexOf(FocusedHandle);
            for (int i = 1; i <= this.Handles.Count; i += 1)
            {
                var nextPos = (start + i) % Handles.Count;
                var item = Handles[nextPos];
                if (item is null)
                    return;
                // The search starts after the focused handle and focuses the next non-greyed
                // handle, wrapping with the modulo.
                if (!((IGreyableHandle)item).IsGreyed)
                {
                    FocusedHandle = item;
                    lastSelectedNonUniformHandle = nextPos;
                    return;
                }
            }
        }

        /// <summary>
        /// With no selected meshes, no command is created. Uniform mode scales about the uniform
        /// handle's track start by the absolute drag value. Non-uniform mode needs a direction, a
        /// positive scale and a start point from the active handle. It scales along that handle's
        /// axis when the press began on a handle, and along AxisDirection otherwise, passing
        /// ScaleHandleFrame. It then records which axis handle was used.
        /// </summary>
        protected override void OnDragStart(object sender, EventArgs eventArgs)
        {
            ICollection<IEvaluation> objectsToScale = SelectedMeshes;
            if (objectsToScale is null || objectsToScale.Count is 0)
                return;

            Direction axisDir;
            double scale;
            switch (CurrentScaleMode)
            {
                case ScaleMode.UniformScale:
                    scale = uniformHandle.DragValue;
                    scaleCommand = new ScaleCommand(Window, CurrentContext, objectsToScale, uniformHandle.Track.StartPoint, Math.Abs(scale));
                    break;
                case ScaleMode.NonUniformScale:
                    if (GetDirectionFromFocusedHandle(out axisDir)
                        && GetScaleFromFocusedHandle(out double dragValue)
                        && GetStartPointFromFocusedHandle(out Point3D startPoint))
                    {
                        scaleCommand = new ScaleCommand(Window, CurrentContext, objectsToScale, startPoint, Math.Abs(dragValue), mouseDownInHandle ? axisDir : AxisDirection, false, ScaleHandleFrame);
                        this.lastSelectedNonUniformHandle = GetActiveNonUniformHandleIndex();
                    }
                    break;
            }
        }


        /// <summary>
        /// Each drag event updates the command from OnDragStart and applies it to the session. When
        /// the press did not begin on a handle, the factor along the combined direction is
        /// stretched by the cosine of its angle to the active axis. For example, with X and Y on
        /// the combined direction is at 45 degrees to each, the cosine is about 0.707, and a factor
        /// of 1.2 becomes 1 + 0.2 / 0.707, about 1.283.
        /// </summary>
        protected override void OnDragged(object sender, DragEventArgs eventArgs)
        {
            Direction axisDir;
            double scale;
            switch (CurrentScaleMode)
            {
                case ScaleMode.UniformScale:
                    GetScaleFromDragValue(eventArgs, out scale);
                    scaleCommand.Update(uniformHandle.Track.StartPoint, Math.Abs(scale));
                    Session.ApplyCommand(scaleCommand);
                    break;
                case ScaleMode.NonUniformScale:
                    if (GetDirectionFromFocusedHandle(out axisDir)
                        && GetScaleFromDragValue(eventArgs, out var scaleFactor)
                        && GetStartPointFromFocusedHandle(out var startPoint))
                    {
                        scaleCommand.Update(startPoint,
                            mouseDownInHandle ? Math.Abs(scaleFactor) : 1 + (Math.Abs(scaleFactor) - 1 ) / Math.Cos(AngleHelper.GetAngle(AxisDirection, axisDir)),
                            mouseDownInHandle ? axisDir : AxisDirection);
                        Session.ApplyCommand(scaleCommand);
                    }
                    break;
            }
        }
        /// <summary>
        /// Gathers the handles that aren't greyed and are track handles into a set, then adds their
        /// directions, normalizing after each addition. For example, with X and Y on: Zero plus X
        /// gives X, and X plus Y normalized gives about (0.707, 0.707, 0) in frame terms.
        /// </summary>
        private Direction AxisDirection 
        {
            get 
            {
                var Dirs = new HashSet<TrackTransformHandle>();
                foreach (IInteractionHandler item in this.Handles)
                {
                    IGreyableHandle greyableHandle = item as IGreyableHandle;
                    if (greyableHandle != null && !greyableHandle.IsGreyed)
                    {
                        TrackTransformHandle trackTransformHandle = item as TrackTransformHandle;
                        if (trackTransformHandle != null)
                        {
                            Dirs.Add(trackTransformHandle);
                        }
                    }
                }
                Direction Dir = Direction.Zero;
                foreach (var trackTransformHandle in Dirs)
                    Dir = (Dir + trackTransformHandle.Direction).Direction;
                return Dir;
            }
        }

        /// <summary>
        /// The origin marker is a yellow sphere with a radius of five pixels, scaled by pixelSize
        /// so its screen size stays fixed. It is drawn before the base draws the handles.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (SelectedOriginPoint != null)
                render.DrawSphere(SelectedOriginPoint.Value, pixelSize * 5, Color.Yellow);
            return base.Render(render, pixelSize, highLight);
        }

        /// <summary>
        /// Like the two helpers below it, this needs both a focused and an active handle. On
        /// failure it leaves Point3D.Origin in the out value and returns false.
        /// </summary>
        protected bool GetStartPointFromFocusedHandle(out Point3D startPoint)
        {
            startPoint = Point3D.Origin;
            if (this.FocusedHandle is null)
                return false;
            if (this.ActiveHandle is null)
                return false;
            startPoint = this.ActiveHandle.Track.StartPoint;
            return true;
        }

        /// <summary>
        /// Also fails when the active handle's direction is Zero, so callers never get a zero axis
        /// with a true result.
        /// </summary>
        protected bool GetDirectionFromFocusedHandle(out Direction direction)
        {
            direction = Direction.Zero;
            if (this.FocusedHandle is null)
                return false;
            if (this.ActiveHandle is null)
                return false;
            direction = this.ActiveHandle.Direction;
            if (direction != Direction.Zero)
                return true;
            return false;
        }

        /// <summary>
        /// Returns false for a zero or negative drag value, so OnDragStart builds no non-uniform
        /// command in that case.
        /// </summary>
        protected bool GetScaleFromFocusedHandle(out double scale)
        {
            scale = 0;
            if (this.FocusedHandle is null)
                return false;
            if (this.ActiveHandle is null)
                return false;
            scale = this.ActiveHandle.DragValue;
            if (scale > 0)
                return true;
            return false;
        }

        /// <summary>
        /// For a driven handle whose 1 minus value is positive beyond the length tolerance, the
        /// value is mapped to 1 / (1 - value). For example, 0.5 becomes 2 and 0.2 becomes 1.25. The
        /// absolute value is returned, and false only when it is zero.
        /// </summary>
        protected bool GetScaleFromDragValue(DragEventArgs eventArgs, out double scale)
        {
            scale = 0;
            if (this.FocusedHandle is null)
                return false;
            if (this.ActiveHandle is null)
                return false;
            var tmp = eventArgs.Value;
            if (ActiveHandle.IsDriven && Accuracy.LengthIsPositive(1 - tmp))
                tmp = 1 / (1 - tmp);
            scale = Math.Abs(tmp);
            if (scale > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Maps the active axis to 0, 1 or 2 in the order SetupHandles adds handles. It returns -1
        /// when the direction matches no frame axis, as with Zero when there is no active handle.
        /// </summary>
        protected int GetActiveNonUniformHandleIndex()
        {
            GetDirectionFromFocusedHandle(out var axisDir);
            if(axisDir == ScaleHandleFrame.DirX)
                return 0;
            if(axisDir == ScaleHandleFrame.DirY)
                return 1;
            if(axisDir == ScaleHandleFrame.DirZ)
                return 2;
            return -1;
        }

        /// <summary>
        /// Turns all three axes back on, switches to uniform mode and rebuilds the handles, so the
        /// tool is never left with no axis enabled.
        /// </summary>
        private void SetToUniformScaling()
        {
            ScaleXDirection = true;
            ScaleYDirection = true;
            ScaleZDirection = true;
            this.CurrentScaleMode = ScaleMode.UniformScale;
            ResetHandles();
        }

        /// <summary>
        /// The add flag registers the handlers when true and removes them when false. This covers
        /// the three guide commands and the three axis checkboxes, whose names match the checkbox
        /// and option identifiers.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideMeshScaleSelectMesh", ToolGuideMeshScaleSelectMesh_Execute, ToolGuideMeshScaleSelectMesh_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideMeshScaleSelectOrigin", ToolGuideMeshScaleSelectOrigin_Execute, ToolGuideMeshScaleSelectOrigin_Update, add);
            UICommandHelper.SetCommandHandlers("ToolGuideMeshScaleSelectCoordSys", ToolGuideMeshScaleSelectCoordSys_Execute, ToolGuideMeshScaleSelectCoordSys_Update, add);

            UICommandHelper.SetCommandHandlers("ScaleXDirectionCheckBox", ScaleXDirectionCheckBox_Execute, ScaleXDirectionCheckBox_Update, add);
            UICommandHelper.SetCommandHandlers("ScaleYDirectionCheckBox", ScaleYDirectionCheckBox_Execute, ScaleYDirectionCheckBox_Update, add);
            UICommandHelper.SetCommandHandlers("ScaleZDirectionCheckBox", ScaleZDirectionCheckBox_Execute, ScaleZDirectionCheckBox_Update, add);
        }

        /// <summary>
        /// Like every command handler below, this does nothing while the tool is inactive.
        /// Switching to mesh mode rebuilds the handles.
        /// </summary>
        private void ToolGuideMeshScaleSelectMesh_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            Mode = ToolMode.SelectMesh;
            ResetHandles();
        }

        private void ToolGuideMeshScaleSelectMesh_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var cmd = (UICommand)sender;
            cmd.Checked = Mode == ToolMode.SelectMesh;
        }

        private void ToolGuideMeshScaleSelectOrigin_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            this.Mode = ToolMode.SelectOrigin;
            ResetHandles();
        }

        private void ToolGuideMeshScaleSelectOrigin_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var cmd = (UICommand)sender;
            cmd.Checked = Mode == ToolMode.SelectOrigin;
        }

        /// <summary>
        /// Does not rebuild the handles; that happens in OnMouseUp once a coordinate system is
        /// picked.
        /// </summary>
        private void ToolGuideMeshScaleSelectCoordSys_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            this.Mode = ToolMode.SelectFrame;
        }
        /// <summary>
        /// Enabled only in non-uniform mode, because the uniform handle is placed without any frame
        /// axis.
        /// </summary>
        private void ToolGuideMeshScaleSelectCoordSys_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var cmd = (UICommand)sender;
            cmd.Enabled = CurrentScaleMode == ScaleMode.NonUniformScale;
            cmd.Checked = Mode == ToolMode.SelectFrame;
        }

        /// <summary>
        /// Passes the frame's X axis; ScaleADirectionCheckBoxExecute compares it against the frame
        /// axes to choose which flag to flip.
        /// </summary>
        private void ScaleXDirectionCheckBox_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            ScaleADirectionCheckBoxExecute(this.ScaleHandleFrame.DirX);
        }
        private void ScaleXDirectionCheckBox_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var cmd = (UICommand)sender;
            cmd.Checked = ScaleXDirection;
        }

        private void ScaleYDirectionCheckBox_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            ScaleADirectionCheckBoxExecute(this.ScaleHandleFrame.DirY);
        }
        private void ScaleYDirectionCheckBox_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var cmd = (UICommand)sender;
            cmd.Checked = ScaleYDirection;
        }

        private void ScaleZDirectionCheckBox_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            ScaleADirectionCheckBoxExecute(this.ScaleHandleFrame.DirZ);
        }
        private void ScaleZDirectionCheckBox_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var cmd = (UICommand)sender;
            cmd.Checked = ScaleZDirection;
        }

        /// <summary>
        /// Flips the flag for the matching axis, recomputes the mode and rebuilds the handles. In
        /// non-uniform mode, the first handle that isn't greyed gets focus. If all flags are now
        /// off, SetToUniformScaling turns them all back on; for example, unchecking X while only X
        /// was on gives uniform mode with all three on. Uniform mode leaves frame picking, because
        /// it uses no frame.
        /// </summary>
        private void ScaleADirectionCheckBoxExecute(Direction dir)
        {
            if (dir == this.ScaleHandleFrame.DirX)
                ScaleXDirection = !ScaleXDirection;
            if (dir == this.ScaleHandleFrame.DirY)
                ScaleYDirection = !ScaleYDirection;
            if (dir == this.ScaleHandleFrame.DirZ)
                ScaleZDirection = !ScaleZDirection;
            CurrentScaleMode = this.GetScalingType();
            ResetHandles();
            if (this.CurrentScaleMode == ScaleMode.NonUniformScale)
            {
                var greyedHandle = Handles.FirstOrDefault(h => !((IGreyableHandle)h).IsGreyed);
                if (greyedHandle != null)
                    FocusedHandle = greyedHandle;
                if (!ScaleXDirection && !ScaleYDirection && !ScaleZDirection)
                {
                    SetToUniformScaling();
                }
            }
            if ((CurrentScaleMode == ScaleMode.UniformScale) && (Mode == ToolMode.SelectFrame))
                Mode = ToolMode.SelectMesh;
        }

        /// <summary>
        /// Acts as the selection post filter, so only items that suit the current mode can be
        /// picked: coordinate systems in frame mode, anything PullSelectionCache can turn into a
        /// point in origin mode, and meshes otherwise.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (Mode == ToolMode.SelectFrame)
                return target is ICoordinateSystem;
            else if (Mode == ToolMode.SelectOrigin)
                return PullSelectionCache.GetPointFromObject(target) != null;
            else
                return target is IMesh;
        }

        /// <summary>
        /// In mesh mode the preselection hit list is passed to ToolHelper.UpselectFacesToBodies; in
        /// the other modes the hits are left as they are.
        /// </summary>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            if (Mode == ToolMode.SelectMesh)
                ToolHelper.UpselectFacesToBodies(e);
        }

        /// <summary>
        /// The getter has side effects and checks these cases in order. First, once per selection
        /// change, a selected mesh without an origin sets autoAdvanced, turns secondary picking on
        /// and reports SelectOrigin. Next, a held Control key forces SelectMesh with secondary
        /// picking off. Then secondary picking on reports SelectOrigin. Otherwise the stored mode
        /// is reported, and secondary picking is synced to it. The setter compares against the
        /// getter's result, so those side effects run first, and a value equal to the reported mode
        /// is not stored.
        /// </summary>
        ToolMode Mode
        {
            get
            {
                if (!autoAdvanced && !Window.NextSelectionAlt)
                {
                    bool selectionMode = ((IHasSelection)(Window.RootContext)).Selection.Any((e) => e is IMesh);
                    if (selectionMode && !SelectedOriginPoint.HasValue)
                    {
                        autoAdvanced = true;
                        Window.NextSelectionAlt = true;
                        return ToolMode.SelectOrigin;
                    }
                }
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    Window.NextSelectionAlt = false;
                    return ToolMode.SelectMesh;
                }
                else if (Window.NextSelectionAlt)
                    return ToolMode.SelectOrigin;
                else
                {
                    Window.NextSelectionAlt = mode == ToolMode.SelectOrigin;
                    return mode;
                }
            }
            set
            {
                if (value == Mode)
                    return;
                switch (value)
                {
                    case ToolMode.SelectMesh:
                    case ToolMode.SelectFrame:
                        Window.NextSelectionAlt = false;
                        break;
                    case ToolMode.SelectOrigin:
                        Window.NextSelectionAlt = true;
                        break;
                }
                mode = value;
            }
        }
        /// <summary>
        /// Follows Mode, so reading the hint also runs the Mode getter's side effects; an unlisted
        /// mode yields an empty string.
        /// </summary>
        public string Hint
        {
            get
            {
                switch (Mode)
                {
                    case ToolMode.SelectMesh:
                        return HintResources.MeshScaleSelectMesh;
                    case ToolMode.SelectOrigin:
                        return HintResources.MeshScaleSelectOrigin;
                    case ToolMode.SelectFrame:
                        return HintResources.MeshScaleSelectFrame;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The option keys are the same strings as the checkbox identifiers and the UI command
        /// names.
        /// </summary>
        PersistentToolOption<bool> scaleXDirectionCheckBox;
        PersistentToolOption<bool> scaleYDirectionCheckBox;
        PersistentToolOption<bool> scaleZDirectionCheckBox;

        /// <summary>
        /// Creates the three axis options; the window goes to the base Tool.
        /// </summary>
        public MeshScaleTool(IInteractionWindow window)
            : base(window)
        {
            // All three axes start enabled; the tool never has zero active axes.
            scaleXDirectionCheckBox = new PersistentToolOption<bool>("ScaleXDirectionCheckBox", true);
            scaleYDirectionCheckBox = new PersistentToolOption<bool>("ScaleYDirectionCheckBox", true);
            scaleZDirectionCheckBox = new PersistentToolOption<bool>("ScaleZDirectionCheckBox", true);
        }

        MeshScaleOptionsGroup optionsGroup;

        /// <summary>
        /// Set only in uniform mode by SetupHandles, and cleared by every ResetHandles.
        /// </summary>
        ScaleBodyHandle uniformHandle;
        /// <summary>
        /// Cache behind SelectedOriginPoint; null until a secondary item yields a point.
        /// </summary>
        Point3D? selectedOriginPoint;
        /// <summary>
        /// Chosen in frame mode; null makes ScaleHandleFrame use the secondary selection or the
        /// world axes.
        /// </summary>
        ICoordinateSystem selectedCoordinateSystem;
        /// <summary>
        /// Index into Handles used to restore the focused axis handle after a rebuild; it starts at
        /// 0, the X handle.
        /// </summary>
        int lastSelectedNonUniformHandle;
        private List<ScaleAxis> axes;
        /// <summary>
        /// Starts as UniformScale, the first enum value, until GetScalingType is applied.
        /// </summary>
        ScaleMode CurrentScaleMode { get; set; }
        bool mouseDownInHandle;
        /// <summary>
        /// Created in OnDragStart and then updated and applied on each OnDragged.
        /// </summary>
        ScaleCommand scaleCommand;
        /// <summary>
        /// Set by the Mode getter when it auto-advances to origin picking, and cleared on each
        /// selection change.
        /// </summary>
        private bool autoAdvanced;
        /// <summary>
        /// The stored mode, which starts as SelectMesh; the Mode getter may report a different
        /// value.
        /// </summary>
        ToolMode mode;
    }
}
