namespace OblaLio.UserInterface
{
   using OblaLio;
   using OblaLio.Commands;
   using OblaLio.Geometry;
   using OblaLio.Properties;
   using OblaLio.UICommands;
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Windows.Forms;

   /// <summary>
   /// Shells the selected meshes (and bodies) into walls of the shell thickness, inside or outside,
   /// with the faces picked in face mode left open and, with basic infill on, the chosen infill
   /// pattern inside. The HUD groups of <see cref="MeshShellTool"/> put their inputs on this handler.
   /// </summary>
   internal class MeshShellHandler : BaseMeshSelectHandler, IKeyboardHandler, ICustomSelectionBucket
   {
      #region Constants

      private const string ThickenInsideCommandName = "MeshShellThickenInside";
      private const string ThickenOutsideCommandName = "MeshShellThickenOutside";
      private const string KeepSourceCommandName = "MeshShellKeepSource";
      private const string TransitionRadiusCommandName = "MeshShellingTransitionRadius";
      private const string InfillBasicCommandName = "MeshInfillBasic";
      private const string ScaleToFitCommandName = "MeshInfillScaleToFit";
      private const string ResetSliceOffsetCommandName = "MeshInfillResetSliceOffset";
      private const string CompleteCommandName = "ToolGuideMeshShellComplete";
      private const string SelectMeshCommandName = "ToolGuideMeshShellSelectMesh";
      private const string SelectFacesCommandName = "ToolGuideMeshShellSelectFaces";

      /// <summary>
      /// The infill pattern buttons of the expanded HUD and the infill each one chooses.
      /// </summary>
      private static readonly Dictionary<string, MeshInfillType> patternCommands = new Dictionary<string, MeshInfillType>
      {
         { "MeshSquarePattern", MeshInfillType.Square },
         { "MeshTrianglePattern", MeshInfillType.Triangle },
         { "MeshHexPattern", MeshInfillType.Hex },
         { "MeshHex3DPattern", MeshInfillType.Hex3D },
         { "MeshLatticePattern", MeshInfillType.Lattice },
         { "MeshRegularLatticeCube", MeshInfillType.RegularCube },
         { "MeshInfillCubeLatticeWithCenter", MeshInfillType.RegularCubeWithCenter },
         { "MeshInfillCubeLatticeWithSideCenter", MeshInfillType.RegularCubeWithSideCenters },
         { "MeshInfillCubeLatticeWithSideCenterDiagonal", MeshInfillType.RegularCubeWithDiagonals },
         { "MeshInfillCubeLatticeWithBottomCenter", MeshInfillType.RegularCubeWithBottomCenter },
         { "MeshInfillCubeLatticeWithBottomCenterWithoutVerticals", MeshInfillType.RegularCubeWithBottomCenterWithoutVerticals },
         { "DoublePyramidLattice", MeshInfillType.RegularDoublePyramid },
         { "DoublePyramidLatticeWithCross", MeshInfillType.RegularDoublePyramidWithCross },
         { "DiamondLattice", MeshInfillType.RegularDiamond },
         { "DoublePyramidLatticeAndFaceDiagonals", MeshInfillType.RegularDoublePyramidAndFaceDiagonals },
         { "MeshInfillOctahedral1Lattice", MeshInfillType.Octahedral },
         { "MeshInfillOctahedral2Lattice", MeshInfillType.Pyramid },
         { "MeshTetLatticePattern", MeshInfillType.Tet },
         { "MeshTriangleSurfaceLatticePattern", MeshInfillType.TriangleHoles },
         { "MeshHexagonSurfaceLatticePattern", MeshInfillType.HexHoles },
         { "MeshGyroidLatticePattern", MeshInfillType.Gyroid },
         { "MeshSchwarzPLatticePattern", MeshInfillType.SchwarzP },
         { "MeshSchwarzDLatticePattern", MeshInfillType.SchwarzD },
         { "MeshNeoviusLatticePattern", MeshInfillType.Neovius },
         { "MeshLidinoidLatticePattern", MeshInfillType.Lidinoid },
      };

