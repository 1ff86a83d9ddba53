/*
 * Adapts an add-in's callback, mouse handler and click handler into a sketch tool, so the host can
 * drive it like a built-in tool. Mouse events go to the base tool first and then to the add-in
 * mouse handler unless the base cancelled them; mouse down first asks the callback whether it
 * takes the drag. Enabling or disabling the tool wires or unwires preselection filtering and
 * builds or disposes an XML options panel. Disabling also removes problem areas and mesh texture
 * overrides. Problem areas sit under one root UI object that is created on demand and removed when
 * the last area is deleted.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Sketch;
using OblaLio.ViewModels.Options;

namespace OblaLio.UserInterface
{
    // This class serves multiple purposes:
    // * It allows us to pass configuration information about the tool in a constructor call to DynamicOptionsPageFactory.CreateTool
    // * It gives us a place to put tool event code (ShowToolGuide, ShowMiniToolbar, etc.)
    internal class AddInTool : DynamicGridSketchTool, IAddInTool, IInteractionTool, ITool, IHasCurrentContext, IHandleSite, IHasToolHints, ISelectionPostFilter, IHasToolOptions, IToolGuide, OblaLio.IMiniToolbar, IProblemAreaHandler, IHasMeshTextures
    {
        /// <summary>
        /// Order of precedence: an active pickbox uses the view's normal cursor, then the add-in's
        /// override, then the base cursor.
        /// </summary>
        public override Cursor Cursor
        {
            get
            {
                if (pickBoxPlugin.PickBox != null)
                    return ((IHostWindow)Window).ActiveView.Cursor; // Use the regular pickbox cursor
                if (cursorOverride != null)
                    return cursorOverride;

                return base.Cursor;
            }
        }

        /// <summary>
        /// Reported only while the tool is enabled, even when the add-in asked for lightweight
        /// faces.
        /// </summary>
        public override bool SupportsLightweightFaces => supportsLightweightFaces && IsEnabled;

        /// <summary>
        /// ORs every listed mode into one flag set starting from zero; modes {A, B} gives A|B.
        /// </summary>
        public override SectionMode SupportedModes => this.modes.Aggregate<SectionMode, SectionMode>(0, (current, mode) => (SectionMode)(current | mode));

        /// <summary>
        /// A requested mode that is not in the list falls back to the first entry of modes.
        /// </summary>
        public override SectionMode GetInitialMode(SectionMode sectionMode, ToolChangeInfo changeInfo) =>
            Array.IndexOf(this.modes, sectionMode) >= 0 ? sectionMode : this.modes[0];

        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // The pickbox override is true only when a callback exists and declines the drag; a
            // callback that takes the drag, or no callback at all, sets it false.
            if (callback == null)
                pickBoxPlugin.OverrideCanShowPickbox = false;
            else
                pickBoxPlugin.OverrideCanShowPickbox = !callback.OnDragEvent(eventArgs.Location, cursorRay.Ray);

            base.OnMouseDown(eventArgs, cursorRay);

            // The add-in mouse handler runs after the base tool and only if the base left the
            // event uncancelled; the same holds for move and up.
            if (mouseHandler != null && !eventArgs.Cancel)
                mouseHandler.OnMouseDown(eventArgs, cursorRay);
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            base.OnMouseMove(eventArgs, cursorRay);

            if (mouseHandler != null && !eventArgs.Cancel)
                mouseHandler.OnMouseMove(eventArgs, cursorRay);
        }

        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            base.OnMouseUp(eventArgs, cursorRay);

            if (mouseHandler != null && !eventArgs.Cancel)
                mouseHandler.OnMouseUp(eventArgs, cursorRay);
        }

        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                base.IsEnabled = value;

                // With a callback, the callback receives the flag and preselection hits are
                // filtered only while enabled; without one, the wrapped interaction handler is
                // switched instead.
                if (callback != null)
                {
                    callback.IsEnabled = value;
                    if (value)
                        Window.PreselectionHitListChanged += PreselectionHitListChanged;
                    else
                        Window.PreselectionHitListChanged -= PreselectionHitListChanged;
                }
                else
                    InteractionHandler.IsEnabled = value;

                // The XML panel is used only when WPF tool options are off; it is rebuilt on every
                // enable and disposed on disable.
                if (!IncubatorOptions.UseWPFToolOptions && !string.IsNullOrEmpty(optionsXml))
                {
                    if (value)
                        this.optionsPanel = new XmlToolOptionsPanel(this.optionsXml, ribbonVersion);
                    else if (this.optionsPanel != null)
                    {
                        this.optionsPanel.Dispose();
                        this.optionsPanel = null;
                    }
                }

                if (!value)
                {
                    // Tools shouldn't leave this behind
                    DeleteRootProblemArea();

                    // Geometry textures should only be overridden by tools while the tool is active
                    if (this.meshTextures.Count > 0)
                    {
                        // The scenes are refreshed after clearing, so geometry redraws without the
                        // overrides.
                        this.meshTextures.Clear();
                        ((IHostWindow)this.Window).UpdateScenes(UpdateSceneType.Geometry);
                    }
                }
            }
        }

        public override bool? IsSelectionAllowed(CustomSelectionType customSelectionType)
        {
            if (DynamicPlaneMode)
                return base.IsSelectionAllowed(customSelectionType);

            // Outside dynamic plane mode, surface bodies are selectable only while dragging.
            if (customSelectionType == CustomSelectionType.SurfaceBody)
                return IsDragging; // Only allowed during a drag.
            return base.IsSelectionAllowed(customSelectionType);
        }

        /// <summary>
        /// Subscribed only while enabled and only when a callback exists, so callback is non-null
        /// here.
        /// </summary>
        private void PreselectionHitListChanged(object sender, PreselectionHitListEventArgs args)
        {
            if (this.DynamicPlaneMode)
                return;

            var hitList = args.Hitlist;
            // A list that is empty, or holds a single empty hit, has nothing to adjust.
            if (hitList.Count == 0 || hitList.Count == 1 && hitList[0].IsEmpty)
                return;

            var addList = new SelectionHitList();

            // Empty hits are kept as they are; every other hit is replaced by the callback's
            // adjusted evaluation, or dropped when the callback returns null.
            foreach (var hit in hitList)
            {
                if (hit.IsEmpty)
                    addList.Add(hit);
                else
                {
                    var newEval = callback.AdjustSelection(hit.TargetEvaluation);
                    if (newEval != null)
                        addList.Add(new SelectionHit(newEval, hit.ApproximatePoint, hit.DistanceAlong));
                }
            }

            // The same list object is cleared and refilled, so the sender sees the filtered hits.
            hitList.Clear();
            hitList.AddRange(addList);
        }

        /// <summary>
        /// Only the targets of the pickbox points are passed; with no callback the result is false.
        /// </summary>
        public bool OnPickbox(ICollection<SelectionPoint> pickboxSelection) =>
            callback != null && callback.OnPickbox(pickboxSelection.Select(selectionPoint => selectionPoint.Target).ToList());

        public override bool ShowObjectMiniToolbarOnSelection(IEvaluation eval) => callback != null && callback.ShowObjectMiniToolbarOnSelection(eval);

        // Disable selection of 2D notes
        bool ISelectionPostFilter.IsValid(IEvaluation target, bool preselection)
        {
            // No callback, a null target or dynamic plane mode fall back to the base rule; notes
            // are rejected otherwise.
            if (callback == null || target == null || DynamicPlaneMode)
                return base.IsValid(target, preselection);
            else if (target is INoteHandleBox)
                return false;

            // For preselection, we still accept targets that can't be directly selected since we can
            // auto-resolve them to the right type during selection (to match preselection)
            return preselection || callback.AdjustSelection(target) == target;
        }

        public void Close()
        {
            ToolManager.Instance.CancelTool(this, base.Window);
        }

        public string StatusText
        {
            get { return statusText; }
            set { statusText = value; }
        }

        public Cursor CursorOverride
        {
            get { return cursorOverride; }
            set { cursorOverride = value; }
        }

        public override bool Require3DContext => require3DContext;

        public void SetRequire3DContext(bool value) => require3DContext = value;

        /// <summary>
        /// Requires the interaction handler to implement IDrag.
        /// </summary>
        public bool IsDragging => ((IDrag)InteractionHandler).IsDragging;

        /// <summary>
        /// A null texture removes the override for that mesh; the geometry is refreshed either way,
        /// and all overrides are cleared when the tool is disabled.
        /// </summary>
        public void SetMeshTexture(IMesh mesh, MeshTexture texture)
        {
            if (texture != null)
                meshTextures[mesh] = texture;
            else
                meshTextures.Remove(mesh);
            ((IHostWindow)this.Window).UpdateScenes(UpdateSceneType.Geometry);
        }

        public void SetToolGuideLayout(ToolGuideLayout layout)
        {
            toolGuideLayout = layout;
            // Force the editor to refresh the content
            OnReset(EventArgs.Empty);
        }

        public void SetToolbarLayout(ToolbarLayout layout) => toolbarLayout = layout;

        public void SetToolbarLayout(string layoutXml) => toolbarLayoutXml = layoutXml;

        /// <summary>
        /// Found by scanning the window's root UI object for its first RootProblemArea child; null
        /// when there is none.
        /// </summary>
        private RootProblemArea RootProblemArea =>
            (RootProblemArea)(((UIObject)Window.RootUIObject).UIObjects).OfType<RootProblemArea>().FirstOrDefault();

        private RootProblemArea CreateRootProblemArea() => new RootProblemArea(Window);

        private void DeleteRootProblemArea()
        {
            var root = RootProblemArea;
            if (root == null)
                return;

            ((UIObject)Window.RootUIObject).Remove(root);
            root.Dispose();
        }

        ICollection<OblaLio.UserInterface.IProblemAreaBase> IAddInTool.ProblemAreas => ProblemAreas;

        /// <summary>
        /// Each overload parents the new area to the existing root, or to a newly created root when
        /// none exists.
        /// </summary>
        public IProblemAreaBase CreateProblemArea(Point3D position) => new PointProblemArea(RootProblemArea ?? CreateRootProblemArea(), position);

        public IProblemAreaBase CreateProblemArea(ICollection<INominalFace> nomFaces) =>
            new FaceProblemArea(RootProblemArea ?? CreateRootProblemArea(), nomFaces, null);

        public IProblemAreaBase CreateProblemArea(ICollection<INominalEdge> nomEdges) =>
            new EdgeProblemArea(RootProblemArea ?? CreateRootProblemArea(), nomEdges, null);

        public IProblemAreaBase CreateProblemArea(ICollection<ISketchCurve> sketchCurves) =>
            new SphereProblemArea<ISketchCurve>((UIObject)(RootProblemArea ?? CreateRootProblemArea()), sketchCurves, null);

        /// <summary>
        /// After the area is removed and disposed, an empty root is deleted as well, so
        /// SelectionMode returns to Geometry.
        /// </summary>
        public void DeleteProblemArea(IProblemAreaBase problemArea)
        {
            var root = RootProblemArea;
            root.Remove((IProblemArea)problemArea);
            ((IDisposable)problemArea).Dispose();

            if (!root.ProblemAreas.Any())
                DeleteRootProblemArea();
        }

        public void OnProblemAreasSelected()
        {
            callback?.OnProblemAreasSelected();
        }

        /// <summary>
        /// Valid only when the constructor wrapped a handler in AddInInteractionHandler.
        /// </summary>
        public IInteractionHandler OriginalHandler => ((AddInInteractionHandler)InteractionHandler).OriginalHandler;

        public void CancelPickbox() => pickBoxPlugin.CancelInteraction();

        public bool PickboxUpselectBodies
        {
            // The getter tests UpSelectBodies alone, while the setter turns it on or off together
            // with BaseUpSelectBodies.
            get => (pickBoxPlugin.Filter & PickBoxFilter.UpSelectBodies) == PickBoxFilter.UpSelectBodies;
            set
            {
                if (value)
                    pickBoxPlugin.Filter |= PickBoxFilter.UpSelectBodies | PickBoxFilter.BaseUpSelectBodies;
                else
                    pickBoxPlugin.Filter &= ~(PickBoxFilter.UpSelectBodies | PickBoxFilter.BaseUpSelectBodies);
            }
        }

        public bool? PickboxOverrideIsSmart
        {
            get => pickBoxPlugin.OverrideIsSmart;
            set => pickBoxPlugin.OverrideIsSmart = value;
        }

        /// <summary>
        /// A fresh collection view over the window's root UI object on each access, so created
        /// handles live in that object and deleting one removes it there.
        /// </summary>
        protected ICollection<AddInHandle> AddInHandles => new UIObjectCollection<AddInHandle>(Window.RootUIObject);

        ICollection<IAddInHandle> IAddInTool.Handles => AddInHandles.ToArray();

        public override IInteractionHandler FocusedHandle
        {
            get => base.FocusedHandle;
            set
            {
                // An unchanged value returns early, so the callback is notified only of real
                // changes.
                if (value == FocusedHandle)
                    return;

                base.FocusedHandle = value;
                callback?.OnSelectedHandleChanged();
            }
        }

        public IAddInHandle CreateDirectionHandle(Color color, Point3D position, Direction dir)
        {
            var handle = new AddInDirectionHandle(Window, color, position, dir);
            AddInHandles.Add(handle);
            return handle;
        }

        public IAddInHandle CreateAxisHandle(Color color, Point3D position, Direction dir)
        {
            var handle = new AddInAxisHandle(Window, color, position, dir);
            AddInHandles.Add(handle);
            return handle;
        }

        public void DeleteHandle(IAddInHandle handle)
        {
            var instance = (AddInHandle)handle;
            AddInHandles.Remove(instance);
            instance.Dispose();
        }

        public override bool? CreateLayout => true;

        // For rendering in the hints panel
        public string Hint => this.statusText ?? String.Empty;

        // For rendering the options in their own options panel (to emulate options for a built-in tool)
        public UserControl OptionsPanel => optionsPanel;

        // For showing the options panel under its own tab
        public string OptionsPanelName => this.name;

        public event EventHandler PanelChanged;

        protected void OnPanelChanged(EventArgs e) { if (PanelChanged != null) PanelChanged(this, e); }

        // Tell the ToolGuide how to display itself
        public void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            if (toolGuideLayout != null)
                toolGuideLayout.CreateButtons(dialog);
        }

        public bool Locked => false;

        public event EventHandler Reset;

        protected void OnReset(EventArgs args) { if (Reset != null) Reset(this, args); }

        // Show a mini-toolbar like the built-in tool mini-toolbars
        public MiniToolbarBase MiniToolbarInstance
        {
            get
            {
                // An XML layout takes precedence over a layout object; each read builds a new
                // toolbar instance.
                if (!string.IsNullOrWhiteSpace(toolbarLayoutXml))
                    return new AddInXmlMiniToolbar(toolbarLayoutXml, ribbonVersion);
                else if (toolbarLayout != null)
                    return new AddInLayoutMiniToolbar(toolbarLayout);
                else
                    return null;
            }
        }

        public bool DisplayedOnSelection(object selectedObject)
        {
            return true;
        }

        ICollection<IProblemArea> IProblemAreaHandler.ProblemAreas => ProblemAreas;

        /// <summary>
        /// An empty array when no root problem area exists.
        /// </summary>
        private IProblemArea[] ProblemAreas => RootProblemArea?.ProblemAreas.ToArray() ?? OblaLio.Collections.EmptyArray<IProblemArea>.Default;

        /// <summary>
        /// Problem selection applies only while a root problem area exists; otherwise selection
        /// works on geometry.
        /// </summary>
        public ProblemAreaSelectionMode SelectionMode =>
            RootProblemArea == null ? ProblemAreaSelectionMode.Geometry : ProblemAreaSelectionMode.Problems;

        public void Select(ICollection<IProblemArea> problemAreas, bool add)
        {
            // When not adding, every existing area is deselected first; the callback is notified
            // once after the given areas are marked.
            if (!add)
            {
                foreach (var problemArea in ProblemAreas)
                {
                    ((IProblemAreaBase)problemArea).Selected = false;
                }
            }
            foreach (var problemArea in problemAreas)
            {
                ((IProblemAreaBase)problemArea).Selected = true;
            }

            OnProblemAreasSelected();
        }

        public IDictionary<IMesh, MeshTexture> MeshTextures => meshTextures;

        /// <summary>
        /// The parameter optionsPanel shadows the field; this.optionsPanel is the field that holds
        /// the XML panel.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                if (!string.IsNullOrEmpty(optionsXml))
                {
                    var viewModel = optionsPanel as ToolOptionsViewModel;
                    if (viewModel != null)
                    {
                        try
                        {
                            // On failure the view model is cleared, the error is traced, the XML
                            // panel is built as a fallback, and a NotImplementedException wrapping
                            // the cause is thrown to the caller.
                            viewModel.PopulateFromXml(name, modes, callback, mouseHandler, optionsXml, ribbonVersion);
                        }
                        catch (Exception ex)
                        {
                            viewModel.Clear();
                            var failure = new NotImplementedException("Failed to generate new options panel: falling back to old version. Failure information in InnerException", ex);
                            Trace.WriteLine(failure.ToString());
                            this.optionsPanel = new XmlToolOptionsPanel(optionsXml, ribbonVersion);
                            throw failure;
                        }
                    }
                }
            }
            else
            {
                // Disabling disposes the XML panel and clears the view model, whether or not
                // options XML was given.
                if (this.optionsPanel != null)
                {
                    this.optionsPanel.Dispose();
                    this.optionsPanel = null;
                }

                var viewModel = optionsPanel as ToolOptionsViewModel;
                if (viewModel != null)
                    viewModel.Clear();
            }
        }

        /// <summary>
        /// The add-in's interaction handler is wrapped so add-in handles and problem areas see the
        /// clicks first; enableStride is the tool's lightweight-faces support.
        /// </summary>
        public AddInTool(IInteractionWindow window, string name, SectionMode[] modes, IAddInToolCallback callback, IMouseHandler mouseHandler, IClickInteractionHandler interactionHandler, string optionsXml, RibbonVersion ribbonVersion, bool enableStride)
            : base(window)
        {
            this.name = name;
            this.modes = modes;
            this.callback = callback;
            this.mouseHandler = mouseHandler;
            this.optionsXml = optionsXml;
            this.ribbonVersion = ribbonVersion;
            this.supportsLightweightFaces = enableStride;
            this.meshTextures = new Dictionary<IMesh, MeshTexture>();

            // Wrapping the handler lets add-in handles and problem areas see clicks first; without
            // one, the base tool's handler is left as it is.
            if (interactionHandler != null)
                InteractionHandler = new AddInInteractionHandler(this, interactionHandler);

            // The pickbox plugin is registered here, once, and is used by the cursor, mouse-down
            // and pickbox properties.
            pickBoxPlugin = new AddInToolPickboxPlugin(this, this, PickBox.DefaultFilter);
            RegisterPlugin(pickBoxPlugin);
        }

        private readonly string name;
        string IAddInTool.Name => name;

        private readonly SectionMode[] modes;

        private readonly IAddInToolCallback callback;

        private readonly IMouseHandler mouseHandler;

        private readonly string optionsXml;
        public string OptionsXml => optionsXml;
        private readonly RibbonVersion ribbonVersion;
        public ApiVersion OptionsXmlVersion
        {
            get
            {
                // Each ribbon version maps to the API version with the same suffix; any other
                // value gives the default ApiVersion.
                switch (ribbonVersion)
                {
                    case RibbonVersion.v191:
                        return ApiVersion.v191;
                    case RibbonVersion.v192:
                        return ApiVersion.v192;
                    case RibbonVersion.v193:
                        return ApiVersion.v193;
                    case RibbonVersion.v194:
                        return ApiVersion.v194;
                    case RibbonVersion.v195:
                        return ApiVersion.v195;
                    case RibbonVersion.v201:
                        return ApiVersion.v201;
                    case RibbonVersion.v211:
                        return ApiVersion.v211;
                    case RibbonVersion.v212:
                        return ApiVersion.v212;
                    case RibbonVersion.v221:
                        return ApiVersion.v221;
                    case RibbonVersion.v231:
                        return ApiVersion.v231;
                    default:
                        return default(ApiVersion);
                }
            }
        }

        private readonly AddInToolPickboxPlugin pickBoxPlugin;
        public AddInToolPickboxPlugin PickBoxPlugin => pickBoxPlugin;

        /// <summary>
        /// Maps meshes to their overriding textures; it is filled by SetMeshTexture and emptied
        /// when the tool is disabled.
        /// </summary>
        private readonly Dictionary<IMesh, MeshTexture> meshTextures;

        private string statusText;
        private Cursor cursorOverride;
        private bool require3DContext;

        private XmlToolOptionsPanel optionsPanel;

        private ToolGuideLayout toolGuideLayout;
        private ToolbarLayout toolbarLayout;
        private string toolbarLayoutXml;
        private bool supportsLightweightFaces;
    }
}
