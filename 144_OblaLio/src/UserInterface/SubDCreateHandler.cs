/*
 * Runs the interactive creation of a subdivision cube, pyramid or torus. The user picks a
 * primitive with tool-guide buttons, sets position and sizes in numeric inputs, and completes to
 * run a matching create command. Enabling through IsEnabled hooks input changes, selection changes
 * and scene box updates, registers the command handlers and passes each input to its persistent
 * option; disabling undoes these and clears the preview. After any input, selection or primitive
 * change, UpdatePreview rebuilds a preview solid from the current values and refreshes the
 * window's scenes, and Render draws that solid.
 */
using System;
using System.Linq;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class SubDCreateHandler : BaseSubDSelectHandler
    {
        /// <summary>
        /// The options group exists only from an enabling InitializeToolOptions call until the next
        /// disabling one. It is null otherwise, which UpdateToolOptionsVisibility checks.
        /// </summary>
        private SubDCreateOptionsGroup _optionsGroup;
        /// <summary>
        /// Each persistent option pairs a storage key with a starting value. IsEnabled links it to
        /// the matching input property through TransferValue.
        /// </summary>
        private readonly TextInputPersistentToolOption _subDCreatePositionX;
        private readonly TextInputPersistentToolOption _subDCreatePositionY;
        private readonly TextInputPersistentToolOption _subDCreatePositionZ;
        private readonly TextInputPersistentToolOption _subDCreateCubeXLength;
        private readonly TextInputPersistentToolOption _subDCreateCubeYLength;
        private readonly TextInputPersistentToolOption _subDCreateCubeZLength;
        private readonly TextInputPersistentToolOption _subDCreatePyramidXLength;
        private readonly TextInputPersistentToolOption _subDCreatePyramidYLength;
        private readonly TextInputPersistentToolOption _subDCreatePyramidZLength;
        private readonly TextInputPersistentToolOption _subDCreateTorusMajorRadius;
        private readonly TextInputPersistentToolOption _subDCreateTorusMinorRadius;
        /// <summary>
        /// Holds the solid built by UpdatePreview. Its Solid is nulled before each rebuild, after a
        /// create and on disable.
        /// </summary>
        private readonly CreateSubDPreview subDPreview;
        private readonly SubDCreateTool _tool;
        private SubDPrimitiveType _selectedPrimitiveType;
        /// <summary>
        /// Keeps the last selection point that was copied into the position inputs.
        /// </summary>
        private Point3D _lastHitPoint;

        /// <summary>
        /// The stored sizes start at those of the ribbon's create buttons: a cube and a pyramid
        /// 0.02 on each side, a torus of radii 0.01 and 0.005, placed at the origin; the cube is
        /// the first primitive.
        /// </summary>
        public SubDCreateHandler(IInteractionWindow window, SubDCreateTool tool)
            : base(window)
        {
            _tool = tool;
            _subDCreatePositionX = new TextInputPersistentToolOption("SubDCreatePositionX", 0);
            _subDCreatePositionY = new TextInputPersistentToolOption("SubDCreatePositionY", 0);
            _subDCreatePositionZ = new TextInputPersistentToolOption("SubDCreatePositionZ", 0);
            _subDCreateCubeXLength = new TextInputPersistentToolOption("SubDCreateCubeXLength", 0.02);
            _subDCreateCubeYLength = new TextInputPersistentToolOption("SubDCreateCubeYLength", 0.02);
            _subDCreateCubeZLength = new TextInputPersistentToolOption("SubDCreateCubeZLength", 0.02);
            _subDCreatePyramidXLength = new TextInputPersistentToolOption("SubDCreatePyramidXLength", 0.02);
            _subDCreatePyramidYLength = new TextInputPersistentToolOption("SubDCreatePyramidYLength", 0.02);
            _subDCreatePyramidZLength = new TextInputPersistentToolOption("SubDCreatePyramidZLength", 0.02);
            _subDCreateTorusMajorRadius = new TextInputPersistentToolOption("SubDCreateTorusMajorRadius", 0.01);
            _subDCreateTorusMinorRadius = new TextInputPersistentToolOption("SubDCreateTorusMinorRadius", 0.005);
            subDPreview = new CreateSubDPreview();
            _selectedPrimitiveType = SubDPrimitiveType.Cube;
        }

        /// <summary>
        /// Enabling builds a new options group for the given panel and returns at once. Disabling
        /// disposes the current group, if there is one, and drops it.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                _optionsGroup = new SubDCreateOptionsGroup(optionsPanel, this);
                return;
            }
            if (_optionsGroup != null)
            {
                _optionsGroup.Dispose();
                _optionsGroup = null;
            }
        }

        /// <summary>
        /// The null check lets visibility updates run while no options group exists, for example
        /// when a tool-guide button is pressed before options are set up.
        /// </summary>
        private void UpdateToolOptionsVisibility()
        {
            if (_optionsGroup != null)
            {
                _optionsGroup.UpdateVisibility();
            }
        }

        /// <summary>
        /// These input properties are assigned from outside by an options group. IsEnabled,
        /// UpdatePreview and ExecuteCommand use them without null checks, so all eleven must be set
        /// before the handler is enabled.
        /// </summary>
        internal INumericInputOptionWithDefault SubDCreatePositionX { get; set; }

        internal INumericInputOptionWithDefault SubDCreatePositionY { get; set; }

        internal INumericInputOptionWithDefault SubDCreatePositionZ { get; set; }

        internal INumericInputOptionWithDefault SubDCreateCubeXLength { get; set; }

        internal INumericInputOptionWithDefault SubDCreateCubeYLength { get; set; }

        internal INumericInputOptionWithDefault SubDCreateCubeZLength { get; set; }

        internal INumericInputOptionWithDefault SubDCreatePyramidXLength { get; set; }

        internal INumericInputOptionWithDefault SubDCreatePyramidYLength { get; set; }

        internal INumericInputOptionWithDefault SubDCreatePyramidZLength { get; set; }

        internal INumericInputOptionWithDefault SubDCreateTorusMajorRadius { get; set; }

        internal INumericInputOptionWithDefault SubDCreateTorusMinorRadius { get; set; }

        /// <summary>
        /// Setting the primitive here changes only the field. It does not update visibility or the
        /// preview, whereas the tool-guide handlers call UpdateUIVisibility after their write.
        /// </summary>
        internal SubDPrimitiveType SelectedPrimitiveType
        {
            get
            {
                return _selectedPrimitiveType;
            }
            set
            {
                _selectedPrimitiveType = value;
            }
        }

        /// <summary>
        /// Any non-null target is accepted, whatever the preselection and initializing flags say.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            return target != null;
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning when the state is unchanged keeps each event from being hooked twice,
                // or unhooked when it was never hooked.
                if (value == base.IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                if (value)
                {
                    // All eleven inputs, the window selection and the scene box event are hooked
                    // while enabled. The disable branch removes the same set; this works because
                    // delegates made from the same instance method compare equal.
                    SubDCreatePositionX.ValueChanged += new EventHandler(PropertyValueChanged);
                    SubDCreatePositionY.ValueChanged += new EventHandler(PropertyValueChanged);
                    SubDCreatePositionZ.ValueChanged += new EventHandler(PropertyValueChanged);
                    SubDCreateCubeXLength.ValueChanged += new EventHandler(PropertyValueChanged);
                    SubDCreateCubeYLength.ValueChanged += new EventHandler(PropertyValueChanged);
                    SubDCreateCubeZLength.ValueChanged += new EventHandler(PropertyValueChanged);
                    SubDCreatePyramidXLength.ValueChanged += new EventHandler(PropertyValueChanged);
                    SubDCreatePyramidYLength.ValueChanged += new EventHandler(PropertyValueChanged);
                    SubDCreatePyramidZLength.ValueChanged += new EventHandler(PropertyValueChanged);
                    SubDCreateTorusMajorRadius.ValueChanged += new EventHandler(PropertyValueChanged);
                    SubDCreateTorusMinorRadius.ValueChanged += new EventHandler(PropertyValueChanged);
                    Window.SelectionChanged += new SelectionEventHandler(WindowSelectionChanged);
                    // Brings the options panel, the HUD and the preview in line with the currently
                    // selected primitive.
                    UpdateUIVisibility();
                    GraphicsScene.OnUpdateSceneBox += new EventHandler<UpdateSceneBoxEventArgs>(OnGetSceneBox);
                }
                else
                {
                    SubDCreatePositionX.ValueChanged -= new EventHandler(PropertyValueChanged);
                    SubDCreatePositionY.ValueChanged -= new EventHandler(PropertyValueChanged);
                    SubDCreatePositionZ.ValueChanged -= new EventHandler(PropertyValueChanged);
                    SubDCreateCubeXLength.ValueChanged -= new EventHandler(PropertyValueChanged);
                    SubDCreateCubeYLength.ValueChanged -= new EventHandler(PropertyValueChanged);
                    SubDCreateCubeZLength.ValueChanged -= new EventHandler(PropertyValueChanged);
                    SubDCreatePyramidXLength.ValueChanged -= new EventHandler(PropertyValueChanged);
                    SubDCreatePyramidYLength.ValueChanged -= new EventHandler(PropertyValueChanged);
                    SubDCreatePyramidZLength.ValueChanged -= new EventHandler(PropertyValueChanged);
                    SubDCreateTorusMajorRadius.ValueChanged -= new EventHandler(PropertyValueChanged);
                    SubDCreateTorusMinorRadius.ValueChanged -= new EventHandler(PropertyValueChanged);
                    Window.SelectionChanged -= new SelectionEventHandler(WindowSelectionChanged);

                    // The preview is cleared and then UpdateScenes redraws the overlay without it.
                    // The scene box handler is removed first, so the preview's box no longer
                    // counts.
                    subDPreview.Reset();
                    subDPreview.Solid = null;

                    GraphicsScene.OnUpdateSceneBox -= new EventHandler<UpdateSceneBoxEventArgs>(OnGetSceneBox);
                    UpdateScenes();
                }
                // The same flag registers or removes all four tool-guide command handlers.
                SetCommandHandlers(value);
                // Each persistent option receives its matching input and the new state, after the
                // inputs have been hooked or unhooked above.
                _subDCreatePositionX.TransferValue(this, SubDCreatePositionX, value);
                _subDCreatePositionY.TransferValue(this, SubDCreatePositionY, value);
                _subDCreatePositionZ.TransferValue(this, SubDCreatePositionZ, value);
                _subDCreateCubeXLength.TransferValue(this, SubDCreateCubeXLength, value);
                _subDCreateCubeYLength.TransferValue(this, SubDCreateCubeYLength, value);
                _subDCreateCubeZLength.TransferValue(this, SubDCreateCubeZLength, value);
                _subDCreatePyramidXLength.TransferValue(this, SubDCreatePyramidXLength, value);
                _subDCreatePyramidYLength.TransferValue(this, SubDCreatePyramidYLength, value);
                _subDCreatePyramidZLength.TransferValue(this, SubDCreatePyramidZLength, value);
                _subDCreateTorusMajorRadius.TransferValue(this, SubDCreateTorusMajorRadius, value);
                _subDCreateTorusMinorRadius.TransferValue(this, SubDCreateTorusMinorRadius, value);

                // The preview is rebuilt again after the transfers, because the one made by
                // UpdateUIVisibility above came from the values before them.
                if (value)
                {
                    UpdatePreview();
                }
            }
        }

        private void WindowSelectionChanged(object sender, EventArgs e)
        {
            // Only the first selection point is used. With no points, the position inputs are left
            // as they are.
            var selectionPoints = this.CurrentContext.SelectionPoints;
            if (selectionPoints.Count == 0)
            {
                return;
            }
            var point3D = selectionPoints.ToArray()[0].ApproximatePoint;
            // ApproximatePoint may have no value. In that case the position is left unchanged.
            if (point3D != null)
            {
                var point3D2 = point3D.Value;
                // Comparing with the current position fields skips re-setting the three fields
                // when they already hold this point. This avoids three redundant preview rebuilds.
                if (SubDCreatePositionX.Value != point3D2.X || SubDCreatePositionY.Value != point3D2.Y || SubDCreatePositionZ.Value != point3D2.Z)
                {
                    _lastHitPoint = point3D2;
                    SubDCreatePositionX.Value = _lastHitPoint.X;
                    SubDCreatePositionY.Value = _lastHitPoint.Y;
                    SubDCreatePositionZ.Value = _lastHitPoint.Z;
                }
            }
        }

        /// <summary>
        /// The select button stands alone. The three primitive buttons form one group whose Checked
        /// states the Update handlers set, and the complete button comes last.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSubDCreateSelect"));
            dialog.AddButtonGroup(new UICommand[]
            {
                UICommandManager.Instance.GetUICommand("ToolGuideSubDCreateCube"),
                UICommandManager.Instance.GetUICommand("ToolGuideSubDCreatePyramid"),
                UICommandManager.Instance.GetUICommand("ToolGuideSubDCreateTorus")
            });
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSubDCreateComplete"));
        }

        /// <summary>
        /// Each Execute and Update handler first checks IsActive, so the commands have no effect
        /// while this handler is not active.
        /// </summary>
        private void ToolGuideSubDCreateCube_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            // The field is written directly, and then UpdateUIVisibility shows the cube sizes in
            // the panel and HUD and rebuilds the preview as a cube.
            _selectedPrimitiveType = SubDPrimitiveType.Cube;
            UpdateUIVisibility();
        }

        /// <summary>
        /// The cube button is checked only while the cube is selected. The pyramid and torus
        /// handlers do the same for their buttons, so one of the three shows as checked.
        /// </summary>
        private void ToolGuideSubDCreateCube_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = (_selectedPrimitiveType == SubDPrimitiveType.Cube);
        }

        private void ToolGuideSubDCreatePyramid_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            _selectedPrimitiveType = SubDPrimitiveType.Pyramid;
            UpdateUIVisibility();
        }

        private void ToolGuideSubDCreatePyramid_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = (_selectedPrimitiveType == SubDPrimitiveType.Pyramid);
        }

        private void ToolGuideSubDCreateTorus_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            _selectedPrimitiveType = SubDPrimitiveType.Torus;
            UpdateUIVisibility();
        }

        private void ToolGuideSubDCreateTorus_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ((UICommand)sender).Checked = (_selectedPrimitiveType == SubDPrimitiveType.Torus);
        }

        /// <summary>
        /// Creates the primitive from whatever the inputs hold at the moment of the click.
        /// </summary>
        private void ToolGuideSubDCreateComplete_Execute(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }
            ExecuteCommand();
        }

        /// <summary>
        /// Left empty, so the complete button's state is never changed here.
        /// </summary>
        private void ToolGuideSubDCreateComplete_Update(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called from IsEnabled with the new state: true attaches the Execute and Update handlers
        /// for the four commands, false detaches them.
        /// </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideSubDCreateCube", new UICommandEventHandler(ToolGuideSubDCreateCube_Execute), new EventHandler(ToolGuideSubDCreateCube_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSubDCreatePyramid", new UICommandEventHandler(ToolGuideSubDCreatePyramid_Execute), new EventHandler(ToolGuideSubDCreatePyramid_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSubDCreateTorus", new UICommandEventHandler(ToolGuideSubDCreateTorus_Execute), new EventHandler(ToolGuideSubDCreateTorus_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideSubDCreateComplete", new UICommandEventHandler(ToolGuideSubDCreateComplete_Execute), new EventHandler(ToolGuideSubDCreateComplete_Update), add);
        }

        /// <summary>
        /// The selected primitive decides which command is built, and Session.Current runs it. If
        /// no primitive case matches, no command runs, but the preview is still cleared.
        /// </summary>
        private void ExecuteCommand()
        {
            if (SelectedPrimitiveType == SubDPrimitiveType.Cube)
            {
                // The position comes from the inputs, not from _lastHitPoint, so a typed value
                // overrides the last clicked point.
                Point3D position = new Point3D(SubDCreatePositionX.Value, SubDCreatePositionY.Value, SubDCreatePositionZ.Value);
                var createSubDCubeCommand = new CreateSubDCubeCommand(InteractionWindow.ActiveWindow, position, SubDCreateCubeXLength.Value, SubDCreateCubeYLength.Value, SubDCreateCubeZLength.Value);
                Session.Current.ExecuteCommand(createSubDCubeCommand);
            }
            else if (SelectedPrimitiveType == SubDPrimitiveType.Pyramid)
            {
                Point3D position = new Point3D(SubDCreatePositionX.Value, SubDCreatePositionY.Value, SubDCreatePositionZ.Value);
                var createSubDPyramidCommand = new SubDCreatePyramidCommand(InteractionWindow.ActiveWindow, position, SubDCreatePyramidXLength.Value, SubDCreatePyramidYLength.Value, SubDCreatePyramidZLength.Value);
                Session.Current.ExecuteCommand(createSubDPyramidCommand);
            }
            else if (SelectedPrimitiveType == SubDPrimitiveType.Torus)
            {
                Point3D position = new Point3D(SubDCreatePositionX.Value, SubDCreatePositionY.Value, SubDCreatePositionZ.Value);
                // The torus command takes two radii, while the cube and pyramid commands take
                // three lengths.
                var createSubDTorusCommand = new SubDCreateTorusCommand(InteractionWindow.ActiveWindow, position, SubDCreateTorusMajorRadius.Value, SubDCreateTorusMinorRadius.Value);
                Session.Current.ExecuteCommand(createSubDTorusCommand);
            }

            // After a create the preview stays empty until the next input, selection or primitive
            // change rebuilds it.
            subDPreview.Reset();
            subDPreview.Solid = null;
        }

        /// <summary>
        /// The options panel updates first, then the HUD through the tool, and the preview is
        /// rebuilt last.
        /// </summary>
        private void UpdateUIVisibility()
        {
            UpdateToolOptionsVisibility();
            _tool.UpdateHudVisibility();
            UpdatePreview();
        }

        /// <summary>
        /// One handler serves all eleven inputs. Any change rebuilds the preview for the selected
        /// primitive, so editing a torus radius while the cube is selected still rebuilds the cube.
        /// </summary>
        private void PropertyValueChanged(object sender, EventArgs e)
        {
            UpdatePreview();
        }

        /// <summary>
        /// The solid is cleared before the branch, so a primitive value that matches no case leaves
        /// the preview empty. The scenes are refreshed either way.
        /// </summary>
        private void UpdatePreview()
        {
            subDPreview.Reset();
            subDPreview.Solid = null;

            if (SelectedPrimitiveType == SubDPrimitiveType.Cube)
            {
                Point3D position = new Point3D(SubDCreatePositionX.Value, SubDCreatePositionY.Value, SubDCreatePositionZ.Value);
                // The preview body is built directly through SubDivHelper from the same values the
                // create command would receive.
                ISolidBody body = SubDivHelper.CreateSubDivCubeBody(position, SubDCreateCubeXLength.Value, SubDCreateCubeYLength.Value, SubDCreateCubeZLength.Value, false);
                subDPreview.Solid = body;
            }
            else if (SelectedPrimitiveType == SubDPrimitiveType.Pyramid)
            {
                Point3D position = new Point3D(SubDCreatePositionX.Value, SubDCreatePositionY.Value, SubDCreatePositionZ.Value);
                ISolidBody body = SubDivHelper.CreateSubDivPyramidBody(position, SubDCreatePyramidXLength.Value, SubDCreatePyramidYLength.Value, SubDCreatePyramidZLength.Value, false);
                subDPreview.Solid = body;
            }
            else if (SelectedPrimitiveType == SubDPrimitiveType.Torus)
            {
                Point3D position = new Point3D(SubDCreatePositionX.Value, SubDCreatePositionY.Value, SubDCreatePositionZ.Value);
                ISolidBody body = SubDivHelper.CreateSubDivTorusBody(position, SubDCreateTorusMajorRadius.Value, SubDCreateTorusMinorRadius.Value, false);
                subDPreview.Solid = body;
            }

            UpdateScenes();
        }

        /// <summary>
        /// Sets the preview's bounding box, transformed by the scene's transform, as the extra box
        /// for a scene box update. This is why UpdateScenes invalidates each scene box after a
        /// rebuild.
        /// </summary>
        private void OnGetSceneBox(object sender, UpdateSceneBoxEventArgs args)
        {
            args.ExtraBox = args.Transform * subDPreview.GetBoundBox();
        }

        /// <summary>
        /// Every scene of the window has its box invalidated and only its overlay updated. The view
        /// then zooms to extents, which takes in the preview box added by OnGetSceneBox.
        /// </summary>
        private void UpdateScenes()
        {
            foreach (GraphicsScene graphicsScene in Window.Scenes)
            {
                graphicsScene.InvalidateSceneBox();
                graphicsScene.UpdateScene(UpdateSceneType.OverlayOnly, false, false);
            }
            ZoomExtents.Execute(Window, false, false, false);
        }

        /// <summary>
        /// The preview is drawn only while a solid exists. The method returns true in every case.
        /// </summary>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            if (subDPreview.Solid != null)
            {
                GraphicsScene.DrawSubDPreview(graphics, subDPreview);
            }
            return true;
        }
    }
}