      /// <summary>A slider step adds this much to the value the drag started from.</summary>
      private const double SliderStep = 0.001;

      #endregion Constants

      #region Fields

      private readonly MeshShellTool tool;
      private readonly List<Tuple<string, UICommandEventHandler, EventHandler>> commandHandlers;

      private bool selectBody = true;
      private bool thickenInside = true;
      private bool keepSource;
      private bool smoothTransition;
      private bool meshInfillBasic;
      private bool meshInfillScaleToFit;
      private MeshInfillType infillType = MeshInfillType.Square;

      private double? incrementAtDragStart;
      private double? thicknessAtDragStart;
      private int sliceOffsetAtDragStart;

      #endregion Fields

      public MeshShellHandler(IInteractionWindow window, MeshShellTool tool)
         : base(window)
      {
         this.tool = tool;
         this.commandHandlers = CreateCommandHandlers();
      }

      /// <summary>
      /// The command registered under the name, or a new one of that name and text when none is
      /// registered yet (the HUD groups may be built before the handler hangs its handlers on).
      /// </summary>
      internal static UICommand GetOrAddCommand(string commandName, string text)
      {
         return UICommandManager.Instance.GetUICommand(commandName) ?? UICommandHelper.AddCommand(commandName, text);
      }

      #region Properties

      /// <summary>The shell wall thickness input of the primary HUD.</summary>
      public INumericInputOptionWithDefault ShellThickness { get; set; }

      /// <summary>The fillet radius where a minimal surface infill meets the wall.</summary>
      public INumericInputOptionWithDefault InfillSmoothTransitionRadius { get; set; }

      /// <summary>Extrusions (0), lattices (1) or minimal surfaces (2).</summary>
      public IComboOption<string> InfillBasicShapeFilter { get; set; }

      public INumericInputOption InfillPercent { get; set; }

      /// <summary>The infill cell size.</summary>
      public INumericInputOptionWithDefault InfillIncrement { get; set; }

      /// <summary>The infill strut / wall thickness.</summary>
      public INumericInputOptionWithDefault InfillThickness { get; set; }

      public IComboOption<string> InfillSliceDirection { get; set; }

      /// <summary>The slice offset of the infill preview (slider position).</summary>
      public int SliceOffset { get; private set; }

      public bool MeshInfillBasic => meshInfillBasic;

      public bool MeshInfillScaleToFit => meshInfillScaleToFit;

      /// <summary>True while clicks pick the meshes to shell; false while they pick faces to leave open.</summary>
      public bool SelectBody => selectBody;

      #endregion Properties

      #region IWindowTool

      public override string Hint => selectBody ? HintResources.MeshShellSelectMesh : HintResources.MeshShellToggleFace;

      /// <summary>
      /// Meshes, mesh faces and bodies in mesh mode; in face mode the mesh faces go to the secondary
      /// selection as the faces to leave open.
      /// </summary>
      public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
      {
         return selectBody ?
            target is IMesh || target is IMeshPoint || target is INominalBody :
            target is IMeshPoint;
      }

      public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
      {
         dialog.AddButtonGroup(new[] { UICommandManager.Instance.GetUICommand(SelectMeshCommandName), UICommandManager.Instance.GetUICommand(SelectFacesCommandName) });
         dialog.AddButton(UICommandManager.Instance.GetUICommand(CompleteCommandName));
      }

      public override bool IsEnabled
      {
         get { return base.IsEnabled; }
         set
         {
            if (value == base.IsEnabled)
               return;

            base.IsEnabled = value;
            SetCommandHandlers(value);
         }
      }

      /// <summary>
      /// In face mode the picked face is added once to the secondary selection (the open faces).
      /// </summary>
      public void StartClickInternal(IEvaluation eval)
      {
         ((IHostWindow)this.Window).HandleSelection();
         if (!selectBody)
         {
            IList<IEvaluation> secondarySelection = new List<IEvaluation>(CurrentContext.SecondarySelection);
            if (!secondarySelection.Contains(eval))
            {
               secondarySelection.Add(eval);
               CurrentContext.SecondarySelection = secondarySelection;
            }
         }
      }

