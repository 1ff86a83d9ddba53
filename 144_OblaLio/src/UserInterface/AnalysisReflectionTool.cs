/*
 * Shows reflection-stripe analysis on the faces and bodies the user selects in an interaction
 * window. When the tool is enabled, selection changes rebuild two caches: one maps each selected
 * target to its selection point, and one maps each nominal body to the master design faces to
 * draw. Render draws from those caches, and if NeedsUpdate is set it first rebuilds them from the
 * current selection. Stripe colours and density come from an options object held in a static
 * field, which InitializeToolOptions fills or clears. InitializeExtendedOptions builds HUD
 * controls that read that object, so tool options should be set up before extended options.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DxWrapper;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    public class AnalysisReflectionTool : WindowTool, IHasHudViewModelInfo, IHasToolOptions, ISelectionPostFilter, ICustomRender, IAnalysisTool, IHasToolHints
    {
        // option group    
        private HudAnalysisReflectionToolOptionsGroup hudAnalysisReflectionToolOptionGroup;
        /// <summary>
        /// Static, so every instance of the tool reads and replaces the same options object; it is
        /// null until InitializeToolOptions runs with enable set, and after the WPF group is
        /// disposed.
        /// </summary>
        private static IAnalysisReflectionOptions options;

        /// <summary>
        /// Keyed by the selected face or body, so selecting the same target twice keeps one entry
        /// holding the latest selection point.
        /// </summary>
        private Dictionary<IEvaluation, SelectionPoint> selection;
        /// <summary>
        /// Filled only by UpdateFaceList, and read by Render as the set of faces to draw; an empty
        /// map means nothing is drawn.
        /// </summary>
        private Dictionary<INominalBody, IList<IDesignFace>> faces;
        private AnalysisReflectionToolHandler handler;
        private bool needsUpdate;

        public AnalysisReflectionTool(IInteractionWindow window)
            : base(window)
        {
            selection = new Dictionary<IEvaluation, SelectionPoint>();
            faces = new Dictionary<INominalBody, IList<IDesignFace>>();
            handler = new AnalysisReflectionToolHandler(window, this);
            RegisterPlugin(new ReflectionPickboxPlugin(this, PickBoxFilter.Faces | PickBoxFilter.Bodies, null));
        }

        public string CommandName => "AnalysisReflection";

        public string ToolState => string.Empty;

        /// <summary>
        /// Builds a new, empty list on every read, so the tool offers no gesture hints.
        /// </summary>
        public IList<UICommand> GestureHints => Collections.EmptyCollection<UICommand>.Default.ToList();

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            while (true)
            {
                if (enable)
                {
                    // The HUD group is kept in a field so the disable branch can detach the same
                    // handlers and dispose it; calling with enable false before any enable call
                    // would find this field null.
                    hudAnalysisReflectionToolOptionGroup = new HudAnalysisReflectionToolOptionsGroup(extended, this);

                    // Generate the option controls
                    hudAnalysisReflectionToolOptionGroup.AddInputControls(extended);

                    // The colours are seeded only when the shared options are the WPF group, so
                    // InitializeToolOptions must already have run; on the panel path the HUD keeps
                    // its own starting colours.
                    AnalysisReflectionToolOptionsGroup options = ReflectionOptionGroup as AnalysisReflectionToolOptionsGroup;
                    if (options != null)
                    {
                        hudAnalysisReflectionToolOptionGroup.hudReflectionLightColor.Value = options.DefaultLightColorValue;
                        hudAnalysisReflectionToolOptionGroup.hudReflectionDarkColor.Value = options.DefaultDarkColorValue;
                    }

                    // Register to the value changed event to have the viewport participate as an Editor
                    hudAnalysisReflectionToolOptionGroup.hudReflectionLightColor.ValueChanged += hudAnalysisReflectionToolOptionGroup.HudColor_ValueChange;
                    hudAnalysisReflectionToolOptionGroup.hudReflectionDarkColor.ValueChanged += hudAnalysisReflectionToolOptionGroup.HudColor_ValueChange;
                    hudAnalysisReflectionToolOptionGroup.hudDensityScale.ValueChanged += hudAnalysisReflectionToolOptionGroup.HudReflectionScale_InputChanged;
                }
                else
                {
                    // Unregister the events added when the options were enabled
                    hudAnalysisReflectionToolOptionGroup.hudReflectionLightColor.ValueChanged -= hudAnalysisReflectionToolOptionGroup.HudColor_ValueChange;
                    // These are the same three handlers attached in the enable branch; leaving any
                    // of them attached would keep the disposed group reachable from the controls.
                    hudAnalysisReflectionToolOptionGroup.hudReflectionDarkColor.ValueChanged -= hudAnalysisReflectionToolOptionGroup.HudColor_ValueChange;
                    hudAnalysisReflectionToolOptionGroup.hudDensityScale.ValueChanged -= hudAnalysisReflectionToolOptionGroup.HudReflectionScale_InputChanged;

                    hudAnalysisReflectionToolOptionGroup.Dispose();
                    hudAnalysisReflectionToolOptionGroup = null;
                }

                break;
            }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        public IAnalysisReflectionOptions ReflectionOptionGroup => options;

        /// <summary>
        /// Non-null only on the non-WPF path, where the shared options object is the panel
        /// singleton.
        /// </summary>
        public UserControl OptionsPanel => options as AnalysisToolsOptionsPanel;

        public string OptionsPanelName => Properties.Resources.AnalysisToolsOptionsTitle;

        public event EventHandler PanelChanged;

        protected virtual void OnPanelChanged()
        {
            if (PanelChanged != null)
                PanelChanged(this, EventArgs.Empty);
        }

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            while (true)
            {
                if (enable)
                {
                    // Chooses which options object backs the tool; both paths store it in the
                    // static field so Render and the HUD read it the same way.
                    if (IncubatorOptions.UseWPFToolOptions)
                    {
                        options = new AnalysisReflectionToolOptionsGroup(optionsPanel, this, this.Window);

                        AnalysisReflectionToolOptionsGroup group = ReflectionOptionGroup as AnalysisReflectionToolOptionsGroup;

                        // A new group starts at its default light and dark colours rather than
                        // keeping values from an earlier session.
                        group.LightColorOption.Value = group.DefaultLightColorValue;
                        group.DarkColorOption.Value = group.DefaultDarkColorValue;
                    }
                    else
                    {
                        // The panel is a shared singleton; Update binds it to this window and tool
                        // before it becomes the options source.
                        AnalysisToolsOptionsPanel panel = AnalysisToolsOptionsPanel.Instance;
                        panel.Update(this.Window, this);
                        options = panel;
                    }
                }
                else
                {
                    // Only the WPF group is disposed and released; the singleton panel stays in
                    // the static field after the tool is disabled.
                    if (ReflectionOptionGroup is AnalysisReflectionToolOptionsGroup wpfOptions)
                    {
                        wpfOptions.Dispose();
                        options = null;
                    }
                }

                break;
            }
        }

        /// <summary>
        /// Gets a value signifying that the viewport scene needs to be updated.
        /// </summary>
        public bool NeedsUpdate
        {
            get => needsUpdate;

            set => needsUpdate = value;
        }

        /// <summary>
        /// The state of the tool is turned on and off.
        /// </summary>
        public override bool IsEnabled
        {
            get => base.IsEnabled;

            set
            {
                while (true)
                {
                    // Returning early when the state does not change keeps the handler, post
                    // filter and event subscription from being added or removed twice.
                    if (value == IsEnabled)
                        break;

                    base.IsEnabled = value;

                    base.EnableHandler(handler, value);

                    var window = Window;
                    // UpdateFaceList does not clear the caches itself; this rebuild depends on the
                    // disable branch having emptied them.
                    if (value)
                    {
                        // VSTS18837: If the tool wasn't enabled, we erased the faces and selection map.  Rebuild them
                        // so we draw the correct result when the tool re-enables.
                        if (CurrentContext.SelectionPoints.Count > 0)
                        {
                            this.UpdateFaceList();
                            // The caches were just rebuilt, so a pending render-time rebuild would
                            // repeat the same work.
                            needsUpdate = false;
                        }
                        window.PushSelectionPostFilter(this, true);
                        window.SelectionChanged += this.SelectionChanged;
                    }
                    else
                    {
                        // Disabling undoes the enable steps in reverse order: caches cleared,
                        // event detached, then the post filter popped.
                        faces.Clear();
                        selection.Clear();
                        window.SelectionChanged -= this.SelectionChanged;
                        window.PopSelectionPostFilter(this, true);
                    }

                    break;
                }
            }
        }


        private void UpdateFaceList()
        {
            // For example, a selection of two faces on body B and the whole body C gives B a list
            // of two master faces and C a list of all of its faces, and each body's mesh is
            // checked once.
            using (new SetWaitCursor(true))
            {
                foreach (SelectionPoint point in CurrentContext.SelectionPoints)
                {
                    // A face adds only its own master face to its parent body's list, while a body
                    // adds every face of its master.
                    if (point.Target is INominalFace)
                    {
                        INominalFace nominalFace = point.Target as INominalFace;
                        INominalBody nominalBody = nominalFace.Parent;

                        // Check for membership
                        IList<IDesignFace> occs;
                        // The mesh check runs only the first time a body enters the map, so a body
                        // with several selected faces is checked once per rebuild.
                        if (!faces.TryGetValue(nominalBody, out occs))
                        {
                            occs = new List<IDesignFace>();
                            faces[nominalBody] = occs;

                            // Check if the mesh is built before trigerring the reflection 
                            var graphicsContext = GraphicsSceneContext.GetBodyDisplay((IDesignBody)Occurrence.GetMaster(nominalBody));
                            if (graphicsContext != null)
                            {
                                // The mesh is checked with the stride of a position-normal-texture
                                // vertex before any stripes are drawn on it.
                                graphicsContext.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
                            }
                        }

                        occs.Add((IDesignFace)Occurrence.GetMaster(nominalFace));
                    }
                    else if (point.Target is INominalBody)
                    {
                        INominalBody nominalBody = point.Target as INominalBody;

                        // Check for membership
                        IList<IDesignFace> occs;
                        if (!faces.TryGetValue(nominalBody, out occs))
                        {
                            occs = new List<IDesignFace>();
                            faces[nominalBody] = occs;

                            // Check if the mesh is built before trigerring the reflection 
                            var graphicsContext = GraphicsSceneContext.GetBodyDisplay((IDesignBody)Occurrence.GetMaster(nominalBody));
                            if (graphicsContext != null)
                            {
                                graphicsContext.ValidateBodyMesh(CustomVertex.PositionNormalTextured.StrideSize);
                            }
                        }

                        foreach (INominalFace nominalFace in Occurrence.GetMaster(nominalBody).Faces)
                        {
                            // The body's master faces are stored straight away, with no further
                            // mapping for each face.
                            occs.Add((IDesignFace)nominalFace);
                        }
                    }

                    // Update the appropriate member
                    selection[point.Target] = point;
                }
            }
        }

        /// <summary>
        /// Gets the section requirement of the tool.
        /// </summary>
        public override ToolSectionRequirement SectionRequirement => ToolSectionRequirement.None;

        /// <summary>
        /// Is this a valid target
        /// </summary>
        public virtual bool IsValid(IEvaluation target, bool preselection) =>
            target is INominalFace || target is INominalBody;

        /// <summary>
        /// Renders the model faces
        /// </summary>
        /// <param name="graphics">Graphics command list for the facial displays</param>
        /// <param name="pixelSize">Pixel size required by the driver to create a line pattern of the appropriate diameter</param>
        bool ICustomRender.Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            while (true)
            {
                // The base rendering runs first, so the reflection stripes are drawn on top of it.
                base.Render(graphics, pixelSize, highLight);

                // A pending update drops the cached face lists and rebuilds them here from the
                // current selection, so the stripes stay shown after an external change.
                if (needsUpdate)
                {
                    // Both caches are emptied before the rebuild, because UpdateFaceList only adds
                    // entries.
                    selection.Clear();
                    faces.Clear();
                    if (CurrentContext.SelectionPoints.Count > 0)
                        UpdateFaceList();
                    needsUpdate = false;
                }

                // When the caches are empty, no reflection drawing call is made.
                if (faces.Count > 0)
                {
                    (graphics as GraphicsScene).DrawAnalysisReflection(faces, options);
                }

                break;
            }
            // Reports true on every call, whether or not anything was drawn.
            return true;
        }

        /// <summary>
        /// Process a click event by setting the selection point from the preselection point.
        /// </summary>
        public void Click()
        {
            while (true)
            {
                SelectionPoint point = CurrentContext.PreselectionPoint;
                if (!point.IsEmpty)
                {
                    // Clicking a body under the cursor leaves the selection as it is; only faces
                    // are handled here.
                    if (point.Target is INominalFace)
                    {
                        // With Control held, a click toggles one face. Example: faces A and B are
                        // selected; a Control-click on B leaves A, and a second Control-click on B
                        // adds it back.
                        if (ModifierKeyHelper.IsPressed(Keys.Control))
                        {
                            // Toggle selection
                            if (selection.ContainsKey(point.Target))
                                selection.Remove(point.Target);
                            else
                                selection[point.Target] = point;
                        }
                        else
                        {
                            // Without Control, clicking an unselected face replaces the selection
                            // with it. Clicking a face that is already selected keeps the whole
                            // selection and only refreshes that face's point.
                            if (!selection.ContainsKey(point.Target))
                                selection.Clear();
                            selection[point.Target] = point;
                        }
                        // The tool's map is written back to the window context, so both hold the
                        // same set of points.
                        CurrentContext.SelectionPoints = selection.Values;
                    }
                }
                else if (CurrentContext.Selection.Count > 0)
                    CurrentContext.ClearSelection();

                break;
            }
        }

        /// <summary>
        /// Runs only while the tool is enabled, because the IsEnabled setter attaches and detaches
        /// it.
        /// </summary>
        private void SelectionChanged(object sender, SelectionEventArgs e)
        {
            while (true)
            {
                // Records whether stripes were shown before the reset, so that removing the last
                // selection still redraws the scene to erase them.
                bool hadEntities = faces.Count > 0;

                // Clear the previous selection
                selection.Clear();
                faces.Clear();

                if (CurrentContext.SelectionPoints.Count > 0)
                {
                    UpdateFaceList();
                    // Redraws the interaction scene only, and only when there is something new to
                    // show or old stripes to remove.
                    Window.UpdateScenes(UpdateSceneType.InteractionOnly, false, false);
                }
                else if (hadEntities)
                    Window.UpdateScenes(UpdateSceneType.InteractionOnly, false, false);
                // The caches now match the current selection, so any pending render-time rebuild
                // is dropped.
                needsUpdate = false;

                break;
            }
        }

        /// <summary>
        /// Gets the tool hint.
        /// </summary>
        /// <value>The tool hint.</value>
        string IHasToolHints.Hint => Properties.HintResources.AnalysisReflectionSelectFace;

        /// <summary>
        /// Shows the result preview or not.
        /// </summary>
        bool IAnalysisTool.DrawSelected => true;

        /// <summary>
        /// Lets a box selection take part in this tool's selection while keeping only faces and
        /// bodies.
        /// </summary>
        private class ReflectionPickboxPlugin : PickboxPlugin
        {
            private readonly AnalysisReflectionTool tool;

            public ReflectionPickboxPlugin(AnalysisReflectionTool tool, PickBoxFilter pickBoxFilter, ShowPickboxDelegate showDelegate)
                : base(tool, pickBoxFilter, showDelegate, true)
            {
                this.tool = tool;
            }

            /// <summary>
            /// Empty points and targets of any other kind are dropped from the box result before it
            /// is merged with the selection held before the box.
            /// </summary>
            protected override void Select(IPickBox pickBox, ICollection<SelectionPoint> originalSelection, ICollection<SelectionPoint> pickboxSelection)
            {
                List<IEvaluation> targets = new List<IEvaluation>();

                // Only add bodies and faces to the selection.
                foreach (SelectionPoint point in pickboxSelection)
                {
                    if (!point.IsEmpty)
                    {
                        IEvaluation targetObject = point.Target;
                        if (targetObject is INominalBody || targetObject is INominalFace)
                            targets.Add(targetObject);
                    }
                }

                // The merged result replaces the context's selection points, so it takes the same
                // path as any other selection change.
                tool.CurrentContext.SelectionPoints = MergeSelection(originalSelection, SelectionPoint.CreateCollection(targets));
            }
        }
    }
}
