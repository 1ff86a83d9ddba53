/*
 * Draws an analysis grid over the faces the user selects, either picked directly or taken from
 * every face of a selected body that is not lightweight. Each selection or session change rebuilds
 * a per-body map of per-face draw info. Entries for faces that stay selected are moved into the
 * new map, and entries for faces that drop out are disposed. Rendering hands this map and the
 * static, shared grid options to the graphics scene. The HUD scale slider changes the scale
 * relative to a start value that is captured in ValueBeforeChange, used in ValueChanging and
 * cleared in ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Collections;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Combines a window tool with HUD options, a selection filter, custom rendering and a
    /// box-select plugin, all working on the same face map.
    /// </summary>
    public class AnalysisGridTool : WindowTool, IHasHudViewModelInfo, IHasToolOptions, ISelectionPostFilter, ICustomRender, IAnalysisTool, IHasToolHints
    {
        /// <summary>
        /// The face map is created empty here because DisposeRendering and UpdateFaceList read it
        /// before the first selection is processed.
        /// </summary>
        public AnalysisGridTool(IInteractionWindow window)
            : base(window)
        {
            faces = new Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>>();
            handler = new AnalysisGridToolHandler(window, this);
            // The pickbox accepts faces and bodies, and GridPickboxPlugin then reduces the bodies
            // to their faces.
            RegisterPlugin(new GridPickboxPlugin(this, PickBoxFilter.Faces | PickBoxFilter.Bodies, null));
        }

        public string CommandName
        {
            get { return "AnalysisGrid"; }
        }

        public string ToolState
        {
            get { return string.Empty; }
        }

        public IList<UICommand> GestureHints
        {
            // Returns a new, empty list on each call.
            get { return OblaLio.Collections.EmptyCollection<UICommand>.Default.ToList(); }
        }

        /// <summary>
        /// With enable true, this builds the HUD group, seeds it from the options and subscribes
        /// its handlers. With enable false, it removes the same handlers and disposes the group, so
        /// a true call must come before a false one.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                hudAnalysisGridToolOptionsGroup = new HudAnalysisGridToolOptionsGroup(extended);
                hudAnalysisGridToolOptionsGroup.AddInputControls(extended, handler);
                // Seeding from the options runs only when InitializeToolOptions has already stored
                // an AnalysisGridToolOptionsGroup; with the panel options or null options these
                // steps are skipped.
                if (options is AnalysisGridToolOptionsGroup toolOptions)
                {
                    toolOptions.IsDefaultGridColor = true;
                    hudAnalysisGridToolOptionsGroup.hudShadingScale.SetValue(toolOptions.GetAutoScale);
                    hudAnalysisGridToolOptionsGroup.hudShadingScale.MinimumValue = toolOptions.GetGridToolMinScale;

                    hudAnalysisGridToolOptionsGroup.hudTextureCombo.SetEnumValue(AnalysisGridShowFaceGridShadingAs.Grid);

                    // Wire is checked first, so it wins if both could apply. If neither wire nor
                    // shaded matches, the button index is left as it was.
                    if (hudAnalysisGridToolOptionsGroup.CommandGridWire.Checked || 
                        toolOptions.ShowFaceGridAs == AnalysisGridShowFaceGridAs.Wire)
                    {
                        hudAnalysisGridToolOptionsGroup.commonCommandsButton.UpdateIndex(0);
                    }
                    else if (hudAnalysisGridToolOptionsGroup.CommandGridShade.Checked || 
                             toolOptions.ShowFaceGridAs == AnalysisGridShowFaceGridAs.Shaded)
                    {
                        hudAnalysisGridToolOptionsGroup.commonCommandsButton.UpdateIndex(1);
                    }
                }

                hudAnalysisGridToolOptionsGroup.hudTextureCombo.Enabled = true;
                // The color starts cleared and disabled because the texture combo starts at Grid;
                // HudShade_ValueChanged enables the color only for Checker.
                hudAnalysisGridToolOptionsGroup.hudShadingColor.Value = Color.Empty;
                hudAnalysisGridToolOptionsGroup.hudShadingColor.Enabled = false;
                // The shading color change event gets two handlers, this one and
                // HudShadingColor_ValueChanged, and both write GridColor.
                hudAnalysisGridToolOptionsGroup.hudShadingColor.ValueChanged += HudShade_ValueChanged;
                hudAnalysisGridToolOptionsGroup.hudTextureCombo.ValueChanged += HudShade_ValueChanged;

                hudAnalysisGridToolOptionsGroup.CommandGridWire.Execute += HudAnalysisGridToolWire_Execute;
                hudAnalysisGridToolOptionsGroup.CommandGridShade.Execute += HudAnalysisGridToolShade_Execute;

                hudAnalysisGridToolOptionsGroup.hudScaleDropdown.ValueBeforeChange += HudScaleDropdown_ValueBeforeChange;
                hudAnalysisGridToolOptionsGroup.hudScaleDropdown.ValueChanging += HudScaleDropdown_ValueChanging;
                hudAnalysisGridToolOptionsGroup.hudScaleDropdown.ValueChanged += HudScaleDropdown_ValueChanged;

                hudAnalysisGridToolOptionsGroup.hudShadingColor.ValueChanged += HudShadingColor_ValueChanged;
                hudAnalysisGridToolOptionsGroup.hudAnalysisGridToolResetScale.Execute += HudAnalysisGridToolResetScale_Execute;

                hudAnalysisGridToolOptionsGroup.hudShadingScale.ValueChanged += InputChanged;

            }
            else
            {
                // Removes exactly the handlers added in the enable branch, including
                // HudShade_ValueChanged from both controls it was attached to.
                hudAnalysisGridToolOptionsGroup.CommandGridWire.Execute -= HudAnalysisGridToolWire_Execute;
                hudAnalysisGridToolOptionsGroup.CommandGridShade.Execute -= HudAnalysisGridToolShade_Execute;

                hudAnalysisGridToolOptionsGroup.hudScaleDropdown.ValueBeforeChange -= HudScaleDropdown_ValueBeforeChange;
                hudAnalysisGridToolOptionsGroup.hudScaleDropdown.ValueChanging -= HudScaleDropdown_ValueChanging;
                hudAnalysisGridToolOptionsGroup.hudScaleDropdown.ValueChanged -= HudScaleDropdown_ValueChanged;

                hudAnalysisGridToolOptionsGroup.hudShadingColor.ValueChanged -= HudShade_ValueChanged;
                hudAnalysisGridToolOptionsGroup.hudTextureCombo.ValueChanged -= HudShade_ValueChanged;
                hudAnalysisGridToolOptionsGroup.hudShadingColor.ValueChanged -= HudShadingColor_ValueChanged;
                hudAnalysisGridToolOptionsGroup.hudAnalysisGridToolResetScale.Execute -= HudAnalysisGridToolResetScale_Execute;

                hudAnalysisGridToolOptionsGroup.hudShadingScale.ValueChanged -= InputChanged;

                hudAnalysisGridToolOptionsGroup.Dispose();
                hudAnalysisGridToolOptionsGroup = null;
            }
        }

        /// <summary>
        /// Handles direct edits of the shading scale input. It copies the value into the options as
        /// a float and records it as lastScaleValue. Because lastScaleValue is then non-null, the
        /// next slider drag starts from this typed value.
        /// </summary>
        public void InputChanged(object sender, EventArgs e)
        {
            if (!(sender is INumericInputOption scaleInput))
                return;


            var scaleValue = scaleInput.Value;
            options.FaceGridShadingTextureScale = (float)scaleValue;
            hudAnalysisGridToolOptionsGroup.lastScaleValue = hudAnalysisGridToolOptionsGroup.hudShadingScale.Value;
        }

        /// <summary>
        /// Shared by the color picker and the texture combo, and the sender's type decides which
        /// branch runs.
        /// </summary>
        private void HudShade_ValueChanged(object sender, EventArgs e)
        {
            if (sender is IColorOption)
                options.GridColor = hudAnalysisGridToolOptionsGroup.hudShadingColor.Value;

            if (sender is IEnumComboOption<AnalysisGridShowFaceGridShadingAs>)
            {
                // The color can be edited only for Checker shading; choosing Grid disables it
                // again.
                hudAnalysisGridToolOptionsGroup.hudShadingColor.Enabled = hudAnalysisGridToolOptionsGroup.hudTextureCombo.EnumValue ==
                                                                          AnalysisGridShowFaceGridShadingAs.Checker;
                UpdateHudTextureImage();

                // The chosen shading is written to both TextureComboOptions and
                // ShowFaceGridShadingAs, so the options group stays in step with the HUD.
                if (options is AnalysisGridToolOptionsGroup toolOptions)
                {
                    toolOptions.TextureComboOptions.EnumValue = hudAnalysisGridToolOptionsGroup.hudTextureCombo.EnumValue;
                }

                if (options is AnalysisGridToolOptionsGroup optionGroup)
                {
                    optionGroup.ShowFaceGridShadingAs = hudAnalysisGridToolOptionsGroup.hudTextureCombo.EnumValue;
                }
            }
        }

        private void HudShadingColor_ValueChanged(object sender, EventArgs e)
        {
            if (!(sender is IColorOption))
                return;

            // Writes the same GridColor as HudShade_ValueChanged does for a color sender.
            options.GridColor = hudAnalysisGridToolOptionsGroup.hudShadingColor.Value;

        }

        /// <summary>
        /// when the slider is first used, stores the start value
        /// </summary>
        private void HudScaleDropdown_ValueBeforeChange(object sender, EventArgs e)
        {
            // A value is stored only when none is held yet. Repeated before-change events during
            // one drag therefore keep the value the drag started from.
            if (sender is ISliderOption<int> && !hudAnalysisGridToolOptionsGroup.lastScaleValue.HasValue)
            {
                hudAnalysisGridToolOptionsGroup.lastScaleValue = hudAnalysisGridToolOptionsGroup.hudShadingScale.Value;
            }
        }

        /// <summary>
        /// While the slider is used, applies a quadratic function to the slider value, to obtain a fine grain result
        /// </summary>
        private void HudScaleDropdown_ValueChanging(object sender, EventArgs e)
        {
            // The slider value is squared and keeps its sign. For example, 50 gives 0.25 and -50
            // gives -0.25, so small moves near zero change the scale very little.
            var isNegative = hudAnalysisGridToolOptionsGroup.hudScaleDropdown.Value < 0;

            var logScale = (Math.Pow(hudAnalysisGridToolOptionsGroup.hudScaleDropdown.Value / 100.0, 2) *
                            (isNegative ? -1 : 1));

            // With options that are not the WPF group, the HUD scale is left untouched.
            if (!(options is AnalysisGridToolOptionsGroup toolOptions))
                return;

            // This relies on lastScaleValue having been set by ValueBeforeChange or InputChanged.
            // For example, a start value of 2, a default scale of 4 and a slider value of 50 give
            // 2 + 0.25 * 4 = 3.
            var newScalingValue = hudAnalysisGridToolOptionsGroup.lastScaleValue.Value + logScale * toolOptions.GetGridToolDefaultScale;
            // The result is clamped so the scale never falls below the tool's minimum scale, even
            // for large negative slider moves.
            newScalingValue = Math.Max(toolOptions.GetGridToolMinScale, newScalingValue);
            
            hudAnalysisGridToolOptionsGroup.hudShadingScale.SetValue(newScalingValue);

            // The new scale is written to both the options group and the rendering options, so
            // both keep the same value.
            toolOptions.ShadingScaleValue= newScalingValue;
            options.FaceGridShadingTextureScale = (float)newScalingValue;
        }

        private void HudScaleDropdown_ValueChanged(object sender, EventArgs e)
        {
            // Clearing the start value makes the next drag capture a fresh one.
            hudAnalysisGridToolOptionsGroup.lastScaleValue = null; //remaining input is an update of the textbox value
        }
        private void HudAnalysisGridToolWire_Execute(object sender, UICommandEventArgs e)
        {
            // Wire mode disables the shading controls, and Shade mode enables them again.
            hudAnalysisGridToolOptionsGroup.HudShadeOptionGroup.Enabled = false;
        }

        private void HudAnalysisGridToolShade_Execute(object sender, UICommandEventArgs e)
        {
            hudAnalysisGridToolOptionsGroup.HudShadeOptionGroup.Enabled = true;
        }

        /// <summary>
        /// Restores the automatic scale in the HUD and in the options. It then clears the drag
        /// start value so the next slider use starts from the restored scale.
        /// </summary>
        private void HudAnalysisGridToolResetScale_Execute(object sender, UICommandEventArgs e)
        {
            if (options is AnalysisGridToolOptionsGroup optionsGroup)
            {
                hudAnalysisGridToolOptionsGroup.hudShadingScale.SetValue(optionsGroup.GetAutoScale);
                options.FaceGridShadingTextureScale = (float)optionsGroup.GetAutoScale;
            }

            hudAnalysisGridToolOptionsGroup.lastScaleValue = null;
        }

        /// <summary>
        /// Enum values other than Grid and Checker leave the current image unchanged.
        /// </summary>
        private void UpdateHudTextureImage()
        {
            var shadingAs = hudAnalysisGridToolOptionsGroup.hudTextureCombo.EnumValue;
            switch (shadingAs)
            {
                case AnalysisGridShowFaceGridShadingAs.Grid:
                    hudAnalysisGridToolOptionsGroup.hudTextureImage.ImageKey = "Grid3Icon";
                    break;
                case AnalysisGridShowFaceGridShadingAs.Checker:
                    hudAnalysisGridToolOptionsGroup.hudTextureImage.ImageKey = "CheckerGridIcon";
                    break;
            }

        }

        /// <summary>
        /// This tool does not initialize any content in the Primary Panel
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        /// <summary>
        /// This is null when options is the WPF options group rather than the panel.
        /// </summary>
        public System.Windows.Forms.UserControl OptionsPanel => options as AnalysisToolsOptionsPanel;
        public string OptionsPanelName => Properties.Resources.AnalysisToolsOptionsTitle;

        public event EventHandler PanelChanged;

        protected virtual void OnPanelChanged()
        {
            PanelChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// With the WPF flag set, a new options group is created; otherwise the shared panel
        /// instance is updated and reused. On disable, only a group is disposed and cleared, so the
        /// panel stays assigned.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                if (IncubatorOptions.UseWPFToolOptions)
                {
                    options = new AnalysisGridToolOptionsGroup(optionsPanel, this, Window);

                    if (options is AnalysisGridToolOptionsGroup optionsGroup)
                    {
                        // The texture starts at Grid, which matches the HUD combo's initial value.
                        optionsGroup.TextureComboOptions.SetEnumValue(AnalysisGridShowFaceGridShadingAs.Grid);
                    }
                }
                else
                {
                    var panel = AnalysisToolsOptionsPanel.Instance;
                    panel.Update(Window, this);
                    options = panel;
                }
            }
            else
            {
                if (options is AnalysisGridToolOptionsGroup optionGroup)
                {
                    optionGroup.Dispose();
                    options = null;
                }
            }
        }


        /// <summary>
        /// Enabling pushes the selection filter, builds the face map from the current selection and
        /// then subscribes to changes. Disabling disposes the map and undoes the same steps in
        /// reverse.
        /// </summary>
        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // Setting the current value again is ignored, which keeps the event handlers from
                // being attached twice.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                EnableHandler(handler, value);
                IInteractionWindow window = Window;
                if (value)
                {
                    window.PushSelectionPostFilter(this, true);
                    // The redraw flag is not used here; the map is only built.
                    UpdateObjectList(out bool redrawAll);
                    window.SelectionChanged += SelectionChanged;
                    Session.Current.Updated += SessionUpdated;
                }
                else
                {
                    // The draw info in the dictionaries is disposed and the dictionaries are cleared here.
                    DisposeRendering();
                    window.SelectionChanged -= SelectionChanged;
                    Session.Current.Updated -= SessionUpdated;
                    window.PopSelectionPostFilter(this, true);
                }
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.SelectAndClip; }
        }

        /// <summary>
        /// Gets whether the given target is a valid target for selection
        /// </summary>
        /// <param name="target">The target being checked for validity.</param>
        /// <param name="preselection">True if the target is under preselection, False if the target is being selected by a click.</param>
        /// <returns>True if the target is valid for selection.</returns>
        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            // Every face passes this filter, even one on a lightweight body. UpdateObjectList and
            // the pickbox plugin filter those faces out later.
            if (target is INominalFace)
                return true;
            if (target is INominalBody body)
                return !body.IsLightweight;
            else
                return false;
        }

        /// <summary>
        /// The base rendering always runs first. The grid is drawn only when at least one face is
        /// collected, and the method returns true in every case.
        /// </summary>
        bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            base.Render(graphics, pixelSize, highLight);
            if (faces.Count > 0)
                (graphics as GraphicsScene).DrawAnalysisGrid(faces, options);
            return true;
        }


        /// <summary>
        /// Clicking a preselected body adds all its faces to the selection, taking the control-key
        /// state into account. Anything else goes through the window's normal selection handling.
        /// </summary>
        public void Click()
        {
            INominalBody body = ((IHasSelection)CurrentContext).Preselection as INominalBody;
            if (body != null)
            {
                bool changed;
                System.Collections.Generic.ICollection<SelectionPoint> selection =
                    SelectionHelper.IncrementSelection(((IHasSelection)CurrentContext).SelectionPoints, Window.ControlSelection,
                        new CollectionConverter<INominalFace, IEvaluation>(body.Faces), out changed);
                ((IHasSelection)CurrentContext).SelectionPoints = selection;
            }
            else
                Window.HandleSelection(CurrentContext);
        }

        /// <summary>
        /// Static, so every tool instance shares the options that InitializeToolOptions stores.
        /// </summary>
        private static IAnalysisGridOptions options;

        private AnalysisGridToolHandler handler;
        private HudAnalysisGridToolOptionsGroup hudAnalysisGridToolOptionsGroup;
        /// <summary>
        /// The outer key is the face's parent body and the inner key is the face's master. Each
        /// value is the draw info that is reused between updates and disposed when its face drops
        /// out.
        /// </summary>
        private Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> faces;

        /// <summary>
        /// When faces remain, the scene is updated and also cleared if any body mesh was
        /// revalidated. When the grid had faces and none remain, a model update removes the grid.
        /// When there were no faces before or after, no update is made.
        /// </summary>
        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            bool hadFaces = faces.Count > 0;
            if (UpdateObjectList(out bool redrawAll))
                Window.UpdateScenes(redrawAll ? UpdateSceneType.UpdateModelAndClear : UpdateSceneType.UpdateModel, false, false);
            else if (hadFaces)
            {
                DisposeRendering();
                Window.UpdateScenes(UpdateSceneType.UpdateModel, false, false);
            }
        }

        /// <summary>
        /// Unlike SelectionChanged, this always updates the scenes, even when no faces are
        /// selected.
        /// </summary>
        private void SessionUpdated(object sender, EventArgs eventArgs)
        {
            UpdateObjectList(out bool redrawAll);
            Window.UpdateScenes(redrawAll ? UpdateSceneType.UpdateModelAndClear : UpdateSceneType.UpdateModel, false, false);
        }

        /// <summary>
        /// Builds a new map from the selection and returns true when it holds any face. The old map
        /// must be disposed only after the new one is built, because UpdateFaceList moves reused
        /// entries out of it first. Only the leftover, deselected entries are then disposed.
        /// </summary>
        private bool UpdateObjectList(out bool redrawAll)
        {
            redrawAll = false;
            Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> tmpFaces = new Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>>();
            if (((IHasSelection)CurrentContext).SelectionPoints.Count > 0)
            {
                // The wait cursor stays up while faces are collected and meshes are validated.
                using (new SetWaitCursor(true))
                {
                    foreach (SelectionPoint point in ((IHasSelection)CurrentContext).SelectionPoints)
                    {
                        INominalFace face = point.Target as INominalFace;
                        if (face != null && !face.Parent.IsLightweight)
                        {
                            UpdateFaceList(face, tmpFaces, out bool faceRedraw);
                            // The redraw flag is combined with OR, so one revalidated body mesh is
                            // enough to clear the whole scene.
                            redrawAll |= faceRedraw;
                        }
                        else
                        {
                            INominalBody body = point.Target as INominalBody;
                            if (body != null && !body.IsLightweight)
                                foreach (INominalFace bodyFace in body.Faces)
                                {
                                    UpdateFaceList(bodyFace, tmpFaces, out bool bodyFaceRedraw);
                                    redrawAll |= bodyFaceRedraw;
                                }
                        }
                    }
                }
            }
            else
                options.FaceGridShadingTextureScale = -1f;
            DisposeRendering();
            faces = tmpFaces;
            return faces.Count > 0;
        }

        /// <summary>
        /// A face found in the old map has its draw info moved to the new map and removed from the
        /// old one, so DisposeRendering skips it. A face selected twice, for example directly and
        /// through its body, reaches the else branch the second time, where ContainsKey prevents a
        /// duplicate add.
        /// </summary>
        private void UpdateFaceList(INominalFace face, Dictionary<IDesignBody, Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>> tmpFaces, out bool redrawAll)
        {
            IDesignBody designBody = face.Parent;
            face = face.GetMaster<INominalFace>();
            redrawAll = false;
            if (faces.TryGetValue(designBody, out Dictionary<IDesignFace, AnalysisGridFaceDrawInfo> dictionary) &&
                dictionary.TryGetValue(face, out AnalysisGridFaceDrawInfo drawInfo))
            {
                // The body's mesh is validated only the first time that body enters the new map
                // during an update. If validation returns true, the caller clears the scene before
                // redrawing.
                if (!tmpFaces.TryGetValue(designBody, out Dictionary<IDesignFace, AnalysisGridFaceDrawInfo> planarFaces))
                {
                    planarFaces = new Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>();
                    tmpFaces.Add(designBody, planarFaces);
                    IBodyDisplay designBodyDisplay = GraphicsSceneContext.GetBodyDisplay(designBody.GetMaster<IDesignBody>());
                    if (designBodyDisplay != null && designBodyDisplay.ValidateBodyMesh(DxWrapper.CustomVertex.PositionNormalTextured.StrideSize))
                        redrawAll = true;
                }
                planarFaces.Add(face, drawInfo);
                dictionary.Remove(face);
            }
            else
            {
                if (!tmpFaces.TryGetValue(designBody, out Dictionary<IDesignFace, AnalysisGridFaceDrawInfo> planarFaces))
                {
                    planarFaces = new Dictionary<IDesignFace, AnalysisGridFaceDrawInfo>();
                    tmpFaces.Add(designBody, planarFaces);
                    IBodyDisplay designBodyDisplay = GraphicsSceneContext.GetBodyDisplay(designBody.GetMaster<IDesignBody>());
                    if (designBodyDisplay != null && designBodyDisplay.ValidateBodyMesh(DxWrapper.CustomVertex.PositionNormalTextured.StrideSize))
                        redrawAll = true;
                }
                // A new draw info is created only for a face not already added in this update.
                if (!planarFaces.ContainsKey(face))
                {
                    drawInfo = new FaceDrawInfo(face);
                    planarFaces.Add(face, drawInfo);
                }
            }
        }

        /// <summary>
        /// Disposes every draw info still in the map and empties the outer map.
        /// </summary>
        private void DisposeRendering()
        {
            foreach (var dictionary in faces.Values)
            {
                if (dictionary.Values != null)
                {
                    foreach (var faceDrawInfo in dictionary.Values)
                    {
                        faceDrawInfo.Dispose();
                    }
                }
            }
            faces.Clear();
        }

        /// <summary>
        /// Finds the draw info with the given id by a linear search. A pending grid is computed in
        /// the active view before its counts are read. The method returns null when no id matches,
        /// and break ends only the inner loop.
        /// </summary>
        public JournalUVGridInfo FindUVGridInfo(uint id)
        {
            JournalUVGridInfo info = null;
            foreach (var dictionary in faces.Values)
            {
                foreach (var drawInfo in dictionary.Values)
                {
                    if (drawInfo.id == id)
                    {
                        INominalFace face = drawInfo.face.GetMaster<INominalFace>();
                        if (drawInfo.pending)
                            Window.ActiveView.ComputeUVGrid(face, drawInfo);
                        info = new JournalUVGridInfo(Window.ActiveView.SceneId, drawInfo.id, drawInfo.uCount, drawInfo.vCount);
                        break;
                    }
                }
            }
            return info;
        }

        string IHasToolHints.Hint
        {
            get { return Properties.HintResources.AnalysisGridSelectFace; }
        }

        /// <summary>
        /// Always false for this tool.
        /// </summary>
        bool IAnalysisTool.DrawSelected
        {
            get { return false; }
        }

        /// <summary>
        /// Adds nothing to its base class, and UpdateFaceList creates its draw info through it.
        /// </summary>
        private class FaceDrawInfo : AnalysisGridFaceDrawInfo
        {
            public FaceDrawInfo(INominalFace face)
              : base(face)
            {
            }
        }

        /// <summary>
        /// Applies box selection with the same face and body rules as UpdateObjectList.
        /// </summary>
        private class GridPickboxPlugin : PickboxPlugin
        {
            private readonly AnalysisGridTool tool;

            public GridPickboxPlugin(AnalysisGridTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
                : base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }

            /// <summary>
            /// Empty points are skipped. A body that is not lightweight is replaced by all its
            /// faces, and a face is kept only if its body is not lightweight. The result is merged
            /// with the selection that existed before the box.
            /// </summary>
            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                List<IEvaluation> targets = new List<IEvaluation>();
                foreach (SelectionPoint point in pickboxSelection)
                {
                    if (!point.IsEmpty)
                    {
                        IEvaluation target = point.Target;
                        if (target is INominalBody body)
                        {
                            if (!body.IsLightweight)
                                targets.AddRange(new CollectionConverter<INominalFace, IEvaluation>(body.Faces));
                        }
                        else
                        {
                            INominalFace face = target as INominalFace;
                            if (face != null && !face.Parent.IsLightweight)
                                targets.Add(face);
                        }
                    }
                }
                ((IHasSelection)tool.CurrentContext).SelectionPoints = MergeSelection(originalSelection, SelectionPoint.CreateCollection(targets, null));
            }
        }
    }
}