      #endregion IWindowTool

      #region Command handlers

      /// <summary>
      /// The commands this handler serves and their handlers, made once so that taking them off
      /// removes the same delegates that were hung on.
      /// </summary>
      private List<Tuple<string, UICommandEventHandler, EventHandler>> CreateCommandHandlers()
      {
         var handlers = new List<Tuple<string, UICommandEventHandler, EventHandler>>
         {
            Handlers(ThickenInsideCommandName, () => thickenInside = true, () => thickenInside),
            Handlers(ThickenOutsideCommandName, () => thickenInside = false, () => !thickenInside),
            Handlers(KeepSourceCommandName, () => keepSource = !keepSource, () => keepSource),
            Handlers(TransitionRadiusCommandName, () => smoothTransition = !smoothTransition, () => smoothTransition),
            Handlers(InfillBasicCommandName, () => meshInfillBasic = !meshInfillBasic, () => meshInfillBasic),
            Handlers(ScaleToFitCommandName, () => meshInfillScaleToFit = !meshInfillScaleToFit, () => meshInfillScaleToFit),
            Handlers(ResetSliceOffsetCommandName, () => SliceOffset = 0, null),
            Handlers(SelectMeshCommandName, () => selectBody = true, () => selectBody),
            Handlers(SelectFacesCommandName, () => selectBody = false, () => !selectBody),
            Tuple.Create<string, UICommandEventHandler, EventHandler>(CompleteCommandName, (s, e) => Toggle(DoShell), Complete_Update),
         };

         foreach (KeyValuePair<string, MeshInfillType> pattern in patternCommands)
         {
            MeshInfillType type = pattern.Value;
            handlers.Add(Handlers(pattern.Key, () => infillType = type, () => infillType == type));
         }
         return handlers;
      }

      private Tuple<string, UICommandEventHandler, EventHandler> Handlers(string commandName, Action change, Func<bool> isChecked)
      {
         UICommandEventHandler execute = (s, e) => Toggle(change);
         EventHandler update = null;
         if (isChecked != null)
            update = (s, e) => Check(s, isChecked());
         return Tuple.Create(commandName, execute, update);
      }

      private void SetCommandHandlers(bool add)
      {
         foreach (Tuple<string, UICommandEventHandler, EventHandler> handler in commandHandlers)
         {
            UICommandHelper.SetCommandHandlers(handler.Item1, handler.Item2, handler.Item3, add);
         }
      }

      /// <summary>Runs the change while the tool is active, then brings the HUD in line with it.</summary>
      private void Toggle(Action change)
      {
         if (!this.IsActive)
            return;
         change();
         tool?.UpdateHudVisibility();
      }

      private void Check(object sender, bool isChecked)
      {
         if (!this.IsActive)
            return;
         ((UICommand)sender).Checked = isChecked;
      }

      private void Complete_Update(object sender, EventArgs e)
      {
         if (!this.IsActive)
            return;
         var selection = this.Window.RootContext.Selection;
         ((UICommand)sender).Enabled = ShellThickness != null && ShellThickness.Value >= Accuracy.FitTolerance &&
            (selection.OfType<IMesh>().Any() || selection.OfType<IMeshPoint>().Any() || selection.OfType<INominalBody>().Any());
      }

