/*
 * Provides two interactive tools. The wind tunnel tool hands face and enclosure creation to its
 * handler, draws the handler's preview box and inlet arrow, and places direction handles on the
 * box faces. Its mode moves from choosing the inlet direction to choosing the up direction once
 * the handler reports an inlet direction. The boundary condition tool picks a handler subclass
 * from the options' type. It forwards completion, dimensions and selection changes to that
 * handler, ranks boundary condition hits first, and maps the type to a command name.
 */
namespace OblaLio.UserInterface
{
    using Geometry;
    using OblaLio;
    using OblaLio.Collections;
    using OblaLio.Numeric;
    using OblaLio.UICommands;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Matrix = OblaLio.Geometry.Matrix;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using OblaLio.SpecialResultsFoundation;
    using OblaLio.Properties;
    using OblaLio.Modeler;

    public class SpecialResultsWindTunnelTool : WindowTool, ISelectionPostFilter, IToolGuide, IHasToolHints, ISupportToolComplete, ISpecialResultsTool, IHasHudViewModelInfo
    {
        private string name;
        private string materialName;
        private readonly bool isTemplateMode;

        /// <summary>
        /// The handler is stored as InteractionHandler and the Handler property casts it back, so
        /// replacing InteractionHandler with another type makes every Handler access throw.
        /// </summary>
        public SpecialResultsWindTunnelTool(IInteractionWindow window, string name, string materialName, bool isTemplateMode = false) : base(window)
        {
            this.InteractionHandler = new SpecialResultsWindTunnelHandler(window, this);
            this.name = name;
            this.materialName = materialName;
            this.isTemplateMode = isTemplateMode;
        }

        public WindTunnelToolSelectionFilterInternal OverrideSelectionFilter { get; set; }

        public bool HasInletDirection => this.Handler.HasInletDir;

        private SpecialResultsWindTunnelHandler Handler => (SpecialResultsWindTunnelHandler)this.InteractionHandler;

        public string Name => this.name;

        public string MaterialName => this.materialName;

        /// <summary>
        /// A null handler also yields SelectInletDir, so the tool starts in inlet selection.
        /// </summary>
        public ToolMode Mode
        {
            get
            {
                if (this.Handler != null && this.Handler.HasInletDir)
                    return ToolMode.SelectUpDir;
                else
                    return ToolMode.SelectInletDir;
            }
        }

        public void ExitTool()
        {
            this.OnCancel(EventArgs.Empty);
        }

        /// <summary>
        /// The base returns false, and the Override methods below pass straight to the handler, so
        /// subclasses can change how boundary faces are created.
        /// </summary>
        protected internal virtual bool IsOverrideBoundaryConditionCreationEnabled => false;

        #region Overrides
        protected internal virtual void OverrideCreateInlet(ICollection<INominalFace> nomFaces, Vector vector)
        {
            this.Handler.CreateInlet(nomFaces, vector);
        }

        protected internal virtual void OverrideCreateOutlet(ICollection<INominalFace> nomFaces)
        {
            this.Handler.CreateOutlet(nomFaces);
        }

        /// <summary>
        /// This overload sends an empty ground list, so every face given is treated as a wall.
        /// </summary>
        protected internal virtual void OverrideCreateSlipSymmetry(ICollection<INominalFace> nomFaces)
        {
            this.Handler.CreateSlipSymmetry(new List<INominalFace>(), nomFaces);
        }

        protected internal virtual void OverrideCreateSlipSymmetry(ICollection<INominalFace> ground, ICollection<INominalFace> walls)
        {
            this.Handler.CreateSlipSymmetry(ground, walls);
        }

        /// <summary>
        /// Empty in the base; subclasses may override it to act on the created enclosure.
        /// </summary>
        protected internal virtual void OverrideBoundaryConditionCreationComplete(INominalBody createdEnclosure)
        {
        }
        #endregion

        #region IToolGuide
        /// <summary>
        /// The dialog is left untouched when the handler does not implement IToolGuide.
        /// </summary>
        public virtual void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            IToolGuide toolGuide = this.InteractionHandler as IToolGuide;
            if (toolGuide != null)
                toolGuide.InitializeToolGuideDialog(dialog);
        }
        #endregion

        public bool Locked => false;

        public event EventHandler Reset;
        /// <summary>
        /// Does nothing when there are no subscribers; otherwise the tool is the sender.
        /// </summary>
        public void OnReset()
        {
            if (this.Reset != null)
                this.Reset(this, EventArgs.Empty);
        }

