/*
 * Runs the subdivision crease tool. The user selects subdivision edges, or edge points that sit on
 * a subdivision vertex, and sets a crease factor with the spin input, the slider or the sharpen
 * and smooth buttons. Each change rebuilds a live preview: the selected body is copied, creased in
 * place and drawn by Render, while the real model is left alone until Complete runs the crease
 * command. The handler, its options group and the heads-up group share one factor value. The
 * persistent option holds it, and the spin inputs mirror it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class SubDCreaseHandler : BaseSubDSelectHandler
    {
        #region CreaseFactorOptionsGroup

        public sealed partial class SubDCreaseOptionsGroup : DynamicToolOptionsPanelGroupBuilder, IHasIsActive
        {
            private readonly SubDCreaseHandler _handler;
            private readonly ISpinInputOption creaseFactor;
            private readonly ISliderOption<int> creaseFactorSlider;
            private readonly IButtonOption sharpenButton;
            private readonly IButtonOption smoothOption;

            /// <summary>
            /// Copies a slider position into the spin input, so the number shown always matches the
            /// slider.
            /// </summary>
            private void UpdateValue(int newValue, ISpinInputOption inputControl)
            {
                inputControl.SetValue(newValue);
            }

            /// <summary>
            /// Both the in-progress event and the final slider event forward the value, so the spin
            /// input follows the drag and also ends on the released position.
            /// </summary>
            private void CreaseFactorSliderDropDown_OnValueChanging(object sender, EventArgs e)
            {
                var sliderNum = (ISliderOption<int>)sender;
                UpdateValue(sliderNum.Value, creaseFactor);
            }

            private void CreaseFactorSliderDropDown_OnValueChanged(object sender, EventArgs e)
            {
                var sliderNum = (ISliderOption<int>)sender;
                UpdateValue(sliderNum.Value, creaseFactor);
            }

            /// <summary>
            /// Depends only on whether some interaction window is active, not on this group's own
            /// state.
            /// </summary>
            public bool IsActive => InteractionWindow.ActiveWindow != null;

            protected override string HeaderText => Properties.Resources.SubDCreaseOptionsGroupHeaderText;
            public ISpinInputOption CreaseFactor => creaseFactor;

            /// <summary>
            /// The crease factor with its slider over the handler's range, and the sharpen and
            /// smooth buttons, as the heads-up copy lays them out.
            /// </summary>
            public SubDCreaseOptionsGroup(IDynamicToolOptionsPanel panel, SubDCreaseHandler handler)
                : base(panel)
            {
                _handler = handler;
                // Counter that hands each created input its position index; with a single spin
                // input here it yields 0.
                int inputOption = 0;
                IOptionGroup group1 = CreateItemContainer();
                // The bounds come from the handler, so the spin input cannot go outside the range
                // the preview and the command use.
                creaseFactor = CreateIntegerSpinInput(group1.SubItems, () => Properties.Resources.SubDCreaseToolOptionsCreaseLabel, this, inputOption++, handler.creaseFactorMinimum, handler.creaseFactorMaximum, 0);
                creaseFactor.OverlayHelpId = "SubDCreaseToolCreaseFactor";

                // Given the same minimum and maximum as the spin input, so every slider position
                // maps directly onto a valid factor.
                creaseFactorSlider = CreateSliderDropdownButton(this, 0, null, 8, false);
                creaseFactorSlider.Minimum = handler.creaseFactorMinimum;
                creaseFactorSlider.Maximum = handler.creaseFactorMaximum;
                creaseFactorSlider.ValueChanging += CreaseFactorSliderDropDown_OnValueChanging;
                creaseFactorSlider.ValueChanged += CreaseFactorSliderDropDown_OnValueChanged;
                group1.SubItems.Add(creaseFactorSlider);

                // Both buttons are created from command names that SetCommandHandlers binds to the
                // handler's execute and update methods. Smooth is created first, but sharpen is
                // added to the group first and so comes first in the layout.
                smoothOption = CreateButton("SubDCreaseToolSmooth", OptionButtonStyle.ImageLeftTextBelow, null);
                sharpenButton = CreateButton("SubDCreaseToolSharpen", OptionButtonStyle.ImageLeftTextBelow, null);
                group1.SubItems.Add(sharpenButton);
                group1.SubItems.Add(smoothOption);
                SubItems.Add(group1);
            }
        }

        #endregion

        /// <summary>
        /// Source of truth for CreaseFactor. It is stored under the key "SubDCreaseFactor" and read
        /// back truncated to int.
        /// </summary>
        private readonly SpinInputPersistentToolOption creaseFactor;
        private SubDCreaseOptionsGroup optionsGroup;
        /// <summary>
        /// Internal so both option groups can read the bounds when they build their spin inputs and
        /// sliders.
        /// </summary>
        internal readonly int creaseFactorMinimum, creaseFactorMaximum;
        private readonly SubDCreaseTool _tool;
        /// <summary>
        /// Holds the transformed, creased copy of the body and the faces around the change; Render
        /// draws it only while Solid is set.
        /// </summary>
        private readonly CreateSubDPreview subDPreview;

        /// <summary>
        /// The crease factor runs from -7 (sharpest smoothing) to 7 (sharpest crease), the range the
        /// crease command takes; the stored factor starts at the sharpest crease.
        /// </summary>
        public SubDCreaseHandler(IInteractionWindow window, SubDCreaseTool tool)
            : base(window)
        {
            _tool = tool;
            creaseFactorMinimum = -7;
            creaseFactorMaximum = 7;
            creaseFactor = new SpinInputPersistentToolOption("SubDCreaseFactor", creaseFactorMaximum);
            subDPreview = new CreateSubDPreview();
        }

        public SubDCreaseOptionsGroup OptionsGroup => optionsGroup;

        public int CreaseFactor
        {
            get => (int)creaseFactor.CurrentValue;
            set => creaseFactor.CurrentValue = value;
        }


        /// <summary>
        /// Enabling builds a fresh group and listens to it. Disabling unhooks, disposes and clears
        /// it, so a later disable with no group does nothing.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new SubDCreaseOptionsGroup(optionsPanel, this);
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            if ((optionsGroup != null) && !enable)
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
                optionsGroup.Dispose();
                optionsGroup = null;
            }
        }

        /// <summary>
        /// Copies the spin value into the persistent option, then rebuilds the preview. For
        /// example, typing 3 recreases the copied body with factor 3 straight away.
        /// </summary>
        public void optionsGroup_ValueChanged(object sender, EventArgs e)
        {
            CreaseFactor = (int)optionsGroup.CreaseFactor.Value;
            UpdatePreview();
        }

        /// <summary>
        /// Accepts two kinds of target, both resolved through Occurrence.GetMaster so an occurrence
        /// counts as its master. One is an edge whose modeler edge is a subdivision edge. The other
        /// is an edge point whose master EdgePoint has a subdivision vertex. Null and every other
        /// target are rejected.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            if (target == null)
            {
                return false;
            }

            var master = Occurrence.GetMaster(target);
            INominalEdge modelerEdge = master as INominalEdge;
            if ((modelerEdge?.ModelerEdge is ISubDivEdge))
            {
                    return true;
            }
            if (master is IEdgePoint edgePoint && Occurrence.GetMaster(edgePoint) is EdgePoint masterPoint && masterPoint.Vertex is ISubDivVertex)
            {
                return true;
            }
            return false;
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                // Returning on an unchanged value keeps handler registration and preview reset
                // from running twice for one transition.
                if (value == IsEnabled)
                {
                    return;
                }
                base.IsEnabled = value;
                // The setter reads optionsGroup.CreaseFactor, so InitializeToolOptions must have
                // created the group before the handler is enabled. The value flag is passed along
                // to TransferValue with the group's spin input.
                creaseFactor.TransferValue(this, optionsGroup.CreaseFactor, value);
                SetCommandHandlers(value);
                _tool.UpdateHud();

                if (value)
                {
                    UpdatePreview();
                }
                // Dropping the preview body on disable makes Render draw nothing until the tool is
                // enabled again.
                if (!value)
                {
                    subDPreview.Reset();
                    subDPreview.Solid = null;
                }
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("SubDCreaseToolSelect"));
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("SubDCreaseToolComplete"));
        }

        #region commands etc

        /// <summary>
        /// The three command names match the option buttons and the tool guide. Passing add as
        /// false detaches the same handlers.
        /// </summary>
        protected void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("SubDCreaseToolComplete", SubDCreaseToolComplete_Execute, SubDCreaseToolComplete_Update, add);
            UICommandHelper.SetCommandHandlers("SubDCreaseToolSharpen", SubDCreaseToolSharpen_Execute, SubDCreaseToolSharpen_Update, add);
            UICommandHelper.SetCommandHandlers("SubDCreaseToolSmooth", SubDCreaseToolSmooth_Execute, SubDCreaseToolSmooth_Update, add);
        }


        /// <summary>
        /// Creases the whole selection of the active window with the current factor through the
        /// session. The preview is then cleared, so the copy made before the change is not drawn
        /// over the result.
        /// </summary>
        private void SubDCreaseToolComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            var window = InteractionWindow.ActiveWindow;
            if (window == null)
                return;

            var c = new SubDCreaseCommand(window, window.RootContext.Selection, CreaseFactor);
            Session.Current.ExecuteCommand(c);
            
            subDPreview.Reset();
            subDPreview.Solid = null;
        }

        /// <summary>
        /// Enables Complete as soon as one selected item's master is a subdivision edge or an
        /// EdgePoint on a subdivision vertex. The loop stops at the first match, and an empty
        /// selection leaves it disabled.
        /// </summary>
        private void SubDCreaseToolComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            var selection = InteractionWindow.ActiveWindow.RootContext.Selection;
            var cmd = (UICommand)sender;
            var found = false;

            foreach ( var item in selection )
            {
                var selected = Occurrence.GetMaster(item);
                if ( selected is INominalEdge nominalEdge && nominalEdge.ModelerEdge is ISubDivEdge )
                {
                    found = true;
                    break;
                }
                if ( selected is EdgePoint edgePoint && edgePoint.Vertex is ISubDivVertex )
                {
                    found = true;
                    break;
                }
            }

            cmd.Enabled = found;
        }

        /// <summary>
        /// Jumps the factor to the maximum (7), writing both the persistent option and the spin
        /// input so they stay in step, then refreshes the HUD and the preview.
        /// </summary>
        private void SubDCreaseToolSharpen_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            int sharpenValue = creaseFactorMaximum;
            CreaseFactor = sharpenValue;
            optionsGroup.CreaseFactor.Value = sharpenValue;
            _tool.UpdateHud();
            UpdatePreview();
        }

        private void SubDCreaseToolSharpen_Update(object sender, EventArgs e)
        {
            if (! IsActive)
                return;

            var cmd = (UICommand)sender;
            // Disabled when the factor is already 7, since pressing it again would change nothing.
            cmd.Enabled = (CreaseFactor != creaseFactorMaximum);
        }

        /// <summary>
        /// The mirror of sharpen: it sets the minimum (-7) in both places, then refreshes the HUD
        /// and the preview.
        /// </summary>
        private void SubDCreaseToolSmooth_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            int smoothValue = creaseFactorMinimum;
            CreaseFactor = smoothValue;
            optionsGroup.CreaseFactor.Value = smoothValue;
            _tool.UpdateHud();
            UpdatePreview();
        }

        private void SubDCreaseToolSmooth_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;

            var cmd = (UICommand)sender;
            cmd.Enabled = (CreaseFactor != creaseFactorMinimum);
        }

        #endregion
                  
        /// <summary>
        /// Lets the window expand the selection for the double click, then rebuilds the preview
        /// from the new selection; returning true reports the click as handled.
        /// </summary>
        public override bool DoubleClick(MouseEventArgs e)
        {
            Window.HandleDoubleClickSelection(Window.RootContext);
            UpdatePreview();
            return true;
        }

        /// <summary>
        /// Clearing first means an empty or unsupported selection leaves no preview at all. The
        /// selection is then sorted into subdivision edges and subdivision edge points.
        /// </summary>
        private void UpdatePreview()
        {
            subDPreview.Reset();
            subDPreview.Solid = null;

            List<INominalEdge> preselectedEdges = new List<INominalEdge>();
            List<IEdgePoint> preselectedVertices = new List<IEdgePoint>();
            foreach (var item in Window.RootContext.Selection)
            {
                var selected = Occurrence.GetMaster(item);
                if ( selected is INominalEdge modelerEdge && modelerEdge.ModelerEdge is ISubDivEdge )
                {
                    // The occurrence item is kept, not its master, because its Parent later
                    // supplies the occurrence transform.
                    preselectedEdges.Add(item as INominalEdge);
                }
                else if ( selected is EdgePoint edgePoint && edgePoint.Vertex is ISubDivVertex )
                {
                    preselectedVertices.Add(item as IEdgePoint);
                }
            }

            // Only one body is previewed: the body of the first selected edge, or, when no edges
            // are selected, the body of the first selected vertex. The Body == origBody checks
            // below skip items that lie on other bodies.
            ISubDivBody body = null;
            ISubDivBody origBody = null;
            if (preselectedEdges.Count > 0)
            {
                origBody = Occurrence.GetMaster(preselectedEdges[0]).Parent.Form.Body as ISubDivBody;
                // The copy is creased, so the model itself is untouched until the command runs. A
                // non-identity occurrence transform moves the copy to where the occurrence is
                // shown.
                body = origBody.Copy() as ISubDivBody;
                var occ = preselectedEdges[0].Parent as INominalBodyOcc;
                if (occ != null)
                {
                    var mat = occ.TransformFromMaster;
                    if (!mat.IsIdentity)
                        body.Transform(mat);
                }
            }
            else if (body == null && preselectedVertices.Count > 0)
            {
                // For a vertex, the edge point's parent is its edge, whose master leads to the
                // body; the occurrence sits one level further up.
                origBody = (Occurrence.GetMaster(preselectedVertices[0].Parent as INominalEdge).Parent.Form.Body as ISubDivBody);
                body = (origBody.Copy() as ISubDivBody);
                var occ = preselectedVertices[0].Parent.Parent as INominalBodyOcc;
                if (occ != null)
                {
                    var mat = occ.TransformFromMaster;
                    if (!mat.IsIdentity)
                        body.Transform(mat);
                }
            }

            subDPreview.Solid = body;
            if (body != null)
            {
                var edgesModPreselect = new List<IEdge>();
                var faces = new HashSet<IFace>();

                foreach (var diEdge in preselectedEdges)
                {
                    var edge = Occurrence.GetMaster(diEdge);
                    if (edge.ModelerEdge.Body == origBody)
                    {
                        var sdEdge = edge.ModelerEdge as ISubDivEdge;
                        if (sdEdge != null)
                        {
                            // Edges are matched between original and copy by index; a null result
                            // from the copy skips that edge.
                            int edgeIdx = origBody.GetEdgeIndex(sdEdge);
                            var edgeMod2 = body.GetIEdgeFromIndex(edgeIdx);
                            if (edgeMod2 != null)
                            {
                                edgesModPreselect.Add(edgeMod2);
                                foreach (var face in edgeMod2.Faces)
                                {
                                    // The set holds each face touching a creased edge or vertex
                                    // once. For example, two selected edges of the same quad add
                                    // that face a single time.
                                    faces.Add(face);
                                }
                            }
                        }
                    }
                }

                var vertsModPreselect = new List<IVertex>();
                foreach (var item in preselectedVertices)
                {
                    var vert = Occurrence.GetMaster(item);
                    if (vert.Parent.ModelerEdge.Body == origBody)
                    {
                        var ep = vert as EdgePoint;
                        if (ep != null)
                        {
                            var sdVert = ep.Vertex as ISubDivVertex;
                            if (sdVert != null)
                            {
                                // Vertices are matched by index in the same way as edges.
                                int vertIdx = origBody.GetVertexIndex(sdVert);
                                var sdVertMod = body.GetIVertexFromIndex(vertIdx);
                                if (sdVertMod != null)
                                {
                                    vertsModPreselect.Add(sdVertMod);
                                    foreach (var face in sdVertMod.Faces)
                                    {
                                        faces.Add(face);
                                    }
                                }
                            }
                        }
                    }
                }

                // Both creases use the same current factor, and each runs only when its list is
                // non-empty.
                if (edgesModPreselect.Count > 0 )
                    body.CreaseEdgesInPlace(edgesModPreselect, CreaseFactor);
                if (vertsModPreselect.Count > 0 )
                    body.CreaseVerticesInPlace(vertsModPreselect, CreaseFactor);

                // The collected faces are passed along with the creased body to the preview.
                subDPreview.Faces = faces.ToArray();
                Window.UpdateScenes(); // needed, otherwise the faces out of sight don't even get update calls and stay as they were        
            }
        }

        /// <summary>
        /// Runs after the base click handling, so the preview follows whatever the click selected.
        /// </summary>
        public override void StartClick(ILine cursorRay)
        {
            base.StartClick(cursorRay);
            UpdatePreview();
        }

        /// <summary>
        /// Draws only while a preview body exists, and reports the render as handled either way.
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

    /// <summary>
    /// Heads-up copy of the crease options. Its controls are built in AddInputControls rather than
    /// in the constructor, and its spin input and slider are registered with the handler. Values
    /// pass to the handler's options group through CreaseFactor_ValueChanged and back through
    /// UpdateCreaseFactor.
    /// </summary>
    internal class HudSubDCreaseToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private SubDCreaseHandler handler;

        private ISpinInputOption creaseFactor;
        private ISliderOption<int> creaseFactorSlider;
        private IButtonOption sharpenButton;
        private IButtonOption smoothOption;

        public HudSubDCreaseToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, SubDCreaseHandler handler) : base(extendedOptionsPanel)
        {
            this.handler = handler;
        }

        protected override string HeaderText => string.Empty;

        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            int inputOption = 0;
            IOptionGroup group1 = this.CreateItemContainer();
            this.creaseFactor = this.CreateIntegerSpinInput(group1.SubItems, (OptionTextDelegate)(() => Properties.Resources.SubDCreaseToolOptionsCreaseLabel), handler, inputOption++, new int?(this.handler.creaseFactorMinimum), new int?(this.handler.creaseFactorMaximum), 0);
            this.creaseFactor.OverlayHelpId = "SubDCreaseToolCreaseFactor";

            this.creaseFactorSlider = this.CreateSliderDropdownButton(handler, 0, (Image)null, 8, false);
            this.creaseFactorSlider.Minimum = this.handler.creaseFactorMinimum;
            this.creaseFactorSlider.Maximum = this.handler.creaseFactorMaximum;
            this.creaseFactorSlider.ValueChanging += creaseFactorSliderDropDown_OnValueChanging;
            this.creaseFactorSlider.ValueChanged += creaseFactorSliderDropDown_OnValueChanged;
            group1.SubItems.Add(this.creaseFactorSlider);

            this.smoothOption = this.CreateButton("SubDCreaseToolSmooth", OptionButtonStyle.ImageLeftTextBelow, null);
            this.sharpenButton = this.CreateButton("SubDCreaseToolSharpen", OptionButtonStyle.ImageLeftTextBelow, null);
            // Adds sharpen before smooth, giving the same order as the handler's options group.
            OblaLio.Collections.CollectionHelper.AddRange(group1.SubItems, this.sharpenButton, this.smoothOption);

            this.SubItems.Add(group1);
        }

        /// <summary>
        /// Sets Value directly, where the options group calls SetValue.
        /// </summary>
        private void UpdateValue(int newValue, ISpinInputOption inputControl)
        {
            inputControl.Value = (double)newValue;
        }

        private void creaseFactorSliderDropDown_OnValueChanging(object sender, EventArgs e)
        {
            var sliderNum = (ISliderOption<int>)sender;
            UpdateValue(sliderNum.Value, this.creaseFactor);
        }

        private void creaseFactorSliderDropDown_OnValueChanged(object sender, EventArgs e)
        {
            var sliderNum = (ISliderOption<int>)sender;
            UpdateValue(sliderNum.Value, this.creaseFactor);
        }

        /// <summary>
        /// Returns quietly when the handler has no options group, for example after
        /// InitializeToolOptions(false) has cleared it.
        /// </summary>
        public void CreaseFactor_ValueChanged(object sender, EventArgs e)
        {
            if (this.handler == null || this.handler.OptionsGroup == null)
                return;
            this.handler.OptionsGroup.CreaseFactor.Value = this.creaseFactor.Value;
        }

        /// <summary>
        /// Pulls the handler group's value into this copy; it needs AddInputControls to have run
        /// and the handler's options group to exist.
        /// </summary>
        public void UpdateCreaseFactor()
        {
            this.creaseFactor.Value = this.handler.OptionsGroup.CreaseFactor.Value;
        }
    }
}