      /// <summary>
      /// Shells the primary selection by the shell thickness (negative: inside), leaving the faces of
      /// the secondary selection open. Nothing is done without a thickness or a selection.
      /// </summary>
      private void DoShell()
      {
         if (ShellThickness == null || ShellThickness.Value < Accuracy.FitTolerance)
            return;

         ICollection<IEvaluation> targets = this.Window.RootContext.Selection
            .Where(eval => eval is IMesh || eval is IMeshPoint || eval is INominalBody).ToList();
         if (targets.Count == 0)
            return;

         double thickness = thickenInside ? -ShellThickness.Value : ShellThickness.Value;
         bool withInfill = meshInfillBasic && InfillIncrement != null && InfillThickness != null;
         double filletRadius = smoothTransition && InfillSmoothTransitionRadius != null ? InfillSmoothTransitionRadius.Value : 0.0;

         var command = new MeshShellCommand(this.Window, targets, CurrentContext.SecondarySelection, thickness,
            withInfill ? InfillIncrement.Value : 0.0,
            withInfill ? InfillThickness.Value : 0.0,
            filletRadius,
            withInfill ? infillType : MeshInfillType.None,
            keepSource, null, meshInfillScaleToFit, false, true);

         Session.Current.ExecuteCommand(command);
      }

      #endregion Command handlers

      #region Sliders

      // A slider drag adds position x 0.001 to the value the drag started from, never going below
      // the input's minimum.
      private static void ApplySlider(object sender, double? start, INumericInputOption input)
      {
         if (start == null || input == null)
            return;
         double value = start.Value + ((ISliderOption<int>)sender).Value * SliderStep;
         if (input.MinimumValue.HasValue && value < input.MinimumValue.Value)
            value = input.MinimumValue.Value;
         input.SetValue(value);
      }

      public void SliderDropDownForIncrement_MouseDown(object sender, EventArgs e)
      {
         incrementAtDragStart = InfillIncrement?.Value;
      }

      public void SliderDropDownForIncrement_OnValueChanging(object sender, EventArgs e)
      {
         ApplySlider(sender, incrementAtDragStart, InfillIncrement);
      }

      public void SliderDropDownForIncrement_OnValueChanged(object sender, EventArgs e)
      {
         ApplySlider(sender, incrementAtDragStart, InfillIncrement);
         incrementAtDragStart = null;
      }

      public void SliderDropDownForThickness_MouseDown(object sender, EventArgs e)
      {
         thicknessAtDragStart = InfillThickness?.Value;
      }

      public void SliderDropDownForThickness_OnValueChanging(object sender, EventArgs e)
      {
         ApplySlider(sender, thicknessAtDragStart, InfillThickness);
      }

      public void SliderDropDownForThickness_OnValueChanged(object sender, EventArgs e)
      {
         ApplySlider(sender, thicknessAtDragStart, InfillThickness);
         thicknessAtDragStart = null;
      }

      /// <summary>Records the slice offset the drag starts from.</summary>
      public void SliceOffset_Execute(object sender, EventArgs e)
      {
         sliceOffsetAtDragStart = SliceOffset;
      }

      public void SliceOffset_OnValueChanging(object sender, EventArgs e)
      {
         SliceOffset = sliceOffsetAtDragStart + ((ISliderOption<int>)sender).Value;
      }

      #endregion Sliders

      #region IKeyboardHandler

      /// <summary>Enter completes the shell while the complete command is enabled.</summary>
      public bool ProcessKeyDown(KeyEventArgs e)
      {
         if (e.KeyCode != Keys.Enter)
            return false;

         UICommand cmd = UICommandManager.Instance.GetUICommand(CompleteCommandName);
         if (cmd == null || !cmd.Enabled)
            return false;

         UICommandManager.Instance.ExecuteUICommand(cmd.CommandName);
         e.Handled = true;
         e.SuppressKeyPress = true;
         return true;
      }

      public bool ProcessKeyPress(KeyPressEventArgs e)
      {
         return false;
      }

      public bool ProcessKeyUp(KeyEventArgs e)
      {
         return false;
      }

      #endregion IKeyboardHandler

      #region ICustomSelectionBucket

      /// <summary>Mesh mode feeds the primary selection, face mode the secondary one (open faces).</summary>
      public SelectionBucket NextSelectionBucket => selectBody ? SelectionBucket.Primary : SelectionBucket.Secondary;

      /// <summary>In face mode clicks add to the open faces as if Ctrl were held.</summary>
      public bool? ControlSelection => !selectBody || ModifierKeyHelper.IsPressed(Keys.Control);

      #endregion ICustomSelectionBucket
   }
}