        /// <summary>
        /// In up-direction mode, a translucent green arrow ends at the inlet location and runs
        /// along the handle frame's X axis. Its length (80 × pixelSize) and width (8 × pixelSize)
        /// keep a fixed on-screen size: with pixelSize 0.01 the tail lies 0.8 units back and the
        /// width is 0.08.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (this.Handler.InletLocation.HasValue && this.Mode == ToolMode.SelectUpDir)
                render.DrawSharpArrow(this.Handler.InletLocation.Value
                    - pixelSize * 40 * 2 * this.Handler.HandleFrame.DirX, this.Handler.InletLocation.Value, pixelSize * 4 * 2, Color.FromArgb(80, Color.Green), true);

            if (!this.Handler.PreviewBox.IsEmpty)
            {
                // The matrix maps a world-aligned frame at the cached box center onto the handle
                // frame at that same center. The box is sized by its world extents and then
                // rotated into the handle orientation about that center.
                var frame = new Frame(this.Handler.CachedBoundingBox.Center,
                                      this.Handler.HandleFrame.DirX,
                                      this.Handler.HandleFrame.DirY);
                Matrix matrix = Matrix.CreateTransformFromFrameToFrame(
                    new Frame(this.Handler.CachedBoundingBox.Center,
                                              Direction.DirX,
                                              Direction.DirY), frame);

                var box = this.Handler.PreviewBox;
                var maxPoint = box.Max;
                var minPoint = box.Min;
                var xSize = maxPoint.X - minPoint.X;
                var zSize = maxPoint.Z - minPoint.Z;
                var ySize = maxPoint.Y - minPoint.Y;
                render.DrawBox(matrix, this.Handler.PreviewBox.Center, xSize, zSize, ySize, Color.Empty, Color.DarkOrange,
                        DepthBuffer.Obscurred, false, false, true);
            }
            return base.Render(render, pixelSize, highLight);
        }

        /// <summary>
        /// Each of the four steps pairs an enable action with its reverse: the selection filter,
        /// the preselection subscription, the handles and boundary condition drawing. Turning the
        /// tool off undoes what turning it on did.
        /// </summary>
        public override bool IsEnabled
        {
            get => base.IsEnabled;
            set
            {
                base.IsEnabled = value;
                this.InteractionHandler.IsEnabled = value;
                if (value)
                    ((IHasSelectionPostFilters)this.Window).PushSelectionPostFilter(this, true);
                else
                    ((IHasSelectionPostFilters)this.Window).PopSelectionPostFilter(this, true);

                if (value)
                    this.Window.PreselectionChanged += this.Window_PreselectionChanged;
                else
                    this.Window.PreselectionChanged -= this.Window_PreselectionChanged;

                if (value)
                    this.SetupHandles();
                else
                    this.ClearHandles();

                // Boundary condition display is hidden while the tool is active, and restored on
                // disable only if it is currently off.
                if (value)
                    ((IHostWindow)this.Window).DrawBoundaryConditions = false;
                else if (!((IHostWindow)this.Window).DrawBoundaryConditions)
                    ((IHostWindow)this.Window).DrawBoundaryConditions = true;
            }
        }

        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates one handle per BoxFacePoints entry, and the index picks the axis and sign: 0/1
        /// are ±X, 2/3 are ±Y, 4 is −Z and 5 is +Z. The X handles exist only in inlet mode, so
        /// after the inlet is chosen only four handles appear. Each entry's first point anchors the
        /// handle's plane and line. Indices past 5 create nothing, and the scene is refreshed once
        /// after all handles are added.
        /// </summary>
        public void SetupHandles()
        {
            double handleSize = 1;
            var xDirection = this.Handler.HandleFrame.DirX;
            var yDirection = this.Handler.HandleFrame.DirY;
            var zDirection = this.Handler.HandleFrame.DirZ;

            var pointsHexaColl = this.Handler.BoxFacePoints.ToArray();
            for (int i = 0; i < pointsHexaColl.Length; i++)
            {
                var p = pointsHexaColl[i].Item1;
                var allPoints = pointsHexaColl[i].Item2;
                bool showTargetPoints = this.Mode == ToolMode.SelectInletDir;
                DirectionHandle handle = null;
                switch (i)
                {
                    case 0:
                        if (showTargetPoints)
                            handle = new DirectionHandle(this.Window, new Plane(p, xDirection), p, new Line(p, xDirection), handleSize, HandleAxis.X, true);
                        break;
                    case 1:
                        if (showTargetPoints)
                            handle = new DirectionHandle(this.Window, new Plane(p, -xDirection), p, new Line(p, -xDirection), handleSize, HandleAxis.X, true);
                        break;
                    case 2:
                        handle = new DirectionHandle(this.Window, new Plane(p, yDirection), p, new Line(p, yDirection), handleSize, HandleAxis.Y, showTargetPoints, allPoints);
                        break;
                    case 3:
                        handle = new DirectionHandle(this.Window, new Plane(p, -yDirection), p, new Line(p, -yDirection), handleSize, HandleAxis.Y, showTargetPoints, allPoints);
                        break;
                    case 4:
                        handle = new DirectionHandle(this.Window, new Plane(p, -zDirection), p, new Line(p, -zDirection), handleSize, HandleAxis.Z, showTargetPoints, allPoints);
                        break;
                    case 5:
                        handle = new DirectionHandle(this.Window, new Plane(p, zDirection), p, new Line(p, zDirection), handleSize, HandleAxis.Z, showTargetPoints, allPoints);
                        break;
                    default:
                        break;
                }
                if (handle != null)
                    this.AddHandleImpl(handle);
            }
            ((IHostWindow)this.Window).UpdateScenes();
        }

        /// <summary>
        /// The cast means only DirectionHandle instances may be passed.
        /// </summary>
        private void AddHandleImpl(IInteractionHandler handle)
        {
            var directionHandle = (DirectionHandle)handle;
            // Lock the selection on opposite direction of box once inlet is selected, new handles are created with the wind tunnel inlet direction to check for duplicity.
            if (this.Handler.HasInletDir)
            {
                var handleDirection = directionHandle.Direction;
                if (handleDirection.IsParallelTo(this.Handler.InletDir.Value))
                {
                    directionHandle.IsLocked = true;
                }
            }
            // The handle is added to the root UI object only when it is absent, so calling
            // SetupHandles again does not register it twice there.
            this.AddHandle(handle);
            if (!this.Window.RootUIObject.UIObjects.Contains(handle))
                this.Window.RootUIObject.Add((UIObject)handle);
        }

        public void ClearHandlesFromHandler()
        {
            foreach (var handle in this.Handles)
            {
                if (!this.Window.RootUIObject.UIObjects.Contains(handle))
                    this.Window.RootUIObject.Remove((UIObject)handle);
            }
            this.ClearHandles();
        }

        public enum ToolMode
        {
            SelectInletDir,
            SelectUpDir
        }

        /// <summary>
        /// Only coordinate systems pass the filter, and nothing passes while a handle is selected
        /// or the window is missing.
        /// </summary>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
                return false;
            if (this.Window == null)
                return false;
            if (this.SelectedHandle != null)
                return false;
            if (target is ICoordinateSystem)
                return true;
            return false;
        }

        public virtual string Hint
        {
            get
            {
                if (this.Mode == ToolMode.SelectUpDir)
                    return HintResources.SrWindTunnelSelectUpDir;
                else
                    return HintResources.SrWindTunnelSelectInletDir;
            }          
        }

        #region ISupportToolComplete
        bool ISupportToolComplete.CanComplete => true;

        /// <summary>
        /// Handles are cleared before the handler builds the tunnel. The tool exits only when
        /// CreateWindTunnel returns true; otherwise it stays active without its handles.
        /// </summary>
        void ISupportToolComplete.Complete()
        {
            this.ClearHandlesFromHandler();
            if (this.Handler.CreateWindTunnel())
                this.ExitTool();
        }

        string ISupportToolComplete.CompleteCommandName => string.Empty;
        #endregion

        public bool AddUndoToolStep => false;

        public bool DisableCutPlaneDatumDrag => false;

        public bool IsTemplateMode => this.isTemplateMode;

        public string CommandName => "SpecialResultsWindTunnel";

        public string ToolState => string.Empty;

        /// <summary>
        /// A new empty list is built on each access.
        /// </summary>
        public IList<UICommand> GestureHints
        {
            get
            {
                return EmptyCollection<UICommand>.Default.ToList();
            }
        }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable)
        {
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }
    }


    #region SpecialResultsBCTool

    /// <summary>
    /// Holds the settings used to open the boundary condition tool.
    /// </summary>
    class SpecialResultsBCToolOptions
    {
        static SpecialResultsBCToolOptions defaultOptions;
        /// <summary>
        /// Default is built lazily on first access and then shared. Any setter applied to it
        /// persists for later callers. Its EditBc stays null, so the default options create rather
        /// than edit.
        /// </summary>
        public static SpecialResultsBCToolOptions Default
        {
            get
            {
                if (defaultOptions == null)
                {
                    defaultOptions = new SpecialResultsBCToolOptions
                    {
                        BcType = BoundaryConditionType.Fixed_Temperature,
                        ExitWhenDone = false,
                        InitialSelectionMode = OblaLio.BaseBCToolHandler.SelectionMode.Normal
                    };

                }
                return defaultOptions;
            }

        }

        public BoundaryConditionType BcType { get; set; }
        public bool ExitWhenDone { get; set; }
        public BaseBCToolHandler.SelectionMode? InitialSelectionMode { get; set; }
        public INominalBoundaryCondition EditBc { get; set; }

    }

    class SpecialResultsBCTool :
        BaseTool<BaseBCToolHandler>,
        IHasUnits,
        IHasMinimalInfo,
        IHasHudViewModelInfo,
        ICustomSortSelectionPostFilter,
        ISelectionPostFilter,
        IMiniToolbar,
        ISupportToolComplete, ICustomCursor,
        ISpecialResultsTool
    {
        /// <summary>
        /// The cursor is shared by all tool instances and loaded from the embedded resource by the
        /// first constructor that finds it null.
        /// </summary>
        private static ColorCursor flipCursor;

        /// <summary>
        /// Shows the flip cursor only while a direction flip handle is selected.
        /// </summary>
        public System.Windows.Forms.Cursor Cursor
        {
            get
            {
                if (this.SelectedHandle is SpecialResultsBcDirectionFlipHandle)
                    return flipCursor.Cursor;
                return System.Windows.Forms.Cursors.Default;
            }
        }

        private bool exitWhenDone;
        private bool isEdit;

        /// <summary>
        /// The handler is chosen from the options' boundary condition type; options that name a
        /// boundary condition edit it. The flip handle's cursor is loaded once for every tool.
        /// </summary>
        public SpecialResultsBCTool(IInteractionWindow window, MainForm mainForm, SpecialResultsBCToolOptions options)
            : base(window)
        {
            if (flipCursor == null)
                flipCursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(), "OblaLio.Resources.FlipCursor.cur");
            this.exitWhenDone = options.ExitWhenDone;
            this.isEdit = options.EditBc != null;
            Handler = GetHandler(options.BcType, this, window, mainForm, options);
        }

        /// <summary>
        /// The type comes from the handler, which received it from the options.
        /// </summary>
        public BoundaryConditionType BcType => Handler.BcType;

        // type is based on geometry selection
        private static BaseBCToolHandler GetHandler(BoundaryConditionType bcType, SpecialResultsBCTool tool, IInteractionWindow window, MainForm mainForm, SpecialResultsBCToolOptions options)
        {
            if (bcType == BoundaryConditionType.Convection)
                return new FullConvectionBCToolHandler(tool, window, mainForm, options);
            if (bcType == BoundaryConditionType.ConvectionRad)
                return new FullConvectionRadiationBCToolHandler(tool, window, mainForm, options);
            if (bcType == BoundaryConditionType.FlowRate)
                return new MassBCToolHandler(tool, window, mainForm, options);
            if (bcType == BoundaryConditionType.RemoteLoad)
                return new RemoteForceBCToolHandler(tool, window, mainForm, options);
            if (bcType == BoundaryConditionType.RotationalVelocity)
                return new RotationalVelocityBCToolHandler(tool, window, mainForm, options);
            if (bcType == BoundaryConditionType.SwirlInlet)
                return new SwirlInletBCToolHandler(tool, window, mainForm, options);
            if (bcType == BoundaryConditionType.RotatingWall)
                return new RotatingWallBCToolHandler(tool, window, mainForm, options);
            if (NominalBoundaryCondition.IsNoValueBCType(bcType))
                return new NoValueBCHandler(tool, window, mainForm, options);
            if (NominalBoundaryCondition.IsVectorBCType(bcType))
                return new VectorBCToolHandler(tool, window, mainForm, options);
            return new ScalarBCToolHandler(tool, window, mainForm, options);
        }

        public void UpdateDimensions()
        {
            Handler.UpdateDimensions();
        }

        internal new void HandleSelectionChanged()
        {
            Handler.HandleSelectionChanged();
        }

        /// <summary>
        /// Wraps the first selected boundary condition in a new toolbar on each access, and gives
        /// null when no boundary condition is selected.
        /// </summary>
        public MiniToolbarBase MiniToolbarInstance
        {
            get
            {
                if (CurrentContext.Selection.Any(e => e is INominalBoundaryCondition))
                {
                    var bc = CurrentContext.Selection.FirstOrDefault(e => e is INominalBoundaryCondition) as INominalBoundaryCondition;
                    return new BoundaryConditionMiniToolbar(bc);
                }
                return null;
            }
        }

        public bool DisplayedOnSelection(Object selectedObject)
        {
            return true;
        }
        /// <summary>
        /// Taken from the root context's units through CreateLocalCopy on each read, which requires
        /// the window to implement IHasRootContext.
        /// </summary>
        public IUnits Units => ((IHasUnits)((IHasRootContext)this.Window).RootContext).Units.CreateLocalCopy();
        public IUnits UnitsSecondary
        {
            get { return null; }
        }

        #region Overrides
        /// <summary>
        /// Direction endpoints are drawn only when the tool does not exit when done and the handler
        /// is a VectorBCToolHandler. The origin sphere needs both a selected origin and HasOrigin.
        /// Every sphere has a radius of 5 pixels.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (!this.exitWhenDone)
            {
                var handler = this.Handler as VectorBCToolHandler;
                if ((handler != null) && handler.RenderedDirStartPoint.HasValue)
                {
                    render.DrawSphere(handler.RenderedDirStartPoint.Value, pixelSize * 5, Color.Blue, DepthBuffer.Normal, false, false, false);
                }
                if ((handler != null) && handler.RenderedDirEndPoint.HasValue)
                {
                    render.DrawSphere(handler.RenderedDirEndPoint.Value, pixelSize * 5, Color.Blue, DepthBuffer.Normal, false, false, false);
                }
            }
            if (this.Handler.SelectedOrigin.HasValue && this.Handler.HasOrigin)
            {
                render.DrawSphere(this.Handler.SelectedOrigin.Value, pixelSize * 5, Color.Blue, DepthBuffer.Normal, false, false, false);
            }
            return base.Render(render, pixelSize, highLight);
        }

        public void ExitTool()
        {
            this.OnCancel(EventArgs.Empty);
        }

        /// <summary>
        /// Completion is decided and carried out by the handler.
        /// </summary>
        public bool CanComplete => Handler.CanComplete;
        public void Complete()
        {
            Handler.Complete();
        }
        public string CompleteCommandName => Handler.CompleteCommandName;
        #endregion

        /// <summary>
        /// Always supplies the boundary condition comparer, wrapped in a combined comparer.
        /// </summary>
        public bool TryGetComparer(out IComparer<SelectionHit> comparer)
        {
            comparer = new CombinedSelectionComparer(CreateBCComparer.Instance);
            return true;
        }

        /// <summary>
        /// A sticky request is always allowed; otherwise a handle can be selected only when none is
        /// selected.
        /// </summary>
        private bool CanSelectHandle(bool isSticky)
        {
            if (isSticky)
                return true;
            if (this.SelectedHandle != null)
                return false;
            return true;
        }

        public static Flag IsDimTextBoxFocusChange = false;
        public class CreateBCComparer : IComparer<SelectionHit>
        {
            CreateBCComparer() { }
            public static CreateBCComparer Instance
            {
                get { return Singleton<CreateBCComparer>.Instance; }
            }

            /// <summary>
            /// A hit on a boundary condition ranks before any other hit, and two
            /// non–boundary-condition hits compare equal, so other comparers inside the combined
            /// comparer decide their order.
            /// </summary>
            public int Compare(SelectionHit a, SelectionHit b)
            {
                if ((a.TargetEvaluation is INominalBoundaryCondition) || (b.TargetEvaluation is INominalBoundaryCondition))
                {
                    if (a.TargetEvaluation is INominalBoundaryCondition)
                        return -1;
                    if (b.TargetEvaluation is INominalBoundaryCondition)
                        return 1;
                }
                return 0;
            }
        }

        Image IHasMinimalInfo.MinimalToolImage => ImageResources.x_SetBoundaryConditions;

        /// <summary>
        /// One shared empty list serves both minimal command properties.
        /// </summary>
        static readonly IList<UICommand> emptyList = new List<UICommand>();
        IList<UICommand> IHasMinimalInfo.MinimalToolGuideCommands => emptyList;

        IList<UICommand> IHasMinimalInfo.MinimalToolAuxHudCommands => emptyList;

        /// <summary>
        /// Each type has its own command name. Input maps to the inlet command only when the
        /// current solution is a fluid solution; otherwise it falls through every later test to the
        /// generic "SpecialResultsBoundaryCondition", as do any unlisted types.
        /// </summary>
        public string CommandName
        {
            get
            {
                if (BcType == BoundaryConditionType.InitialTemperature)
                    return "SpecialResultsSetBcInitialTemperature";
                else if (BcType == BoundaryConditionType.Fixed_Temperature)
                    return "SpecialResultsSetBcTemperature";
                else if (BcType == BoundaryConditionType.HeatRate)
                    return "SpecialResultsSetBcHeatFlow";
                else if (BcType == BoundaryConditionType.Heat)
                    return "SpecialResultsSetBcHeatFlux";
                else if (BcType == BoundaryConditionType.SimpleConvection)
                    return "SpecialResultsSetBcConvection";
                else if (BcType == BoundaryConditionType.Convection)
                    return "SpecialResultsSetBcFullConvection";
                else if (BcType == BoundaryConditionType.ConvectionRad)
                    return "SpecialResultsFullConvectionRadiation";
                else if (BcType == BoundaryConditionType.Input && MainForm.Instance.SpecialResults.SolutionManager.IsFluidSolution())
                    return "SpecialResultsSetBcInlet";
                else if (BcType == BoundaryConditionType.Output)
                    return "SpecialResultsSetBcOutflow";
                else if (BcType == BoundaryConditionType.Pressure)
                    return "SpecialResultsSetBcPressure";
                else if (BcType == BoundaryConditionType.TotalPressure)
                    return "SpecialResultsSetBcTotalPressure";
                else if (BcType == BoundaryConditionType.Force)
                    return "SpecialResultsSetBcForce";
                else if (BcType == BoundaryConditionType.Moment)
                    return "SpecialResultsSetBcMoment";
                else if (BcType == BoundaryConditionType.Fixed_Support)
                    return "SpecialResultsSetBcFixedSupport";
                else if (BcType == BoundaryConditionType.Frictionaless_Support)
                    return "SpecialResultsSetBcFrictionlessSupport";
                else if (BcType == BoundaryConditionType.Displacement)
                    return "SpecialResultsSetBcDisplacement";
                else if (BcType == BoundaryConditionType.RotationalVelocity)
                    return "SpecialResultsSetBcRotationalVelocity";
                else if (BcType == BoundaryConditionType.InsulatedFace)
                    return "SpecialResultsSetBcInsulatedFace";
                else if (BcType == BoundaryConditionType.Symmetry)
                    return "SpecialResultsSetBcSymmetry";
                else if (BcType == BoundaryConditionType.FlowRate)
                    return "SpecialResultsSetBcMassFlow";
                else if (BcType == BoundaryConditionType.RotatingWall)
                    return "SpecialResultsSetBcRotatingWall";
                else if (BcType == BoundaryConditionType.SwirlInlet)
                    return "SpecialResultsSetBcSwirlInlet";
                else if (BcType == BoundaryConditionType.RemoteLoad)
                    return "SpecialResultsSetBcRemoteForce";
                else if (BcType == BoundaryConditionType.Mass)
                    return "SpecialResultsSetBcMass";
                else return "SpecialResultsBoundaryCondition";
            }
        }

        public string ToolState
        {
            get
            {
                return string.Empty;
            }
        }

        public IList<UICommand> GestureHints
        {
            get
            {
                return EmptyCollection<UICommand>.Default.ToList();
            }
        }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable)
        {

        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {

        }

        /// <summary>
        /// An undo step is added only when creating, because options that carry an EditBc set
        /// isEdit.
        /// </summary>
        public bool AddUndoToolStep
        {
            get
            {
                return !this.isEdit;
            }
        }

        public bool DisableCutPlaneDatumDrag
        {
            get
            {
                return false;
            }
        }

        public bool IsTemplateMode
        {
            get
            {
                return false;
            }
        }
    }

    #endregion
}
